using ATL;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	internal static unsafe int IsStateActive(VirtualWlAdapterFrame* a)
	{
		return (*(int*)((IntPtr)a + 164) == 1) ? 1 : 0;
	}

	internal static unsafe void PostStatusRequest(VirtualWlAdapterFrame* a)
	{
		PostMessageW(*(int*)((IntPtr)a + 32), 33813u, 0u, 0);
	}

	internal unsafe static uint GetActiveSignalValue(VirtualWlAdapterFrame* a)
	{
		uint result = uint.MaxValue;
		int num = *(int*)((IntPtr)a + 164);
		bool active = num == 0;
		if (num == 1)
		{
			int num2 = *(int*)((IntPtr)a + 168);
			active = num2 == 1 || num2 == 2;
		}
		if (active && *(int*)((IntPtr)a + 152) != 0)
		{
			result = (uint)(*(int*)((IntPtr)a + 216));
		}
		return result;
	}

	internal unsafe static int GetAdapterIndex(VirtualWlAdapterFrame* a)
	{
		int result = 0;
		int num = *(int*)((IntPtr)a + 164);
		if (num == 0 || (num == 1 && *(int*)((IntPtr)a + 168) == 1))
		{
			uint num2 = (uint)(*(int*)((IntPtr)a + 152));
			if (num2 != 0u)
			{
				result = IsDhcpOn((P2PController*)num2);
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

	internal static unsafe _STP2P_DISCOVER_PARAM* InitializeDiscoverParam(_STP2P_DISCOVER_PARAM* a)
	{
		ConstructString((NativePointerHolder*)a);
		return a;
	}

	internal static unsafe void* DisposeDiscoverParam(_STP2P_DISCOVER_PARAM* a, uint b)
	{
		DestroyString((NativePointerHolder*)a);
		if ((b & 1u) != 0u)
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
		return ReadBufferSize(*(int*)((IntPtr)a + 144) + 64);
	}

	internal static unsafe void PostOpenPortMessage(VirtualWlAdapterFrame* a, uint nPortNumber)
	{
		PostMessageW(*(int*)((IntPtr)a + 32), 33824u, 0u, (int)nPortNumber);
	}

	internal static unsafe void PostClosePortMessage(VirtualWlAdapterFrame* a, uint nPortNumber)
	{
		PostMessageW(*(int*)((IntPtr)a + 32), 33825u, 0u, (int)nPortNumber);
	}

	internal static unsafe int AddFirewallPortRule(VirtualWlAdapterFrame* a, uint wparam, int lparam)
	{
		AddOrRemovePortFromFirewall(1, (uint)lparam, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
		return 1;
	}

	internal static unsafe int RemoveFirewallPortRule(VirtualWlAdapterFrame* a, uint wparam, int lparam)
	{
		AddOrRemovePortFromFirewall(0, (uint)lparam, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
		return 1;
	}

	internal static unsafe int SendIoctl(VirtualWlAdapterFrame* a, int bVirtual, uint dwIoctl)
	{
		return SendIoctlWithParam(a, bVirtual, dwIoctl, 0u);
	}

	internal unsafe static int PostStringPairMessage(VirtualWlAdapterFrame* a, int bVirtual, string pstrKey, string pstrValue)
	{
		int result = 0;
		if (bVirtual != 0)
		{
			NativePointerHolder* ptr = (NativePointerHolder*)(@new(4u));
			bool flag = false;
			NativePointerHolder* lParam;
			try
			{
				if (ptr != null)
				{
					lParam = ConstructString(ptr, pstrValue);
					flag = true;
				}
				else
				{
					lParam = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					delete(ptr);
				}
			}
			NativePointerHolder* ptr2 = (NativePointerHolder*)(@new(4u));
			bool flag2 = false;
			NativePointerHolder* wParam;
			try
			{
				if (ptr2 != null)
				{
					wParam = ConstructString(ptr2, pstrKey);
					flag2 = true;
				}
				else
				{
					wParam = null;
					flag2 = true;
				}
			}
			finally
			{
				if (!flag2)
				{
					delete(ptr2);
				}
			}
			result = PostMessageW(*(int*)((IntPtr)a + 32), 33834u, (uint)wParam, (int)lParam);
		}
		else
		{
			WlAdapterFrame* ptr3 = FindWlAdapterFrame(a);
			if (ptr3 != null)
			{
				NativePointerHolder* ptr4 = (NativePointerHolder*)(@new(4u));
				bool flag3 = false;
				NativePointerHolder* lParam2;
				try
				{
					if (ptr4 != null)
					{
						lParam2 = ConstructString(ptr4, pstrValue);
						flag3 = true;
					}
					else
					{
						lParam2 = null;
						flag3 = true;
					}
				}
				finally
				{
					if (!flag3)
					{
						delete(ptr4);
					}
				}
				NativePointerHolder* ptr5 = (NativePointerHolder*)(@new(4u));
				bool flag4 = false;
				NativePointerHolder* wParam2;
				try
				{
					if (ptr5 != null)
					{
						wParam2 = ConstructString(ptr5, pstrKey);
						flag4 = true;
					}
					else
					{
						wParam2 = null;
						flag4 = true;
					}
				}
				finally
				{
					if (!flag4)
					{
						delete(ptr5);
					}
				}
				result = PostMessageW(*(int*)((IntPtr)ptr3 + 32), 33834u, (uint)wParam2, (int)lParam2);
			}
		}
		return result;
	}

	internal static unsafe int GetAllocatedSize(VirtualWlAdapterFrame* a)
	{
		uint num = (uint)(*(int*)((IntPtr)a + 144));
		int result;
		if (num == 0u)
		{
			result = 0;
		}
		else
		{
			result = ReadAllocatedSize(num + 64u);
		}
		return result;
	}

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
		IntPtr left = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)left;
		gCHandle.Free();
		*(int*)a = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static P2PConfigHandleSlot* SetGcHandleTarget(P2PConfigHandleSlot* a, WLRemoting.P2PConfigurationInfo t)
	{
		IntPtr left = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)left;
		gCHandle.Target = t;
		return a;
	}

	[SecuritySafeCritical]
	internal unsafe static WLRemoting.P2PConfigurationInfo GetP2PConfigFromHandle(P2PConfigHandleSlot* a)
	{
		IntPtr left = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)left;
		return (WLRemoting.P2PConfigurationInfo)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WLRemoting.P2PConfigurationInfo ReadP2PConfigFromHandle(P2PConfigHandleSlot* a)
	{
		IntPtr left = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)left;
		return (WLRemoting.P2PConfigurationInfo)gCHandle.Target;
	}

	internal unsafe static BCMP2P_PEER_INFO** GetNextPeerInfo(PeerChannelList* a, __POSITION** rPosition)
	{
		CPtrList.CNode* ptr = *(CPtrList.CNode**)rPosition;
		if (ptr == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)rPosition = *(int*)ptr;
		return (BCMP2P_PEER_INFO**)((IntPtr)ptr + 8);
	}

	internal static unsafe IAtlStringMgr* GetStringManager2()
	{
		return AfxGetStringManager();
	}

	internal static unsafe byte* GetByteArrayData2(CByteArray* a)
	{
		return *(byte**)((IntPtr)a + 4);
	}

	internal static unsafe void RegisterExitHandlerQrz()
	{
		_atexit_m(&qrz);
	}

	internal static unsafe void SetRegistryView(Registry* a, uint view)
	{
		*(int*)((IntPtr)a + 20) = (int)view;
	}

	internal static unsafe uint GetRegistryView(Registry* a)
	{
		uint num = (uint)(*(int*)((IntPtr)a + 20));
		uint result;
		if (num != 0u)
		{
			result = num;
		}
		else
		{
			result = defaultRegistryView;
		}
		return result;
	}

	internal unsafe static Registry* OpenRegistryKey(Registry* a, Registry* reg)
	{
		if (a != reg)
		{
			uint num = (uint)(*(int*)((IntPtr)a + 20));
			uint num2;
			if (num != 0u)
			{
				num2 = num;
			}
			else
			{
				num2 = defaultRegistryView;
			}
			int num3 = RegOpenKeyExW(*(int*)((IntPtr)reg + 8), null, 0u, num2 | 983103u, (HKEY__**)((IntPtr)a + 8));
			*(int*)((IntPtr)a + 4) = num3;
			if (num3 != 0)
			{
				CloseRegistryHandles(a);
			}
		}
		return a;
	}

	internal static unsafe uint CopyPathSegment(char* path, char** next, char* buf, uint* bufsize)
	{
		char* ptr = path;
		*next = path;
		if (*(ushort*)path != 0)
		{
			ushort num = *(ushort*)path;
			while (num != 92)
			{
				ptr++;
				num = *(ushort*)ptr;
				if (num == 0)
				{
					break;
				}
			}
		}
		uint num2 = (uint)(ptr - path) + 1u;
		uint result;
		if (num2 > *bufsize)
		{
			*bufsize = num2;
			result = 234u;
		}
		else
		{
			int num3 = 0;
			char* ptr2 = path;
			if (path < ptr)
			{
				do
				{
					buf[num3] = *ptr2;
					num3++;
					ptr2++;
				}
				while (ptr2 < ptr);
			}
			buf[num3] = '\0';
			*bufsize = (uint)(num3 + 1);
			if (*ptr != '\0')
			{
				ptr++;
			}
			*next = ptr;
			result = 0u;
		}
		return result;
	}

	internal unsafe static void CloseRegistryHandles(Registry* a)
	{
		uint num = (uint)(*(int*)((IntPtr)a + 12));
		if (num != 0u)
		{
			CloseHandle(num);
			*(int*)((IntPtr)a + 12) = 0;
		}
		uint num2 = (uint)(*(int*)((IntPtr)a + 8));
		if (num2 != 0u)
		{
			*(int*)((IntPtr)a + 4) = RegCloseKey(num2);
		}
		*(int*)((IntPtr)a + 8) = 0;
	}

	internal static unsafe void SetRegistryStringValue(Registry* a, HKEY__* hKey, char* name, NativePointerHolder* value)
	{
		int num = GetStringLength((CSimpleString*)value);
		*(int*)((IntPtr)a + 4) = RegSetValueExW(hKey, name, 0u, 1u, (byte*)GetStringChars((CSimpleString*)value), (uint)(num * 2 + 2));
	}

	internal static unsafe void SetRegistryStringValueAt(Registry* a, NativePointerHolder* path, NativePointerHolder* value)
	{
		int num = GetStringLength((CSimpleString*)value);
		char* pData = GetBuffer((CSimpleString*)value, num);
		SetRegistryValueAt(a, path, (byte*)pData, (uint)(num * 2 + 2));
		ReleaseBuffer((CSimpleString*)value, num);
	}

	internal static unsafe void SetRegistryBinaryValue(Registry* a, NativePointerHolder* path, CByteArray* value)
	{
		SetRegistryValueAt(a, path, *(byte**)((IntPtr)value + 4), (uint)(*(int*)((IntPtr)value + 8)));
	}

	internal static unsafe void SetRegistryBinaryValue(Registry* a, HKEY__* hKey, char* vName, byte* pData, uint dwDataLen)
	{
		*(int*)((IntPtr)a + 4) = RegSetValueExW(hKey, vName, 0u, 3u, pData, dwDataLen);
	}

	internal static unsafe void DeleteRegistryValue(Registry* a, HKEY__* hKey, char* vName)
	{
		int num = RegDeleteValueW(hKey, vName);
		*(int*)((IntPtr)a + 4) = num;
		if (num != 0)
		{
			*(int*)((IntPtr)a + 4) = RegDeleteKeyW(hKey, vName);
		}
	}

	internal static unsafe void WatchRegistryKey(Registry* a)
	{
		void* ptr = (void*)CreateEventW(null, 0, 1, null);
		*(void**)((IntPtr)a + 12) = ptr;
		if (ptr != null)
		{
			int num = RegNotifyChangeKeyValue(*(int*)((IntPtr)a + 8), 1, 5u, ptr, 1);
			*(int*)((IntPtr)a + 4) = num;
			if (num != 0)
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

	internal unsafe static int PollRegistryChange(Registry* a)
	{
		int result = 0;
		uint num = (uint)(*(int*)((IntPtr)a + 12));
		if (num != 0u && WaitForSingleObject(num, 0u) == 0)
		{
			result = 1;
			*(int*)((IntPtr)a + 4) = RegNotifyChangeKeyValue(*(int*)((IntPtr)a + 8), 1, 5u, *(void**)((IntPtr)a + 12), 1);
		}
		return result;
	}

	internal static unsafe uint QueryRegistryKeyInfo(Registry* a, char* lpClass, uint* lpcClass, uint* lpcSubKeys, uint* lpcMaxSubKeyLen, uint* lpcMaxClassLen, uint* lpcValues, uint* lpcMaxValueNameLen, uint* lpcMaxValueLen, uint* lpcbSecurityDescriptor, _FILETIME* lpftLastWriteTime)
	{
		return (uint)RegQueryInfoKeyW(*(int*)((IntPtr)a + 8), lpClass, lpcClass, 0, lpcSubKeys, lpcMaxSubKeyLen, lpcMaxClassLen, lpcValues, lpcMaxValueNameLen, lpcMaxValueLen, lpcbSecurityDescriptor, lpftLastWriteTime);
	}

	internal unsafe static char* __insecure__wcsupr(char* _String)
	{
		return _wcsupr(_String);
	}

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
		_atexit_m(&quj);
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
		_atexit_m(&qwe);
	}

	internal unsafe static void ConvertByteToTString(byte* pBuffer, int nChars, NativePointerHolder* strOutput)
	{
		EmptyString((CSimpleString*)strOutput);
		if (nChars > 0)
		{
			char* ptr = GetBufferSetLength((CSimpleString*)strOutput, nChars + 1);
			MultiByteToWideChar(0u, 0u, (sbyte*)pBuffer, nChars, ptr, nChars);
			ptr[nChars] = '\0';
			ReleaseBuffer((CSimpleString*)strOutput, -1);
		}
	}

	internal static unsafe void RegisterExitHandlerQxm()
	{
		_atexit_m(&qxm);
	}

	internal static unsafe void DisposeException(CException* a)
	{
	}

	internal unsafe static void RegisterExitHandlerQyz()
	{
		_atexit_m(&qyz);
	}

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
		return QueryServerRegistryValue(1, pData, pcbData, cbData, pszKey);
	}

	internal static unsafe int QueryRegistryValue(byte* pData, uint* pcbData, char* pszKey)
	{
		return QueryServerRegistryValue(0, pData, pcbData, (uint)(*(int*)pcbData), pszKey);
	}

	internal static unsafe void RegisterExitHandlerRav()
	{
		_atexit_m(&rav);
	}

	internal static unsafe void RegisterExitHandlerRcp()
	{
		_atexit_m(&rcp);
	}

	internal static unsafe void SetAdapterErrorCode(AdapterBase* a, uint dwErrCode)
	{
		*(int*)((IntPtr)a + 44) = (int)dwErrCode;
	}

	internal static unsafe void CloseAdapterHandle(WlVBase* a)
	{
		uint num = (uint)(*(int*)((IntPtr)a + 4));
		if (num != 0u)
		{
			WlanCloseHandle(num, 0);
			*(int*)((IntPtr)a + 4) = 0;
		}
	}

	internal static unsafe int IsAdapterHandleOpen(WlVBase* a)
	{
		return (*(int*)((IntPtr)a + 4) == 0) ? 0 : 1;
	}

	internal static unsafe uint GetAvailableNetworks(WlVAdapter* a, _WLAN_AVAILABLE_NETWORK_LIST** ppAvailableNetworksList)
	{
		return WlanGetAvailableNetworkList(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), 3u, 0, ppAvailableNetworksList);
	}

	internal static unsafe uint GetBssList(WlVAdapter* a, _DOT11_SSID* pDot11Ssid, _DOT11_BSS_TYPE dot11BssType, int bSecurityEnabled, _WLAN_BSS_LIST** ppBssList)
	{
		*(int*)ppBssList = 0;
		return WlanGetNetworkBssList(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), pDot11Ssid, dot11BssType, bSecurityEnabled, 0, ppBssList);
	}

	internal static unsafe uint GetWlanProfileList(WlVAdapter* a, _WLAN_PROFILE_INFO_LIST** ppProfileList)
	{
		return WlanGetProfileList(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), 0, ppProfileList);
	}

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
		return WlanScan(*(int*)((IntPtr)a - 4), (_GUID*)((IntPtr)a + 52), 0, 0, 0);
	}

	internal unsafe static uint SetWlanProfile(WlVAdapter* a, char* pXMLProfile, uint* dwReasonCode, int bAllUser, int bOverwrite, char* pAllUserProfileSecurity)
	{
		int num;
		if (bAllUser != 0)
		{
			num = 0;
		}
		else
		{
			num = 2;
		}
		int num2 = num;
		return WlanSetProfile(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), (uint)num2, pXMLProfile, pAllUserProfileSecurity, bOverwrite, 0, dwReasonCode);
	}

	internal static unsafe uint SendIhvControl(WlVAdapter* a, int controlType, uint inBufsize, void* inbuf, uint outBufsize, void* outbuf, uint* bytesReturned)
	{
		int num;
		if (controlType != 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		_WLAN_IHV_CONTROL_TYPE ihvControlType = (_WLAN_IHV_CONTROL_TYPE)num;
		return WlanIhvControl(*(int*)((IntPtr)a + 4), (_GUID*)((IntPtr)a + 60), ihvControlType, inBufsize, inbuf, outBufsize, outbuf, bytesReturned);
	}

	internal static unsafe int ReleaseAdapterOwnership(WlVAdapter* a)
	{
		WlVAdapter* ptr = (WlVAdapter*)((IntPtr)a - 8);
		int num = IsAdapterHandleOpen((WlVBase*)ptr);
		if (num == 0 && OpenWlanHandle((WlVBase*)ptr) == 0)
		{
			return 0;
		}
		int result = IsAdapterRadioOn((WlAdapterBase*)a);
		if (num == 0)
		{
			CloseAdapterHandle((WlVBase*)ptr);
		}
		return result;
	}

	internal static unsafe int IsMapEmpty(CMapStringToPtr* a)
	{
		return (*(int*)((IntPtr)a + 12) == 0) ? 1 : 0;
	}

	internal static unsafe void SetMapValue(CMapStringToPtr* a, char* key, void* newValue)
	{
		*(void**)GetMapValueSlot(a, key) = newValue;
	}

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
		_atexit_m(&rgc);
	}

	internal static unsafe void ClearStringMap(AdapterParamMap* a)
	{
		RemoveAllMapEntries((CMapStringToPtr*)a);
	}

	internal static unsafe WirelessVConfig* AssignWirelessConfig(WirelessVConfig* a, WirelessVConfig* wconfig)
	{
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

	internal static unsafe void* DisposeAdapterParamVal(tagADAPTER_PARAM_VAL* a, uint b)
	{
		DestroyString((NativePointerHolder*)a);
		if ((b & 1u) != 0u)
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
		_atexit_m(&rix);
	}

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

	internal static unsafe int RemoveInputFromConsole()
	{
		int result = 0;
		void* num = GetStdHandle(4294967286u);
		if ((nint)num != -1)
		{
			FlushConsoleInputBuffer(num);
			result = 1;
		}
		return result;
	}

	internal unsafe static int CompareDwords(void* elem1, void* elem2)
	{
		uint num = (uint)(*(int*)elem1);
		uint num2 = (uint)(*(int*)elem2);
		int result;
		if (num == num2)
		{
			result = 0;
		}
		else
		{
			int num3 = -1;
			if (num >= num2)
			{
				num3 = -num3;
			}
			result = num3;
		}
		return result;
	}

	internal static unsafe void DeleteBogusMenuSeparators(CMenu* pMenu)
	{
		if (pMenu != null && IsMenu(*(int*)((IntPtr)pMenu + 4)) != 0)
		{
			int num = 0;
			uint num2 = 0u;
			while (num2 < (uint)GetMenuItemCount(*(int*)((IntPtr)pMenu + 4)))
			{
				uint num3 = GetMenuState(*(int*)((IntPtr)pMenu + 4), num2, 1024u);
				if (num3 != uint.MaxValue && (num3 & 2048u) != 0u)
				{
					if (num != 0 && DeleteMenu(*(int*)((IntPtr)pMenu + 4), num2, 1024u) != 0)
					{
						num2 -= 1u;
					}
					num = 1;
				}
				else
				{
					num = 0;
				}
				num2 += 1u;
			}
			uint num4 = GetMenuState(*(int*)((IntPtr)pMenu + 4), 0u, 1024u);
			if (num4 != uint.MaxValue && (num4 & 2048u) != 0u)
			{
				DeleteMenu(*(int*)((IntPtr)pMenu + 4), 0u, 1024u);
			}
			int num5 = GetMenuItemCount(*(int*)((IntPtr)pMenu + 4));
			uint num6 = GetMenuState(*(int*)((IntPtr)pMenu + 4), (uint)(num5 - 1), 1024u);
			if (num6 != uint.MaxValue && (num6 & 2048u) != 0u)
			{
				uint nPosition = (uint)(GetMenuItemCount(*(int*)((IntPtr)pMenu + 4)) - 1);
				DeleteMenu(*(int*)((IntPtr)pMenu + 4), nPosition, 1024u);
			}
		}
	}

	internal unsafe static char* GetWideCharString(sbyte* lpsz)
	{
		sbyte* ptr = lpsz;
		if (*lpsz != 0)
		{
			ptr += 1;
			while (*(byte*)ptr != 0)
			{
				ptr += 1;
			}
		}
		int num = (int)(ptr - lpsz);
		int num2 = MultiByteToWideChar(0u, 0u, lpsz, num + 1, null, 0);
		int nSize;
		if ((uint)num2 <= 2147483647u)
		{
			nSize = num2 << 1;
		}
		else
		{
			nSize = -1;
		}
		char* lpValue = (char*)AllocateBuffer((uint)nSize);
		sbyte* ptr2;
		if (*(byte*)lpsz != 0)
		{
			ptr2 = lpsz + 1;
			while (*(byte*)ptr2 != 0)
			{
				ptr2 += 1;
			}
		}
		else
		{
			ptr2 = lpsz;
		}
		int num3 = (int)(ptr2 - lpsz);
		MultiByteToWideChar(0u, 0u, lpsz, num3 + 1, lpValue, num2);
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
		int num = WideCharToMultiByte(0u, 0u, lpsz, -1, null, 0, null, null);
		sbyte* ptr = (sbyte*)AllocateBuffer((uint)num);
		WideCharToMultiByte(0u, 0u, lpsz, -1, ptr, num, null, null);
		return ptr;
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
		_atexit_m(&rkp);
	}

	internal static unsafe void** GetListHeadPointer(CPtrList* a)
	{
		return (void**)(*(int*)((IntPtr)a + 4) + 8);
	}

	internal static unsafe void RegisterAppLogCleanup()
	{
		_atexit_m(&DestroyAppLogStatics);
	}

	internal unsafe static void WaitForSignal()
	{
		WaitForSingleObject(*(int*)((IntPtr)appLogEvent + 4), uint.MaxValue);
	}

	internal unsafe static void SignalEvent()
	{
		SetEvent(*(int*)((IntPtr)appLogEvent + 4));
	}

	internal static unsafe void SetLogFile(char* lpszLogFile, int bEnhanced, char* lpszPrefix)
	{
	}

	internal static unsafe void DisposeAllEntries()
	{
		WaitForSignal();
		__POSITION* ptr = (__POSITION*)*(int*)((IntPtr)appLogList + 4);
		while (ptr != null)
		{
			CPtrList.CNode* ptr2 = (CPtrList.CNode*)ptr;
			ptr = (__POSITION*)*(int*)ptr;
			NativePointerHolder* ptr3 = (NativePointerHolder*)*(int*)((IntPtr)ptr2 + 8);
			if (ptr3 != null)
			{
				DestroyString(ptr3);
				delete(ptr3);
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

	internal static unsafe NativePointerHolder** GetNextListEntry(StringPtrQueue* a, __POSITION** rPosition)
	{
		CPtrList.CNode* ptr = *(CPtrList.CNode**)rPosition;
		if (ptr == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)rPosition = *(int*)ptr;
		return (NativePointerHolder**)((IntPtr)ptr + 8);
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
		_atexit_m(&rps);
	}

	internal static unsafe HWND__* GetNextWindow(HWND__* hWnd, uint nDirection)
	{
		return GetWindow(hWnd, nDirection);
	}

	internal static unsafe void RegisterExitHandlerRrb()
	{
		_atexit_m(&rrb);
	}

	internal static unsafe CFont* GetFontFromHandle(HFONT__* hFont)
	{
		return (CFont*)GdiObjectFromHandle((void*)hFont);
	}

	internal unsafe static CMenu* GetSubMenuAt(CMenu* a, int nPos)
	{
		return MenuFromHandle(GetSubMenu(*(int*)((IntPtr)a + 4), nPos));
	}
}
