/*
 * Runtime support for this module. RunModuleInit stores a failure message in a GC handle slot,
 * counts the load in loadedDomainCount and initializes language support; if anything throws, it
 * cleans up and raises a module load exception carrying that message. A reference-counted lock
 * object guards appends to the exit-callback lists. BeginInitialization creates that lock object,
 * and it is cleared when InitCount falls back to zero. _initatexit_m and _initatexit_app_domain
 * allocate the lists and _atexit_helper grows them, with begin and end pointers kept encoded by
 * EncodePointer. The remaining helpers wrap native critical sections and map Win32 errors to
 * HRESULTs.
 */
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

    /// <summary>
    /// Capacity, in 4-byte entries, of the application-domain exit list; _initatexit_app_domain
    /// sets it to 32. FixedAddressValueType keeps the address stable for code holding a pointer to
    /// it.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Begin and end of that list are stored encoded and must go through DecodePointer before use;
    /// they are equal while the list is empty.
    /// </summary>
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
    internal static extern unsafe int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* criticalSection, uint spinCount);
    #endregion

    #region Module init methods

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void RunModuleInit(CrtImplementationDetails.LanguageSupport* a)
    {
        // Records whether loadedDomainCount was incremented, so cleanup runs only when there is an
        // increment to undo.
        var domainCountIncremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The LanguageSupport block is treated as a GCHandleSlot; the message stored here is
            // what ThrowModuleLoadException receives if a later step fails.
            SetSlotMessage((GCHandleSlot*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally block of a prepared constrained region, so a
            // thread abort cannot land between the increment and setting the flag.
            try
            { }
            finally
            {
                Interlocked.Increment(ref loadedDomainCount);
                domainCountIncremented = true;
            }
            InitializeLanguageSupport(a);
        }
        catch (Exception ex)
        {
            if (domainCountIncremented)
            {
                CleanupLanguageSupport(a, ex);
            }
            ThrowModuleLoadException(GetSlotMessage((GCHandleSlot*)a), ex);
        }
        catch
        {
            if (domainCountIncremented)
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
        // Allocates a Normal handle with no target yet and stores its value, cast to a 32-bit int,
        // in the slot's first int; the slot pointer is returned for chaining.
        var handle = (IntPtr)GCHandle.Alloc(null, GCHandleType.Normal);
        *(int*)a = (int)handle.ToPointer();
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHandleSlot(GCHandleSlot* a)
    {
        // Frees the handle stored in the slot and then zeroes the slot, so the slot must hold a
        // live handle from AllocHandleSlot.
        var handle = new IntPtr(*(int*)a);
        ((GCHandle)handle).Free();
        *(int*)a = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe GCHandleSlot* SetSlotMessage(GCHandleSlot* a, string message)
    {
        var handle = new IntPtr(*(int*)a);
        var slotHandle = (GCHandle)handle;
        slotHandle.Target = message;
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
        // Only the outermost call creates the lock object and resets InitCount; nested calls just
        // add to the count. Example: two Begins leave InitCount at 2, the first End drops it to 1
        // and keeps the lock, the second clears it.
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
        // Must follow a matching BeginInitialization; only the call that brings InitCount to zero
        // clears the lock object.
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
        // Monitor.Enter throws ArgumentNullException when there is no lock object, so callers
        // check HasLockObject first, as TryEnterLock does.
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

    /// <summary>
    /// Appends func to the exit list described by its capacity pointer and encoded end and begin
    /// pointers. Returns 0 when stored, and -1 when func is null, no lock object exists or growth
    /// ran out of memory.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        var flag = true;
        delegate*<void>* listBegin;
        delegate*<void>* listEnd;
        uint listBytes;
        uint growBytes;
        int usedBytes;
        IntPtr newSize;
        IntPtr oldList;
        uint listSize;
        IntPtr reallocated;
        uint growCount;
        int returnCode;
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
                    listBegin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    listEnd = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    usedBytes = (int)((byte*)listEnd - (byte*)listBegin);
                    // True once the used entries reach the capacity. Example: capacity 32 with 128
                    // bytes used gives 31 < 32, so the list grows; a capacity of 0 wraps to
                    // uint.MaxValue and never grows.
                    if (*__pexit_list_size - 1u < (uint)usedBytes >> 2)
                    {
                        try
                        {
                            // Grows the buffer by its byte size, capped at 2048 bytes, and the
                            // capacity by at most 512 entries. Example: 32 entries (128 bytes)
                            // become 64 (256 bytes); 600 entries (2400 bytes) become 1112 (4448
                            // bytes).
                            listBytes = *__pexit_list_size * 4u;
                            if (listBytes < 2048u)
                            {
                                growBytes = listBytes;
                            }
                            else
                            {
                                growBytes = 2048u;
                            }
                            newSize = new IntPtr((int)(listBytes + growBytes));
                            oldList = new IntPtr((void*)listBegin);
                            reallocated = Marshal.ReAllocHGlobal(oldList, newSize);
                            IntPtr newList = reallocated;
                            listEnd = (delegate*<void>*)((byte*)newList.ToPointer() + usedBytes);
                            listBegin = (delegate*<void>*)newList.ToPointer();
                            listSize = *__pexit_list_size;
                            if (512u < listSize)
                            {
                                growCount = 512u;
                            }
                            else
                            {
                                growCount = listSize;
                            }
                            *__pexit_list_size = listSize + growCount;
                        }
                        catch (OutOfMemoryException)
                        {
                            // Fallback when the larger block cannot be allocated: retries with
                            // just 8 bytes beyond the current capacity, then shifts end by the
                            // distance the block moved.
                            newSize = new IntPtr((int)(*__pexit_list_size * 4 + 8));
                            oldList = new IntPtr((void*)listBegin);
                            reallocated = Marshal.ReAllocHGlobal(oldList, newSize);
                            IntPtr newList = reallocated;
                            listEnd = (delegate*<void>*)(((byte*)newList.ToPointer() - (byte*)listBegin) + (byte*)listEnd);
                            listBegin = (delegate*<void>*)newList.ToPointer();
                            *__pexit_list_size += 4;
                        }
                    }
                    *listEnd = func;
                    listEnd = (delegate*<void>*)((byte*)listEnd + 4);
                    result = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)listBegin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer((void*)listEnd);
                }
                catch (OutOfMemoryException)
                { }
            }
            finally
            {
                // Released in finally so an exception other than OutOfMemoryException cannot leave
                // the lock held.
                TryExitLock();
            }
            if (result == null)
            {
                return -1;
            }
            returnCode = 0;
        }
        else
        {
            returnCode = -1;
        }
        return returnCode;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        var flag = true;
        var result = 0;
        if (EnsureInitialized() == flag)
        {
            // 128 bytes is 32 entries of 4 bytes, the initial capacity; begin equals end, so the
            // list starts empty. When no lock object exists nothing is allocated and 0 is
            // returned.
            var hGlobal = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            result = 1;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        var flag = true;
        // Unlike _initatexit_m, returns 1 even when no lock object exists and no list was
        // allocated.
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
        // The pointer's value is treated as a metadata method token of this module, resolved to
        // its method handle and returned as that method's native entry point.
        var moduleHandle = GetThisModuleHandle();
        var methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        var functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    internal static int HRESULT_FROM_WIN32(uint win32Error)
    {
        uint hresult;
        // Zero and values with the top bit set pass through unchanged; others keep their low 16
        // bits under the Win32 facility with the failure bit set. Example: 5 becomes 0x80070005,
        // or -2147024891 as int.
        if ((int)win32Error <= 0)
        {
            hresult = win32Error;
        }
        else
        {
            hresult = (win32Error & 65535u) | 2147942400u;
        }
        return (int)hresult;
    }
    #endregion

    #region Critical section methods

    internal static unsafe void RegisterAtExitHandler()
    {
        _atexit_m(&DestroyStaticNotHeld);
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
        // The native critical section starts 8 bytes into the CCriticalSection object, the offset
        // Lock and Unlock also use; a spin count of 0 means no spinning before waiting. Failure
        // maps GetLastError as HRESULT_FROM_WIN32 does; success returns 0.
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)((byte*)a + 8), 0u) == 0)
        {
            var lastError = GetLastError();
            uint result;
            if ((int)lastError <= 0)
            {
                result = lastError;
            }
            else
            {
                result = (lastError & 65535u) | 2147942400u;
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
