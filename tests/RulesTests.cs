using Xunit;

public class RulesTests
{
    [Fact]
    public void ControlChannelOfTwentyAndFortyMegahertzChanspecs()
    {
        Assert.Equal(6, Module1.chspec_ctlchan(0x1006));
        Assert.Equal(36, Module1.chspec_ctlchan(0xD826));
        Assert.Equal(40, Module1.chspec_ctlchan(0xD926));
        Assert.Equal(36, Module1.chspec_ctlchan(0xE02A));
    }

    [Fact]
    public void MalformedChanspecsAreRejectedPerBandAndBandwidth()
    {
        Assert.False(Module1.wf_chspec_malformed(0x1001));
        Assert.True(Module1.wf_chspec_malformed(0x100F));
        Assert.True(Module1.wf_chspec_malformed(0x1106));
        Assert.False(Module1.wf_chspec_malformed(0x1906));
        Assert.True(Module1.wf_chspec_malformed(0x180C));
        Assert.True(Module1.wf_chspec_malformed(0x2006));
        Assert.True(Module1.wf_chspec_malformed(0x4024));
        Assert.False(Module1.wf_chspec_malformed(0xE32A));
        Assert.True(Module1.wf_chspec_malformed(0xE42A));
        Assert.True(Module1.wf_chspec_malformed(0xD0E1));
        Assert.True(Module1.wf_chspec_malformed(0xF824));
        Assert.False(Module1.wf_chspec_malformed(0xF021));
    }

    [Fact]
    public void LegacyChanspecsConvertBothWays()
    {
        Assert.Equal(0x1006, Module1.chspec_from_legacy(0x2B06));
        Assert.Equal(0xD926, Module1.chspec_from_legacy(0x1E26));
        Assert.Equal(0xD826, Module1.chspec_from_legacy(0x1D26));
        Assert.Equal(255, Module1.chspec_from_legacy(0x2B0F));
        Assert.Equal(0x2B06, Module1.chspec_to_legacy(0x1006));
        Assert.Equal(0x1E26, Module1.chspec_to_legacy(0xD926));
        Assert.Equal(0, Module1.chspec_to_legacy(0x100F));
        Assert.Equal(0x1006, Module1.chspec_to_current(0x2B06, 1));
        Assert.Equal(0x2B06, Module1.chspec_to_current(0x2B06, 2));
        Assert.Equal(0x1D26, Module1.chspec_to_driver(0xD826, 1));
        Assert.Equal(0xD826, Module1.chspec_to_driver(0xD826, 2));
    }

    [Fact]
    public void ChannelsAndFrequenciesMapAcrossTheBands()
    {
        Assert.Equal(2412u, Module1.ChannelToFrequency(1));
        Assert.Equal(2484u, Module1.ChannelToFrequency(14));
        Assert.Equal(5180u, Module1.ChannelToFrequency(36));
        Assert.Equal(4920u, Module1.ChannelToFrequency(240));
        Assert.Equal(0u, Module1.ChannelToFrequency(0));
        Assert.Equal(0u, Module1.ChannelToFrequency(256));
        Assert.Equal(11u, Module1.FrequencyToChannel(2462));
        Assert.Equal(14u, Module1.FrequencyToChannel(2484));
        Assert.Equal(165u, Module1.FrequencyToChannel(5825));
        Assert.Equal(240u, Module1.FrequencyToChannel(4920));
    }

    [Fact]
    public void SignalRulesClampAndBand()
    {
        Assert.Equal(0, Module1.RssiToPercent(-120));
        Assert.Equal(50, Module1.RssiToPercent(-67));
        Assert.Equal(100, Module1.RssiToPercent(-10));
        Assert.Equal(WL_SIGNAL_SCALE.no_bar, Module1.GetSignalScale(1));
        Assert.Equal(WL_SIGNAL_SCALE.one_bar, Module1.GetSignalScale(20));
        Assert.Equal(WL_SIGNAL_SCALE.two_bar, Module1.GetSignalScale(21));
        Assert.Equal(WL_SIGNAL_SCALE.three_bar, Module1.GetSignalScale(60));
        Assert.Equal(WL_SIGNAL_SCALE.four_bar, Module1.GetSignalScale(80));
        Assert.Equal(WL_SIGNAL_SCALE.five_bar, Module1.GetSignalScale(81));
    }

    [Fact]
    public void PhyTypesFallIntoTheirCategories()
    {
        Assert.Equal(1u, Module1.GetPhyTypeCategory(_DOT11_PHY_TYPE.dot11_phy_type_hrdsss));
        Assert.Equal(0u, Module1.GetPhyTypeCategory(_DOT11_PHY_TYPE.dot11_phy_type_ofdm));
        Assert.Equal(2u, Module1.GetPhyTypeCategory(_DOT11_PHY_TYPE.dot11_phy_type_erp));
        Assert.Equal(0u, Module1.GetPhyTypeCategory((_DOT11_PHY_TYPE)7));
    }

    [Fact]
    public void P2PNotificationsMapToFlagsAndEvents()
    {
        Assert.Equal(108u, Module1.MapNotificationToFlags((BCMP2P_NOTIFICATION_CODE)0x2203));
        Assert.Equal(116u, Module1.MapNotificationToFlags((BCMP2P_NOTIFICATION_CODE)0x2302));
        Assert.Equal(1u, Module1.MapNotificationToFlags((BCMP2P_NOTIFICATION_CODE)0x2503));
        Assert.Equal(176u, Module1.MapNotificationToFlags((BCMP2P_NOTIFICATION_CODE)0x300C));
        Assert.Equal(20u, Module1.MapNotificationToFlags((BCMP2P_NOTIFICATION_CODE)0x5004));
        Assert.Equal(0u, Module1.MapNotificationToFlags((BCMP2P_NOTIFICATION_CODE)0x1001));
        Assert.Equal((WFD_EVENT_TYPE)0, Module1.MapNotificationToEventType((BCMP2P_NOTIFICATION_CODE)0x100B));
        Assert.Equal((WFD_EVENT_TYPE)2, Module1.MapNotificationToEventType((BCMP2P_NOTIFICATION_CODE)0x5001));
        Assert.Equal((WFD_EVENT_TYPE)6, Module1.MapNotificationToEventType((BCMP2P_NOTIFICATION_CODE)0x3005));
        Assert.Equal((WFD_EVENT_TYPE)13, Module1.MapNotificationToEventType((BCMP2P_NOTIFICATION_CODE)0x400D));
        Assert.Equal((WFD_EVENT_TYPE)20, Module1.MapNotificationToEventType((BCMP2P_NOTIFICATION_CODE)0x2302));
        Assert.Equal((WFD_EVENT_TYPE)26, Module1.MapNotificationToEventType((BCMP2P_NOTIFICATION_CODE)0x2202));
    }
}
