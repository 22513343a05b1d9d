// Stand-in for shell32: IsUserAnAdmin answers from the process's user (root is the administrator).
using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("libc")] private static extern uint geteuid();

    internal static int IsUserAnAdmin() => geteuid() == 0 ? 1 : 0;
}
