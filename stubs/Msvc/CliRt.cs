// Stand-in for the C++/CLI module runtime: the module initializer (LanguageSupport) that constructs the
// native statics, the module lock object, and the managed atexit list run when the process exits.
using System;
using System.Collections.Generic;

internal partial class Module1
{
    private static object moduleLockObject;
    private static readonly List<nint> atexitList = new List<nint>();

    static unsafe Module1()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;
        AllocHandleSlot((GCHandleSlot*)&languageSupport);
        RunModuleInit(&languageSupport);
        FreeHandleSlot((GCHandleSlot*)&languageSupport);
    }

    // LanguageSupport::_Initialize: the native initializers of the module's static objects.
    internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* a)
    {
        InitAppLogStatics();
        InitDriverLogStatics();
    }

    internal static unsafe void CleanupLanguageSupport(CrtImplementationDetails.LanguageSupport* a, Exception ex) => RunAtExitList();

    internal static void ThrowModuleLoadException(string message, Exception inner) => throw new Exception(message, inner);

    internal static void SetLockObject(object value) => moduleLockObject = value;

    internal static object GetLockObject() => moduleLockObject;

    internal static void ClearLockObject() => moduleLockObject = null;

    internal static unsafe int _atexit_m(delegate*<void> func)
    {
        lock (atexitList)
        {
            if (atexitList.Count == 0) AppDomain.CurrentDomain.ProcessExit += (sender, e) => RunAtExitList();
            atexitList.Add((nint)func);
        }
        return 0;
    }

    internal static unsafe void RunAtExitList()
    {
        lock (atexitList)
        {
            for (int i = atexitList.Count - 1; i >= 0; i--) ((delegate*<void>)atexitList[i])();
            atexitList.Clear();
        }
    }
}
