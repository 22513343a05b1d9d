// Stand-in for the WLAN service (wlanapi): client handles, and per interface GUID the adapter's scan
// results as available-network and BSS lists, its profiles, disconnection, and IHV control requests that
// carry a driver request (request header: OID, set; then the data) to the Broadcom driver.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

internal sealed class WlanClient { }

internal partial class Module1
{
    private static unsafe WirelessAdapter FindWlanInterface(int hClientHandle, _GUID* pInterfaceGuid)
    {
        if (!(GetHandle(hClientHandle) is WlanClient)) return null;
        foreach (WirelessAdapter adapter in wirelessAdapters)
            if (adapter.guid == *(Guid*)pInterfaceGuid) return adapter;
        return null;
    }

    internal static unsafe uint WlanOpenHandle(uint dwClientVersion, void* pReserved, uint* pdwNegotiatedVersion, int* phClientHandle)
    {
        *pdwNegotiatedVersion = 2u;
        *phClientHandle = AddHandle(new WlanClient());
        return 0u;
    }

    internal static uint WlanCloseHandle(uint hClientHandle, int pReserved) => CloseHandle(hClientHandle) != 0 ? 0u : 6u;

    internal static unsafe void WlanFreeMemory(void* pMemory) => delete(pMemory);

    internal static unsafe uint WlanScan(int hClientHandle, _GUID* pInterfaceGuid, int pDot11Ssid, int pIeData, int pReserved)
    {
        WirelessAdapter adapter = FindWlanInterface(hClientHandle, pInterfaceGuid);
        if (adapter == null) return 87u;
        lock (adapter) return ScanNetworks(adapter, adapter.scanResults, new byte[0]);
    }

    internal static unsafe uint WlanDisconnect(int hClientHandle, _GUID* pInterfaceGuid, int pReserved)
    {
        WirelessAdapter adapter = FindWlanInterface(hClientHandle, pInterfaceGuid);
        if (adapter == null) return 87u;
        lock (adapter) Disassociate(adapter);
        return 0u;
    }

    private static unsafe void SetDot11Ssid(byte* pSsid, string ssid)
    {
        *(int*)pSsid = Math.Min(ssid.Length, 32);
        for (int i = 0; i < *(int*)pSsid; i++) pSsid[4 + i] = (byte)ssid[i];
    }

    // WLAN_AVAILABLE_NETWORK (628 bytes): SSID +512, BSS type +548, BSSIDs +552, signal quality +604, security +608.
    internal static unsafe uint WlanGetAvailableNetworkList(int hClientHandle, _GUID* pInterfaceGuid, uint dwFlags, int pReserved, _WLAN_AVAILABLE_NETWORK_LIST** ppAvailableNetworkList)
    {
        WirelessAdapter adapter = FindWlanInterface(hClientHandle, pInterfaceGuid);
        if (adapter == null) return 87u;
        lock (adapter)
        {
            var networks = new List<string[]>();
            foreach (string[] network in adapter.scanResults)
                if (networks.FindIndex(n => n[0] == network[0]) < 0) networks.Add(network);
            var list = (_WLAN_AVAILABLE_NETWORK_LIST*)@new(8u + 628u * (uint)networks.Count);
            list->dwNumberOfItems = networks.Count;
            for (int i = 0; i < networks.Count; i++)
            {
                byte* entry = (byte*)list + 8 + 628 * i;
                SetDot11Ssid(entry + 512, networks[i][0]);
                *(int*)(entry + 548) = 1;
                *(int*)(entry + 552) = adapter.scanResults.FindAll(n => n[0] == networks[i][0]).Count;
                *(int*)(entry + 604) = Math.Max(0, Math.Min(100, 2 * (int.Parse(networks[i][3]) + 100)));
                *(int*)(entry + 608) = int.Parse(networks[i][4]);
            }
            *(int*)ppAvailableNetworkList = (int)list;
            return 0u;
        }
    }

    // WLAN_BSS_ENTRY (360 bytes): SSID +0, BSSID +40, BSS type +48, RSSI +56, link quality +60,
    // capability +88 (privacy 0x10), center frequency in kHz +92.
    internal static unsafe uint WlanGetNetworkBssList(int hClientHandle, _GUID* pInterfaceGuid, _DOT11_SSID* pDot11Ssid, _DOT11_BSS_TYPE dot11BssType, int bSecurityEnabled, int pReserved, _WLAN_BSS_LIST** ppWlanBssList)
    {
        WirelessAdapter adapter = FindWlanInterface(hClientHandle, pInterfaceGuid);
        if (adapter == null) return 87u;
        lock (adapter)
        {
            byte[] list = BssList(adapter.scanResults, pDot11Ssid == null ? null : Encoding.ASCII.GetString((byte*)pDot11Ssid + 4, *(int*)pDot11Ssid));
            fixed (byte* bytes = list) *(int*)ppWlanBssList = (int)memmove(@new((uint)list.Length), bytes, (uint)list.Length);
        }
        return 0u;
    }

    internal static unsafe byte[] BssList(List<string[]> networks, string ssid)
    {
        List<string[]> entries = networks.FindAll(n => ssid == null || n[0] == ssid);
        var bytes = new byte[8 + 360 * entries.Count];
        fixed (byte* list = bytes)
        {
            *(int*)list = bytes.Length;
            *(int*)(list + 4) = entries.Count;
            for (int i = 0; i < entries.Count; i++)
            {
                byte* entry = list + 8 + 360 * i;
                SetDot11Ssid(entry, entries[i][0]);
                byte[] bssid = ParseDriverValue(entries[i][1]);
                for (int b = 0; b < 6; b++) entry[40 + b] = bssid[b];
                *(int*)(entry + 48) = 1;
                *(int*)(entry + 56) = int.Parse(entries[i][3]);
                *(int*)(entry + 60) = Math.Max(0, Math.Min(100, 2 * (int.Parse(entries[i][3]) + 100)));
                *(ushort*)(entry + 88) = (ushort)(int.Parse(entries[i][4]) != 0 ? 0x11 : 0x01);
                *(uint*)(entry + 92) = ChannelToFrequency(uint.Parse(entries[i][2].Trim())) * 1000u;
            }
        }
        return bytes;
    }

    // WLAN_PROFILE_INFO (516 bytes): the name, then flags.
    internal static unsafe uint WlanGetProfileList(int hClientHandle, _GUID* pInterfaceGuid, int pReserved, _WLAN_PROFILE_INFO_LIST** ppProfileList)
    {
        WirelessAdapter adapter = FindWlanInterface(hClientHandle, pInterfaceGuid);
        if (adapter == null) return 87u;
        lock (adapter)
        {
            var list = (_WLAN_PROFILE_INFO_LIST*)@new(8u + 516u * (uint)adapter.profiles.Count);
            list->dwNumberOfItems = adapter.profiles.Count;
            for (int i = 0; i < adapter.profiles.Count; i++)
                for (int c = 0; c < Math.Min(adapter.profiles[i].Length, 255); c++) ((char*)((byte*)list + 8 + 516 * i))[c] = adapter.profiles[i][c];
            *(int*)ppProfileList = (int)list;
            return 0u;
        }
    }

    internal static unsafe uint WlanSetProfile(int hClientHandle, _GUID* pInterfaceGuid, uint dwFlags, char* strProfileXml, char* strAllUserProfileSecurity, int bOverwrite, int pReserved, uint* pdwReasonCode)
    {
        WirelessAdapter adapter = FindWlanInterface(hClientHandle, pInterfaceGuid);
        Match name = Regex.Match(new string(strProfileXml), "<name>([^<]*)</name>");
        if (adapter == null || !name.Success) return 87u;
        lock (adapter)
        {
            if (adapter.profiles.Contains(name.Groups[1].Value) && bOverwrite == 0) return 183u;
            adapter.profiles.Remove(name.Groups[1].Value);
            adapter.profiles.Insert(0, name.Groups[1].Value);
        }
        return 0u;
    }

    internal static unsafe uint WlanIhvControl(int hClientHandle, _GUID* pInterfaceGuid, _WLAN_IHV_CONTROL_TYPE Type, uint dwInBufferSize, void* pInBuffer, uint dwOutBufferSize, void* pOutBuffer, uint* pdwBytesReturned)
    {
        WirelessAdapter adapter = FindWlanInterface(hClientHandle, pInterfaceGuid);
        if (adapter == null || dwInBufferSize < 8u) return 87u;
        uint* request = (uint*)pInBuffer;
        uint size = dwInBufferSize - 8u;
        if (request[1] != 0) return DriverRequest(adapter.handle, request[0], 1, (byte*)(request + 2), &size);
        *pdwBytesReturned = dwOutBufferSize;
        memmove(pOutBuffer, request + 2, Math.Min(dwInBufferSize - 8u, dwOutBufferSize));
        return DriverRequest(adapter.handle, request[0], 0, (byte*)pOutBuffer, pdwBytesReturned);
    }
}
