/*
 * Remotable front end for the native CMainFrame held in m_pMainWnd and the adapters. Instance
 * methods forward to Module1 with that pointer, or read int fields at fixed byte offsets inside
 * it. The static methods keep one shared list of AdapterObject wrappers in step with native
 * adapter frames. CreateAdapterObjectList must run before the others.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using WLRemoting;

internal class ServerAppObject : MarshalByRefObject, IServerAppObject
{
    /// <summary>
    /// Shared by every instance; of the instance methods only CMShareDisconnect and
    /// RuleEditInProgress check it for null.
    /// </summary>
    public static unsafe CMainFrame* m_pMainWnd;

    private static ArrayList m_pAdapterObjectList;

    public ServerAppObject()
    {
    }

    public virtual void ClearAppLogList()
    {
        Module1.DisposeAllEntries();
    }

    public virtual void ClearDriverLogList()
    {
        Module1.ReleaseLogBuffers();
    }

    public virtual ArrayList GetAdapterObjects()
    {
        return m_pAdapterObjectList;
    }

    public virtual unsafe int IsCurrentUserAnAdmin()
    {
        // Reads the int at byte offset 304 of the main frame; IsCurrentUserAdminSet reads the one
        // at 308.
        return *(int*)((byte*)m_pMainWnd + 304);
    }

    public virtual unsafe int IsCurrentUserAdminSet()
    {
        return *(int*)((byte*)m_pMainWnd + 308);
    }

    public virtual unsafe void MWNCPNamespace(int bAdd)
    {
        // Posts message 33805 to the window handle stored at byte offset 32 of the main frame,
        // with bAdd as lParam.
        Module1.PostMessageW(*(int*)((byte*)m_pMainWnd + 32), 33805u, 0u, bAdd);
    }

    public virtual unsafe int DoesMWNCPNamespaceExist()
    {
        return Module1.DoesMWNCPNamespaceExist(m_pMainWnd);
    }

    public virtual unsafe int SetTrayIconVisible(int bVisib)
    {
        return Module1.SetTrayIconVisible(m_pMainWnd, bVisib);
    }

    public virtual unsafe CMOptionsInfo GetCMOptions()
    {
        return Module1.GetCMOptions(m_pMainWnd);
    }

    public virtual unsafe void SetCMOptions(CMOptionsInfo pOptions)
    {
        Module1.SetCMOptions(m_pMainWnd, pOptions);
    }

    public virtual unsafe int CMShareDisconnect(string pstrAdapterName, ArrayList pDisconnectList)
    {
        if (m_pMainWnd != null)
        {
            // Allocates a 4-byte native block, the size of NativePointerHolder, and constructs the
            // adapter name string in it.
            var adapterNameBuffer = (ATL.NativePointerHolder*)Module1.@new(4u);
            var constructed = false;
            ATL.NativePointerHolder* adapterName;
            try
            {
                if (adapterNameBuffer != null)
                {
                    adapterName = Module1.ConstructString(adapterNameBuffer, pstrAdapterName);
                    constructed = true;
                }
                else
                {
                    adapterName = null;
                    constructed = true;
                }
            }
            finally
            {
                // Frees the raw block only if ConstructString threw; otherwise the pointer, null
                // when allocation failed, goes to Module1.CMShareDisconnect.
                if (!constructed)
                {
                    Module1.delete(adapterNameBuffer);
                }
            }
            return Module1.CMShareDisconnect(m_pMainWnd, adapterName, pDisconnectList);
        }
        return 0;
    }

    public virtual unsafe void RuleEditInProgress(int bIncrement)
    {
        if (m_pMainWnd != null)
        {
            Module1.RuleEditInProgress(m_pMainWnd, bIncrement);
        }
    }

    public static void CreateAdapterObjectList()
    {
        m_pAdapterObjectList = new ArrayList();
    }

    public static unsafe void RemoveAdapterObject(AdapterFrame* pFrame)
    {
        AdapterObject adapterObject;
        var i = 0;
        // Linear search by frame pointer; if no wrapper matches, the method returns and the list
        // is unchanged.
        if (0 < m_pAdapterObjectList.Count)
        {
            while (true)
            {
                adapterObject = (AdapterObject)m_pAdapterObjectList[i];
                if (adapterObject.m_pFrame == pFrame)
                {
                    break;
                }
                i++;
                if (i >= m_pAdapterObjectList.Count)
                {
                    return;
                }
            }
            // Frame fields are nulled before removal so later calls on the wrapper get
            // AdapterObject's defaults.
            adapterObject.m_pFrame = null;
            // Same type mapping as AddAdapterObject; types with no case only lose the base
            // m_pFrame.
            switch ((uint)(Module1.GetAdapterType(pFrame) - 2))
            {
                case 0u:
                    (adapterObject as EthAdapterObject).m_pEthFrame = null;
                    break;
                case 2u:
                    (adapterObject as WlAdapterObject).m_pWlFrame = null;
                    break;
                case 3u:
                    (adapterObject as WWanAdapterObject).m_pWWanFrame = null;
                    break;
                case 6u:
                    (adapterObject as VirtualWlAdapterObject).m_pVirtualWlFrame = null;
                    break;
            }
            m_pAdapterObjectList.RemoveAt(i);
        }
    }

    public static unsafe void AddAdapterObject(AdapterFrame* pFrame)
    {
        AdapterObject adapterObject;
        // Subtracting 2 and casting to uint turns types below 2, including -1, into large values
        // that reach default. Example: type 4 gives 2u and a WlAdapterObject; any unmapped type is
        // not added.
        switch ((uint)(Module1.GetAdapterType(pFrame) - 2))
        {
            case 0u:
                adapterObject = new EthAdapterObject { m_pEthFrame = (EthAdapterFrame*)pFrame };
                break;
            case 2u:
                adapterObject = new WlAdapterObject { m_pWlFrame = (WlAdapterFrame*)pFrame };
                break;
            case 3u:
                adapterObject = new WWanAdapterObject { m_pWWanFrame = (WWanAdapterFrame*)pFrame };
                break;
            case 6u:
                adapterObject = new VirtualWlAdapterObject { m_pVirtualWlFrame = (VirtualWlAdapterFrame*)pFrame };
                break;
            default:
                return;
        }
        adapterObject.m_pFrame = pFrame;
        m_pAdapterObjectList.Add(adapterObject);
    }

    public static void RemoveAllAdapterObjects()
    {
        if (m_pAdapterObjectList.Count > 0)
        {
            m_pAdapterObjectList.RemoveRange(0, m_pAdapterObjectList.Count);
        }
    }
}
