/*
 * Second recall menu, used with the file list from MenuRecall1. SetParameter must be called before
 * Set is pressed, because OnFunctionButton7 reads both the dialog and the target. Set adds the
 * drive folder and .xml to the selected name and checks that the file can be recalled. A
 * current-application recall then runs on a background thread that shows a notice, asks the
 * application manager to load the file and closes the notice, while an all-application recall is
 * sent as a command.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using DCNTL.Library;

namespace AppMainPlatform
{
	/// <summary>
	/// MenuRecall2 inherits MenuSaveRecallBase.
	/// </summary>
	public class MenuRecall2 : MenuSaveRecallBase
	{
		#region Inner Class

		/// <summary>
		/// Recall target
		/// </summary>
		public enum RecallTarget  
		{
			CURRENT_APPLICATION = 0,
			ALL_APPLICATION = 1
		}

		#endregion
		
		#region Local Class

		/// <summary>
		/// local DisplayMessage call delegate.
		/// </summary>
		/// <param name="msgdlg"></param>
		private delegate void DisplayMessageHandler(MessageBase msgdlg);

		#endregion
		
		#region private Member
		
		private ParamBaseView[] m_array = new ParamBaseView[1];

		private RecallFileDialog m_FileListDialog;
		private RecallTarget m_RecallTarget;
		private string m_FolderPath;
		
		private EventCollection m_Events;

		/// <summary>
		/// Carries the file path from OnFunctionButton7 to the RecallCurrent thread, which takes no
		/// arguments.
		/// </summary>
		private string m_CurrentRecallParam;

		#endregion


		#region Constructor		

		public MenuRecall2(
			Platform platform, 
			ParamBaseView[] paramArray,
			EventCollection events) : base(platform, paramArray)
		{
			m_Events = events;

			menuTitle = "Recall";
			
			PageNo = 1;
			PageMax = 1;
			
			// Parent Tree Diagram
			this.TreeTopMenuID = 7;	

			NextMenu = null;
	
		}

		#endregion

		#region Button Menu method
	
		/// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			if (null != menuArray)
			{
				Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
				Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
			}
		}

		/// <Override />
		public override void OnFunctionButton7()
		{
			int index = this.m_FileListDialog.GetActiveIndex();

			// A negative index means nothing is selected; the dialog stays open and the menu is
			// not changed.
			if (index < 0)
			{
				ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoItemSelected);
				return;
			}

			long drive = (long)this.GetParamArray()[5].BaseValue;
			m_FolderPath = FileControl.GetFolderPath(drive);

			// Example: folder path P and selected item Trace1 give P + Trace1.xml, since the list
			// text has no extension.
			string name = this.m_FileListDialog.listView.Items[index].Text;
			FileControl.ErrorCodeId errorId =
				FileControl.IsRecallableStatus(m_FolderPath + name + ".xml");

			if (FileControl.ErrorCodeId.Ok == errorId)
			{
				switch (this.m_RecallTarget)
				{
					case RecallTarget.CURRENT_APPLICATION:
					{
						this.m_CurrentRecallParam = m_FolderPath + name + ".xml";
						Thread recallThread = new Thread(new ThreadStart(this.RecallCurrent));
						recallThread.Priority = ThreadPriority.Normal;
						// As a background thread, it does not keep the process alive when the
						// application exits.
						recallThread.IsBackground = true;
						recallThread.Name = "RecallCurrent";
						recallThread.Start();
						break;
					}

					case RecallTarget.ALL_APPLICATION:
					{
						this.OnRecallAll(m_FolderPath + name + ".xml");
						break;
					}

					default:
						break;
				}
			}


			// Runs whether or not the file was recallable, so an error still closes the list and
			// returns to the top menu before the error is shown.
			if (null != this.m_FileListDialog)
			{
				this.m_FileListDialog.Close();

			}

			this.SaPlatform.LoadMenu(this.SaPlatform.TopMenu);
			switch (errorId)
			{
				case FileControl.ErrorCodeId.NoDisk:
					ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
					break;

				case FileControl.ErrorCodeId.NoFile:
					ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFile);
					break;

				case FileControl.ErrorCodeId.Ok:
					break;

				default:
					break;
			}
		}

		#endregion

		#region public method

		/// <public Override />
		public void SetParameter(RecallFileDialog dialog, RecallTarget target)
		{
			m_FileListDialog = dialog;
			m_RecallTarget = target;
		}

		#endregion

		#region protected method

		/// <summary>
		/// Requests a recall of all applications from the given file.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		protected virtual bool OnRecallAll(string filePath)
		{
			bool sts = true;

			// Returns false without sending anything when AppMgrStat is not 0. CONFIG goes through
			// the manager interface; other applications send ALL with the path through AppSend.
			if (SaPlatform.AppMgrStat == 0)
			{
				if ( SaPlatform.AppInfo.ShortName != "CONFIG" )
					SaPlatform.AppSend.SendCmdRcPrm("ALL",filePath);

				else
					SaPlatform.AppMgrInterface.SendReqRcPrm(
						"CONFIG", "MGR", filePath);
			}


			else
				sts = false;

			return sts;
			}



		protected void RecallCurrent()
		{
			// Sets this worker thread's culture to en-US before the recall runs.
			Application.CurrentCulture = new CultureInfo("en-US");

			this.OnRecallCurrent(m_CurrentRecallParam);
			if(Thread.CurrentThread.Name.CompareTo("RecallCurrent") == 0)
			{
				Thread.CurrentThread.Abort();
			}
		}

		/// <summary>
		/// Recalls the current application from the given file.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		protected virtual bool OnRecallCurrent(string filePath)
		{
			bool result = false;

			MessageInfo infoMessage =
				new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.Recall_Doing));
                    
			MsgNotice noticeMessage = new MsgNotice(SaPlatform, m_Events, infoMessage,
				this.SaPlatform);

			// The notice goes through Invoke, so DisplayMessage runs on the platform's thread
			// rather than on this worker.
			SaPlatform.Invoke(
				new DisplayMessageHandler(this.SaPlatform.DisplayMessage),
				noticeMessage);

			ErrorControlCommon.ThreadDistanceSleep(Environment.TickCount, 1000);

			DocMsg docMsg = new DocMsg();
			docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
			docMsg.Type         = DocMsgType.SYS_LOAD_PARAM;
			docMsg.ID           = 1;
			docMsg.Obj          = filePath;

			// The status decides the path. NORMAL counts as success; any other value sends a
			// platform command with ID 3 to the document.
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

			// The notice is closed only if it is still the current message, so a message shown in
			// the meantime is left alone.
			if ( SaPlatform.CurrentMsg == noticeMessage )
			{
				SaPlatform.CurrentMsg.Close();
			}

			// The application is re-enabled on both paths, but the completion message follows only
			// on success.
			SaPlatform.RaiseAppEnableChangeEvent( true );

			if (ReturnStatus.NORMAL == status)
			{
				ErrorControlCommon.SendMessage(ErrorCode.Recall_Completed);
			}

			return result;
		}

		#endregion
	}
}
