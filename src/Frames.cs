internal partial class Module1
{
    private static int adapterFrameClass, nonWlAdapterFrameClass;
    private static int adapterFrameMap, nonWlFrameMap, ethFrameMap, wwanFrameMap, wlFrameMap, virtualWlFrameMap;

    internal static unsafe CRuntimeClass* GetBaseFrameRuntimeClass() => AfxRuntimeClass(ref adapterFrameClass, "AdapterFrame", uwe());

    internal static unsafe CRuntimeClass* GetNonWlBaseRuntimeClass() => AfxRuntimeClass(ref nonWlAdapterFrameClass, "NonWlAdapterFrame", GetBaseFrameRuntimeClass());

    internal static unsafe CRuntimeClass* oze() => GetNonWlBaseRuntimeClass();

    internal static unsafe AFX_MSGMAP* ohy() => AfxMessageMap(ref adapterFrameMap, null,
        1, 2, (long)(delegate*<AdapterFrame*, tagCREATESTRUCTW*, int>)&OnCreateAdapter);

    internal static unsafe AFX_MSGMAP* GetNonWlMessageEntries() => AfxMessageMap(ref nonWlFrameMap, ohy());

    internal static unsafe AFX_MSGMAP* GetEthMessageEntries() => AfxMessageMap(ref ethFrameMap, GetNonWlMessageEntries());

    internal static unsafe AFX_MSGMAP* GetWwanMessageEntries() => AfxMessageMap(ref wwanFrameMap, GetNonWlMessageEntries());

    internal static unsafe AFX_MSGMAP* GetWlMessageEntries() => AfxMessageMap(ref wlFrameMap, ohy(),
        0x113, 3, (long)(delegate*<WlAdapterFrame*, uint, void>)&OnWlTimer);

    internal static unsafe AFX_MSGMAP* qkl() => AfxMessageMap(ref virtualWlFrameMap, GetNonWlMessageEntries(),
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
                map = GetMessageMap((VirtualWlAdapterFrame*)frame);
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
        return frame;
    }

    internal static unsafe int oij(AdapterFrame* a) => (int)GetAdapterType((AdapterBase*)*(int*)((byte*)a + 144));

    internal static unsafe void oiv(AdapterFrame* a) => a->m_bConnMgrStarted = 1;

    internal static unsafe void oiw(AdapterFrame* a) => a->m_bConnMgrStarted = 0;

    // A rule should be run while the connection manager runs and no rule is being edited.
    internal static unsafe int ojc(AdapterFrame* a) => a->m_bConnMgrStarted != 0 && ServerAppObject.m_pMainWnd->m_nRuleEditCount == 0 ? 1 : 0;
}
