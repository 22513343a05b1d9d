// Stand-in for the adapters of this machine and their Broadcom driver: read at start from the adapters
// file (a setting; its format is documented at the top of stubs/Wireless/adapters.ini). Each adapter
// gets a handle in the kernel handle table; a driver request queries or sets its stored values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using ATL;

internal sealed class WirelessAdapter
{
    public int handle, type, link, up = 1, sharing = -1;
    public string name = "";
    public Guid guid;
    public readonly Dictionary<string, string> driver = new Dictionary<string, string>();
    public readonly Dictionary<uint, byte[]> oids = new Dictionary<uint, byte[]>();
    public readonly Dictionary<string, byte[]> vars = new Dictionary<string, byte[]>();
    public readonly List<string[]> networks = new List<string[]>();
    public readonly List<string> profiles = new List<string>();
    public readonly Queue<byte[]> events = new Queue<byte[]>();
    public List<string[]> scanResults = new List<string[]>(), customScanResults = new List<string[]>();
}

internal partial class Module1
{
    internal const uint WL_OID_BASE = 0xFFE41420;

    internal static string adaptersFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs/Wireless/adapters.ini");
    internal static List<WirelessAdapter> wirelessAdapters;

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
                else if (key == "event" && value.Split(' ') is string[] e) LogDriverEvent(adapter, int.Parse(e[0]), int.Parse(e[1]), int.Parse(e[2]));
            }
            catch (SystemException)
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
        DestroyString(pName);
        ConstructString(pName, entry.name);
        *(Guid*)pGuid = entry.guid;
        return entry.handle;
    }

    // The driver file's properties: file, version, date, provider.
    internal static unsafe int GetAdapterDriverInfo(int hAdapter, string property, NativePointerHolder* pValue)
    {
        if (!(GetHandle(hAdapter) is WirelessAdapter adapter) || !adapter.driver.TryGetValue(property, out string value)) return 0;
        DestroyString(pValue);
        ConstructString(pValue, value);
        return 1;
    }

    // A driver log record: time, event type at +6, status, reason.
    internal static void LogDriverEvent(WirelessAdapter adapter, int eventType, int status, int reason)
    {
        var record = new byte[16];
        BitConverter.GetBytes(Environment.TickCount).CopyTo(record, 0);
        BitConverter.GetBytes((ushort)eventType).CopyTo(record, 6);
        BitConverter.GetBytes(status).CopyTo(record, 8);
        BitConverter.GetBytes(reason).CopyTo(record, 12);
        adapter.events.Enqueue(record);
    }

    // Dropping the association: no BSSID any more, and a disassociation record (WLC_E_DISASSOC 11).
    internal static void Disassociate(WirelessAdapter adapter)
    {
        if (adapter.oids.Remove(0x0D010101)) LogDriverEvent(adapter, 11, 0, 0);
    }

    // A query answers the stored value (the driver log answers its oldest record); a set stores it, a wl set
    // command as the answer of the get command before it. Up, down, radio, disassociate, channel and scan act.
    internal static unsafe uint DriverRequest(int hAdapter, uint oid, int bSet, byte* data, uint* size)
    {
        if (!(GetHandle(hAdapter) is WirelessAdapter adapter)) return 6;
        lock (adapter)
        {
            uint command = oid - WL_OID_BASE;
            string name = command == 262 || command == 263 ? new string((sbyte*)data) : null;
            if (bSet != 0)
            {
                int skip = name == null ? 0 : name.Length + 1;
                var value = new byte[Math.Max(0, (int)*size - skip)];
                Marshal.Copy((IntPtr)(data + skip), value, 0, value.Length);
                int number = value.Length >= 4 ? BitConverter.ToInt32(value, 0) : 0;
                if (command == 2 || command == 3) adapter.up = command == 2 ? 1 : 0;
                if (command == 3 || command == 52 || oid == 0x0D010114 || (command == 38 && number != 0)) Disassociate(adapter);
                if (command == 30) adapter.vars["chanspec"] = BitConverter.GetBytes(0x1000 | (number > 14 ? 0xC000 : 0) | number);
                if (command == 50) return ScanNetworks(adapter, adapter.customScanResults, value);
                if (name != null) adapter.vars[name] = value;
                else if (command > 1000) adapter.oids[oid] = value;
                else if ((command & 1) == 0 && command > 3 && command != 52) adapter.oids[oid - 1] = value;
                return 0;
            }
            byte[] answer;
            if (oid == 0x00010114) answer = BitConverter.GetBytes(adapter.type == 4 ? (adapter.oids.ContainsKey(0x0D010101) ? 0 : 1) : 1 - adapter.link);
            else if (name == "eventlog") answer = adapter.events.Count != 0 ? adapter.events.Dequeue() : null;
            else if (name == "isup") answer = BitConverter.GetBytes(adapter.up);
            else if (command == 51) answer = BssList(adapter.customScanResults, null);
            else if (name != null) adapter.vars.TryGetValue(name, out answer);
            else adapter.oids.TryGetValue(oid, out answer);
            if (answer == null) return name == "eventlog" ? 259u : 50u;
            if (*size < answer.Length)
            {
                *size = (uint)answer.Length;
                return 234;
            }
            Marshal.Copy(answer, 0, (IntPtr)data, answer.Length);
            *size = (uint)answer.Length;
            return 0;
        }
    }

    internal static bool IsRadioOff(WirelessAdapter adapter) => adapter.oids.TryGetValue(WL_OID_BASE + 37, out byte[] radio) && BitConverter.ToInt32(radio, 0) != 0;

    // A scan finds the networks in range (on the channel asked, when the parameters' second int names one),
    // while the adapter is up and its radio on (else ERROR_NOT_READY); WLC_E_SCAN_COMPLETE (26) is logged.
    internal static uint ScanNetworks(WirelessAdapter adapter, List<string[]> results, byte[] parameters)
    {
        if (adapter.up == 0 || IsRadioOff(adapter)) return 21;
        int channel = parameters.Length >= 8 ? BitConverter.ToInt32(parameters, 4) : 0;
        results.Clear();
        foreach (string[] network in adapter.networks)
            if (channel == 0 || int.Parse(network[2]) == channel) results.Add(network);
        LogDriverEvent(adapter, 26, 0, 0);
        return 0;
    }

    internal static unsafe uint AdapterIoctl(int hAdapter, uint oid, byte* pResults, uint* nbytes) => DriverRequest(hAdapter, oid, 0, pResults, nbytes);

    internal static unsafe uint VirtualAdapterIoctl(int hAdapter, uint oid, byte* pResults, uint* nbytes) => DriverRequest(hAdapter, oid, 0, pResults, nbytes);
}
