using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 64)] internal unsafe struct AdapterBase { [FieldOffset(4)] public int m_irType; [FieldOffset(56)] public AdapterParam* param; }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct AdapterInfo { }
internal struct AdapterParam { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct AdapterIR { }
internal enum IRTYPE { }
internal struct AppParam { }
[StructLayout(LayoutKind.Explicit, Size = 232)] internal unsafe struct ServerApp { [FieldOffset(176)] public AppParam* param; [FieldOffset(184)] public uint nCounter; [FieldOffset(188)] public uint bTracerEnable; [FieldOffset(192)] public uint bNotifierEnable; }
[StructLayout(LayoutKind.Explicit, Size = 316)] internal struct CMainFrame { [FieldOffset(36)] public std.AdapterFrameVector m_vecFrames; [FieldOffset(52)] public int m_nRuleEditCount; [FieldOffset(56)] public int m_pIcs; [FieldOffset(60)] public tagCMOptionsNInfo m_CMOptions; [FieldOffset(304)] public int m_bIsUserAnAdmin; [FieldOffset(308)] public int m_bIsUserAdminSet; }
[StructLayout(LayoutKind.Explicit, Size = 148)] internal struct AdapterFrame { [FieldOffset(32)] public int m_hWnd; [FieldOffset(100)] public int m_bCMInitialized; [FieldOffset(108)] public int m_bConnMgrStarted; [FieldOffset(112)] public CTime m_tConnected; }
[StructLayout(LayoutKind.Explicit, Size = 148)] internal struct NonWlAdapterFrame { }
[StructLayout(LayoutKind.Explicit, Size = 148)] internal struct EthAdapterFrame { }
[StructLayout(LayoutKind.Explicit, Size = 148)] internal struct WWanAdapterFrame { }
[StructLayout(LayoutKind.Explicit, Size = 256)] internal struct WlAdapterFrame { [FieldOffset(148)] public uint m_uTplId; [FieldOffset(152)] public int CongestionStatsSupported; [FieldOffset(208)] public int m_bRadioChangeLOM; [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct FAST_CONNECT_NETWORK_INFO_DATA { } }
[StructLayout(LayoutKind.Explicit, Size = 260)] internal struct VirtualWlAdapterFrame { [FieldOffset(256)] public int m_uVwlanTplId; }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct NonWlAdapterBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WlAdapterBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WlVBase { }
[StructLayout(LayoutKind.Explicit, Size = 88)] internal struct WlVAdapter { [FieldOffset(60)] public _GUID m_vGuid; }
[StructLayout(LayoutKind.Sequential, Size = 128)] internal struct VirtualWlAdapter { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct WlanSvcMonitor { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct WlanSvcMonitorWnd { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct AutoImport { }
[StructLayout(LayoutKind.Explicit, Size = 120)] internal struct AutoImportBaseWnd { [FieldOffset(108)] public int m_hHwRfInfoChgEvent; [FieldOffset(112)] public int m_hCmCredChgEvent; }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct AutoImportPerMachineWnd { }
[StructLayout(LayoutKind.Sequential, Size = 936)] internal struct P2PController { internal enum tP2PAction { } }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _STP2P_DISCOVER_PARAM { }
internal enum WFD_EVENT_TYPE { }
internal enum WFD_EVENT_CATEGORY { }
internal enum WL_SIGNAL_SCALE { no_bar, one_bar, two_bar, three_bar, four_bar, five_bar }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CWlNet { }
[StructLayout(LayoutKind.Sequential, Size = 100)] internal struct CAvailNet { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct DPTNode { }
[StructLayout(LayoutKind.Explicit, Size = 140)] internal unsafe struct DPTProfile { [FieldOffset(8)] public fixed char m_szProfileName[65]; [FieldOffset(136)] public int m_hInstance; }
internal enum E_AUTH { }
internal enum E_CRYPT { }
[StructLayout(LayoutKind.Explicit, Size = 76)] internal struct ICS { [FieldOffset(0)] public int m_enumIcsType; }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ICSInfo { }
internal enum tagICS_TYPE { }
internal enum tagICS_STATUS { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct Http { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct HttpInfo { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Registry { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct RegistryStorage { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct WConfigFile { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct WirelessVConfig { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagADAPTER_PARAM_VAL { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagCMOptionsNInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagEXPIMPORT_INFO { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ShareData { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct log_record { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct IEEnumerator { }
internal struct CBasePing { }
[StructLayout(LayoutKind.Sequential)] internal struct CBstr { public int m_bstr; }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct WorkerThreadBase { }
