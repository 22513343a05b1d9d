using System;
using System.Linq;
using WLRemoting;
using Xunit;

[Collection("started program")]
public unsafe class WirelessQueryTests
{
    private readonly IWlAdapterObject wireless, second;

    public WirelessQueryTests(StartedProgram program)
    {
        wireless = (IWlAdapterObject)program.Server.GetAdapterObjects()[1];
        second = (IWlAdapterObject)program.Server.GetAdapterObjects()[2];
    }

    [Fact]
    public void AnswersThePacketStatistics()
    {
        Statistics statistics = wireless.GetStatistics();
        Assert.Equal(new uint[] { 15320, 20411, 12, 7 }, new[] { statistics.txPackets, statistics.rxPackets, statistics.txErrors, statistics.rxErrors });
    }

    [Fact]
    public void AnswersTheSignalAsAPercentage() => Assert.Equal(50, wireless.GetSignalStrength());

    [Fact]
    public void AnswersTheRadioAndLomState()
    {
        Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { wireless.GetRadioState(), wireless.IsRadioEnabled(), wireless.IsLOMEnabled(), wireless.IsRadioChangeLOM() });
        Assert.Equal(0, second.IsLOMEnabled());
    }

    [Fact]
    public void AnswersTheClientAndAccessPointAddresses()
    {
        Assert.Equal(new byte[] { 0x00, 0x26, 0x5e, 0, 0, 0x04 }, wireless.GetClientMacAddress().address);
        Assert.Equal(new byte[] { 0x00, 0x14, 0xbf, 0xaa, 0xbb, 0x01 }, wireless.GetAPMacAddress().address);
    }

    [Fact]
    public void AnswersTheConnectedNetworksStatus()
    {
        NetworkStatus status = wireless.GetNetworkStatus();
        Assert.Equal(new object[] { 1, "HomeNet", 40, 130u, 50 }, new object[] { status.bConnected, status.ssid, status.channel, status.linkSpeed, status.signalStrength });
    }

    [Fact]
    public void AnswersTheRevisions()
    {
        RevInformation rev = wireless.GetRevInfo();
        Assert.Equal(new uint[] { 0x14e4, 0x4353, 0x61e660f, 0x4313 }, new[] { rev.vendorId, rev.deviceId, rev.driverRev, rev.chipNum });
    }

    [Fact]
    public void AnswersTheBandAndItsList()
    {
        Assert.Equal(0, wireless.GetBand());
        Assert.Equal(new[] { 1, 2 }, wireless.GetBandList().bands);
    }

    [Fact]
    public void AnswersTheChannelOfTheChanspecAndTheValidChannels()
    {
        Channels channels = wireless.GetChannels();
        Assert.Equal(new object[] { 40, 38, 40, 5200u }, new object[] { channels.controlChannel, channels.centerChannel, channels.bandwidth, channels.frequency });
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 36, 40 }, wireless.GetValidChannelsList());
    }

    [Fact]
    public void AnswersThePreferredNetworksFromTheProfiles() => Assert.Equal(new[] { "HomeNet", "Office5G" }, wireless.GetPreferredNetworks());

    [Fact]
    public void AnswersThePowerAndScanSettings() => Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { wireless.IsCCXDiagsEnableInAdapter(), wireless.GetPowerManagementMode(), wireless.GetScanSuppress(), wireless.GetMinPowerConsumption() });

    [Fact]
    public void AnswersThePhysMeasuresAndModes()
    {
        Assert.Equal(new uint[] { 0x00d400d6, unchecked((uint)-91) }, new[] { wireless.GetPhyRxiqest(1024, 3), wireless.GetNoiseMeasure(0x1006, 3, 1024) });
        Assert.Equal(new[] { 1, 0 }, new[] { wireless.IsPhyTypeN(), wireless.IsIBSS() });
        Assert.Equal(new[] { 0, 0 }, new[] { second.IsPhyTypeN(), second.IsIBSS() });
    }

    [Fact]
    public void QueriesAnOidOrSaysTheAdapterHasNone()
    {
        QueryOidData rssi = wireless.QueryOid(0x0D010206, 4);
        Assert.Equal(0u, rssi.status);
        Assert.Equal(-67, BitConverter.ToInt32(rssi.data, 0));
        QueryOidData none = wireless.QueryOid(0x0D0102FF, 4);
        Assert.Equal(50u, none.status);
        Assert.Empty(none.data);
    }

    [Fact]
    public void AnswersDirectPeerLinks()
    {
        Assert.Equal(new[] { 1, 1, 12 }, new[] { wireless.IsDPTAvailable(), wireless.IsDPTEnabled(), wireless.GetDPTListResults().bufSize });
        Assert.Equal(new[] { 0, 0 }, new[] { second.IsDPTAvailable(), second.GetDPTListResults().bufSize });
    }

    [Fact]
    public void AnswersCongestionWhereTheDriverCountsIt()
    {
        RFCongestion congestion = wireless.GetCongestion();
        Assert.Equal(1, wireless.IsCongestionStatsSupported());
        Assert.Equal(new[] { 6, 12, 3, -90 }, new[] { congestion.channel, (int)congestion.glitchCount, (int)congestion.badPlcpCount, congestion.backgroundNoise });
        Assert.Equal(0, second.IsCongestionStatsSupported());
        Assert.Null(second.GetCongestion());
    }

    [Fact]
    public void AnswersTheRadioFeaturesTheDriverHas()
    {
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { wireless.IsRFDriverChangeChannelSupported(), wireless.IsRFAPChangeChannelSupported(), wireless.IsRFRecommendedChannelSupported(), wireless.IsRFIDSupported(), wireless.IsRFIDAutoSupported() });
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, new[] { second.IsRFDriverChangeChannelSupported(), second.IsRFAPChangeChannelSupported(), second.IsRFRecommendedChannelSupported(), second.IsRFIDSupported(), second.IsRFIDAutoSupported() });
    }

    [Fact]
    public void AnswersTheInterferenceScansResults()
    {
        RFIDScanData results = wireless.GetRFIDScanResults();
        Assert.Equal(new[] { 1, 6, 11 }, results.channels);
        Assert.Equal(new[] { 20, 55, 30 }, results.levels);
        Assert.Null(second.GetRFIDScanResults());
    }

    [Fact]
    public void AnswersNothingWithoutAWlanHandle()
    {
        var frame = ((WlAdapterObject)new ServerAppObject().GetAdapterObjects()[1]).m_pWlFrame;
        var adapter = (WlVBase*)*(int*)((byte*)frame + 140);
        Module1.CloseAdapterHandle(adapter);
        try
        {
            Assert.Null(wireless.GetPreferredNetworks());
            Assert.Equal(87u, wireless.QueryOid(0x0D010206, 4).status);
            Assert.Null(wireless.GetScanResults());
        }
        finally
        {
            Module1.OpenWlanHandle(adapter);
        }
        Assert.Equal(2, wireless.GetPreferredNetworks().Length);
    }
}
