// Stand-in for the native types of Microsoft's C++ libraries (MFC, ATL, the STL, comutil and the
// C++/CLI module runtime) in the 32-bit layouts that the program's code reads by offset.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AFX_MSGMAP { public int pBaseMap; public int lpEntries; }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AFX_MSGMAP_ENTRY { public uint nMessage; public uint nSig; public long pfn; }
[StructLayout(LayoutKind.Explicit, Size = 16)] internal struct AFX_MODULE_STATE { [FieldOffset(4)] public int m_pCurrentWinApp; [FieldOffset(8)] public int m_hCurrentInstanceHandle; [FieldOffset(12)] public int m_hCurrentResourceHandle; }
internal struct CRuntimeClass { }
internal struct CObject { }
internal struct CDumpContext { }
[StructLayout(LayoutKind.Explicit, Size = 48)] internal struct CArchive { [FieldOffset(24)] public int m_nMode; [FieldOffset(28)] public ATL.NativePointerHolder m_strFileName; }
internal struct CException { }
internal struct CPlex { }
[StructLayout(LayoutKind.Explicit, Size = 36)] internal struct CWnd { [FieldOffset(32)] public int m_hWnd; }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CWinApp { }
internal struct CDataExchange { }
[StructLayout(LayoutKind.Explicit, Size = 36)] internal struct CButton { [FieldOffset(32)] public int m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 36)] internal struct CComboBox { [FieldOffset(32)] public int m_hWnd; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CMenu { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CFont { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential)] internal struct CRect { public int left; public int top; public int right; public int bottom; }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct CEvent { [FieldOffset(4)] public int m_hObject; }
internal struct CSyncObject { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CSingleLock { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CCriticalSection { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct COleMessageFilter { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CByteArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CWordArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CDWordArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct UIntArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct AvailNetArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct DPTNodeArray { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CPtrList { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CNode { } }
[StructLayout(LayoutKind.Explicit, Size = 28)] internal struct CStringList { [FieldOffset(4)] public int m_pNodeHead; [StructLayout(LayoutKind.Explicit, Size = 12)] internal struct CNode { [FieldOffset(0)] public int pNext; } }
[StructLayout(LayoutKind.Explicit, Size = 28)] internal struct ShareDataList { [FieldOffset(4)] public int m_pNodeHead; [StructLayout(LayoutKind.Explicit, Size = 32)] internal struct CNode { [FieldOffset(0)] public int pNext; } }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CMapStringToPtr { }
internal struct __POSITION { }
[StructLayout(LayoutKind.Sequential)] internal struct CTime { public long m_time; }
[StructLayout(LayoutKind.Sequential)] internal struct CFileTimeSpan { public long m_time; }
[StructLayout(LayoutKind.Sequential)] internal struct CHandle { public int m_h; }
[StructLayout(LayoutKind.Explicit, Size = 12)] internal struct CRegKey { [FieldOffset(0)] public int m_hKey; }
[StructLayout(LayoutKind.Sequential)] internal struct CComBSTR { public int m_str; }
[StructLayout(LayoutKind.Explicit, Size = 16)] internal struct CComVariant { [FieldOffset(0)] public short vt; }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CComCriticalSection { }
internal struct CAtlReleaseManagedClassFactories { }
internal struct IAtlStringMgr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CSimpleString { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct StringBase { }
internal struct AdapterParamMap { }
internal struct StringPtrList { }
internal struct StringPtrQueue { }
internal struct PeerInfoList { }
internal struct PeerChannelList { }
internal struct LogRecordPtrList { }
internal struct LogRecordPtrQueue { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _bstr_t { internal struct Data_t { } }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _variant_t { }
internal struct IUnknown { }
internal struct IEnumVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct UnknownComPtr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ComPointerSlot { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct GCHandleSlot { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct GcHandleSlot { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ContainerListBlock { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct P2PConfigHandleSlot { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct SimpleStringHolder { }
}

namespace CrtImplementationDetails
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct LanguageSupport { }
    internal struct ThisModule { }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AdapterFrameVector { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct AdapterFrameIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct AdapterFrameConstIterator { }
    internal struct AdapterFrameAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct AdapterFrameVectorValue { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct PointerVectorData { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct PointerVectorIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct PointerVectorConstIterator { }
    internal struct PointerVectorAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct PointerVectorProxy { }
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct VectorStorage { }
    internal struct LocaleFacet { }
    internal struct locale { public int ptr; }
    internal struct exception { }
    internal struct runtime_error { }
    internal struct system_error { }
    internal struct ios_base { internal struct failure { } }
    internal struct _Exception_ptr { }

}
