using ATL;
using WLRemoting;

internal partial class Module1
{
    // The virtual adapter's wireless part (+64): the driver's handle +4, then the buffer, its size and allocated
    // size, and whether the adapter is virtual.
    internal static unsafe void InitializeVirtualAdapterCore(VirtualWlAdapter* adapter, void* pBuffer, int nSize, int nAllocated, int bVirtual)
    {
        int* wireless = (int*)((byte*)adapter + 64);
        wireless[1] = *(int*)((byte*)adapter + 52);
        wireless[2] = (int)pBuffer;
        wireless[3] = nSize;
        wireless[4] = nAllocated;
        wireless[5] = bVirtual;
    }

    internal static unsafe int ReadBufferSize(int wireless) => *(int*)(wireless + 12);

    internal static unsafe int ReadAllocatedSize(uint wireless) => *(int*)(wireless + 16u);

    // The adapter's last error code (+44).
    internal static unsafe uint GetNonWlAdapterStatus(NonWlAdapterBase* adapter) => *(uint*)((byte*)adapter + 44);

    // The radio's disable bits (WLC_GET_RADIO), 0 when it is on.
    internal static unsafe uint GetWlAdapterStatus(WlAdapterBase* adapter) => (uint)AdapterValue(*(int*)((byte*)adapter + 4), WL_OID_BASE + 37u);

    // The link speed in Mbps (OID_GEN_LINK_SPEED counts 100 bps).
    internal static unsafe float GetWlAdapterScale(WlAdapterBase* adapter) => AdapterValue(*(int*)((byte*)adapter + 4), 0x00010107u) / 10000f;

    // The "isup" iovar of the driver behind the handle.
    internal static unsafe int IsAdapterFlagSet(int handle)
    {
        byte* buffer = stackalloc byte[8] { (byte)'i', (byte)'s', (byte)'u', (byte)'p', 0, 0, 0, 0 };
        uint size = 8u;
        return AdapterIoctl(handle, WL_OID_BASE + 262u, buffer, &size) == 0 && *(int*)buffer != 0 ? 1 : 0;
    }

    internal static unsafe int GetWlAdapterFlags(WlAdapterBase* adapter) => IsAdapterFlagSet(*(int*)((byte*)adapter + 4));

    // The controller's BCMP2P status (+68).
    internal static unsafe int GetP2PControllerStatus(P2PController* controller) => *(int*)((byte*)controller + 68);

    // The first channel of the list becomes the controller's channel.
    internal static unsafe int ApplyChannelList(P2PController* controller, int numChannels, BCMP2P_CHANNEL* channels)
    {
        if (numChannels > 0) SetChannel(controller, *(int*)((byte*)channels + 4));
        return 1;
    }

    // The 802.11 operating class: 81/82 at 2.4 GHz (83 at 40 MHz), 115, 118, 121, 124 at 5 GHz (one more at 40 MHz).
    internal static unsafe BCMP2P_CHANNEL_CLASS GetChannelClassFor(P2PController* controller, int channel, int is40MHz)
    {
        int channelClass = channel <= 13 ? 81 : channel == 14 ? 82 : channel <= 48 ? 115 : channel <= 64 ? 118 : channel <= 144 ? 121 : 124;
        return (BCMP2P_CHANNEL_CLASS)(is40MHz != 0 && channel != 14 ? channelClass + (channel <= 13 ? 2 : 1) : channelClass);
    }

    internal static unsafe int FillChannelClassInfo(P2PController* controller, int ctlch, int is40MHz, int isLowerSideband, ChannelClassInfo pChannelClassInfo)
    {
        pChannelClassInfo.channel = ctlch;
        pChannelClassInfo.channelClass = (int)GetChannelClassFor(controller, ctlch, is40MHz);
        return 1;
    }

    // The Wi-Fi Direct event goes to the log.
    internal static unsafe void NotifyWfdEvent(VirtualWlAdapterFrame* a, WFD_EVENT_CATEGORY category, WFD_EVENT_TYPE type, BCMP2P_NOTIFICATION_CODE code, int data)
    {
        fixed (char* text = "WFD event " + (int)category + " " + (int)type + " " + (int)code) LogDbgC(text);
    }

    // The virtual adapter's link (OID_GEN_MEDIA_CONNECT_STATUS 0).
    internal static unsafe int IsVirtualAdapterConnected(VirtualWlAdapterFrame* a)
    {
        int status = 1;
        uint size = 4u;
        return QueryVirtualAdapterOidSynced((VirtualWlAdapter*)*(int*)((byte*)a + 144), 0x00010114u, (sbyte*)&status, &size) == 0 && status == 0 ? 1 : 0;
    }

    // A wl set command through the physical adapter's frame.
    internal static unsafe int SendIoctlWithParam(VirtualWlAdapterFrame* a, int bVirtual, uint dwIoctl, uint dwParam)
    {
        WlAdapterFrame* frame = FindWlAdapterFrame(a);
        return frame != null && WlSet(frame, WL_OID_BASE + dwIoctl, null, (int)dwParam) == 0 ? 1 : 0;
    }
}
