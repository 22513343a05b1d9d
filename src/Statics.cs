using ATL;

internal partial class Module1
{
    internal static int gaf;
    internal static int itemCount;
    internal static int listRequired;
    internal static int secondaryCount;
    internal static int tertiaryCount;
    internal static int jve;
    internal static uint ihf;
    internal static int iod;
    internal static int ioo;
    internal static int nyz;
    internal static uint nzl;
    internal static unsafe delegate*<void>* nzm;
    internal static unsafe delegate*<void>* nzn;
    internal static unsafe CPtrList* jbo;
    internal static unsafe NativePointerHolder* jbs;
    internal static unsafe CEvent* jce;
    internal static unsafe CPtrList* logSourceList;
    internal static unsafe NativePointerHolder* logSourceData;
    internal static unsafe CPtrList* logTargetList;
    internal static unsafe NativePointerHolder* logTargetData;
    internal static unsafe CEvent* completionEvent;

    // The app log: the lines of LogDbgC, its text, and the event that guards them (signaled when free).
    internal static unsafe void InitAppLogStatics()
    {
        jbo = (CPtrList*)@new(28u);
        jbs = uvs((NativePointerHolder*)@new(4u));
        jce = uxd((CEvent*)@new(8u), 1, 0, 0, null);
        RegisterExitHandlerRnn();
    }

    internal static unsafe void rnn()
    {
        DisposeAllEntries();
        uvt(jbs);
        CloseHandle((uint)jce->m_hObject);
    }

    // The driver log: source lines and the driver's log records, their texts, and the event that guards them.
    internal static unsafe void InitDriverLogStatics()
    {
        logSourceList = (CPtrList*)@new(28u);
        logSourceData = uvs((NativePointerHolder*)@new(4u));
        logTargetList = (CPtrList*)@new(28u);
        logTargetData = uvs((NativePointerHolder*)@new(4u));
        completionEvent = uxd((CEvent*)@new(8u), 1, 0, 0, null);
        RegisterAtExitTaskSki();
    }

    internal static unsafe void RunAtExitTaskSki()
    {
        ReleaseLogBuffers();
        uvt(logSourceData);
        uvt(logTargetData);
        CloseHandle((uint)completionEvent->m_hObject);
    }

    internal static void ogb() { }
    internal static void omr() { }
    internal static void oqc() { }
    internal static void ork() { }
    internal static void qcc() { }
    internal static void qkd() { }
    internal static void qrz() { }
    internal static void quj() { }
    internal static void qwe() { }
    internal static void qxm() { }
    internal static void qyz() { }
    internal static void rav() { }
    internal static void rcp() { }
    internal static void rgc() { }
    internal static void rix() { }
    internal static void rkp() { }
    internal static void rps() { }
    internal static void rrb() { }
    internal static void uut() { }
    internal static void RunAtExitTaskRtb() { }
    internal static void RunAtExitTaskRuq() { }
    internal static void RunAtExitTaskRwt() { }
    internal static void RunAtExitTaskRyz() { }
    internal static void RunAtExitTaskSfs() { }
    internal static void RunAtExitTaskSha() { }
    internal static void RunAtExitTaskSik() { }
    internal static void RunAtExitTaskSmn() { }
    internal static void RunAtExitTaskSpj() { }
    internal static void RunAtExitTaskSqs() { }
    internal static void RunAtExitTaskSso() { }
    internal static void RunAtExitTaskStz() { }
}
