/*
 * Adapts the IView calls onto OsaView.MainView: Build creates the view around the event
 * collection. The other methods cast the object to BaseView and forward the call. They return the
 * forwarded result, or true when the object is null.
 */
using System.Collections.Generic;
using AppMainPlatform;

public class ViewInterface : IView
{
    public ViewInterface()
    {
    }

    public object Build(EventCollection events)
    {
        OsaView.MainView v = new OsaView.MainView(events);
        return v;
    }

    public bool SetPlatform(object obj, Platform platform)
    {
        bool ret = true;
        // A null object counts as success, while an object that is not a BaseView throws
        // InvalidCastException on the cast.
        if (null != obj)
        {
            ret = ((BaseView)obj).SetPlatform(platform);
        }
        return (ret);
    }

    public bool Attach(object obj)
    {
        bool ret = true;
        if (null != obj)
        {
            ret = ((BaseView)obj).Attach();
        }
        return (ret);
    }

    public bool Remove(object obj)
    {
        bool ret = true;
        if (null != obj)
        {
            ret = ((BaseView)obj).Remove();
        }
        return (ret);
    }

    public bool SendCommand(object obj, ViewMsg msg)
    {
        bool ret = true;
        if (null != obj)
        {
            ret = ((BaseView)obj).MessageInfterface(msg);
        }
        return (ret);
    }

}
