using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;

internal partial class Module1
{
    internal static string ipcPortName = "WLServer";
    internal static unsafe ServerApp* theApp;

    // mono WLServer.exe [--port NAME] [--adapters FILE] [--registry FOLDER]
    internal static unsafe int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") ipcPortName = args[i + 1];
            else if (args[i] == "--adapters") adaptersFile = args[i + 1];
            else if (args[i] == "--registry") registryFolder = args[i + 1];
        }
        theApp = (ServerApp*)@new((uint)sizeof(ServerApp));
        return AfxWinMain((CWinApp*)theApp, &InitInstance);
    }

    // The main frame and its window, the adapters' frames and remoting objects, then the remoting channel.
    internal static unsafe int InitInstance(CWinApp* app)
    {
        LifetimeServices.LeaseTime = TimeSpan.Zero;
        var frame = (CMainFrame*)CreateMainFrame();
        CreateWnd((CWnd*)frame, GetMainFrameMessageMap(frame));
        SetMainWindow(frame);
        CreateAdapterFrames(frame);
        ChannelServices.RegisterChannel(new IpcChannel(ipcPortName), false);
        RemotingConfiguration.RegisterWellKnownServiceType(typeof(ServerAppObject), "ServerAppObject", WellKnownObjectMode.Singleton);
        fixed (char* text = "WLServer: serving at ipc://" + ipcPortName + "/ServerAppObject") LogDbgC(text);
        return 1;
    }

    // LogDbgC: the line goes to the console and into the app log, under the app-log event.
    internal static unsafe void AppendAppLog(char* inStr)
    {
        Console.WriteLine(new string(inStr));
        WaitForSignal();
        AddToList((StringPtrList*)appLogList, AssignString(ConstructString((ATL.NativePointerHolder*)@new(4u)), inStr));
        int length = GetStringLength((CSimpleString*)appLogText), count = wcslen(inStr);
        char* text = GetBuffer((CSimpleString*)appLogText, length + count + 1);
        memmove(text + length, inStr, (uint)count * 2u);
        text[length + count] = '\n';
        ReleaseBuffer((CSimpleString*)appLogText, length + count + 1);
        SignalEvent();
    }
}
