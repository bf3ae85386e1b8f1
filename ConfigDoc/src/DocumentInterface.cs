// DocumentInterface.cs

using System;

#region DocumentInterface

/// <summary>
/// DocumentInterface
/// </summary>
public class DocumentInterface : AppMainPlatform.IDocument
{
    #region コンストラクタ/デストラクタ
    /// <summary>
    /// DocumentInterface
    /// </summary>
    public DocumentInterface()
    {
    }
    #endregion

    #region ドキュメントの生成
    /// <summary>
    /// ドキュメントの生成
    /// </summary>
    /// <returns>生成したドキュメントクラスのインスタンス</returns>
    public Object Build()
    {
        // Acts as the platform's document adapter. Build creates a new ConfigDoc.ConfigurationDoc,
        // and the caller hands that instance back as an Object to the other methods. Those methods
        // cast it to AppMainPlatform.BaseDocument and forward platform setup, messages, common
        // parameters and AppMgr notifications to it. A null object is skipped and reported as
        // success.
        ConfigDoc.ConfigurationDoc acq = new ConfigDoc.ConfigurationDoc();
        return acq;
    }
    #endregion

    #region プラットフォームのセット
    /// <summary>
    /// プラットフォームのセット
    /// </summary>
    /// <param name="obj">文書のインスタンス</param>
    /// <param name="platform">プラットフォームのインスタンス</param>
    /// <returns>true成功/false失敗</returns>
    public bool SetPlatform(Object obj, AppMainPlatform.Platform platform)
    {
        // Forwards to SetPlatformImpl, which holds the null check and the cast.
        return this.SetPlatformImpl(obj, platform);
    }

    /// <summary>
    /// プラットフォームのセット
    /// </summary>
    /// <param name="obj">文書のインスタンス</param>
    /// <param name="platform">プラットフォームのインスタンス</param>
    /// <returns>true成功/false失敗</returns>
    protected bool SetPlatformImpl(Object obj, AppMainPlatform.Platform platform)
    {
        // Starts as true so that a null document counts as success; only a non-null document's own
        // SetPlatform result can make it false.
        bool retVal = true;
        if (null != obj)
        {
            // obj must be a BaseDocument or derive from it; any other type throws
            // InvalidCastException here instead of returning false.
            retVal = ((AppMainPlatform.BaseDocument)obj).SetPlatform(platform);
        }

        return retVal;
    }
    #endregion

    #region メッセージの送信
    /// <summary>
    /// メッセージの送信
    /// </summary>
    /// <param name="obj">文書のインスタンス</param>
    /// <param name="msg">メッセージ</param>
    /// <returns>ReturnStatus</returns>
    public AppMainPlatform.ReturnStatus SendCommand(Object obj, AppMainPlatform.DocMsg msg)
    {
        return this.SendCommandImpl(obj, msg);
    }

    /// <summary>
    /// メッセージの送信
    /// </summary>
    /// <param name="obj">文書のインスタンス</param>
    /// <param name="msg">メッセージ</param>
    /// <returns>ReturnStatus</returns>
    protected AppMainPlatform.ReturnStatus SendCommandImpl(Object obj, AppMainPlatform.DocMsg msg)
    {
        // Defaults to NoError, so a null obj sends no message and still reports no error to the
        // caller.
        AppMainPlatform.ReturnStatus retVal = AppMainPlatform.ReturnStatus.NoError;
        if (null != obj)
        {
            retVal = ((AppMainPlatform.BaseDocument)obj).SendMessageToDocument(msg);
        }

        return retVal;
    }
    #endregion

    #region 共通パラメータのセット
    /// <summary>
    /// 共通パラメータのセット
    /// </summary>
    /// <param name="obj">文書のインスタンス</param>
    /// <param name="paramArray">パラメータ配列</param>
    public void SetCommonParameter(Object obj, AppMainPlatform.ParamBase[] paramArray)
    {
        this.SetCommonParameterImpl(obj, paramArray);
    }

    /// <summary>
    /// 共通パラメータのセット
    /// </summary>
    /// <param name="obj">文書のインスタンス</param>
    /// <param name="paramArray">パラメータ配列</param>
    protected void SetCommonParameterImpl(Object obj, AppMainPlatform.ParamBase[] paramArray)
    {
        // With a null obj the parameter array is ignored, and the caller is not told, since this
        // method returns nothing.
        if (null != obj)
        {
            ((AppMainPlatform.BaseDocument)obj).SetCommonParameter(paramArray);
        }
    }
    #endregion

    #region AppMgr通知
    /// <summary>
    /// AppMgr通知
    /// </summary>
    /// <param name="obj">文書のインスタンス</param>
    /// <param name="msg">メッセージ</param>
    /// <returns>ReturnStatus</returns>
    public AppMainPlatform.ReturnStatus NotifyAppMgr(Object obj, AppMainPlatform.DocMsg msg)
    {
        // Uses the same null rule as SendCommandImpl but calls OnNotifyAppMgr directly, without a
        // protected helper.
        AppMainPlatform.ReturnStatus retVal = AppMainPlatform.ReturnStatus.NoError;
        if (null != obj)
        {
            retVal = ((AppMainPlatform.BaseDocument)obj).OnNotifyAppMgr(msg);
        }

        return retVal;
    }
    #endregion
}
#endregion
