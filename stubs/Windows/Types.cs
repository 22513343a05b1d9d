// Stand-in for the types of the Windows API (user32, kernel32, advapi32, oleaut32, wlanapi, netfw)
// that the program's code passes around, in their 32-bit layouts.
using System.Runtime.InteropServices;

internal struct HWND__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HMENU__ { }
internal struct HFONT__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct tagMSG { public int hwnd; public uint message; public uint wParam; public int lParam; }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTW { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _FILETIME { }
[StructLayout(LayoutKind.Sequential, Size = 956)] internal struct _NOTIFYICONDATAW { public uint cbSize; public int hWnd; public uint uID; }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _CRYPTOAPI_BLOB { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct _L2_NOTIFICATION_DATA { public uint NotificationSource; public uint NotificationCode; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _WLAN_AVAILABLE_NETWORK_LIST { public int dwNumberOfItems; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _WLAN_BSS_LIST { public int dwTotalSize; public int dwNumberOfItems; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _WLAN_PROFILE_INFO_LIST { public int dwNumberOfItems; }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct _DOT11_SSID { }
internal enum _DOT11_BSS_TYPE { }
internal enum _DOT11_PHY_TYPE { dot11_phy_type_dsss = 2, dot11_phy_type_ofdm = 4, dot11_phy_type_hrdsss = 5, dot11_phy_type_erp = 6 }
internal enum _WLAN_IHV_CONTROL_TYPE { }
internal enum NET_FW_IP_PROTOCOL_ { NET_FW_IP_PROTOCOL_TCP = 6 }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct SharingConfigurationComPtr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct SharingCollectionComPtr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ConnectionPointerSlot { }

namespace NETCONLib
{
    internal struct INetConnection { }
    internal struct INetSharingConfiguration { }
    internal struct INetSharingEveryConnectionCollection { }
}
