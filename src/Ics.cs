using System.Collections;
using ATL;
using NETCONLib;

internal partial class Module1
{
    internal static unsafe void BeginIcsUpdate(ICS* ics) => SetIcsStatus(ics, (tagICS_STATUS)1);

    // The info's public connection (+4) shares with its private one (+12): status 2, or 0 when one is missing.
    internal static unsafe void EndIcsUpdate(ICS* ics)
    {
        int found = SetConnectionSharing(GetStringBuffer((StringBase*)((byte*)ics + 8)), 0) & SetConnectionSharing(GetStringBuffer((StringBase*)((byte*)ics + 16)), 1);
        SetIcsStatus(ics, (tagICS_STATUS)(found * 2));
    }

    // Sets the named connection's sharing (-1 none, 0 public, 1 private); 0 when the machine has no such connection.
    internal static unsafe int SetConnectionSharing(char* pszName, int type)
    {
        int found = 0;
        SharingCollectionComPtr collection;
        ComPointerSlot connections;
        ConnectionPointerSlot connection;
        SharingConfigurationComPtr configuration;
        InitSharingCollection(&collection, 0);
        InitNullComPointer(&connections, 0);
        InitNullConnectionPointer(&connection, 0);
        InitSharingManager(&configuration, 0);
        CheckError(get_EnumEveryConnection((INetSharingEveryConnectionCollection**)&collection));
        CheckError(get__NewEnum(GetSharingCollection(&collection), (IEnumVARIANT**)&connections));
        while (Next(GetRequiredComPointer(&connections), (INetConnection**)&connection) == 0)
        {
            char* name = null;
            CheckError(get_Name(GetRequiredConnection(&connection), &name));
            if (new string(name) == new string(pszName))
            {
                found = 1;
                CheckError(get_INetSharingConfigurationForINetConnection(GetConnection(&connection), (INetSharingConfiguration**)&configuration));
                CheckError(type < 0 ? DisableSharing(GetSharingConfiguration(&configuration)) : EnableSharing(GetSharingConfiguration(&configuration), type));
                Release(GetSharingConfiguration(&configuration));
            }
            SysFreeString((int)name);
            Release(GetConnection(&connection));
        }
        Release(GetRequiredComPointer(&connections));
        Release(GetSharingCollection(&collection));
        return found;
    }

    // Shares this adapter's connection with each listed one and stops the sharing of the others listed;
    // 0 when a connection is missing.
    internal static unsafe int CMShareConnect(AdapterFrame* a, ArrayList pConnectList, ArrayList pDisconnectList)
    {
        var ics = (ICS*)ServerAppObject.m_pMainWnd->m_pIcs;
        var info = (ICSInfo*)@new((uint)sizeof(ICSInfo));
        for (int i = 4; i <= 16; i += 4) ConstructString((NativePointerHolder*)((byte*)info + i));
        AssignString((NativePointerHolder*)((byte*)info + 4), (NativePointerHolder*)(*(int*)((byte*)a + 144) + 8));
        int result = 1;
        foreach (string name in pConnectList)
        {
            fixed (char* psz = name) AssignString((NativePointerHolder*)((byte*)info + 12), psz);
            UpdateIcsInfo(ics, info);
            result &= *(int*)((byte*)ics + 24) >> 1;
        }
        foreach (string name in pDisconnectList)
            fixed (char* psz = name) result &= SetConnectionSharing(psz, -1);
        for (int i = 4; i <= 16; i += 4) DestroyString((NativePointerHolder*)((byte*)info + i));
        delete(info);
        return result;
    }
}
