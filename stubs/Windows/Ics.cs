// Stand-in for Internet Connection Sharing (NETCONLib): the machine's connections are its adapters, each
// with a sharing state (-1 none, 0 public, 1 private). Each INetConnection or INetSharingConfiguration pointer,
// the every-connection collection and its enumerator are handles of their own, closed by Release.
using System.Collections.Generic;
using NETCONLib;

internal partial class Module1
{
    internal static unsafe int get_EnumEveryConnection(INetSharingEveryConnectionCollection** ppColl)
    {
        *(int*)ppColl = AddHandle(wirelessAdapters.ToArray());
        return 0;
    }

    internal static unsafe int get__NewEnum(INetSharingEveryConnectionCollection* pColl, IEnumVARIANT** ppEnum)
    {
        if (!(GetHandle((int)pColl) is WirelessAdapter[] connections)) return -2147024809;
        *(int*)ppEnum = AddHandle(new Queue<WirelessAdapter>(connections));
        return 0;
    }

    // S_FALSE (1) past the last connection.
    internal static unsafe int Next(IEnumVARIANT* pEnum, INetConnection** ppConnection)
    {
        if (!(GetHandle((int)pEnum) is Queue<WirelessAdapter> connections) || connections.Count == 0) return 1;
        *(int*)ppConnection = AddHandle(connections.Dequeue());
        return 0;
    }

    internal static unsafe int get_Name(INetConnection* pConnection, char** pbstrName)
    {
        if (!(GetHandle((int)pConnection) is WirelessAdapter connection)) return -2147024809;
        fixed (char* name = connection.name) *(int*)pbstrName = (int)SysAllocString(name);
        return 0;
    }

    internal static unsafe int get_INetSharingConfigurationForINetConnection(INetConnection* pConnection, INetSharingConfiguration** ppConfiguration)
    {
        if (!(GetHandle((int)pConnection) is WirelessAdapter connection)) return -2147024809;
        *(int*)ppConfiguration = AddHandle(connection);
        return 0;
    }

    internal static unsafe int EnableSharing(INetSharingConfiguration* pConfiguration, int type)
    {
        if (!(GetHandle((int)pConfiguration) is WirelessAdapter connection)) return -2147024809;
        connection.sharing = type;
        return 0;
    }

    internal static unsafe int DisableSharing(INetSharingConfiguration* pConfiguration) => EnableSharing(pConfiguration, -1);

    internal static unsafe void Release(void* pUnknown) => CloseHandle((uint)pUnknown);
}
