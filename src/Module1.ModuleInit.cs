using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Runtime;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using WLRemoting;

internal partial class Module1
{
    #region Globals

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    [FixedAddressValueType]
    internal static unsafe void* ManagedValueHandle;

    [FixedAddressValueType]
    internal static int InitCount;

    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    public static extern unsafe void* DecodePointer(void* Ptr);

    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    public static extern unsafe void* EncodePointer(void* Ptr);
    #endregion

    #region Additional methods

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", EntryPoint = "GetLastError", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", EntryPoint = "InitializeCriticalSectionAndSpinCount", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* p0, uint p1);
    #endregion

    #region Module init methods

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void RunModuleInit(CrtImplementationDetails.LanguageSupport* a)
    {
        var flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetSlotMessage((GCHandleSlot*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            { }
            finally
            {
                Interlocked.Increment(ref loadedDomainCount);
                flag = true;
            }
            InitializeLanguageSupport(a);
        }
        catch (Exception ex)
        {
            if (flag)
            {
                CleanupLanguageSupport(a, ex);
            }
            ThrowModuleLoadException(GetSlotMessage((GCHandleSlot*)a), ex);
        }
        catch
        {
            if (flag)
            {
                CleanupLanguageSupport(a, null);
            }

            ThrowModuleLoadException(GetSlotMessage((GCHandleSlot*)a), null);
        }
    }
    #endregion

    #region Handle and lock methods

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GCHandleSlot* AllocHandleSlot(GCHandleSlot* a)
    {
        var intPtr = (IntPtr)GCHandle.Alloc(null, GCHandleType.Normal);
        *(int*)a = (int)intPtr.ToPointer();
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHandleSlot(GCHandleSlot* a)
    {
        var handle = new IntPtr(*(int*)a);
        ((GCHandle)handle).Free();
        *(int*)a = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe GCHandleSlot* SetSlotMessage(GCHandleSlot* a, string t)
    {
        var handle = new IntPtr(*(int*)a);
        var slotHandle = (GCHandle)handle;
        slotHandle.Target = t;
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe string GetSlotMessage(GCHandleSlot* a)
    {
        var handle = new IntPtr(*(int*)a);
        return (string)((GCHandle)handle).Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe System.ValueType GetManagedValue()
    {
        if (ManagedValueHandle != null)
        {
            var surrogate = new IntPtr(ManagedValueHandle);
            return (ValueType)GCHandle.FromIntPtr(surrogate);
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetManagedValue(object value)
    {
        ManagedValueHandle = null;
        SetLockObject(value);
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLockObject()
    {
        return GetLockObject() != null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void BeginInitialization()
    {
        if (!HasLockObject())
        {
            SetManagedValue(new object());
            InitCount = 0;
        }

        InitCount += 1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EndInitialization()
    {
        InitCount -= 1;
        if (InitCount == 0)
        {
            ClearLockObject();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        var result = false;
        if (HasLockObject())
        {
            EnterLock();
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        var result = false;
        if (HasLockObject())
        {
            ExitLock();
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureInitialized()
    {
        BeginInitialization();
        return HasLockObject();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EndInitializationScope()
    {
        EndInitialization();
    }
    #endregion

    #region Exit helper methods

    [SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        var flag = true;
        delegate*<void>* ptr3;
        delegate*<void>* ptr4;
        uint num;
        uint num2;
        int @int;
        IntPtr value;
        IntPtr value2;
        uint num3;
        IntPtr value3;
        uint num4;
        int num5;
        delegate*<void> result = null;
        if (func == null)
        {
            return -1;
        }
        if (TryEnterLock() == flag)
        {
            try
            {
                try
                {
                    ptr3 = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    ptr4 = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    @int = (int)((byte*)ptr4 - (byte*)ptr3);
                    if (*__pexit_list_size - 1u < (uint)@int >> 2)
                    {
                        try
                        {
                            num = *__pexit_list_size * 4u;
                            if (num < 2048u)
                            {
                                num2 = num;
                            }
                            else
                            {
                                num2 = 2048u;
                            }
                            value = new IntPtr((int)(num + num2));
                            value2 = new IntPtr((void*)ptr3);
                            value3 = Marshal.ReAllocHGlobal(value2, value);
                            IntPtr intPtr = value3;
                            ptr4 = (delegate*<void>*)((byte*)intPtr.ToPointer() + @int);
                            ptr3 = (delegate*<void>*)intPtr.ToPointer();
                            num3 = *__pexit_list_size;
                            if (512u < num3)
                            {
                                num4 = 512u;
                            }
                            else
                            {
                                num4 = num3;
                            }
                            *__pexit_list_size = num3 + num4;
                        }
                        catch (OutOfMemoryException)
                        {
                            value = new IntPtr((int)(*__pexit_list_size * 4 + 8));
                            value2 = new IntPtr((void*)ptr3);
                            value3 = Marshal.ReAllocHGlobal(value2, value);
                            IntPtr intPtr2 = value3;
                            ptr4 = (delegate*<void>*)(((byte*)intPtr2.ToPointer() - (byte*)ptr3) + (byte*)ptr4);
                            ptr3 = (delegate*<void>*)intPtr2.ToPointer();
                            *__pexit_list_size += 4;
                        }
                    }
                    *ptr4 = func;
                    ptr4 = (delegate*<void>*)((byte*)ptr4 + 4);
                    result = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)ptr3);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer((void*)ptr4);
                }
                catch (OutOfMemoryException)
                { }
            }
            finally
            {
                TryExitLock();
            }
            if (result == null)
            {
                return -1;
            }
            num5 = 0;
        }
        else
        {
            num5 = -1;
        }
        return num5;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        var flag = true;
        var num = 0;
        if (EnsureInitialized() == flag)
        {
            var hGlobal = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            num = 1;
        }

        return num;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        var flag = true;
        if (EnsureInitialized() == flag)
        {
            var hGlobal = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }
    #endregion

    #region Module handle methods

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        var moduleHandle = GetThisModuleHandle();
        var methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        var functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint num2;
        if ((int)x <= 0)
        {
            num2 = x;
        }
        else
        {
            num2 = (x & 65535u) | 2147942400u;
        }
        return (int)num2;
    }
    #endregion

    #region Critical section methods

    internal static unsafe void RegisterAtExitHandler()
    {
        _atexit_m(&uut);
    }

    internal static unsafe int WaitSyncObject(CSyncObject* a, int b, int* h)
    {
        return 1;
    }

    internal static unsafe void LockSingleLockObject(CSingleLock* a)
    {
        LockSingleLock(a);
    }

    internal static unsafe int InitCriticalSection(CCriticalSection* a)
    {
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)((byte*)a + 8), 0u) == 0)
        {
            var num = GetLastError();
            uint result;
            if ((int)num <= 0)
            {
                result = num;
            }
            else
            {
                result = (num & 65535u) | 2147942400u;
            }
            return (int)result;
        }
        return 0;
    }

    internal static unsafe int LockCriticalSection(CCriticalSection* a, uint dwTimeout)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)a + 8));
        return 1;
    }

    internal static unsafe int UnlockCriticalSection(CCriticalSection* a)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)a + 8));
        return 1;
    }
    #endregion
}
