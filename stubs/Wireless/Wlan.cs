using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("wlanapi.dll")] internal static extern uint WlanCloseHandle(uint hClientHandle, int pReserved);
    [DllImport("wlanapi.dll")] internal static extern unsafe uint WlanGetAvailableNetworkList(int hClientHandle, _GUID* pInterfaceGuid, uint dwFlags, int pReserved, _WLAN_AVAILABLE_NETWORK_LIST** ppAvailableNetworkList);
    [DllImport("wlanapi.dll")] internal static extern unsafe uint WlanGetNetworkBssList(int hClientHandle, _GUID* pInterfaceGuid, _DOT11_SSID* pDot11Ssid, _DOT11_BSS_TYPE dot11BssType, int bSecurityEnabled, int pReserved, _WLAN_BSS_LIST** ppWlanBssList);
    [DllImport("wlanapi.dll")] internal static extern unsafe uint WlanGetProfileList(int hClientHandle, _GUID* pInterfaceGuid, int pReserved, _WLAN_PROFILE_INFO_LIST** ppProfileList);
    [DllImport("wlanapi.dll")] internal static extern unsafe uint WlanDisconnect(int hClientHandle, _GUID* pInterfaceGuid, int pReserved);
    [DllImport("wlanapi.dll")] internal static extern unsafe uint WlanScan(int hClientHandle, _GUID* pInterfaceGuid, int pDot11Ssid, int pIeData, int pReserved);
    [DllImport("wlanapi.dll")] internal static extern unsafe uint WlanSetProfile(int hClientHandle, _GUID* pInterfaceGuid, uint dwFlags, char* strProfileXml, char* strAllUserProfileSecurity, int bOverwrite, int pReserved, uint* pdwReasonCode);
    [DllImport("wlanapi.dll")] internal static extern unsafe uint WlanIhvControl(int hClientHandle, _GUID* pInterfaceGuid, _WLAN_IHV_CONTROL_TYPE Type, uint dwInBufferSize, void* pInBuffer, uint dwOutBufferSize, void* pOutBuffer, uint* pdwBytesReturned);
    [DllImport("bcmwlan.dll")] internal static extern unsafe uint AdapterIoctl(int hAdapter, uint oid, byte* pResults, uint* nbytes);
    [DllImport("bcmwlan.dll")] internal static extern unsafe uint VirtualAdapterIoctl(int hAdapter, uint oid, byte* pResults, uint* nbytes);
}
