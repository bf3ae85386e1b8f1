using System;
namespace AppMainPlatform
{
    public partial class MenuOSARecall2
{
	/// <summary>
	/// Recalls the current application from the given file: a notice is shown while the document
	/// loads it (SYS_LOAD_PARAM), as in MenuRecall2.
	/// </summary>
	protected virtual bool OnRecallCurrent(string filePath)
	{
		bool result = false;
		MessageInfo infoMessage = new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.Recall_Doing));
		MsgNotice noticeMessage = new MsgNotice(SaPlatform, m_Events, infoMessage, SaPlatform);
		// This runs on the recall thread, so the notice is shown through Invoke.
		SaPlatform.Invoke(new DisplayMessageHandler(SaPlatform.DisplayMessage), noticeMessage);
		ErrorControlCommon.ThreadDistanceSleep(Environment.TickCount, 1000);

		DocMsg docMsg = new DocMsg();
		docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
		docMsg.Type = DocMsgType.SYS_LOAD_PARAM;
		docMsg.ID = 1;
		docMsg.Obj = filePath;
		ReturnStatus status = SaPlatform.Active.pDocIF.NotifyAppMgr(SaPlatform.Active.pDocument, docMsg);
		if (ReturnStatus.NORMAL == status)
		{
			result = true;
		}
		else
		{
			docMsg = new DocMsg();
			docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			docMsg.Type = DocMsgType.CTRL_PLATFORM_CMD;
			docMsg.ID = 3;
			SaPlatform.SendToDocument(docMsg);
		}
		if (SaPlatform.CurrentMsg == noticeMessage)
		{
			SaPlatform.CurrentMsg.Close();
		}
		SaPlatform.RaiseAppEnableChangeEvent(true);
		if (ReturnStatus.NORMAL == status)
		{
			ErrorControlCommon.SendMessage(ErrorCode.Recall_Completed);
		}
		return result;
	}
}
}
