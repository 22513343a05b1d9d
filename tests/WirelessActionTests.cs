using System;
using System.Collections;
using System.Linq;
using WLRemoting;
using Xunit;

[Collection("started program")]
public class WirelessActionTests
{
    private readonly IWlAdapterObject wireless, second;

    public WirelessActionTests(StartedProgram program)
    {
        wireless = (IWlAdapterObject)program.Server.GetAdapterObjects()[1];
        second = (IWlAdapterObject)program.Server.GetAdapterObjects()[2];
    }

    [Fact]
    public void TurnsTheRadioOffAndOnAndScansOnlyWhileItIsOn()
    {
        Assert.Equal(1u, second.SetRadioState(0, 0));
        StartedProgram.Eventually(() => second.IsRadioEnabled() == 0);
        Assert.Equal(21u, second.Scan());
        Assert.Equal(0, second.IsWirelessLinkUp());
        second.SetRadioState(1, 0);
        StartedProgram.Eventually(() => second.IsRadioEnabled() == 1);
        Assert.Equal(0u, second.Scan());
    }

    [Fact]
    public void TurnsTheRadioOffForTheLomOnlyWhereLomIsEnabled()
    {
        second.SetRadioState(0, 1);
        wireless.SetRadioState(1, 1);
        StartedProgram.Eventually(() => wireless.IsRadioChangeLOM() == 1);
        Assert.Equal(new[] { 1, 0 }, new[] { second.IsRadioEnabled(), second.IsRadioChangeLOM() });
        wireless.SetRadioState(1, 0);
        StartedProgram.Eventually(() => wireless.IsRadioChangeLOM() == 0);
    }

    [Fact]
    public void SetsTheInterferenceScansAutomaticMode()
    {
        Assert.Equal(1, wireless.RFIDSetMode(1));
        StartedProgram.Eventually(() => wireless.GetRFIDScanResults().bAutoMode == 1);
        wireless.RFIDSetMode(0);
        StartedProgram.Eventually(() => wireless.GetRFIDScanResults().bAutoMode == 0);
    }

    [Fact]
    public void ScansOnlyWhileTheInterfaceIsUp()
    {
        Assert.Equal(1, second.Down());
        Assert.Equal(21u, second.Scan());
        Assert.Equal(1, second.Up());
        Assert.Equal(0u, second.Scan());
    }

    [Fact]
    public void SetsABandOfItsListOnly()
    {
        Assert.Equal(1, wireless.SetBand(2));
        Assert.Equal(2, wireless.GetBand());
        Assert.Equal(0, wireless.SetBand(3));
        Assert.Equal(1, wireless.SetBand(0));
        Assert.Equal(0, wireless.GetBand());
    }

    [Fact]
    public void SetsThePowerAndScanSettings()
    {
        Assert.Equal(new[] { 1, 1, 1 }, new[] { second.SetPowerManagementMode(1), second.SetScanSuppress(1), second.SetMinPowerConsumption(0) });
        Assert.Equal(new[] { 1, 1, 0 }, new[] { second.GetPowerManagementMode(), second.GetScanSuppress(), second.GetMinPowerConsumption() });
    }

    [Fact]
    public void SetsAnOidThatAQueryReadsBack()
    {
        Assert.Equal(0u, wireless.SetOidDWORD(0xFF000001, 7));
        Assert.Equal(7, BitConverter.ToInt32(wireless.QueryOid(0xFF000001, 4).data, 0));
    }

    [Fact]
    public void TransmitsAnIhvControlRequestToTheDriver()
    {
        var request = new byte[12];
        new[] { 0xFF000002u, 1u, 9u }.Select(BitConverter.GetBytes).SelectMany(b => b).ToArray().CopyTo(request, 0);
        Assert.Equal(0u, wireless.IHVCtrlTransmit(new S64CtrlData { controlType = 0, data = request }));
        Assert.Equal(9, BitConverter.ToInt32(wireless.QueryOid(0xFF000002, 4).data, 0));
    }

    [Fact]
    public void RunsTheDriversDiagnosticTests()
    {
        Assert.Equal(5u, wireless.RunDiagnosticTest(2));
        Assert.Equal(87u, wireless.RunDiagnosticTest(3));
    }

    [Fact]
    public void DisconnectsFromTheAccessPoint()
    {
        Assert.Equal(1, second.Disconnect());
        Assert.Equal(0, second.IsWirelessLinkUp());
        Assert.Null(second.GetAPMacAddress().address);
    }

    [Fact]
    public void ChangesToAChannelOfTheValidListOnly()
    {
        Assert.Equal(1, second.RFChangeChannel(11));
        Assert.Equal(11, second.GetChannels().controlChannel);
        Assert.Equal(0, second.RFChangeChannel(36));
        Assert.Equal(0, wireless.RFChangeChannel(14));
    }

    [Fact]
    public void ScanFindsTheNetworksInRange()
    {
        Assert.Equal(0u, wireless.Scan());
        var networks = wireless.GetScanResults().Cast<AvailNet>().ToList();
        Assert.Equal(new[] { "HomeNet", "HomeNet", "CoffeeShop", "Office5G" }, networks.Select(n => n.ssid));
        AvailNet second = networks[1];
        Assert.Equal(new object[] { 11, -75, 36, 1 }, new object[] { second.channel, second.rssi, second.signalStrength, second.bSecured });
        Assert.Equal(new byte[] { 0x00, 0x14, 0xbf, 0xaa, 0xbb, 0x02 }, second.bssid);
    }

    [Fact]
    public void CustomScansFindTheNetworksOfTheChannelAsked()
    {
        Assert.Equal(0u, wireless.CustomScanChannel(11, 40));
        Assert.Equal(new[] { "HomeNet", "CoffeeShop" }, wireless.GetCustomScanResults().Cast<AvailNet>().Select(n => n.ssid));
        Assert.Equal(8 + 2 * 360, wireless.GetWlCustomScanResults().bufSize);
        Assert.Equal(0u, wireless.CustomScan());
        Assert.Equal(4, wireless.GetCustomScanResults().Count);
        Assert.Equal(0u, wireless.CustomPassiveScan());
        Assert.Equal(4, wireless.GetCustomScanResults().Count);
    }

    [Fact]
    public void StartsAndAbortsTheInterferenceScan()
    {
        Assert.Equal(1, wireless.RFIDScan());
        Assert.Equal(1, wireless.GetRFIDScanResults().bScanning);
        Assert.Equal(1, wireless.RFIDAbortScan());
        Assert.Equal(0, wireless.GetRFIDScanResults().bScanning);
        Assert.Equal(0, second.RFIDScan());
    }
}
