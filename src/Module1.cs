using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using WLRemoting;
using std;
using ATL;

internal partial class Module1
{
	internal unsafe static void* PlacementNew(uint size, void* _Where)
	{
		return _Where;
	}

	internal unsafe static void delete(void* a, void* b)
	{
	}

	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	internal unsafe static char* wmemmove(char* _S1, char* _S2, uint _N)
	{
		return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
	}

	internal static void AtlThrow(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	internal unsafe static int DestroyCriticalSection(CComCriticalSection* a)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)a);
		return 0;
	}

	[SpecialName]
	internal unsafe static CComBSTR* AssignBstr(CComBSTR* a, CComBSTR* src)
	{
		char* ptr;
		if (src->m_str == 0)
		{
			ptr = null;
		}
		else
		{
			uint num = (uint)SysStringByteLen(src->m_str);
			char* ptr2 = SysAllocStringByteLen(src->m_str, (uint)num);
			ptr = ptr2;
		}
		a->m_str = (int)ptr;
		bool flag = src->m_str != 0 && ptr == null;
		if (!flag)
		{
			return a;
		}
		AtlThrow(-2147024882);
		return a;
	}

	internal unsafe static char* CopyBstrToString(CComBSTR* a)
	{
		uint bstr = (uint)a->m_str;
		if (bstr == 0)
		{
			return null;
		}
		char* ptr = SysAllocStringByteLen(a->m_str, (uint)SysStringByteLen(bstr));
		return ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrEmpty(CComBSTR* a)
	{
		return a->m_str == 0;
	}

	[SpecialName]
	internal unsafe static CComVariant* AssignVariant(CComVariant* a, CComVariant* varSrc)
	{
		a->vt = 0;
		uint num = (uint)VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
		if ((num & 2147483648U) > 0U)
		{
			a->vt = 10;
			*(int*)((byte*)a + 8) = (int)num;
			AtlThrow((int)num);
		}
		return a;
	}

	internal unsafe static int CopyVariantFrom(CComVariant* a, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)a, pSrc);
	}

	internal unsafe static void CopyVariantOrThrow(CComVariant* a, tagVARIANT* pSrc)
	{
		uint num = (uint)VariantCopy((tagVARIANT*)a, pSrc);
		if ((num & 2147483648U) > 0U)
		{
			a->vt = 10;
			*(int*)((byte*)a + 8) = (int)num;
			AtlThrow((int)num);
		}
	}

	internal unsafe static CTime* SetTimeToNow(CTime* a)
	{
		a->m_time = _time64(null);
		return a;
	}

	internal unsafe static CTime* ClearTime(CTime* a)
	{
		a->m_time = 0L;
		return a;
	}

	internal unsafe static CTime* SetTime(CTime* a, long time)
	{
		a->m_time = time;
		return a;
	}

	internal unsafe static long GetTime64(CTime* a)
	{
		return a->m_time;
	}

	[SpecialName]
	internal unsafe static CFileTimeSpan* AssignTimeSpan(CFileTimeSpan* a, CFileTimeSpan* span)
	{
		a->m_time = span->m_time;
		return a;
	}

	internal unsafe static __POSITION* GetHeadPosition(CStringList* a)
	{
		return (__POSITION*)a->m_pNodeHead;
	}

	internal unsafe static NativePointerHolder* GetNextString(CStringList* a, __POSITION** rPosition)
	{
		CStringList.CNode* ptr = (CStringList.CNode*)((void*)(*rPosition));
		if (ptr == null)
		{
			AfxThrowInvalidArgException();
		}
		*rPosition = (__POSITION*)ptr->pNext;
		NativePointerHolder* result = (NativePointerHolder*)((byte*)ptr + 8);
		return result;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal unsafe static CObject* AsObject(CObject* a)
	{
		return a;
	}

	internal unsafe static void DisposeObject(CObject* a)
	{
	}

	internal unsafe static void SerializeObject(CObject* a, CArchive* ar)
	{
	}

	internal unsafe static void FreeMemory(void* p)
	{
		delete(p);
	}

	internal unsafe static void* AllocateMemory(uint nSize)
	{
		return @new(nSize);
	}

	internal unsafe static void AssertObjectValid(CObject* a)
	{
	}

	internal unsafe static void DumpObject(CObject* a, CDumpContext* dc)
	{
	}

	internal unsafe static int IsArchiveStoring(CArchive* a)
	{
		return ~a->m_nMode & 1;
	}

	[SpecialName]
	internal unsafe static CArchive* AssignArchive(CArchive* a, CArchive* arSrc)
	{
		ConstructString((NativePointerHolder*)&a->m_strFileName);
		return a;
	}

	internal unsafe static void ReadExact(CArchive* a, void* lpBuf, uint nCount)
	{
		uint num = ReadArchive(a, lpBuf, nCount);
		if (num != nCount)
		{
			AfxThrowArchiveException(3, null);
		}
	}

	[SpecialName]
	internal unsafe static CDumpContext* AssignDumpContext(CDumpContext* a, CDumpContext* dcSrc)
	{
		return a;
	}

	[SpecialName]
	internal unsafe static CHandle* MoveHandle(CHandle* a, CHandle* h)
	{
		void* m_h = (void*)h->m_h;
		h->m_h = 0;
		a->m_h = (int)m_h;
		return a;
	}

	internal unsafe static void AttachHandle(CHandle* a, void* h)
	{
		a->m_h = (int)h;
	}

	internal unsafe static void* DetachHandle(CHandle* a)
	{
		void* m_h = (void*)a->m_h;
		a->m_h = 0;
		return m_h;
	}

	internal unsafe static CAtlReleaseManagedClassFactories* GetClassFactoryReleaser(CAtlReleaseManagedClassFactories* a)
	{
		return a;
	}

	internal unsafe static void RegisterExitCleanup()
	{
		_atexit_m(&ogb);
	}

	[SpecialName]
	internal unsafe static CRegKey* MoveRegKey(CRegKey* a, CRegKey* key)
	{
		HKEY__* m_hKey = (HKEY__*)key->m_hKey;
		key->m_hKey = 0;
		*(int*)((byte*)key + 4) = 0;
		*(int*)((byte*)key + 8) = 0;
		a->m_hKey = (int)m_hKey;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}

	internal unsafe static HKEY__* DetachRegKey(CRegKey* a)
	{
		HKEY__* m_hKey = (HKEY__*)a->m_hKey;
		a->m_hKey = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return m_hKey;
	}

	internal unsafe static void AttachRegKey(CRegKey* a, HKEY__* hKey)
	{
		a->m_hKey = (int)hKey;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
	}

	internal unsafe static void* GetPlexData(CPlex* a)
	{
		return (void*)((byte*)a + (nint)4);
	}

	internal unsafe static CWinApp* AfxGetApp()
	{
		AFX_MODULE_STATE* ptr;
		ptr = AfxGetModuleState();
		return (CWinApp*)ptr->m_pCurrentWinApp;
	}

	internal unsafe static HWND__* GetSafeHwnd(CWnd* a)
	{
		HWND__* result;
		if (a == null)
		{
			result = null;
		}
		else
		{
			result = (HWND__*)a->m_hWnd;
		}
		return result;
	}

	internal unsafe static int SendWindowMessage(CWnd* a, uint message, uint wParam, int lParam)
	{
		HWND__* m_hWnd = (HWND__*)a->m_hWnd;
		return SendMessageW(m_hWnd, message, wParam, lParam);
	}

	internal unsafe static int SendWindowMessageDuplicate(CWnd* a, uint message, uint wParam, int lParam)
	{
		HWND__* m_hWnd = (HWND__*)a->m_hWnd;
		return SendMessageW(m_hWnd, message, wParam, lParam);
	}

	internal unsafe static int PostWindowMessage(CWnd* a, uint message, uint wParam, int lParam)
	{
		HWND__* m_hWnd = (HWND__*)a->m_hWnd;
		return PostMessageW(m_hWnd, message, wParam, lParam);
	}

	internal unsafe static int OnCreateWindow(CWnd* a, tagCREATESTRUCTW* lpCreateStruct)
	{
		return DefaultOnCreate(a);
	}

	internal unsafe static void DoDataExchange(CWnd* a, CDataExchange* pDX)
	{
	}

	internal unsafe static void DisableWindow(CWnd* a)
	{
		EnableWindow((HWND__*)a->m_hWnd, 0);
	}

	internal unsafe static void EnableWindowHandle(CWnd* a)
	{
		EnableWindow((HWND__*)a->m_hWnd, 1);
	}

	internal unsafe static AppParam* GetAppParam(ServerApp* a)
	{
		return a->param;
	}

	internal unsafe static int GetAppFlags(ServerApp* a)
	{
		return (int)a->nCounter;
	}

	internal unsafe static ServerApp* GetApp()
	{
		AFX_MODULE_STATE* ptr;
		ptr = AfxGetModuleState();
		return (ServerApp*)ptr->m_pCurrentWinApp;
	}

	[SpecialName]
	internal unsafe static _Exception_ptr* AssignExceptionPtr(_Exception_ptr* a, _Exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)a, (void*)_Rhs);
		return a;
	}

	internal unsafe static char* MoveChars(char* _First1, char* _First2, uint _Count)
	{
		return (char*)memmove((void*)_First1, (void*)_First2, _Count << 1);
	}

	internal unsafe static void CopyChar(char* _Left, char* _Right)
	{
		*(short*)_Left = *(short*)_Right;
	}

	internal unsafe static void BindIterator(_Iterator_base12* a, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)a = *(int*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static LocaleFacet* AssignLocaleFacet(LocaleFacet* a, LocaleFacet* b)
	{
		return a;
	}

	internal unsafe static void DestroyRuntimeError(runtime_error* a)
	{
		DestroyStdException((exception*)a);
	}

	[SpecialName]
	internal unsafe static locale* AssignLocale(locale* a, locale* _Right)
	{
		int ptr = _Right->ptr;
		a->ptr = ptr;
		LocaleIncref(ptr);
		return a;
	}

	internal unsafe static void DestroySystemError(system_error* a)
	{
		DestroyStdException((exception*)a);
	}

	internal unsafe static void DestroyIosFailure(ios_base.failure* a)
	{
		DestroyStdException((exception*)a);
	}

	internal unsafe static AdapterInfo* GetAdapterInfo(AdapterBase* a)
	{
		return (AdapterInfo*)((byte*)a + 8);
	}

	internal unsafe static IRTYPE GetAdapterType(AdapterBase* a)
	{
		return (IRTYPE)a->m_irType;
	}

	internal unsafe static CRuntimeClass* GetRuntimeClass()
	{
		return GetWndRuntimeClass();
	}

	internal unsafe static AFX_MSGMAP* GetFrameMessageMap(AdapterFrame* a)
	{
		return GetAdapterMessageEntries();
	}

	internal unsafe static int OnCreateAdapter(AdapterFrame* a, tagCREATESTRUCTW* lpCreateStruct)
	{
		int result;
		int num = DefaultOnCreate((CWnd*)a);
		if (num == -1)
		{
			result = -1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static void NotifyInitialized(AdapterFrame* a, int bInitialized)
	{
		HWND__* ptr;
		if (a == null)
		{
			ptr = null;
		}
		else
		{
			HWND__* ptr2 = (HWND__*)a->m_hWnd;
			ptr = ptr2;
		}
		if (IsWindow(ptr) != 0)
		{
			if (bInitialized != 0)
			{
				SendMessageW((HWND__*)a->m_hWnd, 33806U, 0U, bInitialized);
			}
			else
			{
				PostMessageW((HWND__*)a->m_hWnd, 33806U, 0U, 0);
			}
		}
	}

	internal unsafe static void NotifyChange(AdapterFrame* a, int iChange)
	{
		PostMessageW((HWND__*)a->m_hWnd, 33807U, 0U, iChange);
	}

	internal unsafe static void SetPolicyInfo(AdapterFrame* a, CMCurrentPolicyInfo pInfo)
	{
		if (pInfo != null)
		{
			ClearPolicyInfo(a);
			GcHandleSlot* policy = (GcHandleSlot*)((byte*)a + 124);
			SetHandleTarget(policy, new CMCurrentPolicyInfo());
			GetHandleInfo(policy).bConnMgrEnabled = pInfo.bConnMgrEnabled;
			GetHandleInfo(policy).bHotspotStarted = pInfo.bHotspotStarted;
			GetHandleInfo(policy).bVpnStarted = pInfo.bVpnStarted;
			CMRuleMatchInfoCache t = new CMRuleMatchInfoCache();
			CMConnRuleInfo t2 = new CMConnRuleInfo();
			t2.strName = pInfo.pRmicMatched.pRI.strName;
			t2.strUid = pInfo.pRmicMatched.pRI.strUid;
			t.idx = pInfo.pRmicMatched.idx;
			t.state = pInfo.pRmicMatched.state;
			t.pRI = t2;
			GetHandleInfo(policy).pRmicMatched = t;
			CMRuleMatchInfoCache t3 = new CMRuleMatchInfoCache();
			CMConnRuleInfo t4 = new CMConnRuleInfo();
			t4.strName = pInfo.pRmicPending.pRI.strName;
			t4.strUid = pInfo.pRmicPending.pRI.strUid;
			t3.idx = pInfo.pRmicPending.idx;
			t3.state = pInfo.pRmicPending.state;
			t3.pRI = t4;
			GetHandleInfo(policy).pRmicPending = t3;
		}
		else
		{
			ClearPolicyInfo(a);
		}
	}

	internal unsafe static void ClearPolicyInfo(AdapterFrame* a)
	{
		GcHandleSlot* ptr = (GcHandleSlot*)((byte*)a + 124);
		if (GetHandleTarget(ptr) != null)
		{
			IDisposable disposable = GetHandleTarget(ptr) as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			SetHandleTarget(ptr, null);
		}
	}

	internal unsafe static void ClearNames(AdapterFrame* a)
	{
		ContainerListBlock* ptr = (ContainerListBlock*)((byte*)a + 132);
		if (GetStringHandleTarget(ptr) != null)
		{
			SetStringHandleTarget(ptr, null);
		}
	}

	[SpecialName]
	internal unsafe static StringBuffer* AssignString(StringBuffer* a, StringBuffer* _Right)
	{
		a->_Myres = 7U;
		a->_Mysize = 0U;
		a->_Bx._Buf[0] = '\0';
		AssignStringBuffer(a, _Right, 0U, uint.MaxValue);
		return a;
	}

	internal unsafe static void ReleaseString(StringBuffer* a)
	{
		if (8U <= a->_Myres)
		{
			delete(a->_Bx._Ptr);
		}
		a->_Myres = 7U;
		a->_Mysize = 0U;
		a->_Bx._Buf[0] = '\0';
	}

	internal unsafe static uint GetStringLength(StringBuffer* a)
	{
		return a->_Mysize;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static GcHandleSlot* AllocHandleSlot(GcHandleSlot* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = (int)handle.ToPointer();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandleSlot(GcHandleSlot* a)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static GcHandleSlot* SetHandleTarget(GcHandleSlot* a, CMCurrentPolicyInfo t)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Target = t;
		return a;
	}

	[SecuritySafeCritical]
	internal unsafe static CMCurrentPolicyInfo GetHandleTarget(GcHandleSlot* a)
	{
		return (CMCurrentPolicyInfo)((GCHandle)new IntPtr(*(int*)a)).Target;
	}

	[SecuritySafeCritical]
	internal unsafe static CMCurrentPolicyInfo GetHandleInfo(GcHandleSlot* a)
	{
		return (CMCurrentPolicyInfo)((GCHandle)new IntPtr(*(int*)a)).Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ContainerListBlock* AllocStringHandle(ContainerListBlock* a)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)a = (int)handle.ToPointer();
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStringHandle(ContainerListBlock* a)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Free();
		*(int*)a = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ContainerListBlock* SetStringHandleTarget(ContainerListBlock* a, string[] t)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Target = t;
		return a;
	}

	[SecuritySafeCritical]
	internal unsafe static string[] GetStringHandleTarget(ContainerListBlock* a)
	{
		return (string[])((GCHandle)new IntPtr(*(int*)a)).Target;
	}

	internal unsafe static IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	[SpecialName]
	internal unsafe static EmptyNativeTypeA* AssignIterator(EmptyNativeTypeA* a, EmptyNativeTypeA* b)
	{
		return a;
	}

	internal unsafe static VectorStorage* InitVectorWithAllocator(VectorStorage* a, EmptyNativeTypeB* _Al)
	{
		return a;
	}

	internal unsafe static void DestroyVector(VectorStorage* a)
	{
	}

	[SpecialName]
	internal unsafe static EmptyNativeTypeB* AssignAllocator(EmptyNativeTypeB* a, EmptyNativeTypeB* b)
	{
		return a;
	}

	internal unsafe static void ResizeString(StringBuffer* a, uint _Newsize)
	{
		a->_Mysize = _Newsize;
		bool flag = 8U <= a->_Myres;
		char* ptr;
		if (flag)
		{
			ptr = (char*)((void*)a->_Bx._Ptr);
		}
		else
		{
			ptr = (char*)((void*)a);
		}
		*(short*)((byte*)ptr + (_Newsize << 1)) = 0;
	}

	internal unsafe static void DeallocateChars(EmptyNativeTypeB* a, char* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal unsafe static uint GetMaxStringSize(StringBuffer* a)
	{
		return 2147483646U;
	}

	internal unsafe static char* AllocateChars(EmptyNativeTypeB* a, uint _Count)
	{
		return AllocateCharBuffer(_Count, 0);
	}

	internal unsafe static uint GetMaxAllocSize(EmptyNativeTypeB* a)
	{
		return 2147483647U;
	}

	internal unsafe static __POSITION* GetShareDataHead(ShareDataList* a)
	{
		return (__POSITION*)a->m_pNodeHead;
	}

	internal unsafe static ShareData* GetNextShareData(ShareDataList* a, __POSITION** rPosition)
	{
		ShareDataList.CNode* ptr = (ShareDataList.CNode*)((void*)(*rPosition));
		*rPosition = (__POSITION*)ptr->pNext;
		ShareData* result = (ShareData*)((byte*)ptr + (nint)8);
		return result;
	}

	internal unsafe static void SerializeShareData(CArchive* ar, ShareData* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((ar->m_nMode & 1) == 0)
		{
			uint num = (uint)nCount;
			ShareData* ptr = pElements;
			while (num > 0U)
			{
				uint num2;
				if (num >= 89478485U)
				{
					num2 = 89478485U;
				}
				else
				{
					num2 = num;
				}
				uint num3 = num2 * 24U;
				WriteArchive(ar, ptr, num3);
				num -= num2;
				ptr = (ShareData*)((byte*)ptr + (nint)num3);
			}
		}
		else
		{
			uint num4 = (uint)nCount;
			ShareData* ptr2 = pElements;
			while (num4 > 0U)
			{
				uint num5;
				if (num4 >= 89478485U)
				{
					num5 = 89478485U;
				}
				else
				{
					num5 = num4;
				}
				uint num6 = num5 * 24U;
				uint num7 = num6;
				if (ReadArchive(ar, ptr2, num7) != num7)
				{
					AfxThrowArchiveException(3, null);
					break;
				}
				num4 -= num5;
				ptr2 = (ShareData*)((byte*)ptr2 + (nint)num6);
			}
		}
	}

	[SpecialName]
	internal unsafe static CRect* SetRect(CRect* a, int l, int t, int r, int b)
	{
		a->left = l;
		a->top = t;
		a->right = r;
		a->bottom = b;
		return a;
	}

	internal unsafe static void RegisterEventCleanup()
	{
		_atexit_m(&omr);
	}

	internal unsafe static int SignalEvent(CEvent* a)
	{
		return SetEvent((void*)a->m_hObject);
	}

	internal unsafe static AdapterParam* GetAdapterParam(AdapterBase* a)
	{
		return a->param;
	}

	internal unsafe static AFX_MSGMAP* GetAutoImportMessageMap(AutoImportBaseWnd* a)
	{
		return GetAutoImportMessageEntries();
	}

	internal unsafe static int CreateAutoImportEvents(AutoImportBaseWnd* a)
	{
		int result = 0;
		if (a->m_hHwRfInfoChgEvent == 0)
		{
			CEvent* ptr = (CEvent*)@new(8U);
			CEvent* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = ConstructEvent(ptr, 0, 1, 0, null);
				}
				else
				{
					ptr2 = null;
				}
			}
			catch
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)ptr);
				throw;
			}
			a->m_hHwRfInfoChgEvent = (int)ptr2;
			CEvent* ptr4 = (CEvent*)@new(8U);
			CEvent* ptr5;
			try
			{
				if (ptr4 != null)
				{
					ptr5 = ConstructEvent(ptr4, 0, 1, 0, null);
				}
				else
				{
					ptr5 = null;
				}
			}
			catch
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)ptr4);
				throw;
			}
			a->m_hCmCredChgEvent = (int)ptr5;
			result = 1;
		}
		return result;
	}

	internal unsafe static int IsWatchActive(AutoImportBaseWnd* a)
	{
		WlVBase* adapter = (WlVBase*)(*(int*)((byte*)a + 116));
		int result;
		if (adapter != null && IsAdapterHandleOpen(adapter) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetPerMachineMessageMap(AutoImportPerMachineWnd* a)
	{
		return GetPerMachineMessageEntries();
	}

	internal unsafe static int OnCreatePerMachine(AutoImportPerMachineWnd* a, tagCREATESTRUCTW* lpCreateStruct)
	{
		int num = -1;
		if (OnCreateAutoImport((AutoImportBaseWnd*)a, lpCreateStruct) != -1)
		{
			num = ~num;
		}
		return num;
	}

	internal unsafe static int InitPerMachine(AutoImportPerMachineWnd* a)
	{
		return InitAutoImport((AutoImportBaseWnd*)a);
	}

	internal unsafe static int OnTimerPerMachine(AutoImportPerMachineWnd* a, uint b, int h)
	{
		OnTimerAutoImport((AutoImportBaseWnd*)a);
		return 1;
	}

	internal unsafe static char* __insecure_wcscat(char* _Dest, char* _Source)
	{
		char* src = _Source;
		char* ptr = _Dest;
		if (*ptr != '\0')
		{
			do
			{
				ptr++;
			}
			while (*ptr != '\0');
		}
		char ch = *_Source;
		*ptr = ch;
		if (ch != '\0')
		{
			long offset = ptr - _Source;
			do
			{
				src++;
				ch = *src;
				src[offset] = ch;
			}
			while (ch != '\0');
		}
		return _Dest;
	}

	internal unsafe static char* AppendWideString(char** _Dest, char* _Source)
	{
		char* ptr = *_Dest;
		char* src = _Source;
		char* ptr2 = ptr;
		if (*ptr2 != '\0')
		{
			do
			{
				ptr2++;
			}
			while (*ptr2 != '\0');
		}
		char ch = *_Source;
		*ptr2 = ch;
		if (ch != '\0')
		{
			long offset = ptr2 - _Source;
			do
			{
				src++;
				ch = *src;
				src[offset] = ch;
			}
			while (ch != '\0');
		}
		return ptr;
	}

	internal unsafe static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return FindWideChar(_Str, _Ch);
	}

	internal unsafe static CBstr* InitEmptyBstr(CBstr* a)
	{
		a->m_bstr = 0;
		return a;
	}

	internal unsafe static CBstr* InitBstrFromString(CBstr* a, char* pwsz)
	{
		a->m_bstr = (int)SysAllocString(pwsz);
		return a;
	}

	internal unsafe static void FreeBstr(CBstr* a)
	{
		if (a->m_bstr != 0)
		{
			SysFreeString(a->m_bstr);
		}
	}

	internal unsafe static char* GetBstrChars(CBstr* a)
	{
		return (char*)a->m_bstr;
	}

	internal unsafe static char** GetBstrAddress(CBstr* a)
	{
		return (char**)a;
	}

	internal unsafe static char* GetBstrPointer(CBstr* a)
	{
		return (char*)a->m_bstr;
	}

	internal unsafe static void InitProfileInstance(DPTProfile* a, HINSTANCE__* hInst)
	{
		bool flag = hInst == null;
		HINSTANCE__* ptr;
		if (flag)
		{
			ptr = GetModuleHandleW(null);
		}
		else
		{
			ptr = hInst;
		}
		a->m_hInstance = (int)ptr;
	}

	internal unsafe static DPTProfile* InitProfile(DPTProfile* a, HINSTANCE__* hInstance)
	{
		bool flag = hInstance == null;
		HINSTANCE__* ptr;
		if (flag)
		{
			ptr = GetModuleHandleW(null);
		}
		else
		{
			ptr = hInstance;
		}
		a->m_hInstance = (int)ptr;
		*(short*)a->m_szProfileName = 0;
		ResetProfile(a);
		return a;
	}

	internal unsafe static DPTProfile* InitProfileNamed(DPTProfile* a, char* pwsz, HINSTANCE__* hInstance)
	{
		bool flag = hInstance == null;
		HINSTANCE__* ptr;
		if (flag)
		{
			ptr = GetModuleHandleW(null);
		}
		else
		{
			ptr = hInstance;
		}
		a->m_hInstance = (int)ptr;
		*(short*)a->m_szProfileName = 0;
		ResetProfile(a);
		SetProfileName(a, pwsz);
		return a;
	}

	internal unsafe static void ReleaseProfile(DPTProfile* a)
	{
	}

	internal unsafe static void ResetProfile(DPTProfile* a)
	{
		ClearProfile(a);
	}

	internal unsafe static int IsProfileNameValid(DPTProfile* a)
	{
		bool flag = *(int*)((byte*)a + 4) != 0 && *(int*)a != 0;
		int result;
		if (flag)
		{
			char* name = (char*)((byte*)a + 8);
			char* ptr = name;
			while (*ptr != '\0')
			{
				ptr++;
			}
			uint num = (uint)(ptr - name);
			if (num < 8U || num > 64U)
			{
				result = 0;
				return result;
			}
		}
		result = 1;
		return result;
	}

	internal unsafe static int LoadResourceString(HINSTANCE__* hInstance, char* lpBuffer, uint bufSizeInChars)
	{
		int retVal = LoadStringW(hInstance, 4748U, lpBuffer, (int)bufSizeInChars);
		int result;
		if (retVal != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static void RegisterStringCleanup()
	{
		_atexit_m(&oqc);
	}

	internal unsafe static HINSTANCE__* AfxGetResourceHandle()
	{
		AFX_MODULE_STATE* ptr;
		ptr = AfxGetModuleState();
		return (HINSTANCE__*)ptr->m_hCurrentResourceHandle;
	}

	internal unsafe static void DateParse(NativePointerHolder* strDate, char* delimiter, NativePointerHolder* strMonth, NativePointerHolder* strDay, NativePointerHolder* strYear)
	{
		int index = 0;
		char* ptr = wcstok(GetStringChars((CSimpleString*)strDate), delimiter);
		while (ptr != null)
		{
			if (index == 0)
			{
				AssignString(strMonth, ptr);
			}
			else if (index == 1)
			{
				AssignString(strDay, ptr);
			}
			else if (index == 2)
			{
				AssignString(strYear, ptr);
			}
			ptr = wcstok(null, delimiter);
			index++;
		}
	}

	internal unsafe static void RegisterCleanupHook()
	{
		_atexit_m(&ork);
	}

	internal unsafe static HINSTANCE__* AfxGetInstanceHandle()
	{
		AFX_MODULE_STATE* ptr;
		ptr = AfxGetModuleState();
		return (HINSTANCE__*)ptr->m_hCurrentInstanceHandle;
	}

	internal unsafe static void UpdateWnd(CWnd* a)
	{
		HWND__* m_hWnd = (HWND__*)a->m_hWnd;
		UpdateWindow(m_hWnd);
	}

	internal unsafe static int KillWndTimer(CWnd* a, uint nIDEvent)
	{
		HWND__* m_hWnd = (HWND__*)a->m_hWnd;
		return KillTimer(m_hWnd, nIDEvent);
	}

	internal unsafe static void ValidateWnd(CWnd* a, uint nIDEvent)
	{
		DefaultOnCreate(a);
	}

	internal unsafe static int GetServerFlags(ServerApp* a)
	{
		return (int)a->bTracerEnable;
	}

	internal static void SetAppExiting(int bAppIsExiting)
	{
		appExiting = bAppIsExiting;
	}

	internal static int IsAppExiting()
	{
		return appExiting;
	}

	internal unsafe static int GetServerCount(ServerApp* a)
	{
		return (int)a->bNotifierEnable;
	}

	internal unsafe static void SetIteratorOwner(_Iterator_base0* a, void* b)
	{
	}

	internal unsafe static uint GetWlFlags(WlAdapterFrame* a)
	{
		return a->m_uTplId;
	}

	internal unsafe static uint GetVirtualWlFlags(VirtualWlAdapterFrame* a)
	{
		return (uint)a->m_uVwlanTplId;
	}

	internal unsafe static _GUID* GetWlGuid(WlVAdapter* a)
	{
		return &a->m_vGuid;
	}

	internal unsafe static tagICS_TYPE GetIcsType(ICS* a)
	{
		return (tagICS_TYPE)a->m_enumIcsType;
	}

	internal unsafe static CObject* CreateMainFrame()
	{
		CMainFrame* ptr = (CMainFrame*)@new(316U);
		CMainFrame* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = ConstructMainFrame(ptr);
			}
			else
			{
				ptr2 = null;
			}
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)ptr);
			throw;
		}
		return (CObject*)((void*)ptr2);
	}

	internal unsafe static CRuntimeClass* GetMainFrameRuntimeClass()
	{
		return GetFrameWndRuntimeClass();
	}

	internal unsafe static AFX_MSGMAP* GetMainFrameMessageMap(CMainFrame* a)
	{
		return GetMainFrameMessageEntries();
	}

	internal unsafe static void* DeleteWlanMonitor(WlanSvcMonitor* a, uint b)
	{
		DestroyWlanMonitorWindow(a);
		if ((b & 1U) != 0U)
		{
			delete(a);
		}
		return (void*)a;
	}

	internal unsafe static void OnWlanNotification(_L2_NOTIFICATION_DATA* pNotification, void* pClientContext)
	{
		if (appExiting == 0 && pClientContext != null)
		{
			HWND__* ptr = (HWND__*)((CWnd*)pClientContext)->m_hWnd;
			int num = IsWindow(ptr);
			if (num != 0)
			{
				SendMessageW((HWND__*)((CWnd*)pClientContext)->m_hWnd, 33798U, 0U, (int)pNotification);
			}
		}
	}

	internal unsafe static int OnMainFrameCommand(CMainFrame* a, uint b, int h)
	{
		ProcessMainFrameCommand(a, h, (int)b);
		return 1;
	}

	internal unsafe static void OnMainFrameIdle(CMainFrame* a)
	{
	}

	internal unsafe static void* DeleteStringBuffer(NativePointerHolder* a, uint b)
	{
		DestroyString(a);
		if ((b & 1U) != 0U)
		{
			delete(a);
		}
		return (void*)a;
	}
}
