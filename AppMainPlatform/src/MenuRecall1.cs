/*
 * First recall menu. Button 1 opens a drive-selection list dialog built from element 5 of the
 * parameter array, and that element's title is copied to the button before each load. Buttons 6
 * and 7 are dialog buttons whose notifications first check that the selected drive is readable and
 * holds files with the default extension. They then build a RecallFileDialog tied to a fresh
 * MenuRecall2, set for the current application or all applications, and hand that dialog to the
 * pressed button.
 */
using System;
using System.Windows.Forms;
namespace AppMainPlatform
{
	/// <summary>
	/// MenuRecall1 inherits MenuSaveRecallBase.
	/// </summary>
	public class MenuRecall1 : MenuSaveRecallBase
	{
		#region private Member

		private MenuRecall2 m_Recall;
		private EventCollection m_event;
		private MenuInfo m_menu;
		private RecallFileDialog m_FileList;
		private ParamBaseView[] m_paramArray;
		private MenuInfo m_listSaveRecallDialogMenu;
		private listDialogSaveRecall m_ListSaveRecallDialog;
		#endregion

		#region Constructor

		/// <Override />
		public MenuRecall1(
			Platform platform, 
			ParamBaseView[] paramArray,
			EventCollection events) : base(platform, paramArray)
		{
			this.menuTitle = "Recall";
			
			PageNo = 1;
			PageMax = 1;
			
			// Parent Tree Diagram
			this.TreeTopMenuID = 7;

			m_event = events;
			m_paramArray = paramArray;
		}

		#endregion

		#region Button Menu method

		/// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			this.NextMenu = null;

			// This MenuRecall2 gets itself as its only menu and this menu as its back menu. The
			// recall that buttons 6 and 7 actually run uses a separate instance made in
			// OnButton6And7.
			m_Recall = new MenuRecall2(this.SaPlatform, this.GetParamArray(), m_event);
			MenuInfo[] menus = new MenuInfo[1];
			menus[0] = m_Recall;

			m_Recall.Initialize(menus);
			m_Recall.BackMenu = this;

			m_menu = menuArray[ 8 ];
			m_listSaveRecallDialogMenu = menuArray[ 2 ];

			string title = 
				m_paramArray[5].strTitle;

			Button1 = new ButtonInfo(title,
				ButtonType.BUTTON_TYPE_DIALOG, m_listSaveRecallDialogMenu);


			// m_FileList is still null when these buttons are built; OnButton6 and OnButton7
			// assign the dialog once it exists.
			Button6 = new ButtonInfo("Recall Current\nApplication", ButtonType.BUTTON_TYPE_DIALOG,
				m_FileList, menuArray[ 8 ] );

			Button7 = new ButtonInfo("Recall all\nApplication", ButtonType.BUTTON_TYPE_DIALOG,
				m_FileList, menuArray[ 8 ] );

			Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);

			Button6.AddNotification(new BtnDelegate(OnButton6));
			Button7.AddNotification(new BtnDelegate(OnButton7));
		}

		/// <Override />
		public override void BeforeLoadMenu()
		{
            // When the list title is still Device, the drive info is first initialised from this
            // parameter, and then the button text is copied from it.
            if (((ViewParamList)m_paramArray[5]).
				strTitle.CompareTo("Device") == 0)
			{
				FileControl.SetInitialDriveInfo(m_paramArray[5]);
			}

			this.Button1.ButtonText =
				m_paramArray[5].strTitle;
		}

		/// <Override />
		public override void OnFunctionButton1_Down()
		{
			// Drive info is refreshed at press time so the list dialog reflects the drives present
			// now.
			FileControl.SetDriveInfoRealTime(m_paramArray);

			m_ListSaveRecallDialog = new listDialogSaveRecall(m_event,
				this.SaPlatform, m_paramArray[5],
				m_listSaveRecallDialogMenu, this);
			
			this.SaPlatform.OpenDialogOnButton(m_ListSaveRecallDialog, FKeyID.F7);
		}



		private bool OnButton6(long val)
		{
			this.OnButton6And7(6);

			// Assigned after OnButton6And7, so the button carries the dialog that method just
			// built, or the current m_FileList value if the drive check failed.
			Button6.Dialog = this.m_FileList;

			return true;
		}


		private bool OnButton7(long val)
		{
			this.OnButton6And7(7);

			Button7.Dialog = this.m_FileList;

			return true;
		}

		/// <Override />
		public override void OnFunctionButton8_Down()
		{
			this.SaPlatform.LoadLastAppMenu();
		}

		#endregion

		#region public method

		/// <public Override />
		public void SetParameter(EventCollection events, MenuInfo menu)
		{
			this.m_event = events;
			this.m_menu = menu;
		}

		#endregion

		#region private method

		private void OnClosed( object sender, EventArgs e )
		{
			// Cleared when the recall dialog closes, so the next press of button 6 or 7 builds a
			// new one.
			this.m_FileList = null;
		}

		private bool OnButton6And7(int val)
		{
			long drive = (long)this.GetParamArray()[5].BaseValue;

			string errorMessage = this.FileHeader[0];

			FileControl.DriveReadErrorInfo errorType;
			// Looks for any file with the default extension on the drive. Each failure kind sends
			// an error, with NoFolder and NoFile sharing the read error, and the method returns
			// false before any dialog is made.
			if (!FileControl.IsReadableDiskAndFileExist(
				drive, "*" + FileControl.DefaultFileExt, out errorType))
			{
				switch (errorType)
				{
					case FileControl.DriveReadErrorInfo.NoDisk:
					{
						ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
					}
						break;
					case FileControl.DriveReadErrorInfo.NoFolder:
					{
						ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadError);
					}
						break;
					case FileControl.DriveReadErrorInfo.NoFile:
					{
						ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadError);
					}
						break;
				}

				return false;
			}

			MenuRecall2 recall = new MenuRecall2(this.SaPlatform, GetParamArray(),
				this.m_event);

			m_FileList = new RecallFileDialog(m_event, this.SaPlatform, recall);
				
			m_FileList.ReadFilePath = FileControl.GetFolderPath(drive);
			m_FileList.DriveIdName = FileControl.DriveNameAll[drive];
			m_FileList.Closed += new EventHandler(this.OnClosed);
			m_FileList.ListInit();
			
			this.EraseDialog = false;

			MenuRecall2.RecallTarget target;

			// A value of 6 selects the current application; any other value selects all
			// applications.
			if (val == 6)
				target = MenuRecall2.RecallTarget.CURRENT_APPLICATION;
			else
				target = MenuRecall2.RecallTarget.ALL_APPLICATION;
			
			recall.SetParameter(m_FileList, target);
			
			this.SaPlatform.MenuButtonVisible(false);
			return true;
		}

		#endregion
	}
}
