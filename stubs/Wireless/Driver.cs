// Stand-in for the adapters of this machine and their Broadcom driver: read at start from the adapters
// file (a setting; its format is documented at the top of stubs/Wireless/adapters.ini). Each adapter
// gets a handle in the kernel handle table; a driver request queries or sets its stored values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ATL;

internal sealed class WirelessAdapter
{
    public int handle, type, link;
    public string name = "";
    public Guid guid;
    public readonly Dictionary<string, string> driver = new Dictionary<string, string>();
    public readonly Dictionary<uint, byte[]> oids = new Dictionary<uint, byte[]>();
    public readonly Dictionary<string, byte[]> vars = new Dictionary<string, byte[]>();
    public readonly List<string[]> networks = new List<string[]>();
    public readonly List<string> profiles = new List<string>();
}

internal partial class Module1
{
    internal static string adaptersFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs/Wireless/adapters.ini");
    private static List<WirelessAdapter> wirelessAdapters;

    // A value is a list of numbers (4 bytes each), "quoted text" (with its NUL) and aa:bb:cc:dd:ee:ff addresses.
    internal static byte[] ParseDriverValue(string text)
    {
        var bytes = new List<byte>();
        foreach (Match token in Regex.Matches(text, "\"([^\"]*)\"|[^\\s,]+"))
        {
            if (token.Groups[1].Success) bytes.AddRange(Encoding.ASCII.GetBytes(token.Groups[1].Value + "\0"));
            else if (token.Value.Contains(":")) foreach (string part in token.Value.Split(':')) bytes.Add(Convert.ToByte(part, 16));
            else bytes.AddRange(BitConverter.GetBytes(token.Value.StartsWith("0x") ? Convert.ToUInt32(token.Value, 16) : (uint)int.Parse(token.Value)));
        }
        return bytes.ToArray();
    }

    // Lines that are not "key = value", and values that do not parse, are left out.
    internal static List<WirelessAdapter> LoadAdapters(string path)
    {
        var adapters = new List<WirelessAdapter>();
        foreach (string line in File.ReadAllLines(path))
        {
            string text = line.Split('#')[0].Trim();
            if (text == "[adapter]") adapters.Add(new WirelessAdapter());
            int equals = text.IndexOf('=');
            if (equals < 0 || adapters.Count == 0) continue;
            WirelessAdapter adapter = adapters[adapters.Count - 1];
            string key = text.Substring(0, equals).Trim(), value = text.Substring(equals + 1).Trim();
            try
            {
                if (key == "type") adapter.type = int.Parse(value);
                else if (key == "name") adapter.name = value;
                else if (key == "guid") adapter.guid = new Guid(value);
                else if (key == "link") adapter.link = int.Parse(value);
                else if (key == "mac") adapter.oids[0x01010102] = adapter.oids[0x01010101] = ParseDriverValue(value);
                else if (key.StartsWith("driver.")) adapter.driver[key.Substring(7)] = value;
                else if (key.StartsWith("oid.")) adapter.oids[Convert.ToUInt32(key.Substring(4), 16)] = ParseDriverValue(value);
                else if (key.StartsWith("wl.")) adapter.oids[0xFFE41420 + uint.Parse(key.Substring(3))] = ParseDriverValue(value);
                else if (key.StartsWith("var.")) adapter.vars[key.Substring(4)] = ParseDriverValue(value);
                else if (key == "network") adapter.networks.Add(value.Split(',') is string[] n && n.Length == 5 ? n : throw new FormatException());
                else if (key == "profile") adapter.profiles.Add(value);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
            }
        }
        return adapters;
    }

    // Discovery: the adapter at index, its type, name and GUID; its handle, or 0 past the last one.
    internal static unsafe int GetAdapterEntry(int index, int* pType, NativePointerHolder* pName, _GUID* pGuid)
    {
        if (wirelessAdapters == null)
        {
            wirelessAdapters = LoadAdapters(adaptersFile);
            foreach (WirelessAdapter adapter in wirelessAdapters) adapter.handle = AddHandle(adapter);
        }
        if (index >= wirelessAdapters.Count) return 0;
        WirelessAdapter entry = wirelessAdapters[index];
        *pType = entry.type;
        uvt(pName);
        olc(pName, entry.name);
        *(Guid*)pGuid = entry.guid;
        return entry.handle;
    }

    // The driver file's properties: file, version, date, provider.
    internal static unsafe int GetAdapterDriverInfo(int hAdapter, string property, NativePointerHolder* pValue)
    {
        if (!(GetHandle(hAdapter) is WirelessAdapter adapter) || !adapter.driver.TryGetValue(property, out string value)) return 0;
        uvt(pValue);
        olc(pValue, value);
        return 1;
    }
}
