/*
 * An IView adapter that creates a ConfigurationView and forwards platform, attach, remove and
 * command calls to the object passed in, cast to BaseView. Each forwarding method returns true for
 * a null object and otherwise returns the view's own result. An object that is not a BaseView
 * makes the cast throw InvalidCastException.
 */
using System.Collections.Generic;
using AppMainPlatform;

public class ViewInterface : IView
{
    public ViewInterface()
    {
    }

    //-------
    // Build
    //-------
    public object Build(EventCollection events)
    {
        // Returned as object; callers hand this same instance back to the other methods here.
        return (object)(new ConfigView.ConfigurationView(events));
    }

    //--------------
    // SetPlatform
    //--------------
    public bool SetPlatform(object obj, Platform platform)
    {
        bool bRet = true;

        if (obj != null){
            bRet = ((BaseView)obj).SetPlatform(platform);
        }

        return bRet;
    }

    //--------
    // Attach
    //--------
    public bool Attach(object obj)
    {
        bool bRet = true;

        if (obj != null){
            bRet = ((BaseView)obj).Attach();
        }

        return bRet;
    }

    //--------
    // Remove
    //--------
    public bool Remove(object obj)
    {
        bool bRet = true;

        if (obj != null){
            bRet = ((BaseView)obj).Remove();
        }

        return bRet;
    }

    //--------------
    // SendCommand
    //--------------
    public bool SendCommand(object obj, ViewMsg msg)
    {
        bool bRet = true;

        if (obj != null){
            // Commands are delivered through the view's MessageInfterface method.
            bRet = ((BaseView)obj).MessageInfterface(msg);
        }

        return bRet;
    }
}
