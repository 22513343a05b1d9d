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

	internal unsafe static void delete(void* a, void* placement)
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
		char* copy;
		if (src->m_str == 0)
		{
			copy = null;
		}
		else
		{
			uint byteLength = (uint)SysStringByteLen(src->m_str);
			char* allocated = SysAllocStringByteLen(src->m_str, (uint)byteLength);
			copy = allocated;
		}
		a->m_str = (int)copy;
		bool allocationFailed = src->m_str != 0 && copy == null;
		if (!allocationFailed)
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
		char* copy = SysAllocStringByteLen(a->m_str, (uint)SysStringByteLen(bstr));
		return copy;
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
		uint hr = (uint)VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
		if ((hr & 2147483648U) > 0U)
		{
			a->vt = 10;
			*(int*)((byte*)a + 8) = (int)hr;
			AtlThrow((int)hr);
		}
		return a;
	}

	internal unsafe static int CopyVariantFrom(CComVariant* a, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)a, pSrc);
	}

	internal unsafe static void CopyVariantOrThrow(CComVariant* a, tagVARIANT* pSrc)
	{
		uint hr = (uint)VariantCopy((tagVARIANT*)a, pSrc);
		if ((hr & 2147483648U) > 0U)
		{
			a->vt = 10;
			*(int*)((byte*)a + 8) = (int)hr;
			AtlThrow((int)hr);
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
		CStringList.CNode* node = (CStringList.CNode*)((void*)(*rPosition));
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*rPosition = (__POSITION*)node->pNext;
		NativePointerHolder* result = (NativePointerHolder*)((byte*)node + 8);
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
		uint bytesRead = ReadArchive(a, lpBuf, nCount);
		if (bytesRead != nCount)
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
	internal unsafe static CHandle* MoveHandle(CHandle* a, CHandle* source)
	{
		void* m_h = (void*)source->m_h;
		source->m_h = 0;
		a->m_h = (int)m_h;
		return a;
	}

	internal unsafe static void AttachHandle(CHandle* a, void* handle)
	{
		a->m_h = (int)handle;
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
		_atexit_m(&DestroyStaticNotHeld);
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
		AFX_MODULE_STATE* moduleState;
		moduleState = AfxGetModuleState();
		return (CWinApp*)moduleState->m_pCurrentWinApp;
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
		AFX_MODULE_STATE* moduleState;
		moduleState = AfxGetModuleState();
		return (ServerApp*)moduleState->m_pCurrentWinApp;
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
	internal unsafe static LocaleFacet* AssignLocaleFacet(LocaleFacet* a, LocaleFacet* source)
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
		int implementation = _Right->ptr;
		a->ptr = implementation;
		LocaleIncref(implementation);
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
		int createResult = DefaultOnCreate((CWnd*)a);
		if (createResult == -1)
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
		HWND__* safeHwnd;
		if (a == null)
		{
			safeHwnd = null;
		}
		else
		{
			HWND__* hWnd = (HWND__*)a->m_hWnd;
			safeHwnd = hWnd;
		}
		if (IsWindow(safeHwnd) != 0)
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
			CMRuleMatchInfoCache matchedInfo = new CMRuleMatchInfoCache();
			CMConnRuleInfo matchedRuleInfo = new CMConnRuleInfo();
			matchedRuleInfo.strName = pInfo.pRmicMatched.pRI.strName;
			matchedRuleInfo.strUid = pInfo.pRmicMatched.pRI.strUid;
			matchedInfo.idx = pInfo.pRmicMatched.idx;
			matchedInfo.state = pInfo.pRmicMatched.state;
			matchedInfo.pRI = matchedRuleInfo;
			GetHandleInfo(policy).pRmicMatched = matchedInfo;
			CMRuleMatchInfoCache pendingInfo = new CMRuleMatchInfoCache();
			CMConnRuleInfo pendingRuleInfo = new CMConnRuleInfo();
			pendingRuleInfo.strName = pInfo.pRmicPending.pRI.strName;
			pendingRuleInfo.strUid = pInfo.pRmicPending.pRI.strUid;
			pendingInfo.idx = pInfo.pRmicPending.idx;
			pendingInfo.state = pInfo.pRmicPending.state;
			pendingInfo.pRI = pendingRuleInfo;
			GetHandleInfo(policy).pRmicPending = pendingInfo;
		}
		else
		{
			ClearPolicyInfo(a);
		}
	}

	internal unsafe static void ClearPolicyInfo(AdapterFrame* a)
	{
		GcHandleSlot* policy = (GcHandleSlot*)((byte*)a + 124);
		if (GetHandleTarget(policy) != null)
		{
			IDisposable disposable = GetHandleTarget(policy) as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			SetHandleTarget(policy, null);
		}
	}

	internal unsafe static void ClearNames(AdapterFrame* a)
	{
		ContainerListBlock* names = (ContainerListBlock*)((byte*)a + 132);
		if (GetStringHandleTarget(names) != null)
		{
			SetStringHandleTarget(names, null);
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
	internal unsafe static GcHandleSlot* SetHandleTarget(GcHandleSlot* a, CMCurrentPolicyInfo target)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Target = target;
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
	internal unsafe static ContainerListBlock* SetStringHandleTarget(ContainerListBlock* a, string[] target)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)a);
		gchandle.Target = target;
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
	internal unsafe static EmptyNativeTypeA* AssignIterator(EmptyNativeTypeA* a, EmptyNativeTypeA* source)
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
	internal unsafe static EmptyNativeTypeB* AssignAllocator(EmptyNativeTypeB* a, EmptyNativeTypeB* source)
	{
		return a;
	}

	internal unsafe static void ResizeString(StringBuffer* a, uint _Newsize)
	{
		a->_Mysize = _Newsize;
		bool usesHeapBuffer = 8U <= a->_Myres;
		char* chars;
		if (usesHeapBuffer)
		{
			chars = (char*)((void*)a->_Bx._Ptr);
		}
		else
		{
			chars = (char*)((void*)a);
		}
		*(short*)((byte*)chars + (_Newsize << 1)) = 0;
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
		ShareDataList.CNode* node = (ShareDataList.CNode*)((void*)(*rPosition));
		*rPosition = (__POSITION*)node->pNext;
		ShareData* result = (ShareData*)((byte*)node + (nint)8);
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
			uint remaining = (uint)nCount;
			ShareData* current = pElements;
			while (remaining > 0U)
			{
				uint chunkCount;
				if (remaining >= 89478485U)
				{
					chunkCount = 89478485U;
				}
				else
				{
					chunkCount = remaining;
				}
				uint chunkBytes = chunkCount * 24U;
				WriteArchive(ar, current, chunkBytes);
				remaining -= chunkCount;
				current = (ShareData*)((byte*)current + (nint)chunkBytes);
			}
		}
		else
		{
			uint remaining = (uint)nCount;
			ShareData* current = pElements;
			while (remaining > 0U)
			{
				uint chunkCount;
				if (remaining >= 89478485U)
				{
					chunkCount = 89478485U;
				}
				else
				{
					chunkCount = remaining;
				}
				uint chunkBytes = chunkCount * 24U;
				uint requestedBytes = chunkBytes;
				if (ReadArchive(ar, current, requestedBytes) != requestedBytes)
				{
					AfxThrowArchiveException(3, null);
					break;
				}
				remaining -= chunkCount;
				current = (ShareData*)((byte*)current + (nint)chunkBytes);
			}
		}
	}

	[SpecialName]
	internal unsafe static CRect* SetRect(CRect* a, int left, int top, int right, int bottom)
	{
		a->left = left;
		a->top = top;
		a->right = right;
		a->bottom = bottom;
		return a;
	}

	internal unsafe static void RegisterEventCleanup()
	{
		_atexit_m(&DestroyStaticNotHeld);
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
			CEvent* rfInfoEventMemory = (CEvent*)@new(8U);
			CEvent* rfInfoEvent;
			try
			{
				if (rfInfoEventMemory != null)
				{
					rfInfoEvent = ConstructEvent(rfInfoEventMemory, 0, 1, 0, null);
				}
				else
				{
					rfInfoEvent = null;
				}
			}
			catch
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)rfInfoEventMemory);
				throw;
			}
			a->m_hHwRfInfoChgEvent = (int)rfInfoEvent;
			CEvent* credentialEventMemory = (CEvent*)@new(8U);
			CEvent* credentialEvent;
			try
			{
				if (credentialEventMemory != null)
				{
					credentialEvent = ConstructEvent(credentialEventMemory, 0, 1, 0, null);
				}
				else
				{
					credentialEvent = null;
				}
			}
			catch
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)credentialEventMemory);
				throw;
			}
			a->m_hCmCredChgEvent = (int)credentialEvent;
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
		int result = -1;
		if (OnCreateAutoImport((AutoImportBaseWnd*)a, lpCreateStruct) != -1)
		{
			result = ~result;
		}
		return result;
	}

	internal unsafe static int InitPerMachine(AutoImportPerMachineWnd* a)
	{
		return InitAutoImport((AutoImportBaseWnd*)a);
	}

	internal unsafe static int OnTimerPerMachine(AutoImportPerMachineWnd* a, uint wParam, int lParam)
	{
		OnTimerAutoImport((AutoImportBaseWnd*)a);
		return 1;
	}

	internal unsafe static char* __insecure_wcscat(char* _Dest, char* _Source)
	{
		char* src = _Source;
		char* destEnd = _Dest;
		if (*destEnd != '\0')
		{
			do
			{
				destEnd++;
			}
			while (*destEnd != '\0');
		}
		char ch = *_Source;
		*destEnd = ch;
		if (ch != '\0')
		{
			long offset = destEnd - _Source;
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
		char* dest = *_Dest;
		char* src = _Source;
		char* destEnd = dest;
		if (*destEnd != '\0')
		{
			do
			{
				destEnd++;
			}
			while (*destEnd != '\0');
		}
		char ch = *_Source;
		*destEnd = ch;
		if (ch != '\0')
		{
			long offset = destEnd - _Source;
			do
			{
				src++;
				ch = *src;
				src[offset] = ch;
			}
			while (ch != '\0');
		}
		return dest;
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
		bool useCurrentModule = hInst == null;
		HINSTANCE__* instance;
		if (useCurrentModule)
		{
			instance = GetModuleHandleW(null);
		}
		else
		{
			instance = hInst;
		}
		a->m_hInstance = (int)instance;
	}

	internal unsafe static DPTProfile* InitProfile(DPTProfile* a, HINSTANCE__* hInstance)
	{
		bool useCurrentModule = hInstance == null;
		HINSTANCE__* instance;
		if (useCurrentModule)
		{
			instance = GetModuleHandleW(null);
		}
		else
		{
			instance = hInstance;
		}
		a->m_hInstance = (int)instance;
		*(short*)a->m_szProfileName = 0;
		ResetProfile(a);
		return a;
	}

	internal unsafe static DPTProfile* InitProfileNamed(DPTProfile* a, char* pwsz, HINSTANCE__* hInstance)
	{
		bool useCurrentModule = hInstance == null;
		HINSTANCE__* instance;
		if (useCurrentModule)
		{
			instance = GetModuleHandleW(null);
		}
		else
		{
			instance = hInstance;
		}
		a->m_hInstance = (int)instance;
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
		bool nameIsSet = *(int*)((byte*)a + 4) != 0 && *(int*)a != 0;
		int result;
		if (nameIsSet)
		{
			char* name = (char*)((byte*)a + 8);
			char* end = name;
			while (*end != '\0')
			{
				end++;
			}
			uint nameLength = (uint)(end - name);
			if (nameLength < 8U || nameLength > 64U)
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
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal unsafe static HINSTANCE__* AfxGetResourceHandle()
	{
		AFX_MODULE_STATE* moduleState;
		moduleState = AfxGetModuleState();
		return (HINSTANCE__*)moduleState->m_hCurrentResourceHandle;
	}

	internal unsafe static void DateParse(NativePointerHolder* strDate, char* delimiter, NativePointerHolder* strMonth, NativePointerHolder* strDay, NativePointerHolder* strYear)
	{
		int index = 0;
		char* token = wcstok(GetStringChars((CSimpleString*)strDate), delimiter);
		while (token != null)
		{
			if (index == 0)
			{
				AssignString(strMonth, token);
			}
			else if (index == 1)
			{
				AssignString(strDay, token);
			}
			else if (index == 2)
			{
				AssignString(strYear, token);
			}
			token = wcstok(null, delimiter);
			index++;
		}
	}

	internal unsafe static void RegisterCleanupHook()
	{
		_atexit_m(&DestroyStaticNotHeld);
	}

	internal unsafe static HINSTANCE__* AfxGetInstanceHandle()
	{
		AFX_MODULE_STATE* moduleState;
		moduleState = AfxGetModuleState();
		return (HINSTANCE__*)moduleState->m_hCurrentInstanceHandle;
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

	internal unsafe static void SetIteratorOwner(_Iterator_base0* a, void* parent)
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
		CMainFrame* frameMemory = (CMainFrame*)@new(316U);
		CMainFrame* frame;
		try
		{
			if (frameMemory != null)
			{
				frame = ConstructMainFrame(frameMemory);
			}
			else
			{
				frame = null;
			}
		}
		catch
		{
			___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)frameMemory);
			throw;
		}
		return (CObject*)((void*)frame);
	}

	internal unsafe static CRuntimeClass* GetMainFrameRuntimeClass()
	{
		return GetFrameWndRuntimeClass();
	}

	internal unsafe static AFX_MSGMAP* GetMainFrameMessageMap(CMainFrame* a)
	{
		return GetMainFrameMessageEntries();
	}

	internal unsafe static void* DeleteWlanMonitor(WlanSvcMonitor* a, uint deleteFlags)
	{
		DestroyWlanMonitorWindow(a);
		if ((deleteFlags & 1U) != 0U)
		{
			delete(a);
		}
		return (void*)a;
	}

	internal unsafe static void OnWlanNotification(_L2_NOTIFICATION_DATA* pNotification, void* pClientContext)
	{
		if (appExiting == 0 && pClientContext != null)
		{
			HWND__* hWnd = (HWND__*)((CWnd*)pClientContext)->m_hWnd;
			int windowExists = IsWindow(hWnd);
			if (windowExists != 0)
			{
				SendMessageW((HWND__*)((CWnd*)pClientContext)->m_hWnd, 33798U, 0U, (int)pNotification);
			}
		}
	}

	internal unsafe static int OnMainFrameCommand(CMainFrame* a, uint wParam, int lParam)
	{
		ProcessMainFrameCommand(a, lParam, (int)wParam);
		return 1;
	}

	internal unsafe static void OnMainFrameIdle(CMainFrame* a)
	{
	}

	internal unsafe static void* DeleteStringBuffer(NativePointerHolder* a, uint deleteFlags)
	{
		DestroyString(a);
		if ((deleteFlags & 1U) != 0U)
		{
			delete(a);
		}
		return (void*)a;
	}
}
