using ATL;

internal partial class Module1
{
    internal static int appExiting;
    internal static int itemCount;
    internal static int listRequired;
    internal static int secondaryCount;
    internal static int tertiaryCount;
    internal static int jve;
    internal static uint defaultRegistryView;
    internal static int is64BitChecked;
    internal static int is64BitOperatingSystem;
    internal static int loadedDomainCount;
    internal static uint __exit_list_size;
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;
    internal static unsafe CPtrList* appLogList;
    internal static unsafe NativePointerHolder* appLogText;
    internal static unsafe CEvent* appLogEvent;
    internal static unsafe CPtrList* logSourceList;
    internal static unsafe NativePointerHolder* logSourceData;
    internal static unsafe CPtrList* logTargetList;
    internal static unsafe NativePointerHolder* logTargetData;
    internal static unsafe CEvent* completionEvent;

    // The app log: the lines of LogDbgC, its text, and the event that guards them (signaled when free).
    internal static unsafe void InitAppLogStatics()
    {
        appLogList = (CPtrList*)@new(28u);
        appLogText = ConstructString((NativePointerHolder*)@new(4u));
        appLogEvent = ConstructEvent((CEvent*)@new(8u), 1, 0, 0, null);
        RegisterAppLogCleanup();
    }

    internal static unsafe void DestroyAppLogStatics()
    {
        DisposeAllEntries();
        DestroyString(appLogText);
        CloseHandle((uint)appLogEvent->m_hObject);
    }

    // The driver log: source lines and the driver's log records, their texts, and the event that guards them.
    internal static unsafe void InitDriverLogStatics()
    {
        logSourceList = (CPtrList*)@new(28u);
        logSourceData = ConstructString((NativePointerHolder*)@new(4u));
        logTargetList = (CPtrList*)@new(28u);
        logTargetData = ConstructString((NativePointerHolder*)@new(4u));
        completionEvent = ConstructEvent((CEvent*)@new(8u), 1, 0, 0, null);
        RegisterDriverLogCleanup();
    }

    internal static unsafe void DestroyDriverLogStatics()
    {
        ReleaseLogBuffers();
        DestroyString(logSourceData);
        DestroyString(logTargetData);
        CloseHandle((uint)completionEvent->m_hObject);
    }

    // The static objects whose destructors the files register are not held here: nothing to destroy.
    internal static void DestroyStaticNotHeld() { }
}
