using System;
using System.Collections;
using WLRemoting;
using Xunit;

[Collection("started program")]
public unsafe class ServerJobsTests
{
    private readonly StartedProgram program;
    private readonly IServerAppObject server;

    public ServerJobsTests(StartedProgram program)
    {
        this.program = program;
        server = program.Server;
    }

    private static WirelessAdapter Connection(string name) => Module1.wirelessAdapters.Find(a => a.name == name);

    [Fact]
    public void AnswersTheUsersAdminState()
    {
        Assert.Equal(Environment.UserName == "root" ? 1 : 0, server.IsCurrentUserAnAdmin());
        Assert.Equal(1, server.IsCurrentUserAdminSet());
    }

    [Fact]
    public void AddsAndRemovesTheControlPanelNamespace()
    {
        server.MWNCPNamespace(1);
        StartedProgram.Eventually(() => server.DoesMWNCPNamespaceExist() == 1);
        server.MWNCPNamespace(0);
        StartedProgram.Eventually(() => server.DoesMWNCPNamespaceExist() == 0);
    }

    [Fact]
    public void ShowsAndHidesTheTrayIconOnce()
    {
        Assert.Equal(1, server.SetTrayIconVisible(1));
        Assert.Equal(0, server.SetTrayIconVisible(1));
        Assert.Equal(1, server.SetTrayIconVisible(0));
        Assert.Equal(0, server.SetTrayIconVisible(0));
    }

    [Fact]
    public void KeepsTheConnectionManagerOptionsAcrossAStart()
    {
        server.SetCMOptions(new CMOptionsInfo { strDefaultRule = "Home", bAutoConnect = 1, bNotify = 0, iCheckInterval = 30 });
        server.SetCMOptions(null);
        using (var process = program.StartInOwnProcess(StartedProgram.Port + "c", System.IO.Path.GetTempFileName()))
        {
            try
            {
                foreach (CMOptionsInfo options in new[] { server.GetCMOptions(), StartedProgram.Connect(StartedProgram.Port + "c").GetCMOptions() })
                {
                    Assert.Equal("Home", options.strDefaultRule);
                    Assert.Equal(new[] { 1, 0, 30 }, new[] { options.bAutoConnect, options.bNotify, options.iCheckInterval });
                }
            }
            finally
            {
                process.Kill();
            }
        }
    }

    [Fact]
    public void StopsSharingWithTheListedConnections()
    {
        Assert.Equal(1, program.Adapter<IAdapterObject>(2).CMShareConnect(new ArrayList { "Wireless", "Mobile" }, new ArrayList()));
        Assert.Equal(new[] { 0, 1, 1 }, new[] { Connection("Wired").sharing, Connection("Wireless").sharing, Connection("Mobile").sharing });
        Assert.Equal(0, server.CMShareDisconnect("No such adapter", new ArrayList { "Wireless" }));
        Assert.Equal(0, server.CMShareDisconnect("Wired", new ArrayList { "No such connection" }));
        Assert.Equal(1, server.CMShareDisconnect("Wired", new ArrayList { "Wireless", "Mobile" }));
        Assert.Equal(new[] { -1, -1 }, new[] { Connection("Wireless").sharing, Connection("Mobile").sharing });
    }

    [Fact]
    public void HoldsRulesBackWhileARuleIsEdited()
    {
        var adapter = program.Adapter<IAdapterObject>(2);
        server.SetCMOptions(new CMOptionsInfo { strDefaultRule = "Home", bAutoConnect = 1, bNotify = 0, iCheckInterval = 30 });
        adapter.CMStartConnMgr();
        Assert.Equal(1, adapter.CMShouldRuleBeRunOptions());
        server.RuleEditInProgress(1);
        Assert.Equal(0, adapter.CMShouldRuleBeRunOptions());
        server.RuleEditInProgress(0);
        Assert.Equal(1, adapter.CMShouldRuleBeRunOptions());
    }

    [Fact]
    public void ClearsTheAppLogThatTheProgramFilled()
    {
        Assert.NotEqual(0, Module1.GetListCount(Module1.appLogList));
        server.ClearAppLogList();
        Assert.Equal(0, Module1.GetListCount(Module1.appLogList));
        Assert.Equal(0, Module1.GetStringLength((CSimpleString*)Module1.appLogText));
    }

    [Fact]
    public void ClearsTheDriverLogOfTheDriversRecords()
    {
        StartedProgram.Eventually(() => Module1.GetListCount(Module1.logTargetList) >= 2 && Module1.GetListCount(Module1.logSourceList) >= 2);
        server.ClearDriverLogList();
        Assert.Equal(0, Module1.GetListCount(Module1.logTargetList));
        Assert.Equal(0, Module1.GetListCount(Module1.logSourceList));
    }
}
