using System.Collections;
using ATL;
using WLRemoting;

internal partial class Module1
{
    private const int HKEY_LOCAL_MACHINE = unchecked((int)0x80000002);
    private const string MWNCPNamespaceKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\ControlPanel\\NameSpace\\{1FA9085F-25A2-489B-85D4-86326EEDCD87}";
    private const string CMOptionsKey = "SOFTWARE\\Broadcom\\WLServer\\CMOptions";
    private static readonly string[] cmOptionNames = { "DefaultRule", "AutoConnect", "Notify", "CheckInterval" };
    private static int mainFrameMap;

    // The user's admin state, the ICS helper (its info's four strings) and the connection-manager options.
    internal static unsafe CMainFrame* ConstructMainFrame(CMainFrame* a)
    {
        ResetVector(&a->m_vecFrames);
        a->m_bIsUserAnAdmin = IsUserAnAdmin();
        a->m_bIsUserAdminSet = 1;
        var ics = (ICS*)@new((uint)sizeof(ICS));
        for (int i = 8; i <= 20; i += 4) ConstructString((NativePointerHolder*)((byte*)ics + i));
        a->m_pIcs = (int)ics;
        InitOptionsInfo(&a->m_CMOptions);
        ReadCMOptions(a);
        return a;
    }

    // Settings change refreshes the frame; device changes and tray menu commands come as messages.
    internal static unsafe AFX_MSGMAP* GetMainFrameMessageEntries() => AfxMessageMap(ref mainFrameMap, null,
        0x840D, 1, (long)(delegate*<CMainFrame*, uint, int, int>)&OnMWNCPNamespace,
        0x1A, 1, (long)(delegate*<CMainFrame*, uint, int, int>)&OnFrameRefreshCommand,
        0x219, 1, (long)(delegate*<CMainFrame*, uint, int, int>)&HandleFrameMessage,
        0x111, 1, (long)(delegate*<CMainFrame*, uint, int, int>)&OnMainFrameCommand);

    internal static unsafe void ReloadFrameData(CMainFrame* frame) => ReadCMOptions(frame);

    internal static unsafe void ClearFrameData(CMainFrame* frame)
    {
        ReleaseOptionsInfo(&frame->m_CMOptions);
        InitOptionsInfo(&frame->m_CMOptions);
        for (int i = 1; i < 4; i++) ((int*)&frame->m_CMOptions)[i] = 0;
    }

    // The main frame has no visible window to lay out.
    internal static unsafe void UpdateFrameLayout(CMainFrame* frame) { }

    // The tray icon shows the frame's state.
    internal static unsafe void ShowFrameState(CMainFrame* frame, int bShow, int bBalloon) => SetTrayIconVisible(frame, bShow);

    internal static unsafe void ProcessFrameMessage(CMainFrame* frame, int lParam)
    {
        fixed (char* text = "frame message " + lParam) LogDbgC(text);
    }

    // ID_APP_EXIT (0xE141) ends the message loop.
    internal static unsafe void ProcessMainFrameCommand(CMainFrame* a, int lParam, int wParam)
    {
        if ((wParam & 0xFFFF) == 0xE141) PostQuitMessage(0);
    }

    // One frame, kept in the frame vector, and one remoting object per adapter of a kind the program serves.
    internal static unsafe void CreateAdapterFrames(CMainFrame* a)
    {
        for (int i = 0; ; i++)
        {
            var adapter = (AdapterBase*)@new((uint)sizeof(VirtualWlAdapter));
            var name = ConstructString((NativePointerHolder*)((byte*)adapter + 8));
            int handle = GetAdapterEntry(i, &adapter->m_irType, name, (_GUID*)((byte*)adapter + 12));
            AdapterFrame* frame = handle != 0 ? CreateAdapterFrame(adapter, handle) : null;
            if (frame == null)
            {
                DestroyString(name);
                delete(adapter);
                if (handle == 0) return;
                continue;
            }
            PushBackFrame(&a->m_vecFrames, &frame);
            ServerAppObject.AddAdapterObject(frame);
            fixed (char* text = "adapter " + adapter->m_irType + ": " + new string(GetStringBuffer((StringBase*)name))) LogDbgC(text);
        }
    }

    // The frame of the named adapter, or, with no name, the first of the type.
    internal static unsafe AdapterFrame* FindAdapterFrame(CMainFrame* a, char* pszName, int type)
    {
        std.AdapterFrameIterator it, end;
        GetVectorEnd(&a->m_vecFrames, &end);
        for (GetVectorBegin(&a->m_vecFrames, &it); NotEqualIterators((std.AdapterFrameConstIterator*)&it, (std.AdapterFrameConstIterator*)&end); IncrementIterator(&it))
        {
            var frame = (AdapterFrame*)*(int*)GetIteratorFrame(&it);
            if (pszName != null ? CompareStrings((NativePointerHolder*)(*(int*)((byte*)frame + 144) + 8), pszName) == 0 : GetAdapterType(frame) == type) return frame;
        }
        return null;
    }

    internal static unsafe VirtualWlAdapterFrame* GetVirtualFrame(WlAdapterFrame* frame) => (VirtualWlAdapterFrame*)FindAdapterFrame(ServerAppObject.m_pMainWnd, null, 8);

    internal static unsafe WlAdapterFrame* FindWlAdapterFrame(VirtualWlAdapterFrame* a) => (WlAdapterFrame*)FindAdapterFrame(ServerAppObject.m_pMainWnd, null, 4);

    // Adds (bAdd) or removes the control-panel namespace of Windows' "Manage Wireless Networks".
    internal static unsafe int OnMWNCPNamespace(CMainFrame* a, uint wParam, int bAdd)
    {
        HKEY__* hKey = null;
        Registry registry;
        fixed (char* path = MWNCPNamespaceKey)
        {
            if (bAdd != 0 && RegCreateKeyExW(HKEY_LOCAL_MACHINE, path, 0u, null, 0u, 983103u, null, &hKey, null) == 0) RegCloseKey((uint)hKey);
            if (bAdd == 0 && RegOpenKeyExW(HKEY_LOCAL_MACHINE, null, 0u, 983103u, &hKey) == 0)
            {
                DeleteRegistryValue(&registry, hKey, path);
                RegCloseKey((uint)hKey);
            }
        }
        return 0;
    }

    internal static unsafe int DoesMWNCPNamespaceExist(CMainFrame* a)
    {
        HKEY__* hKey = null;
        fixed (char* path = MWNCPNamespaceKey)
            if (RegOpenKeyExW(HKEY_LOCAL_MACHINE, path, 0u, 131097u, &hKey) != 0) return 0;
        RegCloseKey((uint)hKey);
        return 1;
    }

    // 1 when the icon was added (or removed), 0 when it already was (or was not) there.
    internal static unsafe int SetTrayIconVisible(CMainFrame* a, int bVisible)
    {
        var data = new _NOTIFYICONDATAW { cbSize = (uint)sizeof(_NOTIFYICONDATAW), hWnd = ((CWnd*)a)->m_hWnd, uID = 1u };
        return Shell_NotifyIconW(bVisible != 0 ? 0u : 2u, &data);
    }

    // The options: the default rule (a string), then AutoConnect, Notify and CheckInterval (ints), kept in the registry.
    private static unsafe void ReadCMOptions(CMainFrame* a)
    {
        HKEY__* hKey = null;
        uint size = 0u;
        fixed (char* path = CMOptionsKey)
            if (RegOpenKeyExW(HKEY_LOCAL_MACHINE, path, 0u, 131097u, &hKey) != 0) return;
        fixed (char* name = cmOptionNames[0])
        {
            RegQueryValueExW((int)hKey, name, null, null, null, &size);
            RegQueryValueExW((int)hKey, name, null, null, (byte*)GetBuffer((CSimpleString*)&a->m_CMOptions, (int)size / 2), &size);
            ReleaseBuffer((CSimpleString*)&a->m_CMOptions, -1);
        }
        for (int i = 1; i < 4; i++)
            fixed (char* name = cmOptionNames[i])
            {
                size = 4u;
                RegQueryValueExW((int)hKey, name, null, null, (byte*)&a->m_CMOptions + 4 * i, &size);
            }
        RegCloseKey((uint)hKey);
    }

    private static unsafe void WriteCMOptions(CMainFrame* a)
    {
        HKEY__* hKey = null;
        Registry registry;
        fixed (char* path = CMOptionsKey)
            if (RegCreateKeyExW(HKEY_LOCAL_MACHINE, path, 0u, null, 0u, 983103u, null, &hKey, null) != 0) return;
        fixed (char* name = cmOptionNames[0]) SetRegistryStringValue(&registry, hKey, name, (NativePointerHolder*)&a->m_CMOptions);
        for (int i = 1; i < 4; i++)
            fixed (char* name = cmOptionNames[i]) RegSetValueExW(hKey, name, 0u, 4u, (byte*)&a->m_CMOptions + 4 * i, 4u);
        RegCloseKey((uint)hKey);
    }

    internal static unsafe CMOptionsInfo GetCMOptions(CMainFrame* a)
    {
        var options = (int*)&a->m_CMOptions;
        return new CMOptionsInfo { strDefaultRule = new string((char*)options[0]), bAutoConnect = options[1], bNotify = options[2], iCheckInterval = options[3] };
    }

    internal static unsafe void SetCMOptions(CMainFrame* a, CMOptionsInfo pOptions)
    {
        if (pOptions == null) return;
        var options = (int*)&a->m_CMOptions;
        fixed (char* rule = pOptions.strDefaultRule) AssignString((NativePointerHolder*)options, rule);
        options[1] = pOptions.bAutoConnect;
        options[2] = pOptions.bNotify;
        options[3] = pOptions.iCheckInterval;
        WriteCMOptions(a);
    }

    // Stops the sharing of the listed connections with the named adapter's; 0 for an adapter not served or a
    // connection the machine does not have.
    internal static unsafe int CMShareDisconnect(CMainFrame* a, NativePointerHolder* pstrAdapterName, ArrayList pDisconnectList)
    {
        int result = FindAdapterFrame(a, GetStringBuffer((StringBase*)pstrAdapterName), 0) != null ? 1 : 0;
        for (int i = 0; result != 0 && i < pDisconnectList.Count; i++)
            fixed (char* name = (string)pDisconnectList[i]) result = SetConnectionSharing(name, -1);
        DeleteStringBuffer(pstrAdapterName, 1u);
        return result;
    }

    internal static unsafe void RuleEditInProgress(CMainFrame* a, int bIncrement)
    {
        if (bIncrement != 0) a->m_nRuleEditCount++;
        else if (a->m_nRuleEditCount > 0) a->m_nRuleEditCount--;
    }
}
