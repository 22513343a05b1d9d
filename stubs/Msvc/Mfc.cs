// Stand-in for MFC and ATL: module state and WinMain, windows with message maps, runtime classes,
// exceptions, CString, CPtrList, CMapStringToPtr, the CArray kinds, CArchive and CEvent, over native
// memory from the C++ heap in the layouts the program's code reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ATL;

internal partial class Module1
{
    private static unsafe AFX_MODULE_STATE* afxModuleState;
    private static unsafe IAtlStringMgr* afxStringManager;
    private static readonly Dictionary<int, nint> afxTempObjects = new Dictionary<int, nint>();

    internal static unsafe AFX_MODULE_STATE* AfxGetModuleState()
    {
        if (afxModuleState == null) afxModuleState = (AFX_MODULE_STATE*)@new(16u);
        return afxModuleState;
    }

    internal static unsafe IAtlStringMgr* AfxGetStringManager()
    {
        if (afxStringManager == null) afxStringManager = (IAtlStringMgr*)@new(4u);
        return afxStringManager;
    }

    internal static unsafe CWinApp* AfxGetThread() => AfxGetApp();

    // WinMain: the application object becomes the current app, then InitInstance and the message loop (Run).
    internal static unsafe int AfxWinMain(CWinApp* pApp, delegate*<CWinApp*, int> pfnInitInstance)
    {
        AfxGetModuleState()->m_pCurrentWinApp = (int)pApp;
        if (pfnInitInstance(pApp) == 0) return -1;
        tagMSG msg;
        while (GetMessageW(&msg, null, 0u, 0u) != 0) DispatchMessage(&msg);
        return (int)msg.wParam;
    }

    // Message-map signatures: 1 LRESULT (wParam, lParam), 2 int OnCreate(lpCreateStruct), 3 void OnTimer(nIDEvent).
    internal static unsafe AFX_MSGMAP* AfxMessageMap(ref int slot, AFX_MSGMAP* pBaseMap, params long[] entries)
    {
        if (slot == 0)
        {
            var map = (AFX_MSGMAP*)@new(8u);
            var entry = (AFX_MSGMAP_ENTRY*)@new((uint)(entries.Length / 3 + 1) * 16u);
            for (int i = 0; i < entries.Length; i += 3)
            {
                entry[i / 3].nMessage = (uint)entries[i];
                entry[i / 3].nSig = (uint)entries[i + 1];
                entry[i / 3].pfn = entries[i + 2];
            }
            map->pBaseMap = (int)pBaseMap;
            map->lpEntries = (int)entry;
            slot = (int)map;
        }
        return (AFX_MSGMAP*)slot;
    }

    // An exception a handler throws ends at the window procedure, as AfxProcessWndProcException does:
    // WM_CREATE then fails (-1), any other message answers 0.
    internal static unsafe int AfxCallWndProc(void* pWnd, AFX_MSGMAP* pMap, uint message, uint wParam, int lParam)
    {
        try
        {
            for (; pMap != null; pMap = (AFX_MSGMAP*)pMap->pBaseMap)
            {
                for (var entry = (AFX_MSGMAP_ENTRY*)pMap->lpEntries; entry->nSig != 0; entry++)
                {
                    if (entry->nMessage != message) continue;
                    if (entry->nSig == 1) return ((delegate*<void*, uint, int, int>)entry->pfn)(pWnd, wParam, lParam);
                    if (entry->nSig == 2) return ((delegate*<void*, void*, int>)entry->pfn)(pWnd, (void*)lParam);
                    ((delegate*<void*, uint, void>)entry->pfn)(pWnd, wParam);
                    return 0;
                }
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            return message == 1u ? -1 : 0;
        }
        return 0;
    }

    // CWnd::CreateEx: the window gets its handle, then WM_CREATE goes through its message map.
    internal static unsafe int CreateWnd(CWnd* a, AFX_MSGMAP* pMap)
    {
        a->m_hWnd = (int)CreateWindowExW(a, pMap);
        var cs = (tagCREATESTRUCTW*)@new(48u);
        int result = SendMessageW((HWND__*)a->m_hWnd, 1u, 0u, (int)cs);
        delete(cs);
        if (result != -1) return 1;
        DestroyWindow((HWND__*)a->m_hWnd);
        a->m_hWnd = 0;
        return 0;
    }

    internal static unsafe int DefaultOnCreate(CWnd* a) => 0;

    internal static unsafe int OnCreateBase(CWnd* a) => 0;

    internal static unsafe CRuntimeClass* AfxRuntimeClass(ref int slot, string name, CRuntimeClass* pBaseClass)
    {
        if (slot == 0)
        {
            int* runtimeClass = (int*)@new(20u);
            ConstructString((NativePointerHolder*)runtimeClass, name);
            runtimeClass[4] = (int)pBaseClass;
            slot = (int)runtimeClass;
        }
        return (CRuntimeClass*)slot;
    }

    private static int cwndClass, cframeWndClass, cwinAppClass;

    internal static unsafe CRuntimeClass* GetWndRuntimeClass() => AfxRuntimeClass(ref cwndClass, "CWnd", null);

    internal static unsafe CRuntimeClass* GetFrameWndRuntimeClass() => AfxRuntimeClass(ref cframeWndClass, "CFrameWnd", GetWndRuntimeClass());

    internal static unsafe CRuntimeClass* GetWinAppRuntimeClass() => AfxRuntimeClass(ref cwinAppClass, "CWinApp", null);

    internal static unsafe CWnd* WindowFromHandle(HWND__* hWnd) => (CWnd*)GetWindowObject(hWnd);

    internal static unsafe int GetDialogControlId(CWnd* a) => GetDlgCtrlID(a->m_hWnd);

    internal static unsafe CWnd* GetDialogItem(CWnd* a, int nID) => WindowFromHandle(GetDlgItem(a->m_hWnd, nID));

    // CDC/CFont/CMenu::FromHandle: one wrapper object per handle, the handle at +4.
    internal static unsafe void* AfxFromHandle(int h)
    {
        if (h == 0) return null;
        lock (afxTempObjects)
        {
            if (!afxTempObjects.TryGetValue(h, out nint wrapper))
            {
                wrapper = (nint)@new(8u);
                *(int*)(wrapper + 4) = h;
                afxTempObjects[h] = wrapper;
            }
            return (void*)wrapper;
        }
    }

    internal static unsafe CDC* DCFromHandle(int hDC) => (CDC*)AfxFromHandle(hDC);

    internal static unsafe CFont* FontFromHandle(int hFont) => (CFont*)AfxFromHandle(hFont);

    internal static unsafe void* GdiObjectFromHandle(void* hFont) => AfxFromHandle((int)hFont);

    internal static unsafe CMenu* MenuFromHandle(HMENU__* hMenu) => (CMenu*)AfxFromHandle((int)hMenu);

    internal static void AfxThrowInvalidArgException() => throw new ArgumentException();

    internal static void AfxThrowMemoryException() => throw new OutOfMemoryException();

    internal static void AfxThrowOleException(int sc) => throw new COMException(null, sc);

    internal static unsafe void AfxThrowArchiveException(int cause, char* lpszArchiveName) => throw new IOException("CArchiveException " + cause);

    internal static unsafe void RemoveFileCore(char* lpszFileName, int pTM) => File.Delete(new string(lpszFileName));

    // CString: the 4-byte object points at its characters; the two ints before them hold length and capacity.
    internal static unsafe char* CStringAlloc(NativePointerHolder* a, int nMinBufferLength)
    {
        char* chars = (char*)*(int*)a;
        if (chars != null && ((int*)chars)[-1] >= nMinBufferLength) return chars;
        int* block = (int*)@new((uint)(nMinBufferLength * 2 + 10));
        block[1] = nMinBufferLength;
        if (chars != null)
        {
            block[0] = ((int*)chars)[-2];
            memmove(block + 2, chars, (uint)block[0] * 2u);
            delete((int*)chars - 2);
        }
        *(int*)a = (int)(block + 2);
        return (char*)(block + 2);
    }

    internal static unsafe NativePointerHolder* CStringSet(NativePointerHolder* a, char* psz, int nLength)
    {
        char* chars = CStringAlloc(a, nLength);
        memmove(chars, psz, (uint)nLength * 2u);
        chars[nLength] = '\0';
        ((int*)chars)[-2] = nLength;
        return a;
    }

    internal static unsafe int wcslen(char* psz)
    {
        int n = 0;
        while (psz != null && psz[n] != '\0') n++;
        return n;
    }

    internal static unsafe NativePointerHolder* ConstructString(NativePointerHolder* a)
    {
        *(int*)a = 0;
        CStringAlloc(a, 0);
        return a;
    }

    internal static unsafe NativePointerHolder* ConstructString(NativePointerHolder* a, NativePointerHolder* strSrc)
    {
        *(int*)a = 0;
        return CStringSet(a, (char*)*(int*)strSrc, GetStringLength((CSimpleString*)strSrc));
    }

    internal static unsafe NativePointerHolder* ConstructString(NativePointerHolder* a, string str)
    {
        *(int*)a = 0;
        fixed (char* psz = str) return CStringSet(a, psz, str == null ? 0 : str.Length);
    }

    internal static unsafe void DestroyString(NativePointerHolder* a)
    {
        if (*(int*)a != 0) delete((int*)*(int*)a - 2);
        *(int*)a = 0;
    }

    internal static unsafe NativePointerHolder* AssignString(NativePointerHolder* a, char* pszSrc) => CStringSet(a, pszSrc, wcslen(pszSrc));

    internal static unsafe NativePointerHolder* AssignString(NativePointerHolder* a, sbyte* pszSrc) => ConstructString(a, pszSrc == null ? "" : new string(pszSrc));

    internal static unsafe NativePointerHolder* AssignString(NativePointerHolder* a, NativePointerHolder* strSrc) => a == strSrc ? a : CStringSet(a, (char*)*(int*)strSrc, GetStringLength((CSimpleString*)strSrc));

    internal static unsafe NativePointerHolder* AssignNativePointerHolder(NativePointerHolder* a, NativePointerHolder* strSrc) => AssignString(a, strSrc);

    internal static unsafe int CompareStrings(NativePointerHolder* a, char* psz) => Math.Sign(string.CompareOrdinal(new string((char*)*(int*)a), new string(psz)));

    internal static unsafe int CompareNativePointerHolder(NativePointerHolder* a, char* psz) => CompareStrings(a, psz);

    internal static unsafe char* GetStringBuffer(StringBase* a) => (char*)*(int*)a;

    internal static unsafe char* GetStringData(SimpleStringHolder* a) => (char*)*(int*)a;

    internal static unsafe char* GetStringChars(CSimpleString* a) => (char*)*(int*)a;

    internal static unsafe int GetStringLength(CSimpleString* a) => ((int*)*(int*)a)[-2];

    internal static unsafe void EmptyString(CSimpleString* a) => ReleaseBuffer(a, 0);

    internal static unsafe void ReleaseStringData(SimpleStringHolder* a) => ReleaseBuffer((CSimpleString*)a, 0);

    internal static unsafe char* GetBuffer(CSimpleString* a, int nMinBufferLength) => CStringAlloc((NativePointerHolder*)a, nMinBufferLength);

    internal static unsafe char* GetBufferSetLength(CSimpleString* a, int nMinBufferLength) => CStringAlloc((NativePointerHolder*)a, nMinBufferLength);

    internal static unsafe void ReleaseBuffer(CSimpleString* a, int nNewLength)
    {
        char* chars = (char*)*(int*)a;
        if (nNewLength == -1) nNewLength = wcslen(chars);
        chars[nNewLength] = '\0';
        ((int*)chars)[-2] = nNewLength;
    }

    // CPtrList: +4 head, +8 tail, +12 count; a node holds pNext +0, pPrev +4, data +8.
    internal static unsafe __POSITION* AddPtrListTail(CPtrList* a, void* newElement)
    {
        int* list = (int*)a;
        int* node = (int*)@new(12u);
        node[1] = list[2];
        node[2] = (int)newElement;
        if (list[2] != 0) *(int*)list[2] = (int)node;
        else list[1] = (int)node;
        list[2] = (int)node;
        list[3]++;
        return (__POSITION*)node;
    }

    internal static unsafe void* RemovePtrListHead(CPtrList* a)
    {
        int* list = (int*)a;
        int* node = (int*)list[1];
        if (node == null) AfxThrowInvalidArgException();
        list[1] = node[0];
        if (node[0] != 0) ((int*)node[0])[1] = 0;
        else list[2] = 0;
        list[3]--;
        void* data = (void*)node[2];
        delete(node);
        return data;
    }

    internal static unsafe void RemoveAllListNodes(CPtrList* a)
    {
        int* list = (int*)a;
        for (int node = list[1]; node != 0;)
        {
            int next = *(int*)node;
            delete(node);
            node = next;
        }
        list[1] = list[2] = list[3] = 0;
    }

    // CMapStringToPtr: +4 first association, +12 count; an association holds pNext +0, key +4, value +8.
    private static unsafe int* MapLookup(CMapStringToPtr* a, char* key)
    {
        for (int* assoc = (int*)*(int*)((byte*)a + 4); assoc != null; assoc = (int*)assoc[0])
            if (CompareStrings((NativePointerHolder*)(assoc + 1), key) == 0) return assoc;
        return null;
    }

    internal static unsafe int LookupMapValue(CMapStringToPtr* a, char* key, void** rValue)
    {
        int* assoc = MapLookup(a, key);
        if (assoc == null) return 0;
        *rValue = (void*)assoc[2];
        return 1;
    }

    internal static unsafe void** GetMapValueSlot(CMapStringToPtr* a, char* key)
    {
        int* assoc = MapLookup(a, key);
        if (assoc == null)
        {
            assoc = (int*)@new(16u);
            AssignString(ConstructString((NativePointerHolder*)(assoc + 1)), key);
            assoc[0] = *(int*)((byte*)a + 4);
            *(int*)((byte*)a + 4) = (int)assoc;
            *(int*)((byte*)a + 12) += 1;
        }
        return (void**)(assoc + 2);
    }

    internal static unsafe void GetNextMapAssoc(CMapStringToPtr* a, __POSITION** rNextPosition, NativePointerHolder* rKey, void** rValue)
    {
        int* assoc = (int)*rNextPosition == -1 ? (int*)*(int*)((byte*)a + 4) : (int*)*rNextPosition;
        AssignString(rKey, (NativePointerHolder*)(assoc + 1));
        *rValue = (void*)assoc[2];
        *rNextPosition = (__POSITION*)assoc[0];
    }

    internal static unsafe void RemoveAllMapEntries(CMapStringToPtr* a)
    {
        for (int* assoc = (int*)*(int*)((byte*)a + 4); assoc != null;)
        {
            int* next = (int*)assoc[0];
            DestroyString((NativePointerHolder*)(assoc + 1));
            delete(assoc);
            assoc = next;
        }
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 12) = 0;
    }

    // CArray kinds: +4 m_pData, +8 m_nSize, +12 m_nMaxSize; elements beyond the size are zero; size 0 frees the data.
    internal static unsafe void SetArraySize(void* a, int nNewSize, uint elementSize, delegate*<void*, void> constructElement, delegate*<void*, void> destroyElement)
    {
        int* array = (int*)a;
        if (nNewSize < 0) AfxThrowInvalidArgException();
        for (int i = nNewSize; i < array[2]; i++)
        {
            byte* element = (byte*)(array[1] + i * (int)elementSize);
            if (destroyElement != null) destroyElement(element);
            for (uint b = 0; b < elementSize; b++) element[b] = 0;
        }
        if (nNewSize > array[3])
        {
            void* data = @new((uint)nNewSize * elementSize);
            if (array[1] != 0) memmove(data, (void*)array[1], (uint)array[2] * elementSize);
            delete(array[1]);
            array[1] = (int)data;
            array[3] = nNewSize;
        }
        for (int i = array[2]; i < nNewSize && constructElement != null; i++) constructElement((byte*)(array[1] + i * (int)elementSize));
        array[2] = nNewSize;
        if (nNewSize == 0)
        {
            delete(array[1]);
            array[1] = array[3] = 0;
        }
    }

    internal static unsafe void SetByteArraySize(CByteArray* a, int nNewSize, int nGrowBy) => SetArraySize(a, nNewSize, 1u, null, null);

    internal static unsafe void ReleaseByteArray(CByteArray* a)
    {
        delete(*(int*)((byte*)a + 4));
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 8) = *(int*)((byte*)a + 12) = 0;
    }

    internal static unsafe void SetWordArraySize(CWordArray* a, int nNewSize, int nGrowBy) => SetArraySize(a, nNewSize, 2u, null, null);

    internal static unsafe void SetWordArrayAtGrow(CWordArray* a, int nIndex, ushort newElement)
    {
        if (nIndex >= *(int*)((byte*)a + 8)) SetArraySize(a, nIndex + 1, 2u, null, null);
        *(ushort*)(*(int*)((byte*)a + 4) + nIndex * 2) = newElement;
    }

    internal static unsafe void SetUIntArraySize(UIntArray* a, int nNewSize, int nGrowBy) => SetArraySize(a, nNewSize, 4u, null, null);

    internal static unsafe void SetUIntArrayAtGrow(UIntArray* a, int nIndex, uint newElement)
    {
        if (nIndex >= *(int*)((byte*)a + 8)) SetArraySize(a, nIndex + 1, 4u, null, null);
        *(uint*)(*(int*)((byte*)a + 4) + nIndex * 4) = newElement;
    }

    internal static unsafe void SetAvailNetArraySize(AvailNetArray* a, int nNewSize, int nGrowBy) => SetArraySize(a, nNewSize, 100u, &ConstructAvailNet, &DestroyAvailNet);

    internal static unsafe void SetDPTNodeArraySize(DPTNodeArray* a, int nNewSize, int nGrowBy) => SetArraySize(a, nNewSize, 36u, null, null);

    // CArchive: +24 m_nMode (bit 0 = load), +32 buffer start, +36 current position, +40 buffer end.
    internal static unsafe uint ReadArchive(CArchive* a, void* lpBuf, uint nMax)
    {
        int* ar = (int*)a;
        uint n = Math.Min(nMax, (uint)(ar[10] - ar[9]));
        memmove(lpBuf, (void*)ar[9], n);
        ar[9] += (int)n;
        return n;
    }

    internal static unsafe void WriteArchive(CArchive* a, void* lpBuf, uint nMax)
    {
        int* ar = (int*)a;
        if (ar[9] + nMax > ar[10])
        {
            uint used = (uint)(ar[9] - ar[8]), size = (used + nMax) * 2u;
            void* buffer = @new(size);
            if (ar[8] != 0) memmove(buffer, (void*)ar[8], used);
            delete(ar[8]);
            ar[8] = (int)buffer;
            ar[9] = ar[8] + (int)used;
            ar[10] = ar[8] + (int)size;
        }
        memmove((void*)ar[9], lpBuf, nMax);
        ar[9] += (int)nMax;
    }

    internal static unsafe uint ReadArchiveCount(CArchive* a)
    {
        ushort wCount = 0;
        uint dwCount = 0;
        ReadExact(a, &wCount, 2u);
        if (wCount != 0xFFFF) return wCount;
        ReadExact(a, &dwCount, 4u);
        return dwCount;
    }

    internal static unsafe void WriteArchiveCount(CArchive* a, uint dwCount)
    {
        ushort wCount = (ushort)Math.Min(dwCount, 0xFFFFu);
        WriteArchive(a, &wCount, 2u);
        if (wCount == 0xFFFF) WriteArchive(a, &dwCount, 4u);
    }

    internal static unsafe int LockSingleLock(CSingleLock* p0)
    {
        *(int*)((byte*)p0 + 8) = WaitForSingleObject(*(int*)((byte*)p0 + 4), uint.MaxValue) == 0 ? 1 : 0;
        return *(int*)((byte*)p0 + 8);
    }

    internal static unsafe CEvent* ConstructEvent(CEvent* a, int bInitiallyOwn, int bManualReset, int lpszName, void* lpsaAttribute)
    {
        a->m_hObject = (int)CreateEventW(lpsaAttribute, bManualReset, bInitiallyOwn, null);
        return a;
    }
}
