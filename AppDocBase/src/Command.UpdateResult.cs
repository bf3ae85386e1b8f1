/*
 * Reads result data from the measurement control for the processing type carried in the message
 * and, when any is returned, forwards it to the view as AV_UPDATE_RESULTDATA; it always returns
 * OK.
 */
using AppMainPlatform;
using AppLibBase;

namespace AppDocBase
{
	/// <summary>
	/// 結果とその状態を反映するためのコマンド
	/// </summary>
	public class CommandUpdateResult : BaseCommand
	{
		public CommandUpdateResult(long ID) : base(ID)
		{
		}

		protected override ReturnStatus DoCommand(DocMsg msg)
		{
			object oResult = null;
			m_AppDoc.MeasCtrl.ReadResultData(ref oResult, (MEAS_READ_PROC_TYPE)msg.Obj);

			if (oResult != null)
			{
				ViewMsg vMsg = new ViewMsg();
				vMsg.SaViewMsgType = (ViewMsgType)AppViewMsgType.AV_UPDATE_RESULTDATA;
				vMsg.Obj = oResult;
				m_Platform.SendToView(vMsg);
			}

			return ReturnStatus.OK;
		}
	}
}
