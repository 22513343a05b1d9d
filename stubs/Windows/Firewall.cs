// Stand-in for the Windows Firewall's globally open ports (INetFwOpenPorts): a set of port and protocol.
using System.Collections.Generic;

internal partial class Module1
{
    internal static readonly HashSet<long> firewallOpenPorts = new HashSet<long>();

    internal static int NetFwOpenPort(int bOpen, uint nPortNumber, NET_FW_IP_PROTOCOL_ protocol)
    {
        long port = ((long)protocol << 32) | nPortNumber;
        lock (firewallOpenPorts) return (bOpen != 0 ? firewallOpenPorts.Add(port) : firewallOpenPorts.Remove(port)) ? 0 : -2147024713;
    }
}
