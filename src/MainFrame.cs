using ATL;

internal partial class Module1
{
    private static int mainFrameMap;

    internal static unsafe CMainFrame* osj(CMainFrame* a)
    {
        ResetVector(&a->m_vecFrames);
        a->m_bIsUserAnAdmin = IsUserAnAdmin();
        a->m_bIsUserAdminSet = 1;
        return a;
    }

    internal static unsafe AFX_MSGMAP* osi() => AfxMessageMap(ref mainFrameMap, null);

    // One frame, kept in the frame vector, and one remoting object per adapter of a kind the program serves.
    internal static unsafe void CreateAdapterFrames(CMainFrame* a)
    {
        for (int i = 0; ; i++)
        {
            var adapter = (AdapterBase*)@new((uint)sizeof(VirtualWlAdapter));
            var name = uvs((NativePointerHolder*)((byte*)adapter + 8));
            int handle = GetAdapterEntry(i, &adapter->m_irType, name, (_GUID*)((byte*)adapter + 12));
            AdapterFrame* frame = handle != 0 ? CreateAdapterFrame(adapter, handle) : null;
            if (frame == null)
            {
                uvt(name);
                delete(adapter);
                if (handle == 0) return;
                continue;
            }
            PushBackFrame(&a->m_vecFrames, &frame);
            ServerAppObject.AddAdapterObject(frame);
            fixed (char* text = "adapter " + adapter->m_irType + ": " + new string(GetStringBuffer((StringBase*)name))) LogDbgC(text);
        }
    }
}
