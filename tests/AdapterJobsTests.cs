using System.Collections;
using System.Threading;
using WLRemoting;
using Xunit;

[Collection("started program")]
public unsafe class AdapterJobsTests
{
    private readonly StartedProgram program;
    private readonly IAdapterObject wired, wireless, mobile;

    public AdapterJobsTests(StartedProgram program)
    {
        this.program = program;
        wired = program.Adapter<IAdapterObject>(2);
        wireless = program.Adapter<IAdapterObject>(4);
        mobile = program.Adapter<IAdapterObject>(5);
    }

    [Fact]
    public void AnswersTheDriverFilesProperties()
    {
        DriverFileProperty property = wireless.GetDriverFileProperty();
        Assert.Equal(new[] { "bcmwl6.sys", "6.30.102.15", "2012-03-09", "Broadcom" }, new[] { property.strFileName, property.strVersion, property.strDate, property.strProvider });
        Assert.Equal("b57nd60x.sys", wired.GetDriverFileProperty().strFileName);
        Assert.Null(mobile.GetDriverFileProperty().strFileName);
    }

    [Fact]
    public void AnswersEachLinkOnlyForItsKind()
    {
        Assert.Equal(new[] { 1, 0 }, new[] { wired.IsEthernetLinkUp(), wired.IsWirelessLinkUp() });
        Assert.Equal(new[] { 0, 1 }, new[] { wireless.IsEthernetLinkUp(), wireless.IsWirelessLinkUp() });
        Assert.Equal(0, mobile.IsEthernetLinkUp());
    }

    [Fact]
    public void TheUIsConnectionManagerShowsAsVisibleOnceInitialized()
    {
        wired.CMInitialized(1);
        Assert.Equal(1, wired.CMUIVisible());
        wired.CMInitialized(0);
        StartedProgram.Eventually(() => wired.CMUIVisible() == 0);
    }

    [Fact]
    public void KeepsTheCurrentPolicyUntilItChanges()
    {
        var rule = new CMRuleMatchInfoCache { idx = 2, state = 1, pRI = new CMConnRuleInfo { strName = "Office", strUid = "u-2" } };
        wired.CMSetCurrentPolicyInfo(new CMCurrentPolicyInfo { bConnMgrEnabled = 1, bVpnStarted = 1, pRmicMatched = rule, pRmicPending = new CMRuleMatchInfoCache { pRI = new CMConnRuleInfo() } });
        CMCurrentPolicyInfo policy = wired.CMGetCurrentPolicyInfo();
        Assert.Equal(new[] { 1, 0, 1, 2, 1 }, new[] { policy.bConnMgrEnabled, policy.bHotspotStarted, policy.bVpnStarted, policy.pRmicMatched.idx, policy.pRmicMatched.state });
        Assert.Equal("u-2", policy.pRmicMatched.pRI.strUid);
        wired.CMPolicyChange(1);
        StartedProgram.Eventually(() => wired.CMGetCurrentPolicyInfo() == null);
        wired.CMSetCurrentPolicyInfo(policy);
        wired.CMConfigurationChanged();
        StartedProgram.Eventually(() => wired.CMGetCurrentPolicyInfo() == null);
        wired.CMSetCurrentPolicyInfo(policy);
        wired.CMSetCurrentPolicyInfo(null);
        Assert.Null(wired.CMGetCurrentPolicyInfo());
    }

    [Fact]
    public void RulesRunOnlyWhileTheConnectionManagerRuns()
    {
        program.Server.SetCMOptions(new CMOptionsInfo { bAutoConnect = 1 });
        wireless.CMStartConnMgr();
        Assert.Equal(1, wireless.CMShouldRuleBeRunOptions());
        wireless.CMStopConnMgr();
        Assert.Equal(0, wireless.CMShouldRuleBeRunOptions());
        Assert.Equal(0, wireless.CMShouldRuleBeRun());
    }

    [Fact]
    public void CountsTheConnectedTimeFromTheMomentItIsSet()
    {
        wired.CMSetConnectionTimer(1, 0);
        Thread.Sleep(1100);
        Assert.InRange(wired.CMGetConnectedTime(), 1uL, 3uL);
        wired.CMSetConnectionTimer(0, 1);
        Assert.Equal(0uL, wired.CMGetConnectedTime());
        wired.CMConnectCurrentRule(1);
        Assert.InRange(wired.CMGetConnectedTime(), 0uL, 1uL);
        Assert.NotEqual(0, Module1.GetListCount(Module1.appLogList));
    }

    [Fact]
    public void KeepsTheChangedContainersOfTheLastRefresh()
    {
        wired.CMRefreshUI(new[] { "rules", "networks" });
        Assert.Equal(new[] { "rules", "networks" }, wired.CMGetChangedContainers());
        wired.CMRefreshUI(new string[0]);
        Assert.Null(wired.CMGetChangedContainers());
    }

    [Fact]
    public void SharesItsConnectionWithTheListedOnesAndStopsTheOthers()
    {
        WirelessAdapter Connection(string name) => Module1.wirelessAdapters.Find(a => a.name == name);
        Assert.Equal(1, wireless.CMShareConnect(new ArrayList { "Wired" }, new ArrayList { "Mobile", "Wi-Fi Direct" }));
        Assert.Equal(new[] { 0, 1, -1, -1 }, new[] { Connection("Wireless").sharing, Connection("Wired").sharing, Connection("Mobile").sharing, Connection("Wi-Fi Direct").sharing });
        Assert.Equal(0, wireless.CMShareConnect(new ArrayList { "No such connection" }, new ArrayList()));
        Assert.Equal(0, wireless.CMShareConnect(new ArrayList(), new ArrayList { "No such connection" }));
    }
}
