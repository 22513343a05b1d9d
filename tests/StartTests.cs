using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using WLRemoting;
using Xunit;

[Collection("started program")]
public class StartTests
{
    private readonly StartedProgram program;

    public StartTests(StartedProgram program) => this.program = program;

    [Fact]
    public void ServesOneRemotingObjectPerAdapterWithItsTypeAndInterface()
    {
        var adapters = program.Server.GetAdapterObjects();
        Assert.Equal(new[] { 2, 4, 4, 5, 8 }, adapters.Cast<IAdapterObject>().Select(a => a.GetAdapterType()));
        Assert.True(adapters[0] is IEthAdapterObject);
        Assert.True(adapters[1] is IWlAdapterObject);
        Assert.False(adapters[1] is IEthAdapterObject);
        Assert.True(adapters[3] is IWWanAdapterObject);
    }

    [Fact]
    public void LeavesOutMalformedAndUnknownEntriesWhenStartedInItsOwnProcess()
    {
        string file = Path.GetTempFileName(), port = StartedProgram.Port + "b";
        File.WriteAllText(file, "[adapter]\ntype = 2\n[adapter]\ntype = wireless\n[adapter]\nname = No type\n[adapter]\ntype = 3\n[adapter]\nno value here\ntype = 5\n");
        using (Process process = program.StartInOwnProcess(port, file))
        {
            try
            {
                var adapters = StartedProgram.Connect(port).GetAdapterObjects();
                Assert.Equal(new[] { 2, 5 }, adapters.Cast<IAdapterObject>().Select(a => a.GetAdapterType()));
            }
            finally
            {
                process.Kill();
            }
        }
    }
}
