/*
 * Thin helpers that read and write fields of unmanaged structures at fixed byte offsets and
 * forward to Win32, WLAN, registry and MFC-style list, map, string and menu routines. Several
 * adapter-frame helpers post numbered window messages to the handle stored at offset 32, so the
 * work runs later on that window's thread; string payloads travel as heap-allocated holders in
 * wParam and lParam. The registry helpers share one layout: a status code at offset 4, key handle
 * at 8, change-event handle at 12 and view flags at 20, and most registry calls store their result
 * in the status field. WatchRegistryKey must run before PollRegistryChange, and AllocGcHandle
 * before the other handle-slot helpers, because each reads state that the earlier call stores.
 */
using ATL;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Returns 1 only when the state field at offset 164 equals 1; IsStateIdle tests the same field
	/// for 0.
	/// </summary>
	internal static unsafe int IsStateActive(VirtualWlAdapterFrame* a)
	{
		return (*(int*)((IntPtr)a + 164) == 1) ? 1 : 0;
	}

	/// <summary>
	/// Posts rather than sends, so this returns at once and the window whose handle sits at offset
	/// 32 handles the request later; no result comes back to the caller.
	/// </summary>
	internal static unsafe void PostStatusRequest(VirtualWlAdapterFrame* a)
	{
		PostMessageW(*(int*)((IntPtr)a + 32), 33813u, 0u, 0);
	}

	internal unsafe static uint GetActiveSignalValue(VirtualWlAdapterFrame* a)
	{
		// uint.MaxValue is the no-value result, returned whenever the frame is not in a usable
		// state.
		uint result = uint.MaxValue;
		int state = *(int*)((IntPtr)a + 164);
		// State 0 counts as active on its own; state 1 counts only with sub-state 1 or 2 at offset
		// 168. For example, state 1 with sub-state 3 leaves active false and the method returns
		// uint.MaxValue.
		bool active = state == 0;
		if (state == 1)
		{
			int subState = *(int*)((IntPtr)a + 168);
			active = subState == 1 || subState == 2;
		}
		// The pointer at offset 152 must also be non-zero before the value at offset 216 is read.
		if (active && *(int*)((IntPtr)a + 152) != 0)
		{
			result = (uint)(*(int*)((IntPtr)a + 216));
		}
		return result;
	}

	internal unsafe static int GetAdapterIndex(VirtualWlAdapterFrame* a)
	{
		int result = 0;
		int state = *(int*)((IntPtr)a + 164);
		// Narrower than GetActiveSignalValue: state 1 qualifies only with sub-state 1, not 2. The
		// result comes from IsDhcpOn on the controller at offset 152 rather than from a stored
		// field; in every other case 0 is returned.
		if (state == 0 || (state == 1 && *(int*)((IntPtr)a + 168) == 1))
		{
			uint controller = (uint)(*(int*)((IntPtr)a + 152));
			if (controller != 0u)
			{
				result = IsDhcpOn((P2PController*)controller);
			}
		}
		return result;
	}

	internal static unsafe int IsStateIdle(VirtualWlAdapterFrame* a)
	{
		return (*(int*)((IntPtr)a + 164) == 0) ? 1 : 0;
	}

	internal static unsafe void PostRefreshMessage2(VirtualWlAdapterFrame* a)
	{
		PostMessageW(*(int*)((IntPtr)a + 32), 33822u, 0u, 0);
	}

	/// <summary>
	/// Constructs the string member at the start of the structure in place; DisposeDiscoverParam or
	/// ClearDiscoverParam undoes it.
	/// </summary>
	internal static unsafe _STP2P_DISCOVER_PARAM* InitializeDiscoverParam(_STP2P_DISCOVER_PARAM* a)
	{
		ConstructString((NativePointerHolder*)a);
		return a;
	}

	/// <summary>
	/// Destroys the string member, then frees the memory itself only when bit 1 of flags is set, so
	/// the same routine also serves objects whose storage is held elsewhere; the pointer is
	/// returned either way.
	/// </summary>
	internal static unsafe void* DisposeDiscoverParam(_STP2P_DISCOVER_PARAM* a, uint flags)
	{
		DestroyString((NativePointerHolder*)a);
		if ((flags & 1u) != 0u)
		{
			delete(a);
		}
		return (void*)a;
	}

	internal static unsafe void ClearDiscoverParam(_STP2P_DISCOVER_PARAM* a)
	{
		DestroyString((NativePointerHolder*)a);
	}

	internal static unsafe int PostScanMessage(VirtualWlAdapterFrame* a)
	{
		PostMessageW(*(int*)((IntPtr)a + 32), 33821u, 0u, 0);
		return 1;
	}

	internal static unsafe int GetBufferSize(VirtualWlAdapterFrame* a)
	{
		// Adds 64 to the 32-bit value at offset 144 and reads the size from there;
		// GetAllocatedSize does the same read but returns 0 when that value is zero.
		return ReadBufferSize(*(int*)((IntPtr)a + 144) + 64);
	}

	internal static unsafe void PostOpenPortMessage(VirtualWlAdapterFrame* a, uint nPortNumber)
	{
		// The port number travels in lParam with wParam 0; PostClosePortMessage uses the same
		// layout with a different message number.
		PostMessageW(*(int*)((IntPtr)a + 32), 33824u, 0u, (int)nPortNumber);
	}

	internal static unsafe void PostClosePortMessage(VirtualWlAdapterFrame* a, uint nPortNumber)
	{
		PostMessageW(*(int*)((IntPtr)a + 32), 33825u, 0u, (int)nPortNumber);
	}

	internal static unsafe int AddFirewallPortRule(VirtualWlAdapterFrame* a, uint wparam, int lparam)
	{
		// Adds the port taken from lParam for TCP by passing 1 as the first argument; 1 is
		// returned whatever the call does.
		AddOrRemovePortFromFirewall(1, (uint)lparam, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
		return 1;
	}

	internal static unsafe int RemoveFirewallPortRule(VirtualWlAdapterFrame* a, uint wparam, int lparam)
	{
		// Same as AddFirewallPortRule but passes 0 as the first argument.
		AddOrRemovePortFromFirewall(0, (uint)lparam, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
		return 1;
	}

	internal static unsafe int SendIoctl(VirtualWlAdapterFrame* a, int bVirtual, uint dwIoctl)
	{
		// Forwards with a parameter value of 0.
		return SendIoctlWithParam(a, bVirtual, dwIoctl, 0u);
	}

	/// <summary>
	/// Copies both strings into newly allocated 4-byte string holders and posts their addresses as
	/// wParam (key) and lParam (value), with the same message number on both branches. A non-zero
	/// bVirtual posts to this frame's window at offset 32; otherwise the window comes from
	/// FindWlAdapterFrame, and when none is found nothing is allocated and 0 is returned. The
	/// holders are not freed here after posting, and the result is PostMessageW's return value.
	/// </summary>
	internal unsafe static int PostStringPairMessage(VirtualWlAdapterFrame* a, int bVirtual, string pstrKey, string pstrValue)
	{
		int result = 0;
		if (bVirtual != 0)
		{
			NativePointerHolder* valueString = (NativePointerHolder*)(@new(4u));
			// The flag is set on both branches, including when allocation returned null, so the
			// finally block deletes the holder only when ConstructString throws; a null holder is
			// posted as a zero parameter.
			bool valueConstructed = false;
			NativePointerHolder* lParam;
			try
			{
				if (valueString != null)
				{
					lParam = ConstructString(valueString, pstrValue);
					valueConstructed = true;
				}
				else
				{
					lParam = null;
					valueConstructed = true;
				}
			}
			finally
			{
				if (!valueConstructed)
				{
					delete(valueString);
				}
			}
			// The key holder is built after the value holder and follows the same allocate,
			// construct, delete-on-throw pattern.
			NativePointerHolder* keyString = (NativePointerHolder*)(@new(4u));
			bool keyConstructed = false;
			NativePointerHolder* wParam;
			try
			{
				if (keyString != null)
				{
					wParam = ConstructString(keyString, pstrKey);
					keyConstructed = true;
				}
				else
				{
					wParam = null;
					keyConstructed = true;
				}
			}
			finally
			{
				if (!keyConstructed)
				{
					delete(keyString);
				}
			}
			result = PostMessageW(*(int*)((IntPtr)a + 32), 33834u, (uint)wParam, (int)lParam);
		}
		else
		{
			// FindWlAdapterFrame supplies the non-virtual frame, and its window handle is read at
			// the same offset 32.
			WlAdapterFrame* adapterFrame = FindWlAdapterFrame(a);
			if (adapterFrame != null)
			{
				NativePointerHolder* valueString = (NativePointerHolder*)(@new(4u));
				bool valueConstructed = false;
				NativePointerHolder* lParam;
				try
				{
					if (valueString != null)
					{
						lParam = ConstructString(valueString, pstrValue);
						valueConstructed = true;
					}
					else
					{
						lParam = null;
						valueConstructed = true;
					}
				}
				finally
				{
					if (!valueConstructed)
					{
						delete(valueString);
					}
				}
				NativePointerHolder* keyString = (NativePointerHolder*)(@new(4u));
				bool keyConstructed = false;
				NativePointerHolder* wParam;
				try
				{
					if (keyString != null)
					{
						wParam = ConstructString(keyString, pstrKey);
						keyConstructed = true;
					}
					else
					{
						wParam = null;
						keyConstructed = true;
					}
				}
				finally
				{
					if (!keyConstructed)
					{
						delete(keyString);
					}
				}
				result = PostMessageW(*(int*)((IntPtr)adapterFrame + 32), 33834u, (uint)wParam, (int)lParam);
			}
		}
		return result;
	}

	internal static unsafe int GetAllocatedSize(VirtualWlAdapterFrame* a)
	{
		// A zero value at offset 144 yields 0 without any read; otherwise the size is read 64
		// bytes past that value.
		uint virtualAdapter = (uint)(*(int*)((IntPtr)a + 144));
		int result;
		if (virtualAdapter == 0u)
		{
			result = 0;
		}
		else
		{
			result = ReadAllocatedSize(virtualAdapter + 64u);
		}
		return result;
	}

	/// <summary>
	/// Allocates a GC handle with no target and stores its integer value in the slot.
	/// SetGcHandleTarget fills the target later, and FreeGcHandle releases it, since a normal
	/// handle keeps its target alive until freed.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static P2PConfigHandleSlot* AllocGcHandle(P2PConfigHandleSlot* a)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		*(int*)a = (int)(IntPtr)gCHandle;
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGcHandle(P2PConfigHandleSlot* a)
	{
		// The slot holds the handle's integer form, which is turned back into a GCHandle before
		// freeing; the slot is then zeroed.
		IntPtr rawHandle = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)rawHandle;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static P2PConfigHandleSlot* SetGcHandleTarget(P2PConfigHandleSlot* a, WLRemoting.P2PConfigurationInfo configInfo)
	{
		IntPtr rawHandle = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)rawHandle;
		// Replaces the target without reallocating, so the value in the slot stays the same.
		gCHandle.Target = configInfo;
		return a;
	}

	/// <summary>
	/// Both readers cast the target to P2PConfigurationInfo: a null target yields null, and a
	/// target of another type throws InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static WLRemoting.P2PConfigurationInfo GetP2PConfigFromHandle(P2PConfigHandleSlot* a)
	{
		IntPtr rawHandle = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)rawHandle;
		return (WLRemoting.P2PConfigurationInfo)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WLRemoting.P2PConfigurationInfo ReadP2PConfigFromHandle(P2PConfigHandleSlot* a)
	{
		IntPtr rawHandle = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)rawHandle;
		return (WLRemoting.P2PConfigurationInfo)gCHandle.Target;
	}

	/// <summary>
	/// Advances an iteration position through a linked list. The position is the node address, the
	/// node's first 32-bit field holds the next node, and the stored item sits at byte offset 8. A
	/// null position throws through AfxThrowInvalidArgException; the last node moves the position
	/// to null, which ends iteration.
	/// </summary>
	internal unsafe static BCMP2P_PEER_INFO** GetNextPeerInfo(PeerChannelList* a, __POSITION** rPosition)
	{
		CPtrList.CNode* node = *(CPtrList.CNode**)rPosition;
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)rPosition = *(int*)node;
		return (BCMP2P_PEER_INFO**)((IntPtr)node + 8);
	}

	internal static unsafe IAtlStringMgr* GetStringManager2()
	{
		return AfxGetStringManager();
	}

	internal static unsafe byte* GetByteArrayData2(CByteArray* a)
	{
		// Data pointer at offset 4; GetByteArraySize2 reads the element count at offset 8, and
		// SetRegistryBinaryValue uses both.
		return *(byte**)((IntPtr)a + 4);
	}

	internal static unsafe void RegisterExitHandlerQrz()
	{
		// Each RegisterExitHandler variant registers the same DestroyStaticNotHeld routine through
		// _atexit_m, and each call adds one more registration.
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Offset 20 holds the view flags; a value of 0 means defaultRegistryView is used, as
	/// GetRegistryView and OpenRegistryKey read it.
	/// </summary>
	internal static unsafe void SetRegistryView(Registry* a, uint view)
	{
		*(int*)((IntPtr)a + 20) = (int)view;
	}

	internal static unsafe uint GetRegistryView(Registry* a)
	{
		uint view = (uint)(*(int*)((IntPtr)a + 20));
		uint result;
		if (view != 0u)
		{
			result = view;
		}
		else
		{
			result = defaultRegistryView;
		}
		return result;
	}

	/// <summary>
	/// Assigns from another wrapper by opening a fresh handle to reg's key (a null subkey name
	/// reopens the same key) and ORing the effective view into the access mask. The status lands at
	/// offset 4, and a failure closes a's handles, leaving the key slot zero. Self-assignment is
	/// skipped, leaving a unchanged.
	/// </summary>
	internal unsafe static Registry* OpenRegistryKey(Registry* a, Registry* reg)
	{
		if (a != reg)
		{
			uint view = (uint)(*(int*)((IntPtr)a + 20));
			uint effectiveView;
			if (view != 0u)
			{
				effectiveView = view;
			}
			else
			{
				effectiveView = defaultRegistryView;
			}
			int status = RegOpenKeyExW(*(int*)((IntPtr)reg + 8), null, 0u, effectiveView | 983103u, (HKEY__**)((IntPtr)a + 8));
			*(int*)((IntPtr)a + 4) = status;
			if (status != 0)
			{
				CloseRegistryHandles(a);
			}
		}
		return a;
	}

	/// <summary>
	/// Copies the leading segment of path, up to but not including the first character 92 or the
	/// terminator, into buf as a terminated string; sizes count characters including the
	/// terminator. Example: ab, 92, cd with *bufsize 10 copies ab, sets *bufsize to 3 and points
	/// *next at c. With *bufsize 2 it instead sets *bufsize to 3, leaves *next at path and returns
	/// 234 without touching buf.
	/// </summary>
	internal static unsafe uint CopyPathSegment(char* path, char** next, char* buf, uint* bufsize)
	{
		char* segmentEnd = path;
		*next = path;
		// An empty path skips the scan, giving a zero-length segment and a required size of 1; a
		// path starting with 92 also gives an empty segment.
		if (*(ushort*)path != 0)
		{
			ushort character = *(ushort*)path;
			while (character != 92)
			{
				segmentEnd++;
				character = *(ushort*)segmentEnd;
				if (character == 0)
				{
					break;
				}
			}
		}
		uint requiredSize = (uint)(segmentEnd - path) + 1u;
		uint result;
		if (requiredSize > *bufsize)
		{
			*bufsize = requiredSize;
			result = 234u;
		}
		else
		{
			int index = 0;
			char* source = path;
			if (path < segmentEnd)
			{
				do
				{
					buf[index] = *source;
					index++;
					source++;
				}
				while (source < segmentEnd);
			}
			buf[index] = '\0';
			*bufsize = (uint)(index + 1);
			// The separator is consumed only when present, so at the end of the string *next rests
			// on the terminator and a further call yields an empty segment.
			if (*segmentEnd != '\0')
			{
				segmentEnd++;
			}
			*next = segmentEnd;
			result = 0u;
		}
		return result;
	}

	/// <summary>
	/// Closes the change event first, then the key. The status field records only the key-close
	/// result, and the key slot is cleared even when it was already zero.
	/// </summary>
	internal unsafe static void CloseRegistryHandles(Registry* a)
	{
		uint eventHandle = (uint)(*(int*)((IntPtr)a + 12));
		if (eventHandle != 0u)
		{
			CloseHandle(eventHandle);
			*(int*)((IntPtr)a + 12) = 0;
		}
		uint keyHandle = (uint)(*(int*)((IntPtr)a + 8));
		if (keyHandle != 0u)
		{
			*(int*)((IntPtr)a + 4) = RegCloseKey(keyHandle);
		}
		*(int*)((IntPtr)a + 8) = 0;
	}

	internal static unsafe void SetRegistryStringValue(Registry* a, HKEY__* hKey, char* name, NativePointerHolder* value)
	{
		// Writes with type code 1. The byte count is characters times two plus two for the
		// terminator, so a 5-character string writes 12 bytes.
		int length = GetStringLength((CSimpleString*)value);
		*(int*)((IntPtr)a + 4) = RegSetValueExW(hKey, name, 0u, 1u, (byte*)GetStringChars((CSimpleString*)value), (uint)(length * 2 + 2));
	}

	internal static unsafe void SetRegistryStringValueAt(Registry* a, NativePointerHolder* path, NativePointerHolder* value)
	{
		int length = GetStringLength((CSimpleString*)value);
		// Locks the string buffer to get a writable character pointer for SetRegistryValueAt, then
		// releases it with the same length.
		char* pData = GetBuffer((CSimpleString*)value, length);
		SetRegistryValueAt(a, path, (byte*)pData, (uint)(length * 2 + 2));
		ReleaseBuffer((CSimpleString*)value, length);
	}

	internal static unsafe void SetRegistryBinaryValue(Registry* a, NativePointerHolder* path, CByteArray* value)
	{
		// Passes the array's data pointer at offset 4 and uses the element count at offset 8 as
		// the byte count.
		SetRegistryValueAt(a, path, *(byte**)((IntPtr)value + 4), (uint)(*(int*)((IntPtr)value + 8)));
	}

	/// <summary>
	/// Type code 3 with a caller-supplied length; the result goes to the status field.
	/// </summary>
	internal static unsafe void SetRegistryBinaryValue(Registry* a, HKEY__* hKey, char* vName, byte* pData, uint dwDataLen)
	{
		*(int*)((IntPtr)a + 4) = RegSetValueExW(hKey, vName, 0u, 3u, pData, dwDataLen);
	}

	/// <summary>
	/// Tries to delete a value named vName and, if that fails, a subkey of the same name. The
	/// status field ends with whichever call ran last, so 0 means one of them succeeded.
	/// </summary>
	internal static unsafe void DeleteRegistryValue(Registry* a, HKEY__* hKey, char* vName)
	{
		int status = RegDeleteValueW(hKey, vName);
		*(int*)((IntPtr)a + 4) = status;
		if (status != 0)
		{
			*(int*)((IntPtr)a + 4) = RegDeleteKeyW(hKey, vName);
		}
	}

	/// <summary>
	/// Creates an auto-reset event that starts signalled and asks RegNotifyChangeKeyValue to signal
	/// it asynchronously for changes anywhere under the key. On success SetEvent leaves the event
	/// signalled, so the first PollRegistryChange returns 1; on failure the event is closed and its
	/// slot zeroed. If CreateEventW fails, GetLastError goes into the status field.
	/// </summary>
	internal static unsafe void WatchRegistryKey(Registry* a)
	{
		void* eventHandle = (void*)CreateEventW(null, 0, 1, null);
		*(void**)((IntPtr)a + 12) = eventHandle;
		if (eventHandle != null)
		{
			int status = RegNotifyChangeKeyValue(*(int*)((IntPtr)a + 8), 1, 5u, eventHandle, 1);
			*(int*)((IntPtr)a + 4) = status;
			if (status != 0)
			{
				CloseHandle(*(uint*)((IntPtr)a + 12));
				*(int*)((IntPtr)a + 12) = 0;
			}
			else
			{
				SetEvent(*(void**)((IntPtr)a + 12));
			}
		}
		else
		{
			*(int*)((IntPtr)a + 4) = (int)GetLastError();
		}
	}

	internal static unsafe void* GetRegistryEvent(Registry* a)
	{
		return *(void**)((IntPtr)a + 12);
	}

	/// <summary>
	/// Checks the event without waiting, using a timeout of 0. A successful wait resets the
	/// auto-reset event, so the notification is re-armed with the same arguments, the new status is
	/// stored, and 1 is returned. With no event or no signal, it returns 0.
	/// </summary>
	internal unsafe static int PollRegistryChange(Registry* a)
	{
		int result = 0;
		uint eventHandle = (uint)(*(int*)((IntPtr)a + 12));
		if (eventHandle != 0u && WaitForSingleObject(eventHandle, 0u) == 0)
		{
			result = 1;
			*(int*)((IntPtr)a + 4) = RegNotifyChangeKeyValue(*(int*)((IntPtr)a + 8), 1, 5u, *(void**)((IntPtr)a + 12), 1);
		}
		return result;
	}

	internal static unsafe uint QueryRegistryKeyInfo(Registry* a, char* lpClass, uint* lpcClass, uint* lpcSubKeys, uint* lpcMaxSubKeyLen, uint* lpcMaxClassLen, uint* lpcValues, uint* lpcMaxValueNameLen, uint* lpcMaxValueLen, uint* lpcbSecurityDescriptor, _FILETIME* lpftLastWriteTime)
	{
		// The reserved argument is passed as 0, and the status is returned rather than stored in
		// the wrapper.
		return (uint)RegQueryInfoKeyW(*(int*)((IntPtr)a + 8), lpClass, lpcClass, 0, lpcSubKeys, lpcMaxSubKeyLen, lpcMaxClassLen, lpcValues, lpcMaxValueNameLen, lpcMaxValueLen, lpcbSecurityDescriptor, lpftLastWriteTime);
	}

	internal unsafe static char* __insecure__wcsupr(char* _String)
	{
		return _wcsupr(_String);
	}

	/// <summary>
	/// Uppercases in place the string that _String points to and returns that same buffer.
	/// </summary>
	internal unsafe static char* ToUpperWideStringPtr(char** _String)
	{
		return _wcsupr(*_String);
	}

	internal unsafe static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
	{
		return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
	}

	internal unsafe static char* T2W(char* lp)
	{
		return lp;
	}

	internal static unsafe void RegisterExitHandlerQuj()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe int PingHost(CBasePing* a, char* pstrHost)
	{
		return 0;
	}

	internal static unsafe long GetTime64(long* _Time)
	{
		return _time64(_Time);
	}

	internal static unsafe void RegisterExitHandlerQwe()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Clears the output, then for a positive count converts exactly nChars bytes with code page 0
	/// into a buffer one longer than nChars. The explicit terminator at index nChars plus
	/// ReleaseBuffer(-1) makes the stored length end at the first terminator; a count of 0 or less
	/// leaves the string empty.
	/// </summary>
	internal unsafe static void ConvertByteToTString(byte* pBuffer, int nChars, NativePointerHolder* strOutput)
	{
		EmptyString((CSimpleString*)strOutput);
		if (nChars > 0)
		{
			char* buffer = GetBufferSetLength((CSimpleString*)strOutput, nChars + 1);
			MultiByteToWideChar(0u, 0u, (sbyte*)pBuffer, nChars, buffer, nChars);
			buffer[nChars] = '\0';
			ReleaseBuffer((CSimpleString*)strOutput, -1);
		}
	}

	internal static unsafe void RegisterExitHandlerQxm()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe void DisposeException(CException* a)
	{
	}

	internal unsafe static void RegisterExitHandlerQyz()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Computes Is64BitOperatingSystem once; later calls do nothing because is64BitChecked stays 1.
	/// </summary>
	internal static void InitIs64BitOperatingSystem()
	{
		if (is64BitChecked == 0)
		{
			is64BitChecked = 1;
			is64BitOperatingSystem = Is64BitOperatingSystem();
		}
	}

	internal static unsafe int QueryRegistryValueWithSize(byte* pData, uint* pcbData, uint cbData, char* pszKey)
	{
		// Both query wrappers go through QueryServerRegistryValue. This one passes 1 and an
		// explicit buffer size; QueryRegistryValue passes 0 and takes the size from *pcbData, so
		// *pcbData must be set on entry.
		return QueryServerRegistryValue(1, pData, pcbData, cbData, pszKey);
	}

	internal static unsafe int QueryRegistryValue(byte* pData, uint* pcbData, char* pszKey)
	{
		return QueryServerRegistryValue(0, pData, pcbData, (uint)(*(int*)pcbData), pszKey);
	}

	internal static unsafe void RegisterExitHandlerRav()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe void RegisterExitHandlerRcp()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe void SetAdapterErrorCode(AdapterBase* a, uint dwErrCode)
	{
		*(int*)((IntPtr)a + 44) = (int)dwErrCode;
	}

	/// <summary>
	/// Closes the WLAN client handle at offset 4 and zeroes it, so a repeated call does nothing and
	/// IsAdapterHandleOpen reports 0.
	/// </summary>
	internal static unsafe void CloseAdapterHandle(WlVBase* a)
	{
		uint clientHandle = (uint)(*(int*)((IntPtr)a + 4));
		if (clientHandle != 0u)
		{
			WlanCloseHandle(clientHandle, 0);
			*(int*)((IntPtr)a + 4) = 0;
		}
	}

	internal static unsafe int IsAdapterHandleOpen(WlVBase* a)
	{
		return (*(int*)((IntPtr)a + 4) == 0) ? 0 : 1;
	}

	internal static unsafe uint GetAvailableNetworks(WlVAdapter* a, _WLAN_AVAILABLE_NETWORK_LIST** ppAvailableNetworksList)
	{
		// These WLAN helpers pass the client handle at offset 4 and the interface GUID at offset
		// 60.
		return WlanGetAvailableNetworkList(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), 3u, 0, ppAvailableNetworksList);
	}

	internal static unsafe uint GetBssList(WlVAdapter* a, _DOT11_SSID* pDot11Ssid, _DOT11_BSS_TYPE dot11BssType, int bSecurityEnabled, _WLAN_BSS_LIST** ppBssList)
	{
		*(int*)ppBssList = 0;
		// The output list pointer is zeroed before the call so that it starts as null.
		return WlanGetNetworkBssList(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), pDot11Ssid, dot11BssType, bSecurityEnabled, 0, ppBssList);
	}

	internal static unsafe uint GetWlanProfileList(WlVAdapter* a, _WLAN_PROFILE_INFO_LIST** ppProfileList)
	{
		return WlanGetProfileList(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), 0, ppProfileList);
	}

	/// <summary>
	/// Maps quality to bars with upper bounds 1, 20, 40, 60 and 80: 0 to 1 gives no_bar, 21 to 40
	/// gives two_bar, and 81 and above gives five_bar. For example, 45 gives three_bar and exactly
	/// 80 gives four_bar.
	/// </summary>
	internal static WL_SIGNAL_SCALE GetSignalScale(uint lQuality)
	{
		WL_SIGNAL_SCALE result;
		if (lQuality <= 1u)
		{
			result = WL_SIGNAL_SCALE.no_bar;
		}
		else
		{
			if (lQuality <= 20u)
			{
				result = WL_SIGNAL_SCALE.one_bar;
			}
			else
			{
				if (lQuality <= 40u)
				{
					result = WL_SIGNAL_SCALE.two_bar;
				}
				else
				{
					if (lQuality <= 60u)
					{
						result = WL_SIGNAL_SCALE.three_bar;
					}
					else
					{
						result = ((lQuality > 80u) ? WL_SIGNAL_SCALE.five_bar : WL_SIGNAL_SCALE.four_bar);
					}
				}
			}
		}
		return result;
	}

	internal static unsafe uint DisconnectWlan(WlVAdapter* a)
	{
		return WlanDisconnect(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), 0);
	}

	internal static unsafe int IsAdapterEnabled(WlVAdapter* a)
	{
		return (IsAdapterRadioOn((WlAdapterBase*)a) != 0) ? 1 : 0;
	}

	/// <summary>
	/// DSSS and HR-DSSS both give 1 and ERP gives 2; OFDM and every other type give 0.
	/// </summary>
	internal static uint GetPhyTypeCategory(_DOT11_PHY_TYPE dot11PhyType)
	{
		uint result = 0u;
		switch (dot11PhyType)
		{
		case _DOT11_PHY_TYPE.dot11_phy_type_dsss:
		case _DOT11_PHY_TYPE.dot11_phy_type_hrdsss:
			result = 1u;
			break;
		case _DOT11_PHY_TYPE.dot11_phy_type_ofdm:
			result = 0u;
			break;
		case _DOT11_PHY_TYPE.dot11_phy_type_erp:
			result = 2u;
			break;
		}
		return result;
	}

	internal static unsafe uint StartWlanScan(WlVAdapter* a)
	{
		// Offsets -4 and 52 are each 8 less than the +4 and +60 used by the other WLAN helpers.
		// This matches a pointer 8 bytes into the object, which ReleaseAdapterOwnership also
		// assumes.
		return WlanScan(*(int*)((IntPtr)a - 4), (_GUID*)((IntPtr)a + 52), 0, 0, 0);
	}

	internal unsafe static uint SetWlanProfile(WlVAdapter* a, char* pXMLProfile, uint* dwReasonCode, int bAllUser, int bOverwrite, char* pAllUserProfileSecurity)
	{
		int scopeFlags;
		// All-user profiles pass flag value 0; all others pass flag value 2.
		if (bAllUser != 0)
		{
			scopeFlags = 0;
		}
		else
		{
			scopeFlags = 2;
		}
		int profileFlags = scopeFlags;
		return WlanSetProfile(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), (uint)profileFlags, pXMLProfile, pAllUserProfileSecurity, bOverwrite, 0, dwReasonCode);
	}

	internal static unsafe uint SendIhvControl(WlVAdapter* a, int controlType, uint inBufsize, void* inbuf, uint outBufsize, void* outbuf, uint* bytesReturned)
	{
		int controlTypeCode;
		// Any non-zero controlType becomes 1, so only the values 0 and 1 reach WlanIhvControl.
		if (controlType != 0)
		{
			controlTypeCode = 1;
		}
		else
		{
			controlTypeCode = 0;
		}
		_WLAN_IHV_CONTROL_TYPE ihvControlType = (_WLAN_IHV_CONTROL_TYPE)controlTypeCode;
		return WlanIhvControl(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), ihvControlType, inBufsize, inbuf, outBufsize, outbuf, bytesReturned);
	}

	/// <summary>
	/// Steps back 8 bytes to the base object and opens a WLAN handle there only if none is open. It
	/// then reads the radio state and closes the handle only when this method opened it, leaving a
	/// handle that was already open as it was. Returns 0 when no handle could be opened.
	/// </summary>
	internal static unsafe int ReleaseAdapterOwnership(WlVAdapter* a)
	{
		WlVAdapter* baseAdapter = (WlVAdapter*)((IntPtr)a - 8);
		int handleWasOpen = IsAdapterHandleOpen((WlVBase*)baseAdapter);
		if (handleWasOpen == 0 && OpenWlanHandle((WlVBase*)baseAdapter) == 0)
		{
			return 0;
		}
		int result = IsAdapterRadioOn((WlAdapterBase*)a);
		if (handleWasOpen == 0)
		{
			CloseAdapterHandle((WlVBase*)baseAdapter);
		}
		return result;
	}

	internal static unsafe int IsMapEmpty(CMapStringToPtr* a)
	{
		// The entry count is at offset 12; GetMapStartPosition reads the same field.
		return (*(int*)((IntPtr)a + 12) == 0) ? 1 : 0;
	}

	internal static unsafe void SetMapValue(CMapStringToPtr* a, char* key, void* newValue)
	{
		*(void**)GetMapValueSlot(a, key) = newValue;
	}

	/// <summary>
	/// Returns null for an empty map; otherwise it returns a value with all bits set (for example,
	/// with a count of 3), which is not a node address.
	/// </summary>
	internal static unsafe __POSITION* GetMapStartPosition(CMapStringToPtr* a)
	{
		int result = 0;
		if (*(int*)((IntPtr)a + 12) != 0)
		{
			result = ~result;
		}
		return (__POSITION*)result;
	}

	internal static unsafe void RegisterExitHandlerRgc()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe void ClearStringMap(AdapterParamMap* a)
	{
		RemoveAllMapEntries((CMapStringToPtr*)a);
	}

	internal static unsafe WirelessVConfig* AssignWirelessConfig(WirelessVConfig* a, WirelessVConfig* wconfig)
	{
		// Self-assignment is skipped; CopyWirelessConfig copies unconditionally.
		if (a != wconfig)
		{
			CopyWirelessConfigData(a, wconfig);
		}
		return a;
	}

	internal unsafe static void ResetWirelessConfig(WirelessVConfig* a)
	{
		ClearWirelessConfig(a);
	}

	internal static unsafe void* DisposeAdapterParamVal(tagADAPTER_PARAM_VAL* a, uint flags)
	{
		DestroyString((NativePointerHolder*)a);
		if ((flags & 1u) != 0u)
		{
			delete(a);
		}
		return (void*)a;
	}

	internal static unsafe void ClearAdapterParamVal(tagADAPTER_PARAM_VAL* a)
	{
		DestroyString((NativePointerHolder*)a);
	}

	internal static unsafe tagADAPTER_PARAM_VAL* InitAdapterParamVal(tagADAPTER_PARAM_VAL* a)
	{
		ConstructString((NativePointerHolder*)a);
		return a;
	}

	internal static unsafe WirelessVConfig* CopyWirelessConfig(WirelessVConfig* a, WirelessVConfig* wconfig)
	{
		CopyWirelessConfigData(a, wconfig);
		return a;
	}

	internal unsafe static void SetStorageIdentifiers(RegistryStorage* a, char* pstrAdapter, sbyte* pstrSid)
	{
		// Assigns the adapter string and pstrSid into the string members at offsets 8 and 12;
		// pstrSid arrives as a narrow string.
		AssignString((NativePointerHolder*)((IntPtr)a + 8), pstrAdapter);
		AssignString((NativePointerHolder*)((IntPtr)a + 12), pstrSid);
	}

	internal static unsafe int ReadStorageConfig(RegistryStorage* a, WirelessVConfig* wconfig)
	{
		return 0;
	}

	internal static unsafe int WriteStorageConfig(RegistryStorage* a, WirelessVConfig* wconfig)
	{
		return 0;
	}

	internal unsafe static void SetConfigFileNames(WConfigFile* a, char* pstrFilename, char* pstrAppRegPath)
	{
		AssignString((NativePointerHolder*)((IntPtr)a + 12), pstrFilename);
		AssignString((NativePointerHolder*)((IntPtr)a + 16), pstrAppRegPath);
	}

	internal static unsafe int LookupStringMapValue(AdapterParamMap* a, char* key, tagADAPTER_PARAM_VAL** rValue)
	{
		return LookupMapValue((CMapStringToPtr*)a, key, (void**)rValue);
	}

	internal static unsafe void GetNextStringMapEntry(AdapterParamMap* a, __POSITION** rPosition, NativePointerHolder* rKey, tagADAPTER_PARAM_VAL** rValue)
	{
		GetNextMapAssoc((CMapStringToPtr*)a, rPosition, rKey, (void**)rValue);
	}

	internal static unsafe char* wcsstr(char* _Str, char* _SubStr)
	{
		return FindWideString(_Str, _SubStr);
	}

	internal unsafe static int GetByteArraySize2(CByteArray* a)
	{
		return *(int*)((IntPtr)a + 8);
	}

	internal unsafe static void RegisterExitHandlerRix()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	/// <summary>
	/// Null-safe: a null wrapper gives a null handle. The other menu helpers read offset 4 without
	/// this check.
	/// </summary>
	internal static unsafe HMENU__* GetMenuHandle(CMenu* a)
	{
		int result;
		if (a == null)
		{
			result = 0;
		}
		else
		{
			result = *(int*)((IntPtr)a + 4);
		}
		return (HMENU__*)result;
	}

	internal static unsafe int DeleteMenuItem(CMenu* a, uint nPosition, uint nFlags)
	{
		return DeleteMenu(*(int*)((IntPtr)a + 4), nPosition, nFlags);
	}

	internal unsafe static int GetMenuItemTotal(CMenu* a)
	{
		return GetMenuItemCount(*(int*)((IntPtr)a + 4));
	}

	internal static unsafe uint GetMenuItemState(CMenu* a, uint nID, uint nFlags)
	{
		return GetMenuState(*(int*)((IntPtr)a + 4), nID, nFlags);
	}

	/// <summary>
	/// Returns 512 only when neither IsVista nor Is2K returns non-zero, otherwise 0;
	/// GetVistaOnlyFlagLow does the same with 256.
	/// </summary>
	internal static uint GetVistaOnlyFlagHigh()
	{
		int result;
		if (IsVista() == 0 && Is2K() == 0)
		{
			result = 512;
		}
		else
		{
			result = 0;
		}
		return (uint)result;
	}

	internal static uint GetVistaOnlyFlagLow()
	{
		int result;
		if (IsVista() == 0 && Is2K() == 0)
		{
			result = 256;
		}
		else
		{
			result = 0;
		}
		return (uint)result;
	}

	/// <summary>
	/// Flushes pending console input when GetStdHandle returns something other than -1 and then
	/// returns 1; the flush result is not checked.
	/// </summary>
	internal static unsafe int RemoveInputFromConsole()
	{
		int result = 0;
		void* inputHandle = GetStdHandle(4294967286u);
		if ((nint)inputHandle != -1)
		{
			FlushConsoleInputBuffer(inputHandle);
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Three-way comparison of the first 32 bits of each element, treated as unsigned and returning
	/// -1, 0 or 1. For example, 0xFFFFFFFF compares above 1.
	/// </summary>
	internal unsafe static int CompareDwords(void* firstElement, void* secondElement)
	{
		uint firstValue = (uint)(*(int*)firstElement);
		uint secondValue = (uint)(*(int*)secondElement);
		int result;
		if (firstValue == secondValue)
		{
			result = 0;
		}
		else
		{
			int comparison = -1;
			if (firstValue >= secondValue)
			{
				comparison = -comparison;
			}
			result = comparison;
		}
		return result;
	}

	/// <summary>
	/// Removes runs of consecutive menu entries whose state has bit 2048 set, keeping the first
	/// entry of each run. It then removes such an entry at the first position and at the last
	/// position. Null or invalid menus are left alone.
	/// </summary>
	internal static unsafe void DeleteBogusMenuSeparators(CMenu* pMenu)
	{
		if (pMenu != null && IsMenu(*(int*)((IntPtr)pMenu + 4)) != 0)
		{
			int previousWasSeparator = 0;
			uint position = 0u;
			while (position < (uint)GetMenuItemCount(*(int*)((IntPtr)pMenu + 4)))
			{
				uint itemState = GetMenuState(*(int*)((IntPtr)pMenu + 4), position, 1024u);
				if (itemState != uint.MaxValue && (itemState & 2048u) != 0u)
				{
					// After a delete, the position is decremented so that the following increment
					// revisits the same index, which now holds the next item. For example, entries
					// A, S, S, S, B become A, S, B.
					if (previousWasSeparator != 0 && DeleteMenu(*(int*)((IntPtr)pMenu + 4), position, 1024u) != 0)
					{
						position -= 1u;
					}
					previousWasSeparator = 1;
				}
				else
				{
					previousWasSeparator = 0;
				}
				position += 1u;
			}
			// Only one leading entry and one trailing entry are removed here, which relies on the
			// first pass having already collapsed runs.
			uint firstItemState = GetMenuState(*(int*)((IntPtr)pMenu + 4), 0u, 1024u);
			if (firstItemState != uint.MaxValue && (firstItemState & 2048u) != 0u)
			{
				DeleteMenu(*(int*)((IntPtr)pMenu + 4), 0u, 1024u);
			}
			int menuItemCount = GetMenuItemCount(*(int*)((IntPtr)pMenu + 4));
			uint lastItemState = GetMenuState(*(int*)((IntPtr)pMenu + 4), (uint)(menuItemCount - 1), 1024u);
			if (lastItemState != uint.MaxValue && (lastItemState & 2048u) != 0u)
			{
				uint nPosition = (uint)(GetMenuItemCount(*(int*)((IntPtr)pMenu + 4)) - 1);
				DeleteMenu(*(int*)((IntPtr)pMenu + 4), nPosition, 1024u);
			}
		}
	}

	/// <summary>
	/// Returns a new buffer from AllocateBuffer holding lpsz converted with code page 0, terminator
	/// included; the caller owns the buffer. The first MultiByteToWideChar call, with null output,
	/// reports the needed character count, which is doubled to get bytes: abc needs 4 characters,
	/// or 8 bytes. The source length is scanned twice, once before sizing and once before
	/// converting.
	/// </summary>
	internal unsafe static char* GetWideCharString(sbyte* lpsz)
	{
		sbyte* scanEnd = lpsz;
		if (*lpsz != 0)
		{
			scanEnd += 1;
			while (*(byte*)scanEnd != 0)
			{
				scanEnd += 1;
			}
		}
		int byteLength = (int)(scanEnd - lpsz);
		int wideCharCount = MultiByteToWideChar(0u, 0u, lpsz, byteLength + 1, null, 0);
		int nSize;
		// The doubling applies only to a count that is non-negative as a signed value; otherwise
		// -1 is passed, which becomes uint.MaxValue as the size.
		if ((uint)wideCharCount <= 2147483647u)
		{
			nSize = wideCharCount << 1;
		}
		else
		{
			nSize = -1;
		}
		char* lpValue = (char*)AllocateBuffer((uint)nSize);
		sbyte* sourceEnd;
		if (*(byte*)lpsz != 0)
		{
			sourceEnd = lpsz + 1;
			while (*(byte*)sourceEnd != 0)
			{
				sourceEnd += 1;
			}
		}
		else
		{
			sourceEnd = lpsz;
		}
		int sourceLength = (int)(sourceEnd - lpsz);
		MultiByteToWideChar(0u, 0u, lpsz, sourceLength + 1, lpValue, wideCharCount);
		return lpValue;
	}

	internal static unsafe void DeleteWideCharString(char* lpsz)
	{
		if (lpsz != null)
		{
			delete(lpsz);
		}
	}

	internal unsafe static sbyte* GetMultiByteString(char* lpsz)
	{
		// A length of -1 makes both calls include the terminator: the first call sizes the buffer
		// in bytes and the second fills it.
		int byteCount = WideCharToMultiByte(0u, 0u, lpsz, -1, null, 0, null, null);
		sbyte* multiByteString = (sbyte*)AllocateBuffer((uint)byteCount);
		WideCharToMultiByte(0u, 0u, lpsz, -1, multiByteString, byteCount, null, null);
		return multiByteString;
	}

	internal static unsafe void DeleteMultiByteString(sbyte* lpsz)
	{
		if (lpsz != null)
		{
			delete(lpsz);
		}
	}

	internal static unsafe void SetThreadName(sbyte* lpstrThreadName, uint dwThreadID)
	{
	}

	internal unsafe static void RegisterExitHandlerRkp()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe void** GetListHeadPointer(CPtrList* a)
	{
		// Returns the address of the item slot in the head node, with the head pointer at offset 4
		// and the item at offset 8, so the list must be non-empty.
		return (void**)(*(int*)((IntPtr)a + 4) + 8);
	}

	internal static unsafe void RegisterAppLogCleanup()
	{
		_atexit_m(&DestroyAppLogStatics);
	}

	internal unsafe static void WaitForSignal()
	{
		// Waits with no timeout on the event whose handle is at offset 4 of appLogEvent; together
		// with SignalEvent it brackets access to the shared log list and text.
		WaitForSingleObject(*(int*)((IntPtr)appLogEvent + 4), uint.MaxValue);
	}

	internal unsafe static void SignalEvent()
	{
		SetEvent(*(int*)((IntPtr)appLogEvent + 4));
	}

	internal static unsafe void SetLogFile(char* lpszLogFile, int bEnhanced, char* lpszPrefix)
	{
	}

	/// <summary>
	/// Takes the log event, then walks the list from its head, reading each node's next link before
	/// destroying and deleting that node's string. The nodes are removed and the log text is
	/// emptied only after the walk, and the event is signalled last so the next waiter finds an
	/// empty log.
	/// </summary>
	internal static unsafe void DisposeAllEntries()
	{
		WaitForSignal();
		__POSITION* position = (__POSITION*)*(int*)((IntPtr)appLogList + 4);
		while (position != null)
		{
			CPtrList.CNode* node = (CPtrList.CNode*)position;
			position = (__POSITION*)*(int*)position;
			NativePointerHolder* entry = (NativePointerHolder*)*(int*)((IntPtr)node + 8);
			if (entry != null)
			{
				DestroyString(entry);
				delete(entry);
			}
		}
		RemoveAllListNodes((CPtrList*)appLogList);
		EmptyString((CSimpleString*)appLogText);
		SignalEvent();
	}

	internal static unsafe void LogDbgC(char* inStr)
	{
		AppendAppLog(inStr);
	}

	internal static unsafe __POSITION* AddToList(StringPtrList* a, NativePointerHolder* newElement)
	{
		// Appends at the tail and returns the new node's position.
		return AddPtrListTail((CPtrList*)a, (void*)newElement);
	}

	internal static unsafe NativePointerHolder** GetListHeadAddress(StringPtrQueue* a)
	{
		return (NativePointerHolder**)(*(int*)((IntPtr)a + 4) + 8);
	}

	internal static unsafe NativePointerHolder* RemoveListHead(StringPtrQueue* a)
	{
		return (NativePointerHolder*)RemovePtrListHead((CPtrList*)a);
	}

	/// <summary>
	/// Same stepping as GetNextPeerInfo: the next node comes from the node's first field, the item
	/// sits at offset 8, and a null position is rejected.
	/// </summary>
	internal static unsafe NativePointerHolder** GetNextListEntry(StringPtrQueue* a, __POSITION** rPosition)
	{
		CPtrList.CNode* node = *(CPtrList.CNode**)rPosition;
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)rPosition = *(int*)node;
		return (NativePointerHolder**)((IntPtr)node + 8);
	}

	internal static unsafe void ClearList(StringPtrQueue* a)
	{
		RemoveAllListNodes((CPtrList*)a);
	}

	internal unsafe static void ClearPtrList(StringPtrList* a)
	{
		RemoveAllListNodes((CPtrList*)a);
	}

	internal static unsafe void RegisterExitHandlerRps()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe HWND__* GetNextWindow(HWND__* hWnd, uint nDirection)
	{
		return GetWindow(hWnd, nDirection);
	}

	internal static unsafe void RegisterExitHandlerRrb()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal static unsafe CFont* GetFontFromHandle(HFONT__* hFont)
	{
		// Wraps the font handle through GdiObjectFromHandle and casts the result to CFont.
		return (CFont*)GdiObjectFromHandle((void*)hFont);
	}

	internal unsafe static CMenu* GetSubMenuAt(CMenu* a, int nPos)
	{
		// Fetches the submenu handle at nPos and wraps it through MenuFromHandle.
		return MenuFromHandle(GetSubMenu(*(int*)((IntPtr)a + 4), nPos));
	}
}
