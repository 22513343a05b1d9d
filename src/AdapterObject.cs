/*
 * Remotable view of one native adapter frame. Most methods copy m_pFrame into a local, check it
 * for null and forward to the matching Module1 call, or return a fixed default when it is null.
 * ServerAppObject.AddAdapterObject sets m_pFrame when it wraps a frame, and RemoveAdapterObject
 * nulls it before dropping the wrapper. Any call that arrives after removal therefore gets the
 * default instead of touching the frame. GetHover, IsLinkUp and CMShouldRuleBeRun ignore the frame
 * and always return null or 0.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using WLRemoting;

internal class AdapterObject : MarshalByRefObject, IAdapterObject
{
    /// <summary>
    /// Native frame this object wraps; null until ServerAppObject.AddAdapterObject assigns it and
    /// null again after RemoveAdapterObject.
    /// </summary>
    public unsafe AdapterFrame* m_pFrame;

    public unsafe AdapterObject()
    {
        m_pFrame = null;
    }

    public virtual Hover GetHover()
    {
        return null;
    }

    /// <summary>
    /// Always returns a new DriverFileProperty; Module1 fills it in only while a frame is attached,
    /// otherwise the caller gets the object in its default state.
    /// </summary>
    public virtual unsafe DriverFileProperty GetDriverFileProperty()
    {
        var driverFileProperty = new DriverFileProperty();
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.GetDriverFileProperty(pFrame, driverFileProperty);
        }
        return driverFileProperty;
    }

    /// <summary>
    /// Returns -1 when no frame is attached, a value outside the adapter types ServerAppObject maps
    /// to wrappers (2, 4, 5 and 8).
    /// </summary>
    public virtual unsafe int GetAdapterType()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.GetAdapterType(pFrame);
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
            return Module1.IsEthernetLinkUp(pFrame);
        }
        return 0;
    }

    public virtual unsafe int IsWirelessLinkUp()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.IsWirelessLinkUp(pFrame);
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
            // Passes the GcHandleSlot at byte offset 124 inside the frame to
            // Module1.GetHandleTarget and returns its result; with no frame a new default
            // CMCurrentPolicyInfo is returned instead.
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
            Module1.CMStartConnMgr(pFrame);
        }
    }

    public virtual unsafe void CMStopConnMgr()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.CMStopConnMgr(pFrame);
        }
    }

    public virtual unsafe void CMConfigurationChanged()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.CMConfigurationChanged(pFrame);
        }
    }

    public virtual unsafe void CMConnectCurrentRule(int bConnect)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.CMConnectCurrentRule(pFrame, bConnect);
        }
    }

    public virtual unsafe void CMSetConnectionTimer(int bSet, int bNotify)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.CMSetConnectionTimer(pFrame, bSet, bNotify);
        }
    }

    /// <summary>
    /// Reports 0 when no frame is attached, so a 0 result does not tell a detached adapter apart
    /// from one whose Module1 call returns 0.
    /// </summary>
    public virtual unsafe ulong CMGetConnectedTime()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.CMGetConnectedTime(pFrame);
        }
        return 0uL;
    }

    public virtual unsafe void CMRefreshUI(string[] pArrContainers)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            Module1.CMRefreshUI(pFrame, pArrContainers);
        }
    }

    public virtual unsafe string[] CMGetChangedContainers()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            // The container list is read from byte offset 132 of the frame; with no frame the
            // result is null, not an empty array, so callers must check for null.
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
            return Module1.CMShouldRuleBeRunOptions(pFrame);
        }
        return 0;
    }

    public virtual unsafe int CMShareConnect(ArrayList pConnectList, ArrayList pDisconnectList)
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.CMShareConnect(pFrame, pConnectList, pDisconnectList);
        }
        return 0;
    }

    public virtual unsafe int CMUIVisible()
    {
        AdapterFrame* pFrame = m_pFrame;
        if (pFrame != null)
        {
            return Module1.CMUIVisible(pFrame);
        }
        return 0;
    }
}
