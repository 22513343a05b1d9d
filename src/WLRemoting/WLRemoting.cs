using System;
using System.Collections;

namespace WLRemoting
{
    public interface IServerAppObject
    {
        void ClearAppLogList();
        void ClearDriverLogList();
        ArrayList GetAdapterObjects();
        int IsCurrentUserAnAdmin();
        int IsCurrentUserAdminSet();
        void MWNCPNamespace(int bAdd);
        int DoesMWNCPNamespaceExist();
        int SetTrayIconVisible(int bVisib);
        CMOptionsInfo GetCMOptions();
        void SetCMOptions(CMOptionsInfo pOptions);
        int CMShareDisconnect(string pstrAdapterName, ArrayList pDisconnectList);
        void RuleEditInProgress(int bIncrement);
    }

    public interface IAdapterObject
    {
        Hover GetHover();
        DriverFileProperty GetDriverFileProperty();
        int GetAdapterType();
        int IsLinkUp();
        int IsEthernetLinkUp();
        int IsWirelessLinkUp();
        void CMInitialized(int bInitialized);
        void CMPolicyChange(int iChange);
        CMCurrentPolicyInfo CMGetCurrentPolicyInfo();
        void CMSetCurrentPolicyInfo(CMCurrentPolicyInfo pInfo);
        void CMStartConnMgr();
        void CMStopConnMgr();
        void CMConfigurationChanged();
        void CMConnectCurrentRule(int bConnect);
        void CMSetConnectionTimer(int bSet, int bNotify);
        ulong CMGetConnectedTime();
        void CMRefreshUI(string[] pArrContainers);
        string[] CMGetChangedContainers();
        int CMShouldRuleBeRun();
        int CMShouldRuleBeRunOptions();
        int CMShareConnect(ArrayList pConnectList, ArrayList pDisconnectList);
        int CMUIVisible();
    }

    public interface IEthAdapterObject : IAdapterObject { }

    public interface IWWanAdapterObject : IAdapterObject { }

    public interface IWlAdapterObject : IAdapterObject
    {
        Statistics GetStatistics();
        int GetSignalStrength();
        int GetRadioState();
        MacAddress GetClientMacAddress();
        MacAddress GetAPMacAddress();
        NetworkStatus GetNetworkStatus();
        RevInformation GetRevInfo();
        int GetBand();
        BandList GetBandList();
        Channels GetChannels();
        int[] GetValidChannelsList();
        string[] GetPreferredNetworks();
        int IsCCXDiagsEnableInAdapter();
        int GetPowerManagementMode();
        int SetPowerManagementMode(int powerMgtMode);
        int GetScanSuppress();
        int SetScanSuppress(int scanSuppress);
        int GetMinPowerConsumption();
        int SetMinPowerConsumption(int mpc);
        int Up();
        int Down();
        int SetBand(int band);
        uint GetPhyRxiqest(int numSamples, int antenna);
        uint GetNoiseMeasure(int channelSpec, int wlAntennaMask, int numSamples);
        int IsPhyTypeN();
        int IsIBSS();
        int IsRadioEnabled();
        int IsLOMEnabled();
        int IsRadioChangeLOM();
        uint SetRadioState(int bEnable, int bLOM);
        QueryOidData QueryOid(uint oid, uint dataSize);
        uint SetOidDWORD(uint oid, uint inData);
        uint RunDiagnosticTest(int testNum);
        int Disconnect();
        uint Scan();
        ArrayList GetScanResults();
        uint CustomScan();
        uint CustomScanChannel(int channel, int dwelltime);
        ArrayList GetCustomScanResults();
        WlCustomScanResults GetWlCustomScanResults();
        uint IHVCtrlTransmit(S64CtrlData ctrlData);
        uint CustomPassiveScan();
        int IsDPTAvailable();
        int IsDPTEnabled();
        WlDPTListResults GetDPTListResults();
        int IsCongestionStatsSupported();
        RFCongestion GetCongestion();
        int IsRFDriverChangeChannelSupported();
        int IsRFAPChangeChannelSupported();
        int RFChangeChannel(int channel);
        int RFIDScan();
        int RFIDAbortScan();
        RFIDScanData GetRFIDScanResults();
        int IsRFIDSupported();
        int IsRFIDAutoSupported();
        int RFIDSetMode(int bAuto);
        int IsRFRecommendedChannelSupported();
    }

    [Serializable] public class CMConnRuleInfo { public string strName; public string strUid; }

    [Serializable] public class CMRuleMatchInfoCache { public int idx; public int state; public CMConnRuleInfo pRI; }

    [Serializable] public class CMCurrentPolicyInfo { public int bConnMgrEnabled; public int bHotspotStarted; public int bVpnStarted; public CMRuleMatchInfoCache pRmicMatched; public CMRuleMatchInfoCache pRmicPending; }

    [Serializable] public class CMOptionsInfo { public string strDefaultRule; public int bAutoConnect; public int bNotify; public int iCheckInterval; }

    [Serializable] public class P2PDiscoverStatus { public int bInProgress; public uint statusCode; }

    [Serializable] public class ChannelClassInfo { public int channelClass; public int channel; }

    [Serializable] public class P2PConfigurationInfo { }

    [Serializable] public class Statistics { public uint txPackets; public uint rxPackets; public uint txErrors; public uint rxErrors; }

    [Serializable] public class MacAddress { public byte[] address; }

    [Serializable] public class NetworkStatus { public int bConnected; public string ssid; public int channel; public uint linkSpeed; public int signalStrength; }

    [Serializable] public class RevInformation { public uint vendorId; public uint deviceId; public uint radioRev; public uint chipRev; public uint coreRev; public uint boardId; public uint boardVendor; public uint boardRev; public uint driverRev; public uint ucodeRev; public uint bus; public uint chipNum; }

    [Serializable] public class BandList { public int[] bands; }

    [Serializable] public class Channels { public int controlChannel; public int centerChannel; public int bandwidth; public uint frequency; }

    [Serializable] public class QueryOidData { public uint status; public byte[] data; }

    [Serializable] public class WlCustomScanResults { public int bufSize; public byte[] buffer; }

    [Serializable] public class S64CtrlData { public int controlType; public byte[] data; }

    [Serializable] public class WlDPTListResults { public int bufSize; public byte[] buffer; }

    [Serializable] public class RFCongestion { public int channel; public uint glitchCount; public uint badPlcpCount; public int backgroundNoise; }

    [Serializable] public class RFIDScanData { public int bScanning; public int bAutoMode; public int[] channels; public int[] levels; }

    [Serializable] public class AvailNet { public string ssid; public byte[] bssid; public int channel; public int rssi; public int signalStrength; public int bSecured; }

    [Serializable] public class Hover { }

    [Serializable] public class DriverFileProperty { public string strFileName; public string strVersion; public string strDate; public string strProvider; }
}
