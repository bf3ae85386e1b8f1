/*
 * First save menu. Button 1 opens a drive list dialog from element 5 of the parameter array, or
 * reports no disk when that list is empty. Button 7 is swapped between two prepared variants
 * according to the file naming rule, which is re-read before each load and whenever the window
 * becomes active. With the data-number rule the next free name is saved at once by command;
 * otherwise a SaveDialog opens filled in with that name.
 */
using System;
using System.Windows.Forms;

using DCNTL.Library;

namespace AppMainPlatform
{
	/// <summary>
	/// MenuSave1 inherits MenuSaveRecallBase.
	/// </summary>
	public class MenuSave1 : MenuSaveRecallBase
	{
		#region private Member

		private ViewParamList  m_DeviceParam;
		private ViewParamString m_FileNameParam;
		private ParamBaseView[] m_paramArray;
		private SaveDialog m_SaveDialog;
		private listDialogSaveRecall m_ListSaveRecallDialog;
		private EventCollection m_Event;

		private MenuInfo m_SaveDialogMenu;
		private MenuInfo m_listSaveRecallDialogMenu;
		private const string XMLString = ".xml";
		/// <summary>
		/// Two prebuilt variants of the Save Application button. Button7 points at one of them and
		/// stays null until BeforeLoadMenu or an activation event picks one.
		/// </summary>
		private ButtonInfo m_Button7_Dlg;
		private ButtonInfo m_Button7_Non;

		#endregion
		#region Property Routine

		public ViewParamList DeviceList
		{
			get { return m_DeviceParam; }
			set { m_DeviceParam = value; }
		}

		public EventCollection Events
		{
			get { return m_Event; }
			set { m_Event = value; }
		}

		public MenuInfo SaveDialogMenu
		{
			get { return m_SaveDialogMenu; }
			set { m_SaveDialogMenu = value; }
		}

		#endregion

		#region Constructor

		/// <Override />
        public MenuSave1(Platform platform, ParamBaseView[] paramArray,
            EventCollection events)
            : base(platform, paramArray)
		{
			m_paramArray = paramArray;

			this.menuTitle = "Save";
			
			PageNo = 1;
			PageMax = 1;
			
			// Parent Tree Diagram
			this.TreeTopMenuID = 5;

			BackMenu = null;
			NextMenu = null;

			// Elements 5 and 6 are cast to a list parameter and a string parameter, so the array
			// must hold those types at those positions.
			this.m_DeviceParam   = (ViewParamList)paramArray[5];

			this.m_FileNameParam = (ViewParamString)paramArray[6];

			this.m_Event = events;

			// View→Platform→Menu→AppMenu と WindowStatusChangeEventを伝播させる
			this.SaPlatform.WindowStatusChangeEvent 
				+= new WindowStatusChangeEventHandler(OnWindowStatusChangeEvent);
		}

		#endregion

		#region public method

		/// <Override />
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            this.m_SaveDialogMenu = menuArray[6];

			this.m_listSaveRecallDialogMenu =
				menuArray[ 2 ];
				
			if (null != menuArray)
			{
				string title = 
					this.m_paramArray[5].strTitle;

				Button1 = new ButtonInfo(title,
					ButtonType.BUTTON_TYPE_DIALOG,
					this.m_listSaveRecallDialogMenu);

				// Button7 stays null until BeforeLoadMenu chooses one of the two variants built
				// below.
				Button7 = null;
				Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);

				m_Button7_Dlg = new ButtonInfo("Save\nApplication", ButtonType.BUTTON_TYPE_DIALOG,
					null, this.m_listSaveRecallDialogMenu);
				
				m_Button7_Non = new ButtonInfo("Save\nApplication", ButtonType.BUTTON_TYPE_EXECUTE,
					null, this.m_listSaveRecallDialogMenu);
			}
		}

		/// <Override />
		public override void BeforeLoadMenu()
		{
			if (((ViewParamList)m_paramArray[5]).
				strTitle.CompareTo("Device") == 0)
			{
				FileControl.SetInitialDriveInfo(m_paramArray[5]);
			}

			this.Button1.ButtonText =
				m_paramArray[5].strTitle;

			// 自動命名設定に対応する。
			try
			{
				// The rule starts at value 0 before the ref call fills it. If reading the rule
				// throws, the immediate-save variant is used.
				FILE_NAMING_RULE autoNaming = (FILE_NAMING_RULE)0;
				this.SaPlatform.DataLib.PropertyCopySetupInfo.GetFileNamingRule(ref autoNaming);

				// GETなし(0)
				if ( autoNaming == FILE_NAMING_RULE.enFILE_NAMING_RULE_DATA_NUM )
					Button7 = m_Button7_Non;
				// GETあり(1)
				else
					Button7 = m_Button7_Dlg;
			}
			catch (Exception ex)
			{
				this.SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(),
					"BeforeLoadMenu -> " + ex.Message);
				Button7 = m_Button7_Non;
			}
		}

		/// <Override />
		public override void OnFunctionButton1_Down()
		{
			try
			{
				FileControl.SetDriveInfoRealTime(m_paramArray);
			}
			catch (Exception ex)
			{
				// シグネチャが無い場合のエラーはイベントログ出力のみ
				this.SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(),
					"OnFunctionButton1_Down -> " + ex.Message);
			}

			// An empty drive list shows the no-disk error instead of the dialog.
			if (0 != m_paramArray[5].GetList().Length)
			{	
				m_ListSaveRecallDialog = new listDialogSaveRecall(m_Event, this.SaPlatform,
					m_paramArray[5], m_listSaveRecallDialogMenu, this);

				this.SaPlatform.OpenDialogOnButton(m_ListSaveRecallDialog, FKeyID.F1);
			}
			else
			{
				ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
				return;
			}
		}

		/// <Override />
		public override void OnFunctionButton7_Down()
		{
			if (null == this.SaPlatform)
				return;

			{
				// Any open dialog is closed before the naming rule is read and the save starts.
				this.SaPlatform.CloseDialog();
				
				try
				{
					FILE_NAMING_RULE autoNaming = (FILE_NAMING_RULE)0;
					this.SaPlatform.DataLib.PropertyCopySetupInfo.GetFileNamingRule(ref autoNaming);

					this.SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, "CopyScreen",
						"AutoNaming = " + autoNaming.ToString());

					// GETなし(0)
					if (autoNaming == FILE_NAMING_RULE.enFILE_NAMING_RULE_DATA_NUM)
					{
						// Data-number naming saves at once without a dialog and then returns to
						// the last application menu. The other rule opens the save dialog and
						// stays here.
						this.OnFileSave(FileHeader[0], false);

						this.SaPlatform.LoadLastAppMenu();
					}
					// GETあり(1)
					else
					{
						this.OnFileSave(FileHeader[0], true);
					}
				}
				catch (Exception ex)
				{
					this.SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(),
						"OnFunctionButton7_Down -> " + ex.Message);
					
					// If reading the rule fails, the dialog path is taken and the last application
					// menu is loaded as well.
					this.OnFileSave(FileHeader[0], true);
					// GETあり(1)
					this.SaPlatform.LoadLastAppMenu();
				}
			}
		}

		/// <Override />
		public override void OnFunctionButton8_Down()
		{
			this.SaPlatform.LoadLastAppMenu();
		}

		#endregion

		#region protected method

		/// <summary>
        /// Note: ファイルの上限確認
		/// </summary>
		/// <param name="strHeader"></param>
		protected virtual void OnFileSave(string strHeader, bool IsDialog)
		{
			try
			{
			    string fileName;
				long drive = (long) m_DeviceParam.BaseValue;
				string folderPath = FileControl.GetFolderPath(drive);

				// NumberChain picks the next numbered name for this header in the folder. False
				// means no name is left, so nothing is saved.
				if (false == NumberChain.GetNextFileNameForSave(strHeader, folderPath, out fileName))
				{
					ErrorControlCommon.SendError(ErrorCode.SaveRecall_FileMaxFull);
					return;
				}

				FileControl.ErrorCodeId errorId =
					FileControl.IsWritableStatus(folderPath + fileName + XMLString);

				// NoDisk, EmptyCapacity and ReadOnly stop the save with an error. Ok,
				// FileExistsReadOnly and any other status go on to save.
				switch (errorId)
				{
					case FileControl.ErrorCodeId.NoDisk:
						ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
						break;

					case FileControl.ErrorCodeId.EmptyCapacity:
						ErrorControlCommon.SendError(ErrorCode.SaveRecall_EmptyCapacity);
						break;

					case FileControl.ErrorCodeId.ReadOnly:
						ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
						break;

					case FileControl.ErrorCodeId.Ok:
					case FileControl.ErrorCodeId.FileExistsReadOnly:
					default:
					{
						if (IsDialog)
						{
							// The generated name goes into the file name parameter so the dialog
							// opens with it. The title adds the drive name in parentheses, e.g.
							// title T and drive name D give T  (D).
							m_FileNameParam.Value = fileName;
							long drive1 = (long)GetParamArray()[5].BaseValue;

							m_SaveDialog = new SaveDialog(m_Event, SaPlatform, m_SaveDialogMenu,
								m_FileNameParam, m_DeviceParam);

							m_SaveDialog.Title = 
								m_FileNameParam.strTitle + "  (" + FileControl.DriveNameAll[drive1] + ")";
							SaPlatform.OpenDialogOnButton(m_SaveDialog, FKeyID.F7);
						}
						else
						{
							// Without the dialog, the save command is sent only when AppMgrStat is
							// 0. CONFIG goes through the manager interface; any other application
							// sends ALL with the full path.
							if (SaPlatform.AppMgrStat == 0)
							{
								string filePath =
									folderPath + fileName + XMLString;

								if ( SaPlatform.AppInfo.ShortName != "CONFIG" )
									SaPlatform.AppSend.SendCmdSvPrm("ALL",filePath);

								else
									SaPlatform.AppMgrInterface.SendReqSvPrm(
										"CONFIG", "MGR", filePath);
							}

						}
					}
						break;
				}
			}
			catch (Exception ex)
			{
				// Note: 作業中にマウントされていないドライブを選択した場合の落ち 2006/7/24 Start
				// シグネチャが無い場合のエラーはイベントログ出力のみ
				this.SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(),
					"OnFileSave -> " + ex.Message);
				// Note: 作業中にマウントされていないドライブを選択した場合の落ち 2006/7/24 End
			}
		}

		/// <summary>
		/// Note: Save1が表示された時に、FileNamingの値によりボタン表示を変更する
		/// </summary>
		/// <param name="WindStat"></param>
		protected virtual void OnWindowStatusChangeEvent(string WindStat)
		{
			// Only the ACT status triggers the refresh; the choice and the fallback on failure
			// match BeforeLoadMenu.
			if (WindStat.CompareTo("ACT") == 0)
			{
				try
				{
					FILE_NAMING_RULE autoNaming = (FILE_NAMING_RULE)0;
					this.SaPlatform.DataLib.PropertyCopySetupInfo.GetFileNamingRule(ref autoNaming);

					// GETなし(0)
					if ( autoNaming == FILE_NAMING_RULE.enFILE_NAMING_RULE_DATA_NUM )
						Button7 = m_Button7_Non;
					// GETあり(1)
					else
						Button7 = m_Button7_Dlg;
				}
				catch (Exception ex)
				{
					this.SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(),
						"OnWindowStatusChangeEvent -> " + ex.Message);
					Button7 = m_Button7_Non;
				}
			}
		}

		#endregion
	}
}
