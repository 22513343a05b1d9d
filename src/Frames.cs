using System.Threading;
using ATL;
using WLRemoting;

internal partial class Module1
{
    private static int adapterFrameClass, nonWlAdapterFrameClass;
    private static int adapterFrameMap, nonWlFrameMap, ethFrameMap, wwanFrameMap, wlFrameMap, virtualWlFrameMap;

    internal static unsafe CRuntimeClass* GetBaseFrameRuntimeClass() => AfxRuntimeClass(ref adapterFrameClass, "AdapterFrame", GetWndRuntimeClass());

    internal static unsafe CRuntimeClass* GetNonWlBaseRuntimeClass() => AfxRuntimeClass(ref nonWlAdapterFrameClass, "NonWlAdapterFrame", GetBaseFrameRuntimeClass());

    internal static unsafe AFX_MSGMAP* GetAdapterMessageEntries() => AfxMessageMap(ref adapterFrameMap, null,
        1, 2, (long)(delegate*<AdapterFrame*, tagCREATESTRUCTW*, int>)&OnCreateAdapter,
        0x840E, 1, (long)(delegate*<AdapterFrame*, uint, int, int>)&OnCMInitialized,
        0x840F, 1, (long)(delegate*<AdapterFrame*, uint, int, int>)&OnCMPolicyChange);

    internal static unsafe AFX_MSGMAP* GetNonWlMessageEntries() => AfxMessageMap(ref nonWlFrameMap, GetAdapterMessageEntries());

    internal static unsafe AFX_MSGMAP* GetEthMessageEntries() => AfxMessageMap(ref ethFrameMap, GetNonWlMessageEntries());

    internal static unsafe AFX_MSGMAP* GetWwanMessageEntries() => AfxMessageMap(ref wwanFrameMap, GetNonWlMessageEntries());

    internal static unsafe AFX_MSGMAP* GetWlMessageEntries() => AfxMessageMap(ref wlFrameMap, GetAdapterMessageEntries(),
        0x113, 3, (long)(delegate*<WlAdapterFrame*, uint, void>)&OnWlTimer,
        0x840C, 1, (long)(delegate*<WlAdapterFrame*, uint, int, int>)&OnWlEnable,
        0x8429, 1, (long)(delegate*<WlAdapterFrame*, uint, int, int>)&OnWlAutoMode);

    internal static unsafe AFX_MSGMAP* GetVirtualWlMessageEntries() => AfxMessageMap(ref virtualWlFrameMap, GetNonWlMessageEntries(),
        0x8420, 1, (long)(delegate*<VirtualWlAdapterFrame*, uint, int, int>)&AddFirewallPortRule,
        0x8421, 1, (long)(delegate*<VirtualWlAdapterFrame*, uint, int, int>)&RemoveFirewallPortRule);

    // The frame of the adapter's kind (null for a kind the program does not serve), with its window.
    internal static unsafe AdapterFrame* CreateAdapterFrame(AdapterBase* adapter, int handle)
    {
        AdapterFrame* frame;
        AFX_MSGMAP* map;
        switch (adapter->m_irType)
        {
            case 2:
                frame = (AdapterFrame*)@new((uint)sizeof(EthAdapterFrame));
                map = GetEthMessageMap((EthAdapterFrame*)frame);
                break;
            case 4:
                frame = (AdapterFrame*)@new((uint)sizeof(WlAdapterFrame));
                map = GetWlMessageMap((WlAdapterFrame*)frame);
                break;
            case 5:
                frame = (AdapterFrame*)@new((uint)sizeof(WWanAdapterFrame));
                map = GetWwanMessageMap((WWanAdapterFrame*)frame);
                break;
            case 8:
                frame = (AdapterFrame*)@new((uint)sizeof(VirtualWlAdapterFrame));
                map = GetVirtualWlMessageMap((VirtualWlAdapterFrame*)frame);
                break;
            default:
                return null;
        }
        *(int*)((byte*)adapter + 52) = handle;
        *(int*)((byte*)frame + 144) = (int)adapter;
        AllocHandleSlot((GcHandleSlot*)((byte*)frame + 124));
        AllocStringHandle((ContainerListBlock*)((byte*)frame + 132));
        CreateWnd((CWnd*)frame, map);
        if (adapter->m_irType == 4) InitWlFrame((WlAdapterFrame*)frame);
        if (adapter->m_irType == 8) InitializeVirtualAdapter((VirtualWlAdapter*)adapter);
        return frame;
    }

    internal static unsafe int GetAdapterType(AdapterFrame* a) => (int)GetAdapterType((AdapterBase*)*(int*)((byte*)a + 144));

    internal static unsafe void CMStartConnMgr(AdapterFrame* a) => a->m_bConnMgrStarted = 1;

    internal static unsafe void CMStopConnMgr(AdapterFrame* a) => a->m_bConnMgrStarted = 0;

    // A request to the adapter's driver starts when no other one runs (a flag at +48).
    internal static unsafe int BeginAdapterRequest(NonWlAdapterBase* adapter) => Interlocked.CompareExchange(ref *(int*)((byte*)adapter + 48), 1, 0) == 0 ? 1 : 0;

    internal static unsafe void EndAdapterRequest(NonWlAdapterBase* adapter) => *(int*)((byte*)adapter + 48) = 0;

    // The driver file's properties, from the adapter's driver.
    internal static unsafe void GetDriverFileProperty(AdapterFrame* a, DriverFileProperty pProperty)
    {
        int handle = *(int*)(*(int*)((byte*)a + 144) + 52);
        NativePointerHolder value;
        ConstructString(&value);
        var text = new string[4];
        string[] properties = { "file", "version", "date", "provider" };
        for (int i = 0; i < 4; i++) text[i] = GetAdapterDriverInfo(handle, properties[i], &value) != 0 ? new string(GetStringBuffer((StringBase*)&value)) : null;
        DestroyString(&value);
        pProperty.strFileName = text[0];
        pProperty.strVersion = text[1];
        pProperty.strDate = text[2];
        pProperty.strProvider = text[3];
    }

    internal static unsafe int IsLinkUpOfType(AdapterFrame* a, int type) => GetAdapterType(a) == type ? QueryAdapterValue(*(int*)((byte*)a + 144)) : 0;

    // The adapter's link: 1 when OID_GEN_MEDIA_CONNECT_STATUS answers 0 (connected).
    internal static unsafe int QueryAdapterValue(int adapter)
    {
        int status = 1;
        uint size = 4u;
        QueryNonWlAdapterOid((NonWlAdapterBase*)adapter, 0x00010114u, (sbyte*)&status, &size);
        return status == 0 ? 1 : 0;
    }

    internal static unsafe int IsEthernetLinkUp(AdapterFrame* a) => IsLinkUpOfType(a, 2);

    internal static unsafe int IsWirelessLinkUp(AdapterFrame* a) => IsLinkUpOfType(a, 4);

    // CMInitialized: the UI's connection manager came up (or went away); CMUIVisible answers it.
    internal static unsafe int OnCMInitialized(AdapterFrame* a, uint wParam, int bInitialized)
    {
        a->m_bCMInitialized = bInitialized;
        return 0;
    }

    internal static unsafe int CMUIVisible(AdapterFrame* a) => a->m_bCMInitialized;

    // A policy change leaves the frame without a current policy until the UI sets one.
    internal static unsafe int OnCMPolicyChange(AdapterFrame* a, uint wParam, int iChange)
    {
        ClearPolicyInfo(a);
        return 0;
    }

    internal static unsafe void CMConfigurationChanged(AdapterFrame* a) => NotifyChange(a, 1);

    internal static unsafe void CMConnectCurrentRule(AdapterFrame* a, int bConnect) => CMSetConnectionTimer(a, bConnect, 1);

    internal static unsafe void CMSetConnectionTimer(AdapterFrame* a, int bSet, int bNotify)
    {
        if (bSet != 0) SetTimeToNow(&a->m_tConnected);
        else ClearTime(&a->m_tConnected);
        if (bNotify != 0)
            fixed (char* text = "connection timer " + (bSet != 0 ? "set" : "cleared")) LogDbgC(text);
    }

    // Seconds since the connection timer was set, 0 when it is not.
    internal static unsafe ulong CMGetConnectedTime(AdapterFrame* a)
    {
        long since = GetTime64(&a->m_tConnected);
        return since == 0L ? 0uL : (ulong)(_time64(null) - since);
    }

    internal static unsafe void CMRefreshUI(AdapterFrame* a, string[] pArrContainers)
    {
        if (pArrContainers == null || pArrContainers.Length == 0) ClearNames(a);
        else SetStringHandleTarget((ContainerListBlock*)((byte*)a + 132), pArrContainers);
    }

    // Rules run by themselves when the connection manager runs, its options say AutoConnect, and no rule is being edited.
    internal static unsafe int CMShouldRuleBeRunOptions(AdapterFrame* a) => a->m_bConnMgrStarted != 0 && ((int*)&ServerAppObject.m_pMainWnd->m_CMOptions)[1] != 0 && ServerAppObject.m_pMainWnd->m_nRuleEditCount == 0 ? 1 : 0;
}
