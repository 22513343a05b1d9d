using System.Runtime.InteropServices;

internal partial class Module1
{
    [DllImport("USER32.dll")] internal static extern int DeleteMenu(int hMenu, uint uPosition, uint uFlags);
    [DllImport("USER32.dll")] internal static extern int GetMenuItemCount(int hMenu);
    [DllImport("USER32.dll")] internal static extern uint GetMenuState(int hMenu, uint uId, uint uFlags);
    [DllImport("USER32.dll")] internal static extern unsafe HMENU__* GetSubMenu(int hMenu, int nPos);
    [DllImport("USER32.dll")] internal static extern int IsMenu(int hMenu);
    [DllImport("USER32.dll")] internal static extern unsafe int GetClientRect(int hWnd, tagRECT* lpRect);
    [DllImport("USER32.dll")] internal static extern int GetDC(int hWnd);
    [DllImport("USER32.dll")] internal static extern int ReleaseDC(int hWnd, int hDC);
    [DllImport("USER32.dll")] internal static extern unsafe HWND__* GetWindow(int hWnd, uint uCmd);
    [DllImport("USER32.dll")] internal static extern unsafe HWND__* GetWindow(HWND__* hWnd, uint uCmd);
    [DllImport("USER32.dll")] internal static extern int GetWindowLongW(int hWnd, int nIndex);
    [DllImport("USER32.dll")] internal static extern int GetDlgCtrlID(int hWnd);
    [DllImport("USER32.dll")] internal static extern unsafe HWND__* GetDlgItem(int hDlg, int nIDDlgItem);
    [DllImport("USER32.dll")] internal static extern unsafe int EnableWindow(HWND__* hWnd, int bEnable);
    [DllImport("USER32.dll")] internal static extern unsafe int UpdateWindow(HWND__* hWnd);
    [DllImport("USER32.dll")] internal static extern unsafe int LoadStringW(HINSTANCE__* hInstance, uint uID, char* lpBuffer, int cchBufferMax);
    [DllImport("KERNEL32.dll")] internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* lpModuleName);
    [DllImport("KERNEL32.dll")] internal static extern unsafe uint FormatMessageW(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments);
    [DllImport("KERNEL32.dll")] internal static extern unsafe void* GetStdHandle(uint nStdHandle);
    [DllImport("KERNEL32.dll")] internal static extern unsafe int FlushConsoleInputBuffer(void* hConsoleInput);
    [DllImport("KERNEL32.dll")] internal static extern unsafe uint GetFileAttributesW(char* lpFileName);
    [DllImport("KERNEL32.dll")] internal static extern unsafe int SetFileAttributesW(char* lpFileName, uint dwFileAttributes);
    [DllImport("KERNEL32.dll")] internal static extern unsafe int GetTimeFormatW(uint Locale, uint dwFlags, void* lpTime, char* lpFormat, char* lpTimeStr, int cchTime);
    [DllImport("KERNEL32.dll")] internal static extern unsafe int MultiByteToWideChar(uint CodePage, uint dwFlags, sbyte* lpMultiByteStr, int cbMultiByte, char* lpWideCharStr, int cchWideChar);
    [DllImport("KERNEL32.dll")] internal static extern unsafe int WideCharToMultiByte(uint CodePage, uint dwFlags, char* lpWideCharStr, int cchWideChar, sbyte* lpMultiByteStr, int cbMultiByte, sbyte* lpDefaultChar, int* lpUsedDefaultChar);
    [DllImport("ADVAPI32.dll")] internal static extern unsafe int RegQueryInfoKeyW(int hKey, char* lpClass, uint* lpcchClass, int lpReserved, uint* lpcSubKeys, uint* lpcbMaxSubKeyLen, uint* lpcbMaxClassLen, uint* lpcValues, uint* lpcbMaxValueNameLen, uint* lpcbMaxValueLen, uint* lpcbSecurityDescriptor, _FILETIME* lpftLastWriteTime);
    [DllImport("ADVAPI32.dll")] internal static extern unsafe int RegNotifyChangeKeyValue(int hKey, int bWatchSubtree, uint dwNotifyFilter, void* hEvent, int fAsynchronous);
}
