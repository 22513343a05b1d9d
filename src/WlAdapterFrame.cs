using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Threading;
using ATL;
using WLRemoting;

internal partial class Module1
{
    private static readonly object adapterLock = new object();

    internal static int AcquireAdapterLock(int timeout) => Monitor.TryEnter(adapterLock, timeout) ? 1 : 0;

    internal static void ReleaseAdapterLock() => Monitor.Exit(adapterLock);

    // The WLAN side of the adapter (+140): the WLAN client handle +4, the driver's handle +12, the GUID +60.
    internal static unsafe void InitWlFrame(WlAdapterFrame* a)
    {
        var wlv = (WlVAdapter*)@new((uint)sizeof(WlVAdapter));
        int adapter = *(int*)((byte*)a + 144);
        OpenWlanHandle((WlVBase*)wlv);
        *(int*)((byte*)wlv + 12) = *(int*)(adapter + 52);
        wlv->m_vGuid = *(_GUID*)(adapter + 12);
        *(int*)((byte*)a + 140) = (int)wlv;
        a->CongestionStatsSupported = HasWlCapability(a, "chanim");
        SetTimer((HWND__*)((AdapterFrame*)a)->m_hWnd, 1u, 1000u, null);
    }

    internal static unsafe void OnWlTimer(WlAdapterFrame* a, uint nIDEvent) => RefreshWlFrame(a);

    // A driver request, through the WLAN service's IHV control: the OID and whether it sets, then the data;
    // the answer comes back in the data.
    internal static unsafe uint WlOid(WlAdapterFrame* a, uint oid, int bSet, void* data, uint* size)
    {
        uint inSize = *size + 8u;
        var request = (uint*)@new(inSize);
        request[0] = oid;
        request[1] = (uint)bSet;
        memmove(request + 2, data, *size);
        uint result = SendIhvControl((WlVAdapter*)*(int*)((byte*)a + 140), 0, inSize, request, *size, data, size);
        delete(request);
        return result;
    }

    // A wl iovar: its name, then the data (WLC_GET_VAR 262, WLC_SET_VAR 263).
    internal static unsafe uint WlVar(WlAdapterFrame* a, string name, int bSet, void* data, uint* size)
    {
        uint total = (uint)name.Length + 1u + *size;
        var buffer = (byte*)@new(total);
        for (int i = 0; i < name.Length; i++) buffer[i] = (byte)name[i];
        buffer[name.Length] = 0;
        memmove(buffer + name.Length + 1, data, *size);
        uint result = WlOid(a, WL_OID_BASE + 262u + (uint)bSet, bSet, buffer, &total);
        if (bSet == 0) memmove(data, buffer, Math.Min(total, *size));
        *size = total;
        delete(buffer);
        return result;
    }

    // The answer to a query of the OID, or of the iovar when a name is given; null when the adapter has none.
    internal static unsafe byte[] WlQuery(WlAdapterFrame* a, uint oid, string name, uint size)
    {
        var data = new byte[size];
        fixed (byte* p = data)
            if ((name != null ? WlVar(a, name, 0, p, &size) : WlOid(a, oid, 0, p, &size)) != 0) return null;
        Array.Resize(ref data, (int)size);
        return data;
    }

    internal static int[] ToInts(byte[] bytes)
    {
        if (bytes == null) return null;
        var values = new int[bytes.Length / 4];
        Buffer.BlockCopy(bytes, 0, values, 0, values.Length * 4);
        return values;
    }

    internal static unsafe int WlInt(WlAdapterFrame* a, uint oid, string name = null) => ToInts(WlQuery(a, oid, name, 4u)) is int[] value && value.Length == 1 ? value[0] : 0;

    internal static unsafe uint WlSet(WlAdapterFrame* a, uint oid, string name, int value)
    {
        uint size = 4u;
        return name != null ? WlVar(a, name, 1, &value, &size) : WlOid(a, oid, 1, &value, &size);
    }

    // The capabilities the driver lists in its "cap" iovar.
    internal static unsafe int HasWlCapability(WlAdapterFrame* a, string capability) => WlQuery(a, 0u, "cap", 256u) is byte[] cap && Encoding.ASCII.GetString(cap).TrimEnd('\0').Split(' ').Contains(capability) ? 1 : 0;

    // A wl_uint32_list: the count, then the elements.
    internal static unsafe int[] ListOf(WlAdapterFrame* a, uint oid) => ToInts(WlQuery(a, oid, null, 256u)) is int[] list && list.Length > 0 ? list.Skip(1).Take(list[0]).ToArray() : null;

    private static unsafe int AdapterValue(int handle, uint oid)
    {
        int value = -1;
        uint size = 4u;
        AdapterIoctl(handle, oid, (byte*)&value, &size);
        return value;
    }

    // What the frame shows: connected +224, signal +196 (percent), its bars +200, noise +204; then the driver log.
    internal static unsafe void UpdateWlFrameState(WlAdapterFrame* a)
    {
        *(int*)((byte*)a + 224) = WlQuery(a, 0x0D010101u, null, 6u) != null ? 1 : 0;
        *(int*)((byte*)a + 196) = *(int*)((byte*)a + 224) != 0 ? RssiToPercent(WlInt(a, 0x0D010206)) : 0;
        *(int*)((byte*)a + 200) = (int)GetSignalScale((uint)*(int*)((byte*)a + 196));
        *(int*)((byte*)a + 204) = WlInt(a, WL_OID_BASE + 135u);
        ReadDriverLog(a);
    }

    // The driver's log records go to the driver log, each with a line, and on to the virtual frame.
    internal static unsafe void ReadDriverLog(WlAdapterFrame* a)
    {
        WaitForCompletionEvent();
        while (true)
        {
            var record = (log_record*)@new((uint)sizeof(log_record));
            uint size = (uint)sizeof(log_record);
            if (WlVar(a, "eventlog", 0, record, &size) != 0)
            {
                delete(record);
                break;
            }
            AddLogRecordTail((LogRecordPtrList*)logTargetList, record);
            fixed (char* line = "event " + *(ushort*)((byte*)record + 6) + " status " + *(int*)((byte*)record + 8) + " reason " + *(int*)((byte*)record + 12))
                AddToList((StringPtrList*)logSourceList, AssignString(ConstructString((NativePointerHolder*)@new(4u)), line));
            ForwardLogRecord(a, record);
        }
        SignalCompletionEvent();
    }

    // WLC_GET_RADIO (37): 0 when the radio is on, else its disable bits.
    internal static unsafe int GetRadioState(WlAdapterFrame* a) => WlInt(a, WL_OID_BASE + 37u);

    internal static unsafe int IsRadioEnabled(WlAdapterFrame* a) => GetRadioState(a) == 0 ? 1 : 0;

    // A wireless adapter also needs its radio on.
    internal static unsafe int CMShouldRuleBeRunOptions(WlAdapterFrame* a) => CMShouldRuleBeRunOptions((AdapterFrame*)a) != 0 && IsRadioEnabled(a) != 0 ? 1 : 0;

    internal static unsafe void GetStatistics(WlAdapterFrame* a, Statistics stats)
    {
        stats.txPackets = (uint)WlInt(a, 0x00020101u);
        stats.rxPackets = (uint)WlInt(a, 0x00020102u);
        stats.txErrors = (uint)WlInt(a, 0x00020103u);
        stats.rxErrors = (uint)WlInt(a, 0x00020104u);
    }

    internal static unsafe int GetSignalStrength(WlAdapterFrame* a)
    {
        RefreshWlFrame(a);
        return GetWlSignalLevel(a);
    }

    internal static unsafe int IsLOMEnabled(WlAdapterFrame* a) => WlInt(a, 0u, "lom");

    internal static unsafe int IsRadioChangeLOM(WlAdapterFrame* a) => a->m_bRadioChangeLOM;

    internal static unsafe void GetClientMacAddress(WlAdapterFrame* a, MacAddress MacAdd) => MacAdd.address = WlQuery(a, 0x01010102u, null, 6u);

    internal static unsafe void GetAPMacAddress(WlAdapterFrame* a, MacAddress MacAdd) => MacAdd.address = WlQuery(a, 0x0D010101u, null, 6u);

    // The "chanspec" iovar, converted when the driver's ioctl version (WLC_GET_VERSION) is the legacy 1.
    internal static unsafe ushort CurrentChanspec(WlAdapterFrame* a) => chspec_to_current((ushort)WlInt(a, 0u, "chanspec"), WlInt(a, WL_OID_BASE + 1u));

    // Connected, its signal, SSID (OID_802_11_SSID), control channel and link speed in Mbps (OID_GEN_LINK_SPEED).
    internal static unsafe void GetNetworkStatus(WlAdapterFrame* a, NetworkStatus NetStat)
    {
        RefreshWlFrame(a);
        NetStat.bConnected = GetWlConnectionState(a);
        NetStat.signalStrength = GetWlSignalLevel(a);
        byte[] ssid = NetStat.bConnected != 0 ? WlQuery(a, 0x0D010102u, null, 36u) : null;
        NetStat.ssid = ssid == null ? null : Encoding.ASCII.GetString(ssid, 4, Math.Min(BitConverter.ToInt32(ssid, 0), ssid.Length - 4));
        NetStat.channel = chspec_ctlchan(CurrentChanspec(a));
        NetStat.linkSpeed = (uint)WlInt(a, 0x00010107u) / 10000u;
    }

    // WLC_GET_REVINFO: twelve uints.
    internal static unsafe void GetRevInfo(WlAdapterFrame* a, RevInformation RevInfo)
    {
        int[] rev = ToInts(WlQuery(a, WL_OID_BASE + 98u, null, 48u));
        if (rev == null || rev.Length < 12) return;
        RevInfo.vendorId = (uint)rev[0];
        RevInfo.deviceId = (uint)rev[1];
        RevInfo.radioRev = (uint)rev[2];
        RevInfo.chipRev = (uint)rev[3];
        RevInfo.coreRev = (uint)rev[4];
        RevInfo.boardId = (uint)rev[5];
        RevInfo.boardVendor = (uint)rev[6];
        RevInfo.boardRev = (uint)rev[7];
        RevInfo.driverRev = (uint)rev[8];
        RevInfo.ucodeRev = (uint)rev[9];
        RevInfo.bus = (uint)rev[10];
        RevInfo.chipNum = (uint)rev[11];
    }

    internal static unsafe int GetBand(WlAdapterFrame* a) => WlInt(a, WL_OID_BASE + 141u);

    internal static unsafe void GetBandList(WlAdapterFrame* a, BandList BandLst) => BandLst.bands = ListOf(a, WL_OID_BASE + 140u);

    internal static unsafe void GetChannels(WlAdapterFrame* a, Channels Chan)
    {
        ushort chanspec = CurrentChanspec(a);
        Chan.controlChannel = chspec_ctlchan(chanspec);
        Chan.centerChannel = (byte)chanspec;
        Chan.bandwidth = 20 << (((chanspec & 0x3800) - 0x1000) >> 11);
        Chan.frequency = ChannelToFrequency((uint)Chan.controlChannel);
    }

    internal static unsafe int[] GetValidChannelsList(WlAdapterFrame* a) => ListOf(a, WL_OID_BASE + 217u);

    // The WLAN profiles' names.
    internal static unsafe string[] GetPreferredNetworks(WlAdapterFrame* a)
    {
        _WLAN_PROFILE_INFO_LIST* list = null;
        if (GetWlanProfileList((WlVAdapter*)*(int*)((byte*)a + 140), &list) != 0) return null;
        var names = new string[list->dwNumberOfItems];
        for (int i = 0; i < names.Length; i++) names[i] = new string((char*)((byte*)list + 8 + 516 * i));
        WlanFreeMemory(list);
        return names;
    }

    internal static unsafe int IsCCXDiagsEnableInAdapter(WlAdapterFrame* a) => HasWlCapability(a, "ccx");

    internal static unsafe int GetPowerManagementMode(WlAdapterFrame* a) => WlInt(a, WL_OID_BASE + 85u);

    internal static unsafe int GetScanSuppress(WlAdapterFrame* a) => WlInt(a, WL_OID_BASE + 115u);

    internal static unsafe int GetMinPowerConsumption(WlAdapterFrame* a) => WlInt(a, 0u, "mpc");

    // An iovar the driver measures with three parameters; 0 when it cannot.
    private static unsafe uint WlMeasure(WlAdapterFrame* a, string name, int first, int second, int third)
    {
        int* data = stackalloc int[3] { first, second, third };
        uint size = 12u;
        return WlVar(a, name, 0, data, &size) == 0 ? *(uint*)data : 0u;
    }

    internal static unsafe uint GetPhyRxiqest(WlAdapterFrame* a, int numSamples, int antenna) => WlMeasure(a, "phy_rxiqest", numSamples, antenna, 0);

    internal static unsafe uint GetNoiseMeasure(WlAdapterFrame* a, int channelSpec, int wlAntennaMask, int numSamples) => WlMeasure(a, "noise_measure", channelSpec, wlAntennaMask, numSamples);

    // The WLAN adapter's driver part (+8) has the driver's handle at +4: WLC_GET_PHYTYPE answers 4 for N.
    internal static unsafe int ReadAdapterOffsetValue(int adapter) => AdapterValue(*(int*)(adapter + 4), WL_OID_BASE + 39u) == 4 ? 1 : 0;

    // WLC_GET_INFRA answers 0 in an IBSS.
    internal static unsafe int GetAdapterState(int adapter) => AdapterValue(*(int*)(adapter + 12), WL_OID_BASE + 19u) == 0 ? 1 : 0;

    internal static unsafe int GetAdapterSessionId(int adapter) => *(int*)(adapter + 4);

    // Enabled while the radio is on (WLC_GET_RADIO through the driver's handle at +4).
    internal static unsafe int IsAdapterRadioOn(WlAdapterBase* adapter) => GetWlAdapterStatus(adapter) == 0u ? 1 : 0;

    // A WLAN client handle at +4: 1 when the WLAN service gave one.
    internal static unsafe int OpenWlanHandle(WlVBase* adapter)
    {
        uint version;
        return WlanOpenHandle(2u, null, &version, (int*)((byte*)adapter + 4)) == 0u ? 1 : 0;
    }

    internal static unsafe void QueryOid(WlAdapterFrame* a, QueryOidData oidQryData, uint oid, uint dataSize)
    {
        var data = new byte[dataSize];
        fixed (byte* p = data) oidQryData.status = WlOid(a, oid, 0, p, &dataSize);
        Array.Resize(ref data, oidQryData.status == 0 ? (int)dataSize : 0);
        oidQryData.data = data;
    }

    internal static unsafe int IsDPTAvailable(WlAdapterFrame* a) => HasWlCapability(a, "dpt");

    internal static unsafe int IsDPTEnabled(WlAdapterFrame* a) => WlInt(a, 0u, "dpt");

    internal static unsafe void GetDPTListResults(WlAdapterFrame* a, WlDPTListResults DptLstRes)
    {
        DptLstRes.buffer = WlQuery(a, 0u, "dpt_list", 1024u);
        DptLstRes.bufSize = DptLstRes.buffer?.Length ?? 0;
    }

    // "chanim_stats": chanspec, glitches, bad PLCPs, background noise.
    internal static unsafe RFCongestion GetCongestion(WlAdapterFrame* a)
    {
        int[] stats = a->CongestionStatsSupported != 0 ? ToInts(WlQuery(a, 0u, "chanim_stats", 16u)) : null;
        return stats == null || stats.Length < 4 ? null : new RFCongestion { channel = chspec_ctlchan((ushort)stats[0]), glitchCount = (uint)stats[1], badPlcpCount = (uint)stats[2], backgroundNoise = stats[3] };
    }

    internal static unsafe int IsRFDriverChangeChannelSupported(WlAdapterFrame* a) => HasWlCapability(a, "rfchange");

    internal static unsafe int IsRFAPChangeChannelSupported(WlAdapterFrame* a) => HasWlCapability(a, "aprfchange");

    internal static unsafe int RecommendedChannelSupported(WlAdapterFrame* a) => HasWlCapability(a, "recchan");

    internal static unsafe int IsRFIDSupported(WlAdapterFrame* a) => HasWlCapability(a, "rfid");

    internal static unsafe int IsRFIDAutoSupported(WlAdapterFrame* a) => HasWlCapability(a, "rfidauto");

    // "rfid_results": pairs of channel and interference level.
    internal static unsafe RFIDScanData GetRFIDScanResults(WlAdapterFrame* a)
    {
        if (IsRFIDSupported(a) == 0) return null;
        int[] results = ToInts(WlQuery(a, 0u, "rfid_results", 256u)) ?? new int[0];
        return new RFIDScanData { bScanning = WlInt(a, 0u, "rfid_scan"), bAutoMode = WlInt(a, 0u, "rfid_auto"), channels = results.Where((v, i) => i % 2 == 0).ToArray(), levels = results.Where((v, i) => i % 2 == 1).ToArray() };
    }

    // 0x840C: the radio on (wParam) or off (WLC_SET_RADIO 38); a change for the LOM (lParam) only while LOM is enabled.
    internal static unsafe int OnWlEnable(WlAdapterFrame* a, uint bEnable, int bLOM)
    {
        if (bLOM != 0 && IsLOMEnabled(a) == 0) return 0;
        WlSet(a, WL_OID_BASE + 38u, null, bEnable != 0 ? 0 : 1);
        a->m_bRadioChangeLOM = bLOM;
        return 0;
    }

    // 0x8429: RFID's automatic mode.
    internal static unsafe int OnWlAutoMode(WlAdapterFrame* a, uint wParam, int bAuto)
    {
        if (IsRFIDAutoSupported(a) != 0) WlSet(a, 0u, "rfid_auto", bAuto);
        return 0;
    }

    internal static unsafe int Up(WlAdapterFrame* a) => WlSet(a, WL_OID_BASE + 2u, null, 0) == 0 ? 1 : 0;

    internal static unsafe int Down(WlAdapterFrame* a) => WlSet(a, WL_OID_BASE + 3u, null, 0) == 0 ? 1 : 0;

    // Auto (0) or a band of the adapter's band list.
    internal static unsafe int SetBand(WlAdapterFrame* a, int band) => (band == 0 || Array.IndexOf(ListOf(a, WL_OID_BASE + 140u) ?? new int[0], band) >= 0) && WlSet(a, WL_OID_BASE + 142u, null, band) == 0 ? 1 : 0;

    internal static unsafe int SetPowerManagementMode(WlAdapterFrame* a, int powerMgtMode) => WlSet(a, WL_OID_BASE + 86u, null, powerMgtMode) == 0 ? 1 : 0;

    internal static unsafe int SetScanSuppress(WlAdapterFrame* a, int scanSuppress) => WlSet(a, WL_OID_BASE + 116u, null, scanSuppress) == 0 ? 1 : 0;

    internal static unsafe int SetMinPowerConsumption(WlAdapterFrame* a, int mpc) => WlSet(a, 0u, "mpc", mpc) == 0 ? 1 : 0;

    internal static unsafe uint SetOidDWORD(WlAdapterFrame* a, uint oid, uint inData) => WlSet(a, oid, null, (int)inData);

    // The driver's diagnostics' results by test number; ERROR_INVALID_PARAMETER for a test it does not have.
    internal static unsafe uint RunDiagnosticTest(WlAdapterFrame* a, int testNum) => ToInts(WlQuery(a, 0u, "diag", 256u)) is int[] results && testNum >= 0 && testNum < results.Length ? (uint)results[testNum] : 87u;

    internal static unsafe uint IHVCtrlTransmit(WlAdapterFrame* a, S64CtrlData ctrlData)
    {
        uint returned = 0u;
        fixed (byte* data = ctrlData.data) return SendIhvControl((WlVAdapter*)*(int*)((byte*)a + 140), ctrlData.controlType, (uint)ctrlData.data.Length, data, 0u, null, &returned);
    }

    // WLC_SET_CHANNEL to a channel of the valid list, where the driver changes channels.
    internal static unsafe int RFChangeChannel(WlAdapterFrame* a, int channel) => IsRFDriverChangeChannelSupported(a) != 0 && Array.IndexOf(GetValidChannelsList(a) ?? new int[0], channel) >= 0 && WlSet(a, WL_OID_BASE + 30u, null, channel) == 0 ? 1 : 0;

    internal static unsafe int RFIDScan(WlAdapterFrame* a) => IsRFIDSupported(a) != 0 && WlSet(a, 0u, "rfid_scan", 1) == 0 ? 1 : 0;

    internal static unsafe int RFIDAbortScan(WlAdapterFrame* a) => IsRFIDSupported(a) != 0 && WlSet(a, 0u, "rfid_scan", 0) == 0 ? 1 : 0;

    internal static unsafe uint Scan(WlAdapterFrame* a) => StartWlanScan((WlVAdapter*)(*(int*)((byte*)a + 140) + 8));

    // WLC_SCAN: scan type (0 active, 1 passive), channel (0 for every channel), dwell time.
    private static unsafe uint CustomScan(WlAdapterFrame* a, int passive, int channel, int dwelltime)
    {
        int* parameters = stackalloc int[3] { passive, channel, dwelltime };
        uint size = 12u;
        return WlOid(a, WL_OID_BASE + 50u, 1, parameters, &size);
    }

    internal static unsafe uint CustomScan(WlAdapterFrame* a) => CustomScan(a, 0, 0, 0);

    internal static unsafe uint CustomScanChannel(WlAdapterFrame* a, int channel, int dwelltime) => CustomScan(a, 0, channel, dwelltime);

    internal static unsafe uint CustomPassiveScan(WlAdapterFrame* a) => CustomScan(a, 1, 0, 0);

    // The networks in range: each available network's BSS list.
    internal static unsafe ArrayList GetScanResults(WlAdapterFrame* a)
    {
        var wlv = (WlVAdapter*)*(int*)((byte*)a + 140);
        _WLAN_AVAILABLE_NETWORK_LIST* networks = null;
        if (GetAvailableNetworks(wlv, &networks) != 0) return null;
        var array = (AvailNetArray*)@new((uint)sizeof(AvailNetArray));
        for (int i = 0; i < networks->dwNumberOfItems; i++)
        {
            byte* network = (byte*)networks + 8 + 628 * i;
            _WLAN_BSS_LIST* list = null;
            if (GetBssList(wlv, (_DOT11_SSID*)(network + 512), (_DOT11_BSS_TYPE)(*(int*)(network + 548)), *(int*)(network + 608), &list) != 0) continue;
            AddBssEntries(array, list);
            WlanFreeMemory(list);
        }
        WlanFreeMemory(networks);
        return AvailNets(array);
    }

    // WLC_SCAN_RESULTS answers a BSS list.
    internal static unsafe ArrayList GetCustomScanResults(WlAdapterFrame* a)
    {
        byte[] list = WlQuery(a, WL_OID_BASE + 51u, null, 65536u);
        if (list == null) return null;
        var array = (AvailNetArray*)@new((uint)sizeof(AvailNetArray));
        fixed (byte* bss = list) AddBssEntries(array, (_WLAN_BSS_LIST*)bss);
        return AvailNets(array);
    }

    internal static unsafe void GetWlCustomScanResults(WlAdapterFrame* a, WlCustomScanResults WlCustomScanRes)
    {
        WlCustomScanRes.buffer = WlQuery(a, WL_OID_BASE + 51u, null, 65536u);
        WlCustomScanRes.bufSize = WlCustomScanRes.buffer?.Length ?? 0;
    }
}
