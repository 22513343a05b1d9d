using System;
using System.Threading;
using ATL;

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
        uint version;
        WlanOpenHandle(2u, null, &version, (int*)((byte*)wlv + 4));
        *(int*)((byte*)wlv + 12) = *(int*)(adapter + 52);
        wlv->m_vGuid = *(_GUID*)(adapter + 12);
        *(int*)((byte*)a + 140) = (int)wlv;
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
        memmove(buffer + name.Length + 1, data, *size);
        uint result = WlOid(a, WL_OID_BASE + 262u + (uint)bSet, bSet, buffer, &total);
        if (bSet == 0) memmove(data, buffer, Math.Min(total, *size));
        *size = total;
        delete(buffer);
        return result;
    }

    internal static unsafe int WlQueryInt(WlAdapterFrame* a, uint oid)
    {
        int value = 0;
        uint size = 4u;
        WlOid(a, oid, 0, &value, &size);
        return value;
    }

    // What the frame shows: connected +224, signal +196 (percent), its bars +200, noise +204; then the driver log.
    internal static unsafe void UpdateWlFrameState(WlAdapterFrame* a)
    {
        long bssid = 0;
        uint size = 6u;
        *(int*)((byte*)a + 224) = WlOid(a, 0x0D010101, 0, &bssid, &size) == 0 ? 1 : 0;
        *(int*)((byte*)a + 196) = *(int*)((byte*)a + 224) != 0 ? RssiToPercent(WlQueryInt(a, 0x0D010206)) : 0;
        *(int*)((byte*)a + 200) = (int)GetSignalScale((uint)*(int*)((byte*)a + 196));
        *(int*)((byte*)a + 204) = WlQueryInt(a, WL_OID_BASE + 135u);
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
                AddToList((bqp*)logSourceList, uvu(uvs((NativePointerHolder*)@new(4u)), line));
            ForwardLogRecord(a, record);
        }
        SignalCompletionEvent();
    }

    // WLC_GET_RADIO (37): 0 when the radio is on, else its disable bits.
    internal static unsafe int GetRadioState(WlAdapterFrame* a) => WlQueryInt(a, WL_OID_BASE + 37u);

    internal static unsafe int IsRadioEnabled(WlAdapterFrame* a) => GetRadioState(a) == 0 ? 1 : 0;

    // A wireless adapter also needs its radio on.
    internal static unsafe int CMShouldRuleBeRunOptions(WlAdapterFrame* a) => ojc((AdapterFrame*)a) != 0 && IsRadioEnabled(a) != 0 ? 1 : 0;
}
