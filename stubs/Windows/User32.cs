// Stand-in for user32's windows and messages: a table HWND -> (object, message map); PostMessageW
// queues for the main thread's GetMessageW/DispatchMessageW, SendMessageW runs the window's message map
// at once, and timers post WM_TIMER. Handlers run one at a time, as on the one UI thread.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

internal partial class Module1
{
    private sealed class Window
    {
        public nint pWnd, pMap;
        public readonly Dictionary<uint, Timer> timers = new Dictionary<uint, Timer>();
    }

    private static readonly Dictionary<int, Window> windows = new Dictionary<int, Window>();
    private static readonly BlockingCollection<tagMSG> messageQueue = new BlockingCollection<tagMSG>();
    private static int lastHwnd;

    internal static unsafe HWND__* CreateWindowExW(void* pWnd, AFX_MSGMAP* pMap)
    {
        lock (windows)
        {
            windows[++lastHwnd] = new Window { pWnd = (nint)pWnd, pMap = (nint)pMap };
            return (HWND__*)lastHwnd;
        }
    }

    internal static unsafe int DestroyWindow(HWND__* hWnd)
    {
        lock (windows)
        {
            if (!windows.TryGetValue((int)hWnd, out Window window)) return 0;
            foreach (Timer timer in window.timers.Values) timer.Dispose();
            windows.Remove((int)hWnd);
            return 1;
        }
    }

    internal static unsafe void* GetWindowObject(HWND__* hWnd)
    {
        lock (windows) return windows.TryGetValue((int)hWnd, out Window window) ? (void*)window.pWnd : null;
    }

    internal static unsafe int IsWindow(HWND__* hWnd)
    {
        lock (windows) return windows.ContainsKey((int)hWnd) ? 1 : 0;
    }

    internal static unsafe int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        lock (windows)
        {
            if (!windows.TryGetValue((int)hWnd, out Window window)) return 0;
            return AfxCallWndProc((void*)window.pWnd, (AFX_MSGMAP*)window.pMap, Msg, wParam, lParam);
        }
    }

    internal static unsafe int SendMessageW(int hWnd, uint Msg, uint wParam, int lParam) => SendMessageW((HWND__*)hWnd, Msg, wParam, lParam);

    internal static unsafe int SendMessageW(int hWnd, uint Msg, uint wParam, char* lParam) => SendMessageW((HWND__*)hWnd, Msg, wParam, (int)lParam);

    internal static unsafe int SendMessageW(int hWnd, uint Msg, uint wParam, tagRECT* lParam) => SendMessageW((HWND__*)hWnd, Msg, wParam, (int)lParam);

    internal static unsafe int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        if (IsWindow(hWnd) == 0) return 0;
        messageQueue.Add(new tagMSG { hwnd = (int)hWnd, message = Msg, wParam = wParam, lParam = lParam });
        return 1;
    }

    internal static unsafe int PostMessageW(int hWnd, uint Msg, uint wParam, int lParam) => PostMessageW((HWND__*)hWnd, Msg, wParam, lParam);

    // WM_QUIT (0x12) ends the loop.
    internal static unsafe int GetMessageW(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
    {
        *lpMsg = messageQueue.Take();
        return lpMsg->message == 0x12u ? 0 : 1;
    }

    internal static void PostQuitMessage(int nExitCode) => messageQueue.Add(new tagMSG { message = 0x12u, wParam = (uint)nExitCode });

    internal static unsafe int DispatchMessageW(tagMSG* lpMsg) => SendMessageW((HWND__*)lpMsg->hwnd, lpMsg->message, lpMsg->wParam, lpMsg->lParam);

    internal static unsafe uint SetTimer(HWND__* hWnd, uint nIDEvent, uint uElapse, void* lpTimerFunc)
    {
        lock (windows)
        {
            if (!windows.TryGetValue((int)hWnd, out Window window)) return 0u;
            if (window.timers.TryGetValue(nIDEvent, out Timer timer)) timer.Dispose();
            int hwnd = (int)hWnd;
            window.timers[nIDEvent] = new Timer(state => PostMessageW(hwnd, 0x113u, nIDEvent, 0), null, uElapse, uElapse);
            return nIDEvent;
        }
    }

    internal static unsafe int KillTimer(HWND__* hWnd, uint uIDEvent)
    {
        lock (windows)
        {
            if (!windows.TryGetValue((int)hWnd, out Window window) || !window.timers.TryGetValue(uIDEvent, out Timer timer)) return 0;
            timer.Dispose();
            window.timers.Remove(uIDEvent);
            return 1;
        }
    }
}
