/*
 * Reads a file name in a save dialog and, when F7 is pressed, checks it, builds the full save path
 * and sends the save requests to the document. The constructor fixes the extension: ".xml" for
 * ALL_TRACE and ".csv" for every other ID. OnKeyPress drops carriage returns and any character
 * IsKeyFilter rejects, and OnKeyDown sends Return, F7 and F8 to their handlers. F7 either saves at
 * once or, when the file already exists, closes the dialog and shows a Yes/No confirmation whose
 * answer goes to SendMsgToSave. SendMsgToSave reads m_FileName and m_paramStr, so F7 must set both
 * before it runs.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using OsaClassLibrary;
using AppMainPlatform;


namespace OsaView
{
	/// <summary>
	/// 保存ファイル名入力ダイアログクラス
	/// </summary>
	public class OSASaveDialog : SaveDialog
	{
		/// <summary>
		/// Document message type and ID. Both are passed on unchanged in the CSV control message,
		/// and the ID also selects the extension and which messages SendMsgToSave sends.
		/// </summary>
		private OSADocMsgAppCtrl_Type				m_Type;
		private OSADocCtrlMsg_ID					m_Id;
		/// <summary>
		/// Target directory. The typed name and m_szSaveExt are joined onto it.
		/// </summary>
		private string								m_szPathName;
		/// <summary>
		/// Full save path sent with the save requests, for example a directory "D:\Data", input
		/// "trace1" and ID CSV_ALL_TRACE give "D:\Data\trace1.csv".
		/// </summary>
		private string								m_FileName;
		/// <summary>
		/// Typed text without extension or directory, sent as the SETUP_CHG_PARAM value.
		/// </summary>
		private string								m_paramStr;
		private System.ComponentModel.IContainer	components;
		private string								m_szSaveExt = ".xml";

		// 設計関数
		public OSASaveDialog(EventCollection events, Platform platform, MenuInfo menu,
							 ViewParamString param, ViewParamList deviceParam,
							 OSADocMsgAppCtrl_Type type, OSADocCtrlMsg_ID id, string path)
							: base(events, platform, menu, param, deviceParam)
		{
			m_Type		= type;
			m_Id		= id;
			m_szPathName= path;
			if (id != OSADocCtrlMsg_ID.ALL_TRACE)
			{
				// Any ID other than ALL_TRACE, including the CSV trace IDs, saves as ".csv".
				m_szSaveExt = ".csv";
			}


			// Required designer variable.
			InitializeComponent();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// Exceptions from the key handlers, including the F7 save path, are logged here rather
			// than passed to the caller.
			try
			{
				switch(e.KeyData)
				{
					case	Keys.Return :
						// Return is acted on here only when the edit panel's current code is
						// "Set". Otherwise the base class handles it. OnKeyPress discards the
						// matching '\r' character.
						if(EditPanel.CurrentCode() == "Set")
						{
							SelectSet();	// リターンキー
						}
						else
						{
							base.OnKeyDown(e);
						}
						break;
					case	Keys.F7	:	// F7キー
						OnDialogFunctionButton7_Down();
						break;
					case	Keys.F8	:	// F8キー
						OnDialogFunctionButton8_Down();
						break;
					default :
						base.OnKeyDown (e);
						break;
				}
			}
			catch	( Exception err )
			{
				SaPlatform.OutputEventLog( AppMainPlatform.LogWrapperPlatform.EventType.Other,
								this.ToString(), @"OnKeyDown -> " + err.Message );
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// リターンキーは無効とする
			if (e.KeyChar == '\r')
			{
				// Marking '\r' handled keeps it out of the file name text, because Return is
				// already handled in OnKeyDown.
				e.Handled = true;
				return ;
			}
			// ファイル付きファイル名で許可されていない文字が入力された場合
			if ( IsKeyFilter(e.KeyChar) )
			{
				e.Handled = true;
			}
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。コードの変更は行わないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
		}

		/// <summary>
		/// ファイル名入力で使用できる文字かどうかチェックを行う
		/// </summary>
		/// <param name="keycode">入力された文字</param>
		/// <returns><b>true</b>：使用できない文字<br><b>false</b>：使用できる文字</returns>
		/// <remarks>このメソッドは<b>ファイル名付きファイル名入力ダイアログ</b>内部からコールされます
		/// 第2メニューの設定ファイル保存で表示したダイアログから使用されます
		/// </remarks>
		protected override bool IsKeyFilter(char keycode)
		{
			// true means the character is rejected. It stays true unless the character is found in
			// InputCharTable or is one of the control codes below.
			bool	ret = true;

			for (int i = 0; i < InputCharTable.Length; i++)
			{
				// The loop does not stop at the first match, so a character listed twice in the
				// table still gives false.
				if (keycode.CompareTo(InputCharTable[i]) == 0)
					ret = false;
			}
			if (ret)
			{
				// Compares the character code with Keys values so editing keys pass even if absent
				// from the table, for example backspace '\b' is 8, equal to (int)Keys.Back, and is
				// allowed.
				switch((int)keycode)
				{
					case	(int)Keys.Cancel :
					case	(int)Keys.Back :
					case	(int)Keys.Return :
					case	(int)Keys.Escape :
						ret = false;
						break;
					default :
						break;
				}
			}
			return ret;
		}

		/// <summary>
		///		このメソッドは<b>ファイル名付きファイル名入力ダイアログ</b>内部からコールされます
		///		第2メニューの設定ファイル保存で表示したダイアログから使用されます
		/// </summary>
		// F7キー
		public override void OnDialogFunctionButton7_Down()
		{
			int	inputAndExtLen = GetInputText().Length;

			// Empty input sends an error and saves nothing.
			if ( inputAndExtLen <= 0 )	// 入力文字数が０の場合
			{
				ErrorControlCommon.SendError( ErrorCode.SaveRecall_SaveFileNameEmpty );
				return;
			}

			if (inputAndExtLen > 0)//ディレクトリ増えたのでファイル名長さ判定廃止
			{
				long	uiDiskCapacity = (long)DeviceList.BaseValue;

				m_FileName = System.IO.Path.Combine(m_szPathName, GetInputText() + m_szSaveExt);
				m_paramStr = GetInputText();

				bool isOverWrite = false;
				// Read-only, path, capacity and write errors each send their own error and stop.
				// An existing file only sets the overwrite flag, and any other status falls
				// through to a new save.
				switch(FileControl.IsWritableStatus(m_FileName))
				{
					case FileControl.ErrorCodeId.FILE_WRITE_READONLY :
						ErrorControlCommon.SendError( ErrorCode.SaveRecall_ReadOnly );
						return;
					case FileControl.ErrorCodeId.FILE_WRITE_PATH_ERROR :
						ErrorControlCommon.SendError( ErrorCode.InvalidCharacter_Main );
						return;
					case FileControl.ErrorCodeId.FILE_WRITE_OVER :
						ErrorControlCommon.SendError( ErrorCode.SaveRecall_EmptyCapacity );
						return;
					case FileControl.ErrorCodeId.FILE_WRITE_EXIST :
						isOverWrite = true;
						break;
					case FileControl.ErrorCodeId.FILE_WRITE_ERROR :
						ErrorControlCommon.SendError( ErrorCode.SaveRecall_WriteError );
						return;
					default :
						break;
				}

				if (isOverWrite)//指定パスに同名のファイルがすでに存在しています。上書きしますか？
				{
					// The dialog is closed before the confirmation is shown. SendMsgToSave runs
					// later with the user's answer, using the m_FileName built above without the
					// MakeSaveDirectory step.
					SaPlatform.CloseDialog();
					MsgConfirm	confirmMsgEvent = new MsgConfirm(SaPlatform, SaEvents);
					MessageInfo message = new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.Confirmation_FileOverwrite));
					confirmMsgEvent.SetMessage(message, new ConfirmMsgDelegate(this.SendMsgToSave), "Yes", "No", false);
					SaPlatform.DisplayMessage(confirmMsgEvent);
					return;
				}

				//新規保存
				string retstr;
				// An empty return keeps the combined path. Any other return replaces m_FileName
				// before the save is sent.
				retstr = OSACommonDef.MakeSaveDirectory(SaPlatform, m_szPathName, GetInputText());
				m_FileName = retstr == "" ? m_FileName : retstr; 
				SendMsgToSave(true);
				SaPlatform.CloseDialog();
			}
		}
		
		private void SendMsgToSave(bool bYes)
		{
			// A "No" answer from the overwrite confirmation arrives as false and sends nothing.
			if (bYes)
			{
				DocMsg						docMsg;
				// Only the two CSV trace IDs send this control message, and it is sent before the
				// SETUP message below.
				if( (m_Id == OSADocCtrlMsg_ID.CSV_ACTIVE_TRACE) || (m_Id == OSADocCtrlMsg_ID.CSV_ALL_TRACE) )
				{
					//"保存中．．．"を画面に表示
					ErrorControlCommon.SendMessage( "Now Saving...","", ErrorCode.SaveRecall_Completed );
					docMsg					= new DocMsg();
					docMsg.SaDocMsgKind		= DocMsgKind.CONTROL;
					docMsg.Type				= (DocMsgType)m_Type;
					docMsg.ID				= (long)m_Id;
					docMsg.Obj				= m_FileName;
					docMsg.Sync				= true;	// 画面処理が終わるまで待つ
					SaPlatform.SendToDocument( docMsg );
				}
				docMsg					= new DocMsg();
				docMsg.SaDocMsgKind		= DocMsgKind.SETUP;
				docMsg.Type				= DocMsgType.SETUP_CHG_PARAM;
				docMsg.ID				= (long)DialogParameter.ID;
				docMsg.Obj				= m_paramStr;
				SaPlatform.SendToDocument( docMsg );
				// For ALL_TRACE the save-parameter command goes out only when AppMgrStat is 0. The
				// application's short name decides which interface carries it.
				if (m_Id == OSADocCtrlMsg_ID.ALL_TRACE)
				{
					if (SaPlatform.AppMgrStat == 0)
					{
						if (SaPlatform.AppInfo.ShortName != "CONFIG")
						{
							SaPlatform.AppSend.SendCmdSvPrm("ALL", m_FileName);
						}
						else		//通常はここに分岐
						{
							SaPlatform.AppMgrInterface.SendReqSvPrm("CONFIG", "MGR", m_FileName);
						}
					}
				}
			}
		}
	}
}
