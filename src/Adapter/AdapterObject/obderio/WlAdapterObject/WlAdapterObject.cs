using System;
using WLRemoting;
using System.Collections;

class WlAdapterObject : AdapterObject, IWlAdapterObject
{
    unsafe public WlAdapterFrame * m_pWlFrame;
    unsafe public WlAdapterObject()
    {
        m_pWlFrame = null;
    }

    public override unsafe int CMShouldRuleBeRunOptions()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->CMShouldRuleBeRunOptions();
        return 0;
    }

    virtual public unsafe Statistics  GetStatistics()
    {
        Statistics stats = new Statistics ();
        if (m_pWlFrame != null)
            m_pWlFrame->GetStatistics(stats);
        return stats ;
    }

    virtual public unsafe int GetSignalStrength()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->GetSignalStrength();
        return 0;
    }

    virtual public unsafe int GetRadioState()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->GetRadioState();
        return 0;
    }

    virtual public unsafe  MacAddress  GetClientMacAddress()
    {
        MacAddress MacAdd = new MacAddress();
        if (m_pWlFrame != null)
            m_pWlFrame->GetClientMacAddress(MacAdd );
        return MacAdd;
    }

    virtual public unsafe MacAddress GetAPMacAddress()
    {
        MacAddress MacAdd = new MacAddress();
        if (m_pWlFrame != null)
            m_pWlFrame->GetAPMacAddress(MacAdd );
        return MacAdd;
    }

    virtual public unsafe NetworkStatus GetNetworkStatus()
    {
        NetworkStatus NetStat = new NetworkStatus();
        if (m_pWlFrame != null)
            m_pWlFrame->GetNetworkStatus(NetStat );
        return NetStat;
    }

    virtual public unsafe  RevInformation GetRevInfo()
    {
        RevInformation  RevInfo = new RevInformation();
        if (m_pWlFrame != null)
            m_pWlFrame->GetRevInfo(RevInfo );
        return RevInfo;
    }

    virtual public unsafe int GetBand()
    {
        if (m_pWlFrame != null)
            return (int)m_pWlFrame->GetBand();
        return 0;
    }

    virtual public unsafe BandList GetBandList()
    {
        BandList BandLst = new BandList();
        if (m_pWlFrame != null)
            m_pWlFrame->GetBandList(BandLst );
        return BandLst;
    }

    virtual public unsafe  Channels  GetChannels()
    {
        Channels Chan = new Channels();
        if (m_pWlFrame != null)
            m_pWlFrame->GetChannels(Chan );
        return Chan;
    }

    virtual public unsafe int[] GetValidChannelsList()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->GetValidChannelsList();
        return null;
    }

    virtual public unsafe String[] GetPreferredNetworks()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->GetPreferredNetworks();
        return null;
    }

    virtual public unsafe int  IsCCXDiagsEnableInAdapter()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->IsCCXDiagsEnableInAdapter();
        return 0;
    }

    virtual public unsafe int GetPowerManagementMode()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->GetPowerManagementMode();
        return 0;
    }

    virtual public unsafe int SetPowerManagementMode(int powerMgtMode)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->SetPowerManagementMode(powerMgtMode);
        return 0;
    }

    public unsafe virtual int GetScanSuppress()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->GetScanSuppress();
        return 0;
    }

    public unsafe virtual int SetScanSuppress(int scanSuppress)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->SetScanSuppress(scanSuppress );
        return 0;
    }

    public unsafe virtual int GetMinPowerConsumption()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->GetMinPowerConsumption();
        return 0;
    }

    public unsafe virtual int SetMinPowerConsumption(int mpc)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->SetMinPowerConsumption(mpc);
        return 0;
    }

    virtual public unsafe int Up()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->Up();
        return 0;
    }

    virtual public unsafe int Down()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->Down();
        return 0;
    }

    virtual public unsafe int SetBand(int band)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->SetBand(band);
        return 0;
    }
    virtual public unsafe UInt32 GetPhyRxiqest(int numSamples, int antenna)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->GetPhyRxiqest(numSamples, antenna);
        return 0;
    }

    virtual public unsafe UInt32 GetNoiseMeasure(int channelSpec, int wlAntennaMask, int numSamples)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->GetNoiseMeasure(channelSpec, wlAntennaMask, numSamples);
        return 0;
    }

    virtual public unsafe int IsPhyTypeN()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->GetWlOffsetValue();
        return 0;
    }

    virtual public unsafe int IsIBSS()
    {
        if (m_pWlFrame != null)
            return  m_pWlFrame->GetWlState();
        return 0;
    }

    virtual public unsafe int IsRadioEnabled()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsRadioEnabled();
        return 0;
    }

    virtual public unsafe int IsLOMEnabled()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsLOMEnabled();
        return 0;
    }

    virtual public unsafe int IsRadioChangeLOM()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsRadioChangeLOM();
        return 0;
    }

    virtual public unsafe UInt32 SetRadioState(int bEnable, int bLOM)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->PostWlEnable(bEnable, bLOM);
        return 0;
    }

    virtual public unsafe QueryOidData QueryOid(UInt32 oid, UInt32 dataSize)
    {
        QueryOidData oidQryData = new QueryOidData();
        if (m_pWlFrame != null)
            m_pWlFrame->QueryOid(oidQryData, oid, dataSize);
        return oidQryData;
    }

    virtual public unsafe UInt32 SetOidDWORD(UInt32 oid, UInt32 inData)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->SetOidDWORD(oid, inData);
        return 0;
    }

    virtual public unsafe UInt32 RunDiagnosticTest(int testNum)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->RunDiagnosticTest(testNum);
        return 0;
    }

    virtual public unsafe int Disconnect()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsWlInactive();
        return 0;
    }

    virtual public unsafe UInt32  Scan()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->Scan() ;
        return 0;
    }

    virtual public unsafe ArrayList GetScanResults()
    {
        if (m_pWlFrame != null)
            return (ArrayList)m_pWlFrame->GetScanResults();
        return null;
    }

    virtual public unsafe UInt32 CustomScan()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->CustomScan() ; 
        return 0;
    }

    virtual public unsafe UInt32 CustomScanChannel(int channel, int dwelltime)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->CustomScanChannel(channel, dwelltime);
        return 0;
    }

    virtual public unsafe ArrayList GetCustomScanResults()
    {
        if (m_pWlFrame != null)
            return (ArrayList)m_pWlFrame->GetCustomScanResults();
        return null;
    }


    virtual public unsafe WlCustomScanResults GetWlCustomScanResults()
    {
        WlCustomScanResults WlCustomScanRes = new WlCustomScanResults();
        WlCustomScanRes.bufSize = 0;
        if (m_pWlFrame != null)
            m_pWlFrame->GetWlCustomScanResults(WlCustomScanRes);
        return WlCustomScanRes;
    }

    virtual public unsafe UInt32 IHVCtrlTransmit(S64CtrlData ctrlData) 
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IHVCtrlTransmit(ctrlData);
        return 0;
    }


    virtual public unsafe UInt32 CustomPassiveScan()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->CustomPassiveScan();
        return 0;
    }

    virtual public unsafe int IsDPTAvailable()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsDPTAvailable();
        return 0;
    }

    virtual public unsafe int IsDPTEnabled()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsDPTEnabled();
        return 0;
    }

    virtual public unsafe  WlDPTListResults GetDPTListResults()
    {
        WlDPTListResults DptLstRes = new WlDPTListResults();
        DptLstRes.bufSize = 0;
        if (m_pWlFrame != null)
            m_pWlFrame->GetDPTListResults(DptLstRes);
        return DptLstRes;
    }

    public unsafe virtual int IsCongestionStatsSupported() 
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->CongestionStatsSupported;

        return 0;
    }

    public unsafe virtual RFCongestion GetCongestion()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->GetCongestion();

        return null;
    }

    public unsafe virtual int IsRFDriverChangeChannelSupported()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsRFDriverChangeChannelSupported();

        return 0;
    }

    public unsafe virtual int IsRFAPChangeChannelSupported()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsRFAPChangeChannelSupported();

        return 0;
    }

    public unsafe virtual int RFChangeChannel(int channel)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->RFChangeChannel(channel);

        return 0;
    }

    public unsafe virtual int RFIDScan()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->RFIDScan();

        return 0;
    }

    public unsafe virtual int RFIDAbortScan()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->RFIDAbortScan();

        return 0;
    }

    public unsafe virtual RFIDScanData GetRFIDScanResults()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->GetRFIDScanResults();

        return null;
    }

    public unsafe virtual int IsRFIDSupported()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsRFIDSupported();

        return 0;
    }

    public unsafe virtual int IsRFIDAutoSupported()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->IsRFIDAutoSupported();

        return 0;
    }

    public unsafe virtual int RFIDSetMode(int bAuto)
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->PostWlAutoMode(bAuto);

        return 0;
    }

    public unsafe virtual int IsRFRecommendedChannelSupported()
    {
        if (m_pWlFrame != null)
            return m_pWlFrame->RecommendedChannelSupported();

        return 0;
    }

}
