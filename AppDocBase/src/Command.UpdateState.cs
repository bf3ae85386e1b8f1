/*
 * Keeps the application's result-status bits and the SCPI status report in step with measurement
 * status messages. A MEAS_RESULT_STATUS message sets or clears the level-over, signal-abnormal,
 * measuring and clear-display bits. A string message is status panel text, which adjusts the
 * signal-abnormal and wait-for-trigger state. The bits are stored back on the measurement control
 * and the original message object is forwarded to the view.
 */
using AppMainPlatform;
using AppLibBase;

namespace AppDocBase
{
	public class CommandUpdateState : BaseCommand
	{
		public CommandUpdateState(long ID) : base(ID)
		{
		}

		protected override ReturnStatus DoCommand(DocMsg msg)
		{
			// While OnReadReplayXml has measurement disabled, messages are dropped: no bit changes
			// and nothing reaches the view.
			if (m_AppDoc.MeasCtrl.Enabled == false)
			{
				return ReturnStatus.OK;
			}

			// -> APP_RESULT_STATUS型(このアプリ独自の条件ビットファイル)に変換しながら更新
			APP_RESULT_STATUS conditionBit = m_AppDoc.MeasCtrl.ResultStatus;		//条件ビットフィールドの値

			if (msg.Obj is MEAS_RESULT_STATUS)
			{
				MEAS_RESULT_STATUS MeasCond = (MEAS_RESULT_STATUS)msg.Obj;	// 測定で取得した値

				//レベルオーバーチェック
				if ((MeasCond & MEAS_RESULT_STATUS.Level_Over) == MEAS_RESULT_STATUS.Level_Over)
				{
					conditionBit |= APP_RESULT_STATUS.LEVEL_OVER_DETECT;
					ScpiStatusReport.Instance().UpdateCondLevelOver(true);
				}
				else
				{
					conditionBit &= ~APP_RESULT_STATUS.LEVEL_OVER_DETECT;
					ScpiStatusReport.Instance().UpdateCondLevelOver(false);
				}

				//シグナル異常チェック
				if ((MeasCond & MEAS_RESULT_STATUS.Signal_NG) == MEAS_RESULT_STATUS.Signal_NG)
				{
					conditionBit &= ~APP_RESULT_STATUS.NORMAL;
					conditionBit |= APP_RESULT_STATUS.SIGNAL_ABNORMAL;
					ScpiStatusReport.Instance().UpdateCondSignalAbnormal(true);
				}
				else
				{
					conditionBit &= ~APP_RESULT_STATUS.SIGNAL_ABNORMAL;
					ScpiStatusReport.Instance().UpdateCondSignalAbnormal(false);
				}

				//測定中
				if ((MeasCond & MEAS_RESULT_STATUS.Measuring) == MEAS_RESULT_STATUS.Measuring)
				{
					conditionBit &= ~APP_RESULT_STATUS.NORMAL;
					conditionBit |= APP_RESULT_STATUS.MEASURING;
				}
				else
				{
					conditionBit &= ~APP_RESULT_STATUS.MEASURING;
				}

				//画面クリア
				if ((MeasCond & MEAS_RESULT_STATUS.CLEAR) == MEAS_RESULT_STATUS.CLEAR)
				{
					conditionBit |= APP_RESULT_STATUS.CLEAR_DISPLAY;
				}
				else
				{
					conditionBit &= ~APP_RESULT_STATUS.CLEAR_DISPLAY;
				}
			}

			//ステータスパネル文字の更新もここで
			#region ステータスパネルメッセージ
			if (msg.Obj is string)
			{
				string text = (string)msg.Obj;
				APP_MEASURE_STATUS eMeasureStatus = (APP_MEASURE_STATUS)(int)DocParamControl.Instance().GetParamValue(101);
				if ((conditionBit & APP_RESULT_STATUS.SIGNAL_ABNORMAL) == APP_RESULT_STATUS.SIGNAL_ABNORMAL)
				{
					// エラー発生前の表示が残らないように
					conditionBit &= ~APP_RESULT_STATUS.SIGNAL_ABNORMAL;
					ScpiStatusReport.Instance().UpdateCondSignalAbnormal(false);
				}

				// Text is matched exactly. For "Trigger Wait.." and "Measuring" outside continuous
				// measurement (parameter 101), the method returns before storing bits or notifying
				// the view, though the signal-abnormal clear above has already reached the SCPI
				// report.
				if (text == "Trigger Wait..")
				{
					// 測定状態が連続測定でなければ表示しない
					if (eMeasureStatus != APP_MEASURE_STATUS.CONTINUOUS)
					{
						return ReturnStatus.OK;
					}

					ScpiStatusReport.Instance().UpdateCondWaitForTrigger(true);	// トリガー待ちへ移行
					ScpiStatusReport.Instance().IsTriggerd = true;
				}
				else if (text == "Measuring")
				{
					// 測定状態が連続測定でなければ表示しない
					if (eMeasureStatus != APP_MEASURE_STATUS.CONTINUOUS)
					{
						return ReturnStatus.OK;
					}

					// IsTriggerd pairs each wait-for-trigger entry with a single exit, so the
					// condition is cleared once, whichever of "Measuring" or empty text comes
					// first.
					if (ScpiStatusReport.Instance().IsTriggerd)
					{
						ScpiStatusReport.Instance().UpdateCondWaitForTrigger(false);	// トリガー待ちから遷移
						ScpiStatusReport.Instance().IsTriggerd = false;
					}
				}
				else if (text == string.Empty)
				{
					// Empty text clears NORMAL without checking the measurement status.
					conditionBit &= ~APP_RESULT_STATUS.NORMAL;

					if (ScpiStatusReport.Instance().IsTriggerd)
					{
						// 終了させる
						ScpiStatusReport.Instance().UpdateCondWaitForTrigger(false);	// トリガー待ちから遷移
						ScpiStatusReport.Instance().IsTriggerd = false;
					}
				}
			}
			#endregion

			m_AppDoc.MeasCtrl.ResultStatus = conditionBit;	//更新

			ViewMsg vMsg = new ViewMsg();
			vMsg.SaViewMsgType = (ViewMsgType)AppViewMsgType.AV_UPDATE_STATUS;
			vMsg.Obj = msg.Obj;
			m_Platform.SendToView(vMsg);

			return ReturnStatus.OK;
		}
	}
}
