/*
 * Wraps an unsafe pointer to a WlAdapterFrame struct and forwards each query or command to a
 * static function on Module1 of the same or a related name, passing that pointer as the first
 * argument. Every method first tests the pointer for null. With no frame, methods returning a
 * number give 0, those returning an array, ArrayList or RFCongestion/RFIDScanData give null, and
 * those that build a result object give back a new, unfilled instance. The pointer starts out
 * null, so outside code must assign m_pWlFrame before any call has an effect.
 */
using System;
using WLRemoting;
using System.Collections;

class WlAdapterObject : AdapterObject, IWlAdapterObject
{
    /// <summary>
    /// Public so outside code can attach a frame; the methods only test it against null, so any
    /// other address stored here is handed to Module1 as is.
    /// </summary>
    unsafe public WlAdapterFrame * m_pWlFrame;
    unsafe public WlAdapterObject()
    {
        // Until this is replaced, every method below skips Module1 and returns its fallback value.
        m_pWlFrame = null;
    }

    /// <summary>
    /// Overrides the AdapterObject member; 0 is returned when no frame is attached.
    /// </summary>
    public override unsafe int CMShouldRuleBeRunOptions()
    {
        if (m_pWlFrame != null)
            return  Module1.CMShouldRuleBeRunOptions(m_pWlFrame);
        return 0;
    }

    virtual public unsafe Statistics  GetStatistics()
    {
        // Created before the null check, so callers always receive a non-null Statistics; Module1
        // fills this instance in place rather than returning a new one.
        Statistics stats = new Statistics ();
        if (m_pWlFrame != null)
            Module1.GetStatistics(m_pWlFrame, stats);
        return stats ;
    }

    virtual public unsafe int GetSignalStrength()
    {
        if (m_pWlFrame != null)
            return  Module1.GetSignalStrength(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int GetRadioState()
    {
        if (m_pWlFrame != null)
            return  Module1.GetRadioState(m_pWlFrame);
        return 0;
    }

    virtual public unsafe  MacAddress  GetClientMacAddress()
    {
        // Same fill-in-place pattern: with no frame the caller gets a default-constructed
        // MacAddress, not null.
        MacAddress MacAdd = new MacAddress();
        if (m_pWlFrame != null)
            Module1.GetClientMacAddress(m_pWlFrame, MacAdd );
        return MacAdd;
    }

    virtual public unsafe MacAddress GetAPMacAddress()
    {
        // A separate instance from the client address, so the two results never share an object.
        MacAddress MacAdd = new MacAddress();
        if (m_pWlFrame != null)
            Module1.GetAPMacAddress(m_pWlFrame, MacAdd );
        return MacAdd;
    }

    virtual public unsafe NetworkStatus GetNetworkStatus()
    {
        NetworkStatus NetStat = new NetworkStatus();
        if (m_pWlFrame != null)
            Module1.GetNetworkStatus(m_pWlFrame, NetStat );
        return NetStat;
    }

    virtual public unsafe  RevInformation GetRevInfo()
    {
        RevInformation  RevInfo = new RevInformation();
        if (m_pWlFrame != null)
            Module1.GetRevInfo(m_pWlFrame, RevInfo );
        return RevInfo;
    }

    virtual public unsafe int GetBand()
    {
        // The cast turns whatever type Module1.GetBand returns into int for the interface.
        if (m_pWlFrame != null)
            return (int)Module1.GetBand(m_pWlFrame);
        return 0;
    }

    virtual public unsafe BandList GetBandList()
    {
        BandList BandLst = new BandList();
        if (m_pWlFrame != null)
            Module1.GetBandList(m_pWlFrame, BandLst );
        return BandLst;
    }

    virtual public unsafe  Channels  GetChannels()
    {
        Channels Chan = new Channels();
        if (m_pWlFrame != null)
            Module1.GetChannels(m_pWlFrame, Chan );
        return Chan;
    }

    virtual public unsafe int[] GetValidChannelsList()
    {
        // Unlike the object-filling getters, this returns null rather than an empty array when no
        // frame is attached, so callers must test for null.
        if (m_pWlFrame != null)
            return  Module1.GetValidChannelsList(m_pWlFrame);
        return null;
    }

    virtual public unsafe String[] GetPreferredNetworks()
    {
        if (m_pWlFrame != null)
            return  Module1.GetPreferredNetworks(m_pWlFrame);
        return null;
    }

    virtual public unsafe int  IsCCXDiagsEnableInAdapter()
    {
        if (m_pWlFrame != null)
            return  Module1.IsCCXDiagsEnableInAdapter(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int GetPowerManagementMode()
    {
        if (m_pWlFrame != null)
            return  Module1.GetPowerManagementMode(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int SetPowerManagementMode(int powerMgtMode)
    {
        // With no frame the requested mode is dropped and 0 is returned.
        if (m_pWlFrame != null)
            return Module1.SetPowerManagementMode(m_pWlFrame, powerMgtMode);
        return 0;
    }

    public unsafe virtual int GetScanSuppress()
    {
        if (m_pWlFrame != null)
            return Module1.GetScanSuppress(m_pWlFrame);
        return 0;
    }

    public unsafe virtual int SetScanSuppress(int scanSuppress)
    {
        // Forwards the caller's value unchanged; nothing here checks its range.
        if (m_pWlFrame != null)
            return Module1.SetScanSuppress(m_pWlFrame, scanSuppress );
        return 0;
    }

    public unsafe virtual int GetMinPowerConsumption()
    {
        if (m_pWlFrame != null)
            return Module1.GetMinPowerConsumption(m_pWlFrame);
        return 0;
    }

    public unsafe virtual int SetMinPowerConsumption(int mpc)
    {
        if (m_pWlFrame != null)
            return Module1.SetMinPowerConsumption(m_pWlFrame, mpc);
        return 0;
    }

    virtual public unsafe int Up()
    {
        // Up and Down each forward to a single Module1 call and return its result unchanged.
        if (m_pWlFrame != null)
            return Module1.Up(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int Down()
    {
        if (m_pWlFrame != null)
            return Module1.Down(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int SetBand(int band)
    {
        if (m_pWlFrame != null)
            return Module1.SetBand(m_pWlFrame, band);
        return 0;
    }
    /// <summary>
    /// Unsigned result; 0 is the no-frame fallback.
    /// </summary>
    virtual public unsafe UInt32 GetPhyRxiqest(int numSamples, int antenna)
    {
        if (m_pWlFrame != null)
            return Module1.GetPhyRxiqest(m_pWlFrame, numSamples, antenna);
        return 0;
    }

    virtual public unsafe UInt32 GetNoiseMeasure(int channelSpec, int wlAntennaMask, int numSamples)
    {
        // Arguments go to Module1 in the order channel spec, antenna mask, sample count.
        if (m_pWlFrame != null)
            return Module1.GetNoiseMeasure(m_pWlFrame, channelSpec, wlAntennaMask, numSamples);
        return 0;
    }

    virtual public unsafe int IsPhyTypeN()
    {
        // The answer is whatever Module1.GetWlOffsetValue returns for the frame, passed through
        // unchanged.
        if (m_pWlFrame != null)
            return Module1.GetWlOffsetValue(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int IsIBSS()
    {
        // Returns the value of Module1.GetWlState as is.
        if (m_pWlFrame != null)
            return  Module1.GetWlState(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int IsRadioEnabled()
    {
        if (m_pWlFrame != null)
            return Module1.IsRadioEnabled(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int IsLOMEnabled()
    {
        if (m_pWlFrame != null)
            return Module1.IsLOMEnabled(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int IsRadioChangeLOM()
    {
        if (m_pWlFrame != null)
            return Module1.IsRadioChangeLOM(m_pWlFrame);
        return 0;
    }

    virtual public unsafe UInt32 SetRadioState(int bEnable, int bLOM)
    {
        // Both flags are passed to Module1.PostWlEnable in the order received: enable first, then
        // the second flag.
        if (m_pWlFrame != null)
            return Module1.PostWlEnable(m_pWlFrame, bEnable, bLOM);
        return 0;
    }

    virtual public unsafe QueryOidData QueryOid(UInt32 oid, UInt32 dataSize)
    {
        // Built before the check, so with no frame the caller gets an empty QueryOidData; oid and
        // dataSize are passed to Module1 after the object to fill.
        QueryOidData oidQryData = new QueryOidData();
        if (m_pWlFrame != null)
            Module1.QueryOid(m_pWlFrame, oidQryData, oid, dataSize);
        return oidQryData;
    }

    virtual public unsafe UInt32 SetOidDWORD(UInt32 oid, UInt32 inData)
    {
        if (m_pWlFrame != null)
            return Module1.SetOidDWORD(m_pWlFrame, oid, inData);
        return 0;
    }

    virtual public unsafe UInt32 RunDiagnosticTest(int testNum)
    {
        if (m_pWlFrame != null)
            return Module1.RunDiagnosticTest(m_pWlFrame, testNum);
        return 0;
    }

    virtual public unsafe int Disconnect()
    {
        // Returns whatever Module1.IsWlInactive reports for the frame.
        if (m_pWlFrame != null)
            return Module1.IsWlInactive(m_pWlFrame);
        return 0;
    }

    virtual public unsafe UInt32  Scan()
    {
        if (m_pWlFrame != null)
            return Module1.Scan(m_pWlFrame) ;
        return 0;
    }

    virtual public unsafe ArrayList GetScanResults()
    {
        // The cast throws InvalidCastException if Module1 returns some other non-null type; a null
        // result passes through the cast as null.
        if (m_pWlFrame != null)
            return (ArrayList)Module1.GetScanResults(m_pWlFrame);
        return null;
    }

    virtual public unsafe UInt32 CustomScan()
    {
        if (m_pWlFrame != null)
            return Module1.CustomScan(m_pWlFrame) ; 
        return 0;
    }

    virtual public unsafe UInt32 CustomScanChannel(int channel, int dwelltime)
    {
        // Channel and dwell time are forwarded unchecked.
        if (m_pWlFrame != null)
            return Module1.CustomScanChannel(m_pWlFrame, channel, dwelltime);
        return 0;
    }

    virtual public unsafe ArrayList GetCustomScanResults()
    {
        // Same cast and null rules as GetScanResults.
        if (m_pWlFrame != null)
            return (ArrayList)Module1.GetCustomScanResults(m_pWlFrame);
        return null;
    }


    virtual public unsafe WlCustomScanResults GetWlCustomScanResults()
    {
        WlCustomScanResults WlCustomScanRes = new WlCustomScanResults();
        // Set explicitly so that, with no frame, the caller sees a zero buffer size.
        WlCustomScanRes.bufSize = 0;
        if (m_pWlFrame != null)
            Module1.GetWlCustomScanResults(m_pWlFrame, WlCustomScanRes);
        return WlCustomScanRes;
    }

    virtual public unsafe UInt32 IHVCtrlTransmit(S64CtrlData ctrlData) 
    {
        // The control data object is passed through unchanged.
        if (m_pWlFrame != null)
            return Module1.IHVCtrlTransmit(m_pWlFrame, ctrlData);
        return 0;
    }


    virtual public unsafe UInt32 CustomPassiveScan()
    {
        // Like Scan and CustomScan, returns Module1's unsigned result, or 0 with no frame.
        if (m_pWlFrame != null)
            return Module1.CustomPassiveScan(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int IsDPTAvailable()
    {
        if (m_pWlFrame != null)
            return Module1.IsDPTAvailable(m_pWlFrame);
        return 0;
    }

    virtual public unsafe int IsDPTEnabled()
    {
        if (m_pWlFrame != null)
            return Module1.IsDPTEnabled(m_pWlFrame);
        return 0;
    }

    virtual public unsafe  WlDPTListResults GetDPTListResults()
    {
        WlDPTListResults DptLstRes = new WlDPTListResults();
        // As with the custom scan results, a zero size marks an unfilled result when no frame is
        // attached.
        DptLstRes.bufSize = 0;
        if (m_pWlFrame != null)
            Module1.GetDPTListResults(m_pWlFrame, DptLstRes);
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
        // Returns null, not an empty object, when no frame is attached.
        if (m_pWlFrame != null)
            return Module1.GetCongestion(m_pWlFrame);

        return null;
    }

    public unsafe virtual int IsRFDriverChangeChannelSupported()
    {
        if (m_pWlFrame != null)
            return Module1.IsRFDriverChangeChannelSupported(m_pWlFrame);

        return 0;
    }

    public unsafe virtual int IsRFAPChangeChannelSupported()
    {
        if (m_pWlFrame != null)
            return Module1.IsRFAPChangeChannelSupported(m_pWlFrame);

        return 0;
    }

    public unsafe virtual int RFChangeChannel(int channel)
    {
        // The channel number is forwarded without any range check.
        if (m_pWlFrame != null)
            return Module1.RFChangeChannel(m_pWlFrame, channel);

        return 0;
    }

    public unsafe virtual int RFIDScan()
    {
        if (m_pWlFrame != null)
            return Module1.RFIDScan(m_pWlFrame);

        return 0;
    }

    public unsafe virtual int RFIDAbortScan()
    {
        // Returns Module1's result for the abort request, or 0 with no frame.
        if (m_pWlFrame != null)
            return Module1.RFIDAbortScan(m_pWlFrame);

        return 0;
    }

    public unsafe virtual RFIDScanData GetRFIDScanResults()
    {
        // Passes Module1's RFIDScanData object through; null with no frame.
        if (m_pWlFrame != null)
            return Module1.GetRFIDScanResults(m_pWlFrame);

        return null;
    }

    public unsafe virtual int IsRFIDSupported()
    {
        if (m_pWlFrame != null)
            return Module1.IsRFIDSupported(m_pWlFrame);

        return 0;
    }

    public unsafe virtual int IsRFIDAutoSupported()
    {
        if (m_pWlFrame != null)
            return Module1.IsRFIDAutoSupported(m_pWlFrame);

        return 0;
    }

    public unsafe virtual int RFIDSetMode(int bAuto)
    {
        // The mode flag goes to Module1.PostWlAutoMode unchanged.
        if (m_pWlFrame != null)
            return Module1.PostWlAutoMode(m_pWlFrame, bAuto);

        return 0;
    }

    public unsafe virtual int IsRFRecommendedChannelSupported()
    {
        // Returns Module1.RecommendedChannelSupported for the frame, or 0 when none is attached.
        if (m_pWlFrame != null)
            return Module1.RecommendedChannelSupported(m_pWlFrame);

        return 0;
    }

}
