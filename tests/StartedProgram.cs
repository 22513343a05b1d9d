using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using WLRemoting;
using Xunit;

// The program started once for the tests, from its own Main, with the tests' adapters file and port name.
public sealed class StartedProgram
{
    public static readonly string Port = "WLServerTests" + System.Diagnostics.Process.GetCurrentProcess().Id;
    public readonly string RegistryFolder = Path.Combine(Path.GetTempPath(), Port + ".registry");
    public readonly IServerAppObject Server;

    public StartedProgram()
    {
        string adapters = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.ini");
        new Thread(() => Module1.Main(new[] { "--port", Port, "--adapters", adapters, "--registry", RegistryFolder })) { IsBackground = true }.Start();
        Server = Connect(Port);
    }

    public static IServerAppObject Connect(string port)
    {
        var server = (IServerAppObject)Activator.GetObject(typeof(IServerAppObject), "ipc://" + port + "/ServerAppObject");
        for (int i = 0; ; i++)
        {
            try
            {
                server.GetAdapterObjects();
                return server;
            }
            catch (Exception) when (i < 100)
            {
                Thread.Sleep(150);
            }
        }
    }

    // The program in a process of its own, on this registry folder; stopped when disposed.
    public System.Diagnostics.Process StartInOwnProcess(string port, string adapters)
    {
        var start = new System.Diagnostics.ProcessStartInfo("mono", "WLServer.exe --port " + port + " --adapters " + adapters + " --registry " + RegistryFolder) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false };
        return System.Diagnostics.Process.Start(start);
    }

    public static void Eventually(Func<bool> condition)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < 100, "not within 15 s");
            Thread.Sleep(150);
        }
    }

    public T Adapter<T>(int type) => Server.GetAdapterObjects().Cast<IAdapterObject>().Where(a => a.GetAdapterType() == type).Cast<T>().First();
}

[CollectionDefinition("started program")]
public class StartedProgramCollection : ICollectionFixture<StartedProgram> { }
