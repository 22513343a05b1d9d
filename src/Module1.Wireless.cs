using System;
using ATL;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Retrieves the font used 
	/// by the control to display text in its client area
	/// </summary>
	internal static unsafe CFont* GetWindowFont(CWnd* hWnd)
	{
		return (CFont*)FontFromHandle(SendMessageW(*(int*)((byte*)hWnd + 32), 49, 0, 0));
	}

	/// <summary>
	/// Retrieves the client coordinates of a window's client area.
	/// </summary>
	internal static unsafe void GetWindowClientRect(CWnd* hWnd, tagRECT* lpRect)
	{
		GetClientRect(*(int*)((byte*)hWnd + 32), lpRect);
	}

	internal static unsafe CDC* GetWindowDC(CWnd* hWnd)
	{
		return DCFromHandle(GetDC(*(int*)((byte*)hWnd + 32)));
	}

	internal static unsafe int ReleaseWindowDC(CWnd* hWnd, CDC* pDC)
	{
		return ReleaseDC(*(int*)((byte*)hWnd + 32), *(int*)((byte*)pDC + 4));
	}

	internal static unsafe CWnd* GetRelatedWindow(CWnd* hWnd, uint nFlag)
	{
		return WindowFromHandle(GetWindow(*(int*)((byte*)hWnd + 32), nFlag));
	}

	internal static unsafe CWnd* GetWindowByCommand(CWnd* hWnd, uint nCmd)
	{
		return WindowFromHandle(GetWindow(*(int*)((byte*)hWnd + 32), nCmd));
	}

	/// <summary>
	/// Retrieves the number of items in the list box
	/// of the combo box
	/// </summary>
	internal static unsafe int GetComboItemCount(CComboBox* cbb)
	{
		return SendMessageW(*(int*)((byte*)cbb + 32), 326, 0, 0);
	}

	/// <summary>
	/// Retrieves the length of the text of an item in the list box
	/// of a combo box
	/// </summary>
	/// <param name="nIndex"> zero-based index of the string 
	/// whose length is retrieved from the combo box's list </param>
	internal static unsafe int GetComboItemTextLength(CComboBox* cbb, uint nIndex)
	{
		return SendMessageW(*(int*)((byte*)cbb + 32), 329, nIndex, 0);
	}

	/// <summary>
	/// Inserts a string into the list box of a combo box
	/// </summary>
	/// <param name="nIndex"> the zero-based index of the position
	/// at which to insert the string</param>
	/// <param name="lpszString"> string to insert </param>
	internal static unsafe int InsertComboItem(CComboBox* cbb, int nIndex, char* lpszString)
	{
		return SendMessageW(*(int*)((byte*)cbb + 32), 330, (uint)nIndex, lpszString);
	}

	/// <summary>
	/// Sets the text margin of the button
	/// </summary>
	/// <param name="pmargin"> the margin of the button text</param>
	internal static unsafe int SetButtonTextMargin(CButton* cb, tagRECT* pmargin)
	{
		return SendMessageW(*(int*)((byte*)cb + 32), 5636, 0, pmargin);
	}

	internal static unsafe void LocalizeDialog(HWND__* hDlg, int bAssertOnTranslationFailure)
	{
		CWnd* wnd_of_hDlg;
		
		wnd_of_hDlg = WindowFromHandle(hDlg);
		if (wnd_of_hDlg != null && *(int*)((byte*)wnd_of_hDlg + 32) != 0)
			LocalizeDialog(wnd_of_hDlg, bAssertOnTranslationFailure);
	}

	/// <summary>
	/// Fix all focus rect of check boxes
	/// </summary>
	/// <param name="pWnd"> parent window </param>
	/// <param name="boxImageWidth"> width of check box icon </param>
	internal static unsafe void FixAllCheckBoxFocusRect(CWnd* pWnd, uint boxImageWidth)
	{
		CWnd* wnd_Child;

		wnd_Child = WindowFromHandle(GetWindow(*(int*)((byte*)pWnd + 32), 5)); // GW_CHILD = 5
		if (wnd_Child != null)
		{
			while(true)
			{
				int hWndChild;

				if (wnd_Child != null)
					hWndChild = *(int*)((byte*)wnd_Child + 32);
				else
					hWndChild = 0;

				uint style = (uint)(GetWindowLongW(hWndChild, -16) & 15);	// GWL_STYLE == -16
				if ((style == 5 || style == 6 || style == 3 || style == 2))	// BS_AUTOCHECKBOX == 3, BS_CHECKBOX == 2, BS_3STATE == 5, BS_AUTO3STATE = 6
				{
					int wCtrlId = GetDialogControlId(wnd_Child);
					FixOneCheckBoxFocusRect((CButton*)GetDialogItem(pWnd, wCtrlId), boxImageWidth);
				}
				
				wnd_Child = WindowFromHandle(GetWindow(*(int*)((byte*)wnd_Child + 32), 2));	// GW_HWNDNEXT = 2
				if (wnd_Child == null)
					break;
			}
		}
	}

	/// <summary>
	/// Unlocks a resource
	/// </summary>
	/// <param name="hResData"> handle of the memory block to be unlocked </param>
	internal static unsafe int UnlockResource(void* hResData)
	{
		return 0;
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskRtb()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskRuq()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Queries an OID through the adapter that contains this virtual adapter
	/// </summary>
	/// <param name="adapter"> pointer to VirtualWlAdapter</param>
	/// <param name="oid"> object identifier</param>
	/// <param name="inDataSize"> number of bytes</param>
	/// <param name="pResults"> buffer receiving the results</param>
	/// <param name="nbytes"> size of the results </param>
	internal static unsafe uint QueryVirtualAdapterOid(VirtualWlAdapter* adapter, uint oid, uint inDataSize, byte* pResults, uint* nbytes)
	{
		return QueryNonWlAdapterOid((NonWlAdapterBase*)((byte*)adapter - 64), oid, (sbyte*)pResults, nbytes);
	}

	/// <summary>
	/// Make a query request; returns 55 when the request cannot be started
	/// </summary>
	/// <param name="Oid"> object identifier</param>
	/// <param name="pResults"> buffer receiving the results</param>
	/// <param name="nbytes"> size of the results </param>
	internal static unsafe uint QueryVirtualAdapterOidSynced(VirtualWlAdapter* adapter, uint Oid, sbyte* pResults, uint* nbytes)
	{
		int result = 55;
		if(BeginAdapterRequest((NonWlAdapterBase*)adapter) != 0)
		{
			result = (int)VirtualAdapterIoctl(*(int*)((byte*)adapter + 52), Oid, (byte*)pResults, nbytes);
			EndAdapterRequest((NonWlAdapterBase*)adapter);
		}
		return (uint)result;
	}

	/// <summary>
	/// Retrieves the status of the wireless part, or the status
	/// of the adapter when that is 0.
	/// </summary>
	internal static unsafe uint GetVirtualAdapterStatus(VirtualWlAdapter* adapter)
	{
		uint result = GetWlAdapterStatus((WlAdapterBase*)((byte*)adapter + 64));
		if(result == 0)
		{
			result = GetNonWlAdapterStatus((NonWlAdapterBase*)adapter);
		}
		return result;
	}

	/// <summary>
	/// Retrieves the scale value of the wireless adapter.
	/// </summary>
	internal static unsafe float GetVirtualAdapterScale(VirtualWlAdapter* adapter)
	{
		return GetWlAdapterScale((WlAdapterBase*)adapter);
	}

	/// <summary>
	/// Clears dwState and queries the adapter state into it.
	/// </summary>
	internal static unsafe uint GetVirtualAdapterState(VirtualWlAdapter* adapter, uint* dwState)
	{
		*dwState = 0;
		return QueryNonWlAdapterOid((NonWlAdapterBase*)adapter, 4293137477u, (sbyte*)dwState, null);
	}

	/// <summary>
	/// Returns the flags of the wireless adapter.
	/// </summary>
	internal static unsafe int GetVirtualAdapterFlags(VirtualWlAdapter* adapter)
	{
		return GetWlAdapterFlags((WlAdapterBase*)adapter);
	}

	internal static unsafe void InitializeVirtualAdapter(VirtualWlAdapter* adapter)
	{
		InitializeVirtualAdapterCore(adapter, null, 0, 0, 1);
	}

	/// <summary>
	/// Finds the last occurrence of a specified character in a 
	/// null-terminated, wide-character string
	/// </summary>
	/// <param name="_Str"> String to search </param>
	/// <param name="_Ch"> Character to find </param>
	internal static unsafe char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return FindLastWideChar(_Str, _Ch);
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskRwt()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Returns the value stored in the adapter IR object
	/// </summary>
	/// <param name="adapterIR"> pointer to AdapterIR</param>
	internal static unsafe int GetAdapterIRValue(AdapterIR* adapterIR)
	{
		return *(int*)((byte*)adapterIR + 8);
	}

	/// <summary>
	/// Throws the exception that matches a CRT error code
	/// </summary>
	/// <param name="error"> CRT error code </param>
	internal static int AfxCrtErrorCheck(int error)
	{
		switch (error)
		{
		case 0:
		case 80:
			return error;
		case 12:
			AfxThrowMemoryException();
			return error;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			return error;
		default:
			AfxThrowInvalidArgException();
			return 0;
		}
	}

	/// <summary>
	/// Copies memory and throws when the copy fails
	/// </summary>
	/// <param name="_S1"> Pointer to the destination </param>
	/// <param name="_S1max"> Size of the destination buffer </param>
	/// <param name="_S2"> Pointer to the source </param>
	/// <param name="_N"> Number of characters to be copied </param>
	internal static unsafe void SecureMemoryCopy(void* _S1, uint _S1max, void* _S2, uint _N)
	{
		switch (AfxCrtErrorCheck(memcpy_s(_S1, _S1max, _S2, _N)))
		{
		case 0:
		case 12:
		case 22:
		case 34:
		case 80:
			break;
		default:
			AfxThrowInvalidArgException();
			break;
		}
	}

	/// <summary>
	/// Removes all data from this byte array object
	/// </summary>
	internal static unsafe void ClearByteArray(CByteArray* array)
	{
		SetByteArraySize(array, 0, -1);
	}

	/// <summary>
	/// Removes all data from this unsigned word array object
	/// </summary>
	internal static unsafe void ClearWordArray(CWordArray* array)
	{
		SetWordArraySize(array, 0, -1);
	}

	/// <summary>
	/// Gets a reference to a particular indexed element of the array
	/// </summary>
	/// <param name="nIndex"> index to be used </param>
	internal static unsafe uint* GetDWordElementRef(CDWordArray* array, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
		{
			return (uint*)(nIndex * 4 + *(int*)((byte*)array + 4));
		}
		AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Returns a pointer to the element at a given index
	/// </summary>
	/// <param name="nIndex"> index of the element </param>
	internal static unsafe uint* GetDWordElementAddress(CDWordArray* array, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
		{
			return (uint*)(nIndex * 4 + *(int*)((byte*)array + 4));
		}
		AfxThrowInvalidArgException();
		return null;
	}
	
	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskRyz()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static uint ChannelToFrequency(uint channel)
	{
		if (channel != 0 && channel <= 0xFF)
		{
		uint result;
		if ( channel < 0xE )
			result = 5 * channel + 2407;
		else if ( channel == 0xE )
			result = 2484;
		else if ( channel < 0xC8 )
			result = 5 * (channel + 1000);
		else
			result = 5 * (channel + 744);
		return result;
		}
		return 0;
	}

	internal static uint FrequencyToChannel(uint freq)
	{
		int result;
		if (freq <= 0x9B4)
		{
		if (freq == 0x9B4)
			result = 14;
		else
			result = (int)((freq - 2407) / 5);
		}
		else
		{
		result = ((int)freq - 5000) / 5;
		if (result < 0)
			result += 256;
		}
		return (uint)result;
	}

	/// <summary>
	/// Maps a value clamped to the range -95..-40 onto a percentage
	/// </summary>
	internal static int RssiToPercent(int noise)
	{
		int clampedRssi;
		if (noise > -95)
			clampedRssi = noise;
		else
			clampedRssi = -95;
		if (clampedRssi >= -40)
			clampedRssi = -40;
		return (int)((float)(clampedRssi + 95) / 55.0 * 100.0);
	}

	/// <summary>
	/// Maps a value clamped to the range -95..-40 onto a percentage
	/// </summary>
	internal static int RssiValueToPercent(int rssi)
	{
		int clampedRssi;
		if (rssi > -95)
			clampedRssi = rssi;
		else
			clampedRssi = -95;
		if (clampedRssi >= -40)
			clampedRssi = -40;
		return (int)((float)(clampedRssi - -95) / 55.0 * 100.0);
	}

	/// <summary>
	/// Always returns 0
	/// </summary>
	/// <param name="adapter"> pointer to WlAdapterBase</param>
	internal static unsafe uint GetWlAdapterReserved(WlAdapterBase* adapter)
	{
		return 0;
	}

	/// <summary>
	/// Checks the flag for the handle stored in the adapter
	/// </summary>
	/// <returns>
	/// 1 if the flag is set, 0 otherwise
	/// </returns>
	internal static unsafe int HasWlAdapterFlag(WlAdapterBase* adapter)
	{
		int result;
		if(IsAdapterFlagSet(*(int*)((byte*)adapter + 4)) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Removes all of the items in this array
	/// </summary>
	internal static unsafe void ClearAvailNetArray(AvailNetArray* array)
	{
		SetAvailNetArraySize(array, 0, -1);
	}

	/// <summary>
	/// Appends or adds the specified value to the end of this array
	/// </summary>
	internal static unsafe int AddAvailNet(AvailNetArray* array, CAvailNet* newElement)
	{
		int snew = *(int*)((byte*)array + 8);
		InsertAvailNetAt(array, snew, newElement);
		return snew;
	}

	/// <summary>
	/// Removes all of the items in this array
	/// </summary>
	internal static unsafe void ClearDPTNodeArray(DPTNodeArray* array)
	{
		SetDPTNodeArraySize(array, 0, -1);
	}

	/// <summary>
	/// Appends or adds the specified value to the end of this array
	/// </summary>
	internal static unsafe int AddDPTNode(DPTNodeArray* array, DPTNode* newElement)
	{
		int snew = *(int*)((byte*)array + 8);
		InsertDPTNodeAt(array, snew, newElement);
		return snew;
	}

	/// <summary>
	/// Sets the element at a particular index with the supplied
	/// value, and resizes the array if necessary
	/// </summary>
	/// <param name="nIndex"> index needed to set the element</param>
	/// <param name="newElement"> new value of the element</param>
	internal static unsafe void InsertAvailNetAt(AvailNetArray* array, int nIndex, CAvailNet* newElement)
	{
		if (nIndex < 0)
		{
			AfxThrowInvalidArgException();
		}
		if (nIndex >= *(int*)((byte*)array + 8))
		{
			SetAvailNetArraySize(array, (nIndex + 1), -1);
		}
		AssignAvailNet((CAvailNet*)(nIndex * 100 + *(int*)((byte*)array + 4)), newElement);
	}

	/// <summary>
	/// Sets the element at a particular index with the supplied
	/// value, and resizes the array if necessary
	/// </summary>
	/// <param name="nIndex"> index needed to set the element</param>
	/// <param name="newElement"> new value of the element</param>
	internal static unsafe void InsertDPTNodeAt(DPTNodeArray* array, int nIndex, DPTNode* newElement)
	{
		if (nIndex < 0)
		{
			AfxThrowInvalidArgException();
		}
		if (nIndex >= *(int*)((byte*)array + 8))
		{
			SetDPTNodeArraySize(array, (nIndex + 1), -1);
		}
		AssignDPTNode((DPTNode*)(nIndex * 36 + *(int*)((byte*)array + 4)), newElement);
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskSfs()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Clears the read-only attribute of a file and removes it
	/// </summary>
	/// <param name="lpszFile"> full path to the file </param>
	internal static unsafe void RemoveFile(char* lpszFile)
	{
		uint fileAttr = GetFileAttributesW(lpszFile);
		if ((fileAttr & 1) != 0)
		{
			SetFileAttributesW(lpszFile, fileAttr & 0xFFFFFFFE);
		}
		RemoveFileCore(lpszFile, 0);
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskSha()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static int IsAdapterWireless(int iType)
	{
		int result = 0;
		if (iType == 4)
			result = 1;
		return result;
	}

	internal static int IsAdapterEthernet(int iType)
	{
		int result = 0;
		if (iType == 2)
			result = 1;
		return result;
	}

	internal static int IsAdapterWWan(int iType)
	{
		int result = 0;
		if (iType == 5)
			result = 1;
		return result;
	}

	internal static int IsAdapterVirtualWireless(int iType)
	{
		int result = 0;
		if (iType == 8)
			result = 1;
		return result;
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskSik()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Make a query request; returns 55 when the request cannot be started
	/// </summary>
	internal static unsafe uint QueryNonWlAdapterOid(NonWlAdapterBase* adapter, uint Oid, sbyte* pResults, uint* nbytes)
	{
		int result = 55;
		if(BeginAdapterRequest(adapter) != 0)
		{
			result = (int)AdapterIoctl(*(int*)((byte*)adapter + 52), Oid, (byte*)pResults, nbytes);
			EndAdapterRequest(adapter);
		}
		return (uint)result;
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterDriverLogCleanup()
	{
		_atexit_m(&DestroyDriverLogStatics);
	}

	internal static unsafe void WaitForCompletionEvent()
	{
		WaitForSingleObject(*(int*)((byte*)completionEvent + 4), uint.MaxValue);
	}

	internal static unsafe void SignalCompletionEvent()
	{
		SetEvent(*(int*)((byte*)completionEvent + 4));
	}

	/// <summary>
	/// Deletes the buffered log entries and releases the log lists
	/// </summary>
	internal static unsafe void ReleaseLogBuffers()
	{
		WaitForCompletionEvent();

		__POSITION* rPosition;
		CPtrList.CNode* node;

		rPosition = (__POSITION*)*(int*)((byte*)logSourceList + 4);
		while(rPosition != null)
		{
			node = (CPtrList.CNode*)rPosition;
			rPosition = (__POSITION*)*(int*)node;
			NativePointerHolder* holder = (NativePointerHolder*)*(int*)((byte*)node + 8);
			if(holder != null)
			{
				DestroyString(holder);
				delete(holder);
			}
		}

		RemoveAllListNodes((CPtrList*)logSourceList);
		ReleaseStringData((ATL.SimpleStringHolder*)logSourceData);

		rPosition = (__POSITION*)*(int*)((byte*)logTargetList + 4);
		while(rPosition != null)
		{
			node = (CPtrList.CNode*)rPosition;
			rPosition = (__POSITION*)*(int*)node;
			log_record* record = (log_record*)*(int*)((byte*)node + 8);
			if(record != null)
			{
				delete(record);
			}
		}

		RemoveAllListNodes((CPtrList*)logTargetList);
		ReleaseStringData((ATL.SimpleStringHolder*)logTargetData);

		SignalCompletionEvent();
	}

	/// <summary>
	/// Appends a record to the end of this list
	/// </summary>
	internal static unsafe __POSITION* AddLogRecordTail(LogRecordPtrList* list, log_record* newElement)
	{
		return AddPtrListTail((CPtrList*)list, newElement);
	}

	/// <summary>
	/// Gets a reference to the record at the beginning of this list
	/// </summary>
	internal static unsafe log_record** GetLogRecordHeadSlot(LogRecordPtrQueue* list)
	{
		return (log_record**)(*(int*)((byte*)list + 4) + 8);
	}

	/// <summary>
	/// Removes the record at the beginning of this list and returns it
	/// </summary>
	internal static unsafe log_record* RemoveLogRecordHead(LogRecordPtrQueue* list)
	{
		return (log_record*)RemovePtrListHead((CPtrList*)list);
	}

	/// <summary>
	/// Returns the element at the given list position and advances the position
	/// </summary>
	/// <param name="rPosition"> a reference to a position in the list</param>
	internal static unsafe log_record** GetNextLogRecordSlot(LogRecordPtrQueue* list, __POSITION** rPosition)
	{
		CPtrList.CNode* pnode;

		pnode = (CPtrList.CNode*)*rPosition;
		if (pnode == null)
		{
			AfxThrowInvalidArgException();
		}
		*rPosition = *(__POSITION**)pnode;
		return (log_record**)((byte*)pnode + 8);
	}

	/// <summary>
	/// Removes all the records in this list
	/// </summary>
	internal static unsafe void EmptyLogRecordQueue(LogRecordPtrQueue* list)
	{
		RemoveAllListNodes((CPtrList*)list);
	}
	
	/// <summary>
	/// Removes all the records in this list
	/// </summary>
	internal static unsafe void EmptyLogRecordList(LogRecordPtrList* list)
	{
		RemoveAllListNodes((CPtrList*)list);
	}

	/// <summary>
	/// Computes the ceiling of a value
	/// </summary>
	/// <param name="_X"> value </param>
	internal static float ceilf(float _X)
	{
		return (float)Math.Ceiling((double)_X);
	}

	/// <summary>
	/// Computes the ceiling of a value
	/// </summary>
	/// <param name="_X"> value </param>
	internal static float ceil(float _X)
	{
		return (float)Math.Ceiling((double)_X);
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskSmn()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Returns the stored jve value
	/// </summary>
	internal static int GetJveValue()
	{
		return jve;
	}

	/// <summary>
	/// Reverses the byte order of a 32-bit value
	/// </summary>
	/// <param name="val"> value to swap </param>
	internal static uint SwapUInt32Bytes(uint val)
	{
		return ((val & 0xFF00) | (val << 16)) << 8 | ((val & 0xFF0000) | (val >> 16)) >> 8;
	}

	/// <summary>
	/// Determines whether both networks match and have the same BSSID
	/// </summary>
	/// <param name="rhs"> CAvailNet</param>
	internal static unsafe int MatchAvailNetBssid(CAvailNet* net, CAvailNet* rhs)
	{
		if(WlNetEquals((CWlNet*)net, (CWlNet*)rhs) != 0)
		{
			return MatchAvailNetBssidReversed(net, rhs);
		}
		return 0;
	}

	/// <summary>
	/// Determines whether both networks have the same BSSID
	/// </summary>
	/// <param name="rhs"> CAvailNet</param>
	internal static unsafe int MatchAvailNetBssidReversed(CAvailNet* net, CAvailNet* rhs)
	{
		byte* netBssid = (byte*)net + 24;
		byte* rhsBssid = (byte*)rhs + 24;

		for (int i = 0; i < 6; i++)
		{
			if (netBssid[i] != rhsBssid[i])
			{
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Returns the flags of the network
	/// </summary>
	/// <param name="net"> pointer to CAvailNet</param>
	internal static unsafe int GetAvailNetFlags(CAvailNet* net)
	{
		return *(int*)((byte*)net + 12);
	}

	/// <summary>
	/// Returns the noise level of the network as a percentage
	/// </summary>
	/// <param name="net"> pointer to CAvailNet</param>
	internal static unsafe int GetAvailNetNoisePercent(CAvailNet* net)
	{
		return RssiValueToPercent(*(int*)((byte*)net + 20));
	}

	/// <summary>
	/// Returns the signal level of the network as a percentage
	/// </summary>
	/// <param name="rhs"> pointer to CAvailNet</param>
	internal static unsafe int GetAvailNetRssiPercent(CAvailNet* rhs)
	{
		return RssiToPercent((int)(((sbyte*)rhs)[16]));
	}

	/// <summary>
	/// Releases the buffer held by the enumerator
	/// </summary>
	internal static unsafe void ClearEnumeratorBuffer(IEEnumerator* pukMode)
	{
		ReleaseByteArray((CByteArray*)pukMode);
	}

	/// <summary>
	/// Returns the timestamp of the network
	/// </summary>
	internal static unsafe uint GetAvailNetTimestamp(CAvailNet* net)
	{
		return (uint)*(int*)((byte*)net + 84);
	}

	/// <summary>
	/// Returns the capability field of the network
	/// </summary>
	internal static unsafe ushort GetAvailNetCapability(CAvailNet* net)
	{
		return *(ushort*)((byte*)net + 88);
	}

	/// <summary>
	/// Retrieves the authentication and encryption type of the network;
	/// when the network has flags set they become 0 and 1
	/// </summary>
	internal static unsafe int GetAvailNetSecurity(CAvailNet* net, E_AUTH* auth, E_CRYPT* crypt)
	{
		int result;

		result = GetWlNetSecurity(net, auth, crypt);
		if(result == 0 && GetAvailNetFlags(net) != 0)
		{
			*(int*)auth = 0;
			*(int*)crypt = 1;
		}
		return result;
	}
	
	/// <summary>
	/// Returns the number of elements in the array
	/// </summary>
	internal static unsafe int GetUIntArrayCount(UIntArray* array)
	{
		return *(int*)((byte*)array + 8);
	}

	/// <summary>
	/// Appends or adds the specified value to the end of this array 
	/// </summary>
	/// <param name="newElement"> element added in the array </param>
	internal static unsafe int AppendUIntArrayValue(UIntArray* array, uint newElement)
	{
		int snew = *(int*)((byte*)array + 8);
		SetUIntArrayAtGrow(array, snew, newElement);
		return snew;
	}

	/// <summary>
	/// Copy method for UINT array
	/// </summary>
	/// <param name="src"> value to be copied </param>
	internal static unsafe void CopyUIntArray(UIntArray* array, UIntArray* src)
	{
		if (array != src)
		{
			SetUIntArraySize(array, *(int*)((byte*)src + 8), -1);
			int count;
			uint* m_pData__src;
			uint* m_pData__a;
			
			count = *(int*)((byte*)src + 8);
			m_pData__src = *(uint**)((byte*)src + 4);
			m_pData__a = *(uint**)((byte*)array + 4);
			if(count != 0)
			{
				if(m_pData__a == null || m_pData__src == null)
				{
					AfxThrowInvalidArgException();
				}
				do
				{
					--count;
					*m_pData__a = *m_pData__src;
					m_pData__a = m_pData__a + 1;
					m_pData__src = m_pData__src + 1;
				} while(count != 0);
			}
		}
	}

	/// <summary>
	/// Returns the element at a given index for the UINT array
	/// </summary>
	internal static unsafe uint* GetUIntArrayElementPtr(UIntArray* array, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
		{
			return (uint*)(nIndex * 4 + *(int*)((byte*)array + 4));
		}
		AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Writes the array to an archive or reads it from one
	/// </summary>
	/// <param name="ar"> archive to write to or read from </param>
	internal static unsafe void SerializeUIntArray(UIntArray* array, CArchive* ar)
	{
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			WriteArchiveCount(ar, (uint)*(int*)((byte*)array + 8));
		}
		else
		{
			uint count;

			count = ReadArchiveCount(ar);
			SetUIntArraySize(array, (int)count, -1);
		}
		WriteUIntElements(ar, *(uint**)((byte*)array + 4), *(int*)((byte*)array + 8));
	}

	/// <summary>
	/// Returns a pointer to the element at a given index
	/// </summary>
	/// <param name="nIndex"> index of the element </param>
	internal static unsafe uint* GetUIntArrayElementRef(UIntArray* array, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
		{
			return (uint*)(nIndex * 4 + *(int*)((byte*)array + 4));
		}
		AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Copies nCount elements from pSrc to pDest
	/// </summary>
	internal static unsafe void CopyUIntElements(uint* pDest, uint* pSrc, int nCount)
	{
		if (nCount != 0)
		{
			if (pDest == null || pSrc == null)
			{
				AfxThrowInvalidArgException();
			}
			do
			{
				nCount = nCount - 1;
				*pDest = *pSrc;
				pDest = pDest + 1;
				pSrc = pSrc + 1;
			} while(nCount != 0);
		}
	}

	/// <summary>
	/// Writes the elements to an archive or reads them from one
	/// </summary>
	internal static unsafe void WriteUIntElements(CArchive* ar, uint* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}

		uint count = (uint)nCount;
		uint* data = pElements;
		uint n32BitNumBytes;

		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			while (count > 0)
			{
				if (count < 536870911)
				{
					n32BitNumBytes = count;
				}
				else
				{
					n32BitNumBytes = 536870911;
				}
				WriteArchive(ar, data, n32BitNumBytes * 4);
				count -= n32BitNumBytes;
				data += n32BitNumBytes;
			}
		}
		else
		{
			while (count > 0)
			{
				if (count < 536870911)
				{
					n32BitNumBytes = count;
				}
				else
				{
					n32BitNumBytes = 536870911;
				}
				uint size = n32BitNumBytes * 4;
				if (ReadArchive(ar, data, size) != size)
				{
					AfxThrowArchiveException(3, null);
					return;
				}
				count -= n32BitNumBytes;
				data += n32BitNumBytes;
			}
		}
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskSpj()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static byte chspec_ctlchan(ushort chspec)
	{
		ushort bandwidth = (ushort)(chspec & 14336);
		if (bandwidth == 4096)
		{
			return (byte)chspec;
		}
		byte offset = 0;
		if (bandwidth == 6144)
		{
			offset = (byte)((byte)chspec - 2);
		}
		else if (bandwidth == 8192)
		{
			offset = (byte)((byte)chspec - 6);
		}
		return (byte)(((chspec & 1792) >> 8) * 4 + offset);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool wf_chspec_malformed(ushort chanspec)
	{
		uint bandwidth = chanspec & 14336u;
		uint channel = (byte)chanspec;
		ushort band = (ushort)(chanspec & 49152u);

		if (band == 0)
		{
			if (bandwidth == 4096u)
			{
				if (channel < 1u || channel > 14u)
				{
					return true;
				}
				return (ushort)(chanspec & 1792) != 0;
			}
			if (bandwidth == 6144u)
			{
				if (channel - 3u > 8u)
				{
					return true;
				}
				return (ushort)(chanspec & 1792) > 256u;
			}
			return true;
		}
		if (band != 49152)
		{
			return true;
		}
		if (bandwidth == 12288u)
		{
			uint low = chanspec & 15u;
			uint high = (chanspec & 240u) >> 4;
			return !(low < 6u && high < 6u && high > low);
		}
		if (bandwidth != 4096u && bandwidth != 6144u && bandwidth != 8192u && bandwidth != 10240u)
		{
			return true;
		}
		if (channel > 224u)
		{
			return true;
		}
		if (bandwidth == 4096u)
		{
			return (ushort)(chanspec & 1792) != 0;
		}
		if (bandwidth == 6144u)
		{
			return (ushort)(chanspec & 1792) > 256u;
		}
		if (bandwidth == 8192u && (ushort)(chanspec & 1792) > 768u)
		{
			return true;
		}
		return false;
	}

	internal static ushort chspec_from_legacy(ushort legacy_chspec)
	{
		ushort chspec = (byte)legacy_chspec;
		if ((ushort)(legacy_chspec & 61440) != 8192)
		{
			chspec = (ushort)(chspec | 49152u);
		}
		if ((ushort)(legacy_chspec & 3072) == 2048)
		{
			chspec = (ushort)(chspec | 4096u);
		}
		else
		{
			chspec = (ushort)(chspec | 6144u);
			if ((ushort)(legacy_chspec & 768) != 256)
			{
				chspec = (ushort)(chspec | 256u);
			}
		}
		if (wf_chspec_malformed(chspec))
		{
			return 255;
		}
		return chspec;
	}

	internal static ushort chspec_to_legacy(ushort chspec)
	{
		if (wf_chspec_malformed(chspec))
		{
			return 0;
		}
		ushort legacy = (byte)chspec;
		if ((ushort)(chspec & 49152) == 0)
		{
			legacy = (ushort)(legacy | 8192u);
		}
		else
		{
			legacy = (ushort)(legacy | 4096u);
		}
		if ((ushort)(chspec & 14336) == 4096)
		{
			legacy = (ushort)(legacy | 2816u);
		}
		else
		{
			legacy = (ushort)(legacy | 3072u);
			if ((ushort)(chspec & 1792) == 0)
			{
				legacy = (ushort)(legacy | 256u);
			}
			else
			{
				legacy = (ushort)(legacy | 512u);
			}
		}
		return legacy;
	}

	internal static ushort chspec_to_current(ushort channelSpec, int ver)
	{
		if (ver == 1)
		{
			channelSpec = chspec_from_legacy(channelSpec);
		}
		return channelSpec;
	}

	internal static ushort chspec_to_driver(ushort channelSpec, int ver)
	{
		if (ver == 1)
		{
			channelSpec = chspec_to_legacy(channelSpec);
		}
		return channelSpec;
	}

	internal static unsafe long GetCurrentTime64(long* _Time)
	{
		return _time64(_Time);
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskSqs()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe int ResetEventHandle(CEvent* ev)
	{
		return ResetEvent(*(int*)((byte*)ev + 4));
	}

	internal static unsafe uint SeedRandomFromTime(void* pParams)
	{
		srand((uint)_time64(null));
		return 0;
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskSso()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe int __insecure__vswprintf(char* _Dest, char* _Format, sbyte* _ArgList)
	{
		return _vswprintf(_Dest, _Format, _ArgList);
	}

	/// <summary>
	/// Registers a function to be called at process termination
	/// </summary>
	internal static unsafe void RegisterAtExitTaskStz()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe HttpInfo* CopyHttpInfo(HttpInfo* info, HttpInfo* Info)
	{
		if (info == Info)
		{
			return info;
		}
		CopyHttpInfoFields(info, Info);
		return info;
	}

	internal static unsafe void CopyHttpInfoFields(HttpInfo* info, HttpInfo* Info)
	{
		AssignNativePointerHolder((NativePointerHolder*)((byte*)info + 4), (NativePointerHolder*)((byte*)Info + 4));
		*(int*)((byte*)info + 8) = *(int*)((byte*)Info + 8);
		AssignNativePointerHolder((NativePointerHolder*)((byte*)info + 12), (NativePointerHolder*)((byte*)Info + 12));
		AssignNativePointerHolder((NativePointerHolder*)((byte*)info + 16), (NativePointerHolder*)((byte*)Info + 16));
		AssignNativePointerHolder((NativePointerHolder*)((byte*)info + 20), (NativePointerHolder*)((byte*)Info + 20));
		AssignNativePointerHolder((NativePointerHolder*)((byte*)info + 24), (NativePointerHolder*)((byte*)Info + 24));
	}

	internal static unsafe int HttpInfoEquals(HttpInfo* info, HttpInfo* Info)
	{
		if (CompareNativePointerHolder((NativePointerHolder*)((byte*)info + 4), GetStringData((ATL.SimpleStringHolder*)((byte*)Info + 4))) == 0
			&& *(int*)((byte*)info + 8) == *(int*)((byte*)Info + 8)
			&& CompareNativePointerHolder((NativePointerHolder*)((byte*)info + 12), GetStringData((ATL.SimpleStringHolder*)((byte*)Info + 12))) == 0
			&& CompareNativePointerHolder((NativePointerHolder*)((byte*)info + 16), GetStringData((ATL.SimpleStringHolder*)((byte*)Info + 16))) == 0
			&& CompareNativePointerHolder((NativePointerHolder*)((byte*)info + 20), GetStringData((ATL.SimpleStringHolder*)((byte*)Info + 20))) == 0
			&& CompareNativePointerHolder((NativePointerHolder*)((byte*)info + 24), GetStringData((ATL.SimpleStringHolder*)((byte*)Info + 24))) == 0)
		{
			return 1;
		}
		return 0;
	}

	internal static unsafe int HttpInfoNotEquals(HttpInfo* info, HttpInfo* Info)
	{
		return HttpInfoEquals(info, Info) == 0 ? 1 : 0;
	}

	internal static unsafe int SetHttpFileInfo(Http* http, char* pFile, HttpInfo* pInfo)
	{
		int result = 0;
		if (pFile != null)
		{
			if (pInfo != null)
			{
				CopyHttpInfo((HttpInfo*)((byte*)http + 4), pInfo);
			}
			result = SetHttpFile(http, pFile);
		}
		return result;
	}
}
