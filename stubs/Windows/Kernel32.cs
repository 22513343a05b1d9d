// Stand-in for kernel32's objects: a handle table (events are EventWaitHandles), waits, critical
// sections (a lock object per CRITICAL_SECTION address) and interlocked increments.
using System.Collections.Generic;
using System.Threading;

internal partial class Module1
{
    private static readonly List<object> handles = new List<object> { null };
    private static readonly Dictionary<nint, object> criticalSections = new Dictionary<nint, object>();

    internal static int AddHandle(object target)
    {
        lock (handles)
        {
            handles.Add(target);
            return handles.Count - 1;
        }
    }

    internal static object GetHandle(int h)
    {
        lock (handles) return h > 0 && h < handles.Count ? handles[h] : null;
    }

    internal static unsafe void* CreateEventW(void* lpEventAttributes, int bManualReset, int bInitialState, char* lpName)
    {
        return (void*)AddHandle(new EventWaitHandle(bInitialState != 0, bManualReset != 0 ? EventResetMode.ManualReset : EventResetMode.AutoReset));
    }

    internal static int SetEvent(int hEvent) => GetHandle(hEvent) is EventWaitHandle e && e.Set() ? 1 : 0;

    internal static unsafe int SetEvent(void* hEvent) => SetEvent((int)hEvent);

    internal static int ResetEvent(int hEvent) => GetHandle(hEvent) is EventWaitHandle e && e.Reset() ? 1 : 0;

    // WAIT_OBJECT_0 0, WAIT_TIMEOUT 0x102, WAIT_FAILED -1.
    internal static int WaitForSingleObject(int hHandle, uint dwMilliseconds)
    {
        if (!(GetHandle(hHandle) is WaitHandle handle)) return -1;
        return handle.WaitOne(dwMilliseconds == uint.MaxValue ? -1 : (int)dwMilliseconds) ? 0 : 0x102;
    }

    internal static int WaitForSingleObject(uint hHandle, uint dwMilliseconds) => WaitForSingleObject((int)hHandle, dwMilliseconds);

    internal static int CloseHandle(uint hObject)
    {
        lock (handles)
        {
            if (hObject == 0 || hObject >= handles.Count || handles[(int)hObject] == null) return 0;
            (handles[(int)hObject] as WaitHandle)?.Dispose();
            handles[(int)hObject] = null;
            return 1;
        }
    }

    private static unsafe object CriticalSectionLock(_RTL_CRITICAL_SECTION* lpCriticalSection)
    {
        lock (criticalSections)
        {
            if (!criticalSections.TryGetValue((nint)lpCriticalSection, out object section)) criticalSections[(nint)lpCriticalSection] = section = new object();
            return section;
        }
    }

    internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection) => Monitor.Enter(CriticalSectionLock(lpCriticalSection));

    internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection) => Monitor.Exit(CriticalSectionLock(lpCriticalSection));

    internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection)
    {
        lock (criticalSections) criticalSections.Remove((nint)lpCriticalSection);
    }

    internal static unsafe int InterlockedIncrement(int* lpAddend) => Interlocked.Increment(ref *lpAddend);
}
