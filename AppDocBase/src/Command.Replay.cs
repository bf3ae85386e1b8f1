/*
 * Handles the replay commands: selecting a recorded file (ID 118) puts the document into replay
 * mode, and stopping it (ID 119) returns the document to normal. Selecting builds the .xml and
 * .dgz paths, then reads and checks the XML. It can save the current parameters and restore the
 * recorded conditions, then stops measurement and sets the replay parameters. Finally it passes
 * the dataset path to the measurement side and copies the converted values it reports back into
 * parameters. m_Param carries the request from selection into SetReplayMode and into a later stop,
 * where its ExecPreset flag decides whether the saved parameters are recalled.
 */
using System;
using AppMainPlatform;
using AppLibBase;

namespace AppDocBase
{
	public class CommandReplay : BaseCommand
	{
		protected DocParamControl m_ParamCtrl = null;
		/// <summary>
		/// Set on each accepted select request and kept afterwards; DoCommandStopReplaying reads
		/// its ExecPreset flag when it is called internally with a null message.
		/// </summary>
		protected CommandReplayParameter m_Param = null;

		public CommandReplay(long ID)
			: base(ID)
		{
			m_ParamCtrl = DocParamControl.Instance();
		}

		protected override ReturnStatus DoCommand(DocMsg msg)
		{
			// The base handling always runs first; IDs other than 118 and 119 return its result
			// unchanged.
			ReturnStatus ret = base.DoCommand(msg);

			switch (msg.ID)
			{
				case 118:
					ret = DoCommandReplaySelectFile(msg);
					break;

				case 119:
					ret = DoCommandStopReplaying(msg);
					break;
			}

			return ret;
		}

		/// <summary>
		/// Replay:予測波形ファイル選択コマンドの処理を実行します。
		/// </summary>
		/// <param name="msg">ドキュメントメッセージ</param>
		/// <returns>ReturnStatus</returns>
		protected virtual ReturnStatus DoCommandReplaySelectFile(DocMsg msg)
		{
			// A ready-made parameter object is used as is. A bare string is taken as the file
			// name, with the drive read from parameter 133, the application from parameter 134,
			// and both flags forced on.
			if (msg.Obj is CommandReplayParameter)
			{
				m_Param = (CommandReplayParameter)msg.Obj;
			}
			else if (msg.Obj is string)
			{
				m_Param = new CommandReplayParameter();
				m_Param.SelectFile = (string)msg.Obj;
				m_Param.DriveIndex = (long)((ParamBase)m_ParamArray[133]).BaseValue;
				m_Param.Application = (string)((ParamBase)m_ParamArray[134]).BaseValue;
				// exec always.
				m_Param.ExecPreset = true;
				m_Param.ExecParamSave = true;
			}
			else
			{	// 引数エラー
				return ReturnStatus.ERROR;
			}

			// For folder F, application A and file S the paths are F + A + "/" + S + ".dgz" and
			// the same with ".xml"; no separator is added between F and A, and the XML must load
			// before the dataset path is passed on.
			string strFolderName = FileControl.GetFolderPath(m_Platform, m_Param.DriveIndex, FileControl.UserSubFolder.REPLAY, false);

			// Save先DataSetフルパス: XXXX.dgz
			string strFullPathDataSet = strFolderName + m_Param.Application + "/" + m_Param.SelectFile + ".dgz";
			// Save先XMLフルパス
			string strFullPathXml = strFolderName + m_Param.Application + "/" + m_Param.SelectFile + ".xml";

			// XMLファイル読み込み
			if (OnReadReplayXml(strFullPathXml) != ReturnStatus.OK)
			{
				// エラー・WRANING時のRECALLは上層のOnReadReplayXmlで実施
				return ReturnStatus.ERROR;
			}

			// 測定側へDataSetまでのパスを伝える
			m_AppDoc.MeasCtrl.SetParamsToMeasureReplay(strFullPathDataSet);

			// Recallしたデータを測定側へ伝える
			if (!OnGetConvertedReplayParameter())
			{
				return ReturnStatus.ERROR;
			}

			return ReturnStatus.OK;
		}

		/// <summary>
		/// Replay:XMLファイルの読み込みを行います
		/// </summary>
		/// <param name="strFullPathXml">読み込むXMLを含めたフルパスファイル名</param>
		/// <returns></returns>
		protected virtual ReturnStatus OnReadReplayXml(string strFullPathXml)
		{
			ReturnStatus ret = ReturnStatus.OK;

			// A non-OK result from the read or the check skips every step below and is returned
			// after measurement is re-enabled.
			ret = DigitizeXmlControl.Instance().OnReadDigitizeXml(strFullPathXml);
			if (ret == ReturnStatus.OK)
			{
				//**********************************************************
				//* XMLファイルのチェック
				//**********************************************************
				ret = DigitizeXmlControl.Instance().OnCheckDigitizeXmlInfo();
				// A running replay is stopped first with a null message; the call's result is
				// ignored, so when no replay is active loading still continues.
				if (ret == ReturnStatus.OK)
				{
					//**********************************************************
					//* Replay中は測定を停止
					//**********************************************************
					DoCommandStopReplaying(null);

					//**********************************************************
					//* パラメータ保存
					//**********************************************************
					if (m_Param.ExecParamSave)
					{	// execute.
						// Writes the current settings to the same last-parameter file that
						// OnRecallParameter loads when the replay is stopped.
						ret = OnSaveParameter();
						if (ret != ReturnStatus.OK)
						{
							return ret;
						}
					}

					//**********************************************************
					//* 測定条件の復帰
					//**********************************************************
					if (m_Param.ExecPreset)
					{	// execute.
						// The before and after hooks surround the preset for derived classes; the
						// base versions do nothing, and the after hook runs only when both earlier
						// calls returned OK.
						ret = OnReplayPresetBefore();
						if (ret != ReturnStatus.OK)
						{
							return ret;
						}

						ret = OnReplayPreset();
						if (ret != ReturnStatus.OK)
						{
							return ret;
						}

						OnReplayPresetAfter();
					}

					//**********************************************
					//* 測定停止
					//**********************************************
					OnMeasureStop();

					//***********************************************
					//* 測定を停止モードへ移行
					//***********************************************
					m_AppDoc.MeasCtrl.Enabled = false;

					//***********************************************************************
					//* Replayモードへ Enable
					//***********************************************************************
					ret = SetReplayMode(APP_REPLAY_STATUS.REPLAY);
					// Measurement was disabled just above, so each failure from here on re-enables
					// it before returning; while it is disabled CommandUpdateState drops status
					// messages.
					if (ret != ReturnStatus.OK)
					{
						m_AppDoc.MeasCtrl.Enabled = true;

						return ret;
					}

					//*************************************
					//* DigitizeXmlControl -> Param
					//**************************************
					ret = DigitizeXmlControl.Instance().OnGetDigitizeXmlValue();
					if (ret != ReturnStatus.OK)
					{
						m_AppDoc.MeasCtrl.Enabled = true;

						return ret;
					}
				}
			}

			// Also reached when the read or the check did not return OK, in which case Enabled was
			// never cleared.
			m_AppDoc.MeasCtrl.Enabled = true;

			return ret;
		}

		/// <summary>
		/// Recall前のパラメータを保存します
		/// </summary>
		/// <returns></returns>
		protected virtual ReturnStatus OnSaveParameter()
		{
			// Sent as a system message through the application manager, whose status is returned
			// unchanged.
			DocMsg msgOut = new DocMsg();

			msgOut.SaDocMsgKind = DocMsgKind.SYSTEM;
			msgOut.Type = DocMsgType.SYS_SAVE_LAST_PARAM;
			msgOut.Obj = m_Platform.AppInfo.LastParamFileName;

			return m_AppDoc.OnNotifyAppMgr(msgOut);
		}

		/// <summary>
		/// Recallの予約を行います(ソフトキーから呼ばれた場合等)
		/// </summary>
		/// <returns>ReturnStatus</returns>
		protected virtual ReturnStatus OnRecallParameter()
		{
			// ステータスの保持
			APP_PROCESS_STATUS procStatus = m_AppDoc.ProcStatus;

			// The process status read just above is written back after the load, whether or not
			// the load succeeded.
			DocMsg msgOut = new DocMsg();
			msgOut.SaDocMsgKind = DocMsgKind.SYSTEM;
			msgOut.Type = DocMsgType.SYS_LOAD_LAST_PARAM;
			msgOut.Obj = m_Platform.AppInfo.LastParamFileName;

			ReturnStatus ret = m_AppDoc.OnNotifyAppMgr(msgOut);

			// ステータスの復旧
			m_AppDoc.ProcStatus = procStatus;

			if (ret == ReturnStatus.OK)
			{
				// recall時にPresetRequestedが着火するのでコマンド発行後に初期化しておく
				m_ParamCtrl.ParamArray[135].PresetInitialize();
			}
			return ret;
		}

		/// <summary>
		/// Hook for derived classes; any result other than OK aborts the replay before the preset
		/// runs.
		/// </summary>
		protected virtual ReturnStatus OnReplayPresetBefore()
		{
			return ReturnStatus.OK;
		}

		protected virtual void OnReplayPresetAfter()
		{
		}

		/// <summary>
		/// 測定条件の設定
		/// </summary>
		/// <returns>ReturnStatus</returns>
		protected virtual ReturnStatus OnReplayPreset()
		{
			// デジタイズ中の条件をバックアップ(このあと呼ばれるPresetRequestedで再設定される)
			long lDriveIndex = m_ParamCtrl.GetParamValue(133);
			// Parameters 133 and 134 are written back after SYS_INIT whether or not the init
			// succeeded, so the drive and application used for the replay path survive the reset.
			string strAppName = (string)((ParamBase)m_ParamCtrl.ParamArray[134]).BaseValue;

			//**********************************************************
			//* PresetRequested
			//**********************************************************
			DocMsg msgOut = new DocMsg();
			msgOut.SaDocMsgKind = DocMsgKind.SYSTEM;
			msgOut.Type = DocMsgType.SYS_INIT;

			ReturnStatus ret = m_AppDoc.OnNotifyAppMgr(msgOut);

			// デジタイズ情報を復帰
			m_ParamCtrl.SetParamValue(133, lDriveIndex);
			m_ParamCtrl.SetParamValue(134, strAppName);

			// Only local operation sends a view message with ID -1; remote operation sends
			// nothing.
			if (m_Platform.RemoteLocalStatus == RemoteLocalType.LOCAL)
			{
				ViewMsg vMsg = new ViewMsg();
				vMsg.SaViewMsgType = ViewMsgType.MESSAGE;
				vMsg.ID = -1;
				m_Platform.SendToView(vMsg);
			}

			return ret;
		}

		/// <summary>
		/// 測定を停止いたします。
		/// 本関数を派生して、測定完全終了処理になっていないか確認してください。
		/// </summary>
		protected virtual void OnMeasureStop()
		{
			// Runs both when entering replay and when stopping it.
			m_AppDoc.MeasCtrl.MeasureStop();

			EsrControl.Instance().SendESR(StackCommandType.INIT_MODE_SING);

			m_AppDoc.MeasCtrlInfo.IsInitializeDisplay = true;
		}

		/// <summary>
		/// リプレイ状態をパラメータへセットします。
		/// </summary>
		/// <param name="eReplayStatus">リプレイ状態</param>
		/// <returns>ReturnStatus</returns>
		protected virtual ReturnStatus SetReplayMode(APP_REPLAY_STATUS eReplayStatus)
		{
			// Parameter 130 holds the replay status; if it cannot be set, nothing else changes and
			// ERROR is returned. REPLAY copies the file, drive and application into 135–137, and
			// any other status resets those three.
			if (m_ParamCtrl.SetParamValue(130, (long)eReplayStatus))
			{
				if (eReplayStatus == APP_REPLAY_STATUS.REPLAY)
				{
					m_ParamCtrl.SetParamValue(135, m_Param.SelectFile);
					m_ParamCtrl.SetParamValue(136, m_Param.DriveIndex);
					m_ParamCtrl.SetParamValue(137, m_Param.Application);
				}
				else
				{
					m_ParamCtrl.ParamArray[135].PresetInitialize();
					m_ParamCtrl.ParamArray[136].PresetInitialize();
					m_ParamCtrl.ParamArray[137].PresetInitialize();
				}
				return ReturnStatus.OK;
			}

			return ReturnStatus.ERROR;
		}

		/// <summary>
		/// Replay:測定側から取得したパラメータをパラメータへセットします
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnGetConvertedReplayParameter()
		{
			MEAS_REPLAY_CONVERT_PARAM convertParam = new MEAS_REPLAY_CONVERT_PARAM();

			// If the measurement side cannot supply converted values, no parameter changes and
			// false is returned.
			if (!m_AppDoc.MeasCtrl.GetParamsReplayConverted(ref convertParam))
			{
				return false;
			}

			//*********************************
			// Set Capture Sample
			//*********************************
			m_ParamCtrl.SetParamValue(145, convertParam.nCaptureSample);

			//*********************************
			// リプレイ参照点/位置 設定
			//*********************************
			m_ParamCtrl.SetParamValue(146, convertParam.nReferencePosition);

			//*********************************
			// PreCapture/PostCapture 設定
			//*********************************
			m_ParamCtrl.SetParamValue(147, convertParam.nPreCaptureSample);
			// The reference position written to 146 is also written to 140 below, and the capture
			// sample from 145 also goes to 144.
			m_ParamCtrl.SetParamValue(148, convertParam.nPostCaptureSample);

			//*********************************
			// Set Span
			//*********************************
			int nIdx = -1;
			// The span is compared as text, case-insensitively, with the list of parameter 139,
			// and the loop does not break, so the last match wins. For nSpan 100 and an entry
			// "100" at index 3, parameter 139 becomes 3; with no match it keeps its value.
			string[] arSteps = ((ParamBase)m_ParamCtrl.ParamArray[139]).GetList();
			string strSpan = convertParam.nSpan.ToString();
			for (int i = 0; i < arSteps.Length; i++)
			{
				if (String.Compare(arSteps[i], strSpan, true) == 0)
				{
					nIdx = i;
				}
			}
			if (nIdx != -1)
			{
				m_ParamCtrl.SetParamValue(139, (long)nIdx);
			}

			//************************************
			//* 編集画面のパラメータ
			//*************************************
			m_ParamCtrl.SetParamValue(140, convertParam.nReferencePosition);

			// Capture Comp用. 
			m_ParamCtrl.SetParamValue(144, convertParam.nCaptureSample);

			return true;
		}

		/// <summary>
		/// Replay停止処理
		/// </summary>
		/// <param name="msg">ドキュメントメッセージ</param>
		/// <returns>ReturnStatus</returns>
		protected virtual ReturnStatus DoCommandStopReplaying(DocMsg msg)
		{
			long lMode;
			// Only the REPLAY status can be stopped; any other status sets error message 51 and
			// returns ERROR with nothing changed.
			lMode = m_ParamCtrl.GetParamValue(130);
			if (lMode != (long)APP_REPLAY_STATUS.REPLAY)
			{	// リプレイ中でなければ停止しない。
				BaseMessageControl.SetLastErrorMessage(51);

				return ReturnStatus.ERROR;
			}

			//	停止中にする
			SetReplayMode(APP_REPLAY_STATUS.STOPPING);

			// 測定を停止する
			OnMeasureStop();

			// Back to Normal状態にする
			SetReplayMode(APP_REPLAY_STATUS.NORMAL);

			// リプレイファイル選択を解除
			m_AppDoc.MeasCtrl.SetParamsToMeasureReplay("");

			// The status passes through STOPPING while measurement halts, then NORMAL, and the
			// measurement side's replay file is cleared. A command message always recalls the
			// saved parameters, while the null internal call recalls only when ExecPreset is true.
			if ((msg != null) ||
				((msg == null) && (m_Param.ExecPreset)))
			{
				// Recall
				OnRecallParameter();
			}

			// The recall result is ignored; once a replay was active the stop always reports OK.
			return ReturnStatus.OK;
		}
	}
}
