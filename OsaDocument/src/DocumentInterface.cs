// DocumentInterface.cs

using System;

/// <summary>
/// Entry point of OsaDocument.dll: the platform's MainForm loads this assembly by path and builds
/// the global "DocumentInterface" (the same contract as 011 ConfigDoc's).
/// </summary>
public class DocumentInterface : AppMainPlatform.IDocument
{
    /// <summary>ドキュメントの生成</summary>
    public Object Build()
    {
        return new OsaDocument.OsaDoc();
    }

    /// <summary>プラットフォームのセット</summary>
    public bool SetPlatform(Object obj, AppMainPlatform.Platform platform)
    {
        return (null == obj) || ((AppMainPlatform.BaseDocument)obj).SetPlatform(platform);
    }

    /// <summary>メッセージの送信</summary>
    public AppMainPlatform.ReturnStatus SendCommand(Object obj, AppMainPlatform.DocMsg msg)
    {
        return (null == obj) ? AppMainPlatform.ReturnStatus.NoError : ((AppMainPlatform.BaseDocument)obj).SendMessageToDocument(msg);
    }

    /// <summary>共通パラメータのセット</summary>
    public void SetCommonParameter(Object obj, AppMainPlatform.ParamBase[] paramArray)
    {
        if (null != obj)
        {
            ((AppMainPlatform.BaseDocument)obj).SetCommonParameter(paramArray);
        }
    }

    /// <summary>AppMgr通知</summary>
    public AppMainPlatform.ReturnStatus NotifyAppMgr(Object obj, AppMainPlatform.DocMsg msg)
    {
        return (null == obj) ? AppMainPlatform.ReturnStatus.NoError : ((AppMainPlatform.BaseDocument)obj).OnNotifyAppMgr(msg);
    }
}
