using System;
using System.Collections;
using System.Runtime.Remoting;
using WLRemoting;

internal class AdapterObject : MarshalByRefObject, IAdapterObject
{
    public unsafe AdapterFrame* m_pFrame;

    public unsafe AdapterObject()
    {
        m_pFrame = null;
    }

    public virtual Hover GetHover()
    {
        return null;
    }

    public virtual unsafe DriverFileProperty GetDriverFileProperty()
    {
        var driverFileProperty = new DriverFileProperty();
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.oil(pFrame, driverFileProperty);
        }
        return driverFileProperty;
    }

    public virtual unsafe int GetAdapterType()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.oij(pFrame);
        }
        return -1;
    }

    public virtual int IsLinkUp()
    {
        return 0;
    }

    public virtual unsafe int IsEthernetLinkUp()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.oim(pFrame);
        }
        return 0;
    }

    public virtual unsafe int IsWirelessLinkUp()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.oin(pFrame);
        }
        return 0;
    }

    public virtual unsafe void CMInitialized(int bInitialized)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.NotifyInitialized(pFrame, bInitialized);
        }
    }

    public virtual unsafe void CMPolicyChange(int iChange)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.NotifyChange(pFrame, iChange);
        }
    }

    public virtual unsafe CMCurrentPolicyInfo CMGetCurrentPolicyInfo()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.GetHandleTarget((GcHandleSlot*)((byte*)pFrame + 124));
        }
        return new CMCurrentPolicyInfo();
    }

    public virtual unsafe void CMSetCurrentPolicyInfo(CMCurrentPolicyInfo pInfo)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.SetPolicyInfo(pFrame, pInfo);
        }
    }

    public virtual unsafe void CMStartConnMgr()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.oiv(pFrame);
        }
    }

    public virtual unsafe void CMStopConnMgr()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.oiw(pFrame);
        }
    }

    public virtual unsafe void CMConfigurationChanged()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.oix(pFrame);
        }
    }

    public virtual unsafe void CMConnectCurrentRule(int bConnect)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.oiy(pFrame, bConnect);
        }
    }

    public virtual unsafe void CMSetConnectionTimer(int bSet, int bNotify)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.oiz(pFrame, bSet, bNotify);
        }
    }

    public virtual unsafe ulong CMGetConnectedTime()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.oja(pFrame);
        }
        return 0uL;
    }

    public virtual unsafe void CMRefreshUI(string[] pArrContainers)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.ojb(pFrame, pArrContainers);
        }
    }

    public virtual unsafe string[] CMGetChangedContainers()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.GetStringHandleTarget((ContainerListBlock*)((byte*)pFrame + 132));
        }
        return null;
    }

    public virtual int CMShouldRuleBeRun()
    {
        return 0;
    }

    public virtual unsafe int CMShouldRuleBeRunOptions()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.ojc(pFrame);
        }
        return 0;
    }

    public virtual unsafe int CMShareConnect(ArrayList pConnectList, ArrayList pDisconnectList)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.ojg(pFrame, pConnectList, pDisconnectList);
        }
        return 0;
    }

    public virtual unsafe int CMUIVisible()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.ojd(pFrame);
        }
        return 0;
    }
}
