using System;
using System.IO;
using ATL;
using WLRemoting;

internal partial class Module1
{
    private static int autoImportMap, perMachineMap, wlanMonitorMap, serverAppMap;
    internal static unsafe char* timeString;

    internal static unsafe AFX_MSGMAP* GetAutoImportMessageEntries() => AfxMessageMap(ref autoImportMap, null,
        1, 2, (long)(delegate*<AutoImportBaseWnd*, tagCREATESTRUCTW*, int>)&OnCreateAutoImport);

    internal static unsafe AFX_MSGMAP* GetPerMachineMessageEntries() => AfxMessageMap(ref perMachineMap, GetAutoImportMessageEntries(),
        1, 2, (long)(delegate*<AutoImportPerMachineWnd*, tagCREATESTRUCTW*, int>)&OnCreatePerMachine,
        0x113, 1, (long)(delegate*<AutoImportPerMachineWnd*, uint, int, int>)&OnTimerPerMachine);

    internal static unsafe AFX_MSGMAP* GetWlanMonitorMessageEntries() => AfxMessageMap(ref wlanMonitorMap, null,
        1, 2, (long)(delegate*<WlanSvcMonitorWnd*, tagCREATESTRUCTW*, int>)&OnWlanMonitorCreate);

    internal static unsafe AFX_MSGMAP* GetServerMessageEntries() => AfxMessageMap(ref serverAppMap, null);

    internal static unsafe int OnCreateAutoImport(AutoImportBaseWnd* a, tagCREATESTRUCTW* lpCreateStruct)
    {
        if (OnCreateWindow((CWnd*)a, lpCreateStruct) == -1) return -1;
        CreateAutoImportEvents(a);
        return 0;
    }

    // The watch: a WLAN client (+116) and a timer that looks at the change events.
    internal static unsafe int InitAutoImport(AutoImportBaseWnd* a)
    {
        var adapter = (WlVBase*)@new((uint)sizeof(WlVBase));
        OpenWlanHandle(adapter);
        *(int*)((byte*)a + 116) = (int)adapter;
        SetTimer((HWND__*)((CWnd*)a)->m_hWnd, 1u, 1000u, null);
        return IsWatchActive(a);
    }

    // A signaled change event is taken and reset.
    internal static unsafe void OnTimerAutoImport(AutoImportBaseWnd* a)
    {
        foreach (int changeEvent in new[] { a->m_hHwRfInfoChgEvent, a->m_hCmCredChgEvent })
            if (changeEvent != 0 && WaitForSingleObject(((CEvent*)changeEvent)->m_hObject, 0u) == 0) ResetEventHandle((CEvent*)changeEvent);
    }

    // The auto-import window (+0) with its events.
    internal static unsafe void DestroyAutoImport(AutoImport* a)
    {
        var wnd = (AutoImportBaseWnd*)*(int*)a;
        if (wnd == null) return;
        DestroyWindow((HWND__*)((CWnd*)wnd)->m_hWnd);
        foreach (int changeEvent in new[] { wnd->m_hHwRfInfoChgEvent, wnd->m_hCmCredChgEvent })
            if (changeEvent != 0)
            {
                CloseHandle((uint)((CEvent*)changeEvent)->m_hObject);
                delete(changeEvent);
            }
        delete(wnd);
    }

    // The monitor's window (+0).
    internal static unsafe void DestroyWlanMonitorWindow(WlanSvcMonitor* a)
    {
        var wnd = (CWnd*)*(int*)a;
        if (wnd == null) return;
        DestroyWindow((HWND__*)wnd->m_hWnd);
        delete(wnd);
    }

    internal static unsafe void ClearProfile(DPTProfile* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        a->m_szProfileName[0] = '\0';
    }

    internal static unsafe void SetProfileName(DPTProfile* a, char* pwsz)
    {
        int length = Math.Min(wcslen(pwsz), 64);
        memmove(a->m_szProfileName, pwsz, (uint)length * 2u);
        a->m_szProfileName[length] = '\0';
        *(int*)((byte*)a + 4) = 1;
    }

    // The file goes to the info's first string; 1 when it exists.
    internal static unsafe int SetHttpFile(Http* http, char* pFile)
    {
        AssignString((NativePointerHolder*)((byte*)http + 8), pFile);
        return File.Exists(new string(pFile)) ? 1 : 0;
    }

    // The check box's text starts after its box image.
    internal static unsafe void FixOneCheckBoxFocusRect(CButton* cb, uint boxImageWidth)
    {
        var margin = (tagRECT*)@new(16u);
        *(long*)margin = ((long*)margin)[1] = 0L;
        *(int*)margin = (int)boxImageWidth;
        SetButtonTextMargin(cb, margin);
        delete(margin);
    }

    // The server's dialogs carry no strings to translate.
    internal static unsafe void LocalizeDialog(CWnd* pDlg, int bAssertOnTranslationFailure) { }

    internal static int Is2K() => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 0 ? 1 : 0;

    internal static int IsVista() => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6 ? 1 : 0;

    internal static int Is64BitOperatingSystem() => Environment.Is64BitOperatingSystem ? 1 : 0;

    internal static unsafe char* GetCachedTimeString() => timeString;

    internal static unsafe void ClearWirelessConfig(WirelessVConfig* a) => *(long*)a = ((long*)a)[1] = 0L;

    internal static unsafe void CopyWirelessConfigData(WirelessVConfig* a, WirelessVConfig* wconfig) => memmove(a, wconfig, (uint)sizeof(WirelessVConfig));

    // The server's configuration is a Registry object (+8 its key); a value it lacks takes the default.
    internal static unsafe uint ReadConfigValue(int config, string name, uint defaultValue)
    {
        uint size = 4u;
        fixed (char* valueName = name)
            if (config != 0) RegQueryValueExW(*(int*)(config + 8), valueName, null, null, (byte*)&defaultValue, &size);
        return defaultValue;
    }

    internal static int HasServerConfig(int config) => config != 0 ? 1 : 0;

    internal static uint ReadConfigCount(int config, uint defaultValue) => ReadConfigValue(config, "Count", defaultValue);

    internal static uint ReadConfigInterval(int config, uint defaultValue) => ReadConfigValue(config, "Interval", defaultValue);

    internal static int ReadConfigStatus(int config) => (int)ReadConfigValue(config, "Status", 0u);

    // "subkey\value" under the Registry object's key (+8), as binary data; the status goes to +4.
    internal static unsafe void SetRegistryValueAt(Registry* a, NativePointerHolder* path, byte* pData, uint dwDataLen)
    {
        string text = new string(GetStringBuffer((StringBase*)path));
        int cut = text.LastIndexOf('\\');
        HKEY__* hKey = null;
        fixed (char* subKey = cut < 0 ? "" : text.Substring(0, cut), name = text.Substring(cut + 1))
        {
            *(int*)((byte*)a + 4) = RegCreateKeyExW(*(int*)((byte*)a + 8), subKey, 0u, null, 0u, GetRegistryView(a) | 983103u, null, &hKey, null);
            if (*(int*)((byte*)a + 4) != 0) return;
            *(int*)((byte*)a + 4) = RegSetValueExW(hKey, name, 0u, 3u, pData, dwDataLen);
        }
        RegCloseKey((uint)hKey);
    }

    // A value of the program's key; 1 when it was read.
    internal static unsafe int QueryServerRegistryValue(int bWithSize, byte* pData, uint* pcbData, uint cbData, char* pszKey)
    {
        HKEY__* hKey = null;
        fixed (char* path = "SOFTWARE\\Broadcom\\WLServer")
            if (RegOpenKeyExW(HKEY_LOCAL_MACHINE, path, 0u, 131097u, &hKey) != 0) return 0;
        *pcbData = cbData;
        int result = RegQueryValueExW((int)hKey, pszKey, null, null, pData, pcbData) == 0 ? 1 : 0;
        RegCloseKey((uint)hKey);
        return result;
    }

    internal static unsafe void AddOrRemovePortFromFirewall(int bAdd, uint nPortNumber, NET_FW_IP_PROTOCOL_ protocol) => NetFwOpenPort(bAdd, nPortNumber, protocol);
}
