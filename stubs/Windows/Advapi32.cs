// Stand-in for advapi32's registry: each key is a folder under the registry folder (a setting, by default
// "Registry" beside the program), each value a file "@name" holding its 4-byte type and then its data.
using System;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static string registryFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Registry");
    private static readonly string[] registryHives = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS" };

    private static unsafe string RegistryPath(int hKey, char* lpSubKey)
    {
        string path = hKey < 0 ? Path.Combine(registryFolder, registryHives[hKey & 3]) : GetHandle(hKey) as string;
        return path == null || lpSubKey == null ? path : Path.Combine(path, new string(lpSubKey).Replace('\\', Path.DirectorySeparatorChar));
    }

    private static unsafe string RegistryValuePath(int hKey, char* lpValueName)
    {
        string path = RegistryPath(hKey, null);
        return path == null ? null : Path.Combine(path, "@" + new string(lpValueName));
    }

    internal static unsafe int RegOpenKeyExW(int hKey, char* lpSubKey, uint ulOptions, uint samDesired, HKEY__** phkResult)
    {
        string path = RegistryPath(hKey, lpSubKey);
        if (path == null || !Directory.Exists(path)) return 2;
        *(int*)phkResult = AddHandle(path);
        return 0;
    }

    internal static unsafe int RegCreateKeyExW(int hKey, char* lpSubKey, uint Reserved, char* lpClass, uint dwOptions, uint samDesired, void* lpSecurityAttributes, HKEY__** phkResult, uint* lpdwDisposition)
    {
        string path = RegistryPath(hKey, lpSubKey);
        if (path == null) return 6;
        Directory.CreateDirectory(path);
        *(int*)phkResult = AddHandle(path);
        return 0;
    }

    internal static int RegCloseKey(uint hKey) => CloseHandle(hKey) != 0 ? 0 : 6;

    internal static unsafe int RegSetValueExW(HKEY__* hKey, char* lpValueName, uint Reserved, uint dwType, byte* lpData, uint cbData)
    {
        string path = RegistryValuePath((int)hKey, lpValueName);
        if (path == null) return 6;
        var bytes = new byte[cbData + 4];
        BitConverter.GetBytes(dwType).CopyTo(bytes, 0);
        Marshal.Copy((IntPtr)lpData, bytes, 4, (int)cbData);
        File.WriteAllBytes(path, bytes);
        return 0;
    }

    // ERROR_MORE_DATA (234) when the buffer is too small; the size needed is returned either way.
    internal static unsafe int RegQueryValueExW(int hKey, char* lpValueName, uint* lpReserved, uint* lpType, byte* lpData, uint* lpcbData)
    {
        string path = RegistryValuePath(hKey, lpValueName);
        if (path == null || !File.Exists(path)) return 2;
        byte[] bytes = File.ReadAllBytes(path);
        int size = bytes.Length - 4, result = 0;
        if (lpType != null) *lpType = BitConverter.ToUInt32(bytes, 0);
        if (lpData != null && *lpcbData < size) result = 234;
        else if (lpData != null) Marshal.Copy(bytes, 4, (IntPtr)lpData, size);
        if (lpcbData != null) *lpcbData = (uint)size;
        return result;
    }

    internal static unsafe int RegDeleteValueW(HKEY__* hKey, char* lpValueName)
    {
        string path = RegistryValuePath((int)hKey, lpValueName);
        if (path == null || !File.Exists(path)) return 2;
        File.Delete(path);
        return 0;
    }

    // A key that still has subkeys is not deleted (ERROR_ACCESS_DENIED), as on Windows.
    internal static unsafe int RegDeleteKeyW(HKEY__* hKey, char* lpSubKey)
    {
        string path = RegistryPath((int)hKey, lpSubKey);
        if (path == null || !Directory.Exists(path)) return 2;
        if (Directory.GetDirectories(path).Length != 0) return 5;
        Directory.Delete(path, true);
        return 0;
    }
}
