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
    public readonly string RegistryFolder = Path.Combine(Path.GetTempPath(), Port);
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

    public T Adapter<T>(int type) => Server.GetAdapterObjects().Cast<IAdapterObject>().Where(a => a.GetAdapterType() == type).Cast<T>().First();
}

[CollectionDefinition("started program")]
public class StartedProgramCollection : ICollectionFixture<StartedProgram> { }
