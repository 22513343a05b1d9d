using System.Collections;
using System.Text;
using ATL;
using WLRemoting;

internal partial class Module1
{
    internal static unsafe void ConstructAvailNet(void* net) => ConstructString((NativePointerHolder*)((byte*)net + 8));

    internal static unsafe void DestroyAvailNet(void* net) => DestroyString((NativePointerHolder*)((byte*)net + 8));

    internal static unsafe void AssignDPTNode(DPTNode* node, DPTNode* rhs) => memmove(node, rhs, 36u);

    // CAvailNet::operator=: the bytes, and the name as a string of its own.
    internal static unsafe void AssignAvailNet(CAvailNet* net, CAvailNet* rhs)
    {
        int name = *(int*)((byte*)net + 8);
        memmove(net, rhs, 100u);
        *(int*)((byte*)net + 8) = name;
        AssignString((NativePointerHolder*)((byte*)net + 8), (NativePointerHolder*)((byte*)rhs + 8));
    }

    // Two networks are the same when their names and their +4 values are.
    internal static unsafe int WlNetEquals(CWlNet* net, CWlNet* rhs) => *(int*)((byte*)net + 4) == *(int*)((byte*)rhs + 4) && CompareStrings((NativePointerHolder*)((byte*)net + 8), GetWlNetName(rhs)) == 0 ? 1 : 0;

    // A network known only from a scan has no known security: the caller falls back on its flags.
    internal static unsafe int GetWlNetSecurity(CWlNet* net, E_AUTH* auth, E_CRYPT* crypt) => 0;

    internal static unsafe int GetWlNetSecurity(CAvailNet* net, E_AUTH* auth, E_CRYPT* crypt) => GetWlNetSecurity((CWlNet*)net, auth, crypt);

    // WLAN BSS entries as CAvailNets: name +8, secured +12, RSSI +16, BSSID +24, capability +88, channel +92.
    internal static unsafe void AddBssEntries(AvailNetArray* array, _WLAN_BSS_LIST* list)
    {
        var net = (CAvailNet*)@new(100u);
        ConstructAvailNet(net);
        for (int i = 0; i < list->dwNumberOfItems; i++)
        {
            byte* entry = (byte*)list + 8 + 360 * i;
            fixed (char* ssid = Encoding.ASCII.GetString(entry + 4, *(int*)entry)) AssignString((NativePointerHolder*)((byte*)net + 8), ssid);
            *(int*)((byte*)net + 12) = (*(ushort*)(entry + 88) & 0x10) != 0 ? 1 : 0;
            *((sbyte*)net + 16) = (sbyte)*(int*)(entry + 56);
            memmove((byte*)net + 24, entry + 40, 6u);
            *(ushort*)((byte*)net + 88) = *(ushort*)(entry + 88);
            *(int*)((byte*)net + 92) = (int)FrequencyToChannel(*(uint*)(entry + 92) / 1000u);
            AddAvailNet(array, net);
        }
        DestroyAvailNet(net);
        delete(net);
    }

    // The array's networks as AvailNet objects; the array is freed.
    internal static unsafe ArrayList AvailNets(AvailNetArray* array)
    {
        var result = new ArrayList();
        for (int i = 0; i < *(int*)((byte*)array + 8); i++)
        {
            var net = (CAvailNet*)(*(int*)((byte*)array + 4) + 100 * i);
            var bssid = new byte[6];
            for (int b = 0; b < 6; b++) bssid[b] = ((byte*)net)[24 + b];
            result.Add(new AvailNet { ssid = new string(GetWlNetName((CWlNet*)net)), bssid = bssid, channel = *(int*)((byte*)net + 92), rssi = ((sbyte*)net)[16], signalStrength = GetAvailNetRssiPercent(net), bSecured = GetAvailNetFlags(net) });
        }
        ClearAvailNetArray(array);
        delete(array);
        return result;
    }
}
