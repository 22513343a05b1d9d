// Stand-in for shell32: IsUserAnAdmin answers from the process's user (root is the administrator), and the
// notification area keeps the icons added by window and ID.
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("libc")] private static extern uint geteuid();

    internal static int IsUserAnAdmin() => geteuid() == 0 ? 1 : 0;

    private static readonly HashSet<long> trayIcons = new HashSet<long>();

    // NIM_ADD 0 fails for an icon already there, NIM_MODIFY 1 and NIM_DELETE 2 for one that is not.
    internal static unsafe int Shell_NotifyIconW(uint dwMessage, _NOTIFYICONDATAW* lpData)
    {
        long icon = ((long)lpData->hWnd << 32) | lpData->uID;
        lock (trayIcons)
        {
            if (dwMessage == 0u) return trayIcons.Add(icon) ? 1 : 0;
            return (dwMessage == 2u ? trayIcons.Remove(icon) : trayIcons.Contains(icon)) ? 1 : 0;
        }
    }
}
