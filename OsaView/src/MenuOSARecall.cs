namespace OsaView
{
	using System;
	using System.Windows.Forms;
	using OsaClassLibrary;
	using DCntlLibraryCs;
	using DCNTL.Library;
	using AppMainPlatform;

	/// <summary>
	/// OSAのRecallメニュー(Level 1-8)
	/// </summary>
	public partial class MenuOSARecall :OSAMenuBase
	{
		// PublicConst.hから移動
		/// <summary>Xml folder name</summary>
		const string XMLFolder = @"\Rendalor Corporation\Optical Spectrum Analyzer\User Data\All Trace Data\";
		/// <summary>Xml file extension</summary>
		const string XMLExt	= "*.xml";
		/// <summary>Recallメニュー</summary>
		private MenuRecall2 m_Recall;
		/// <summary>Event object</summary>
		private EventCollection m_event;
		/// <summary>An MenuInfo objecty</summary>
		private MenuInfo m_menu;
		/// <summary>Loadファイル一覧ダイアログ</summary>
		private RecallFileDialog m_FileList;
		/// <summary>埋め込んでいるParamをまとめて取得する配列</summary>
		private ParamBaseView[] m_paramArray;
		/// <summary>list Save recallダイアログメニュー</summary>
		private MenuInfo m_listSaveRecallDialogMenu;
		/// <summary>list Save recallダイアログ</summary>
		private listDialogSaveRecall m_ListSaveRecallDialog;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="platform">プラットフォーム</param>
		/// <param name="paramArray">Paramをまとめて取得するための配列</param>
		/// <param name="events">イベント</param>
		public MenuOSARecall(Platform platform , ParamBaseView[] paramArray , EventCollection events) : base(platform , paramArray)
		{
			// Menu title and paging are set here; this menu has a single page.
			menuTitle	= "Recall";		// メニュー階層表示 
			PageNo		= 1;			// ページ番号
			PageMax		= 1;			// ページ最大数

			m_event		= events;		// イベントオブジェクト
			m_paramArray = paramArray;	// 埋め込みパラメタ配列
		}
		/// <summary>
		/// 初期化
		/// </summary>
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			ParamBaseView[] pb = GetParamArray();

			NextMenu = null;	//子メニュー無し

			// Recallの下位はFile Listになっている
			// Level5-1
			m_Recall = new MenuRecall2(SaPlatform , pb , m_event);
			// The file-list menu is initialized as its own only entry, and BackMenu points here so
			// Back returns to this Recall menu.
			m_Recall.Initialize( new MenuInfo[]{m_Recall} );
			m_Recall.BackMenu = this;

			// SetParameter can replace this menu info and the event set later.
			m_menu = menuArray[(int)OSA_Menu.MENU_RECALL];

			// list Save recallダイアログメニューの取得
			m_listSaveRecallDialogMenu = menuArray[(int)OSA_Menu.MENU_LIST_SET];

			//F1(User FileDialog表示)ボタン
			string strButton1 = ((ViewParamList)m_paramArray[5]).strTitle;
			Button1 = new ButtonInfo(strButton1,ButtonType.BUTTON_TYPE_NON,m_listSaveRecallDialogMenu);

			// F3(用途I/F用XML File Dialog表示)ボタン
			Button3 = new ButtonInfo("Recall \nXML",ButtonType.BUTTON_TYPE_DIALOG,m_FileList,menuArray[(int)OSA_Menu.MENU_RECALL]);

			//F8(Backボタン)
			Button8 = new ButtonInfo("Back",ButtonType.BUTTON_TYPE_NON );

			// Pressing F3 runs OnButton3, which builds the file dialog just before it opens; a
			// false return means no dialog is shown.
			Button3.AddNotification( new BtnDelegate(OnButton3) );

			// Recall is enabled or disabled again each time the measurement phase changes.
			pb[(int)ParamDef.IDP_LIST_MEAS_PHASE].AddAfterNotification(new AfterFuncDelegate(OnChangeMeasurePhase));
		}

		/// <summary>
		/// メニューがロードされる直前に呼ばれます
		/// </summary>
		public override void BeforeLoadMenu()
		{
			base.BeforeLoadMenu();
			// ドライブが未接続状態だったら接続状態を更新(Deviceのみ)
			if( ((ViewParamList)m_paramArray[5]).strTitle.CompareTo("Device") == 0)
				FileControl.SetInitialDriveInfo( m_paramArray[5] );

			//F1(User FileDialog表示)ボタン
			Button1.ButtonText = ((ViewParamList)m_paramArray[5]).strTitle;
		}

		/// <summary>
		/// F1(User FileDialog表示)ボタン
		/// </summary>
		public override void OnFunctionButton1_Down()
		{
			ParamBase[] p = m_paramArray;
			// FileIOデバイスドライブ情報の更新
			FileControl.SetDriveInfoRealTime(p);
			m_ListSaveRecallDialog = new listDialogSaveRecall(m_event , SaPlatform, (ViewParamList)m_paramArray[5] , m_listSaveRecallDialogMenu , this);

			SaPlatform.OpenDialogOnButton( m_ListSaveRecallDialog , FKeyID.F6 );
		}

		/// <summary>
		/// F3(用途I/F用XML File Dialog表示)ボタン
		/// </summary>
		private bool OnButton3()
		{
			// BaseValue is the selected drive index; the same value indexes DriveNameAll further
			// down.
			long device = (long)((ViewParamList)GetParamArray()[5]).BaseValue;	// IOボリュームの取得
			// デバイス名(表示名)の取得
			string[] name = FileControl.GetDriveName(device);
			// A null name array is treated as a drive that is not connected, so no path can be
			// built.
			if( name == null )
			{
				ErrorControl.SendError( OSA_ErrorCode.Error_0314 );
				return false;
			}
			// name[0] is the drive root and the folder constant starts with a backslash; for
			// example, "D:" becomes "D:\Rendalor Corporation\...\All Trace Data\".
			string readfilepath = name[0] + XMLFolder;	// ファイルリストのファイルパス取得

			// 読込用途全体ファイルが存在しているかチェック
			FileControl.DriveReadErrorInfo errCode;	// 検査の結果
			// ドライブ存在チェックとドライブ空チェック
			if( FileControl.IsReadableDiskAndFileExist( SaPlatform , readfilepath , XMLExt , out errCode) == false )
			{
				// エラー発生ダイアログで何のエラーなのかを表示する。
				switch( errCode )
				{
					// Any other failing error code shows no message but still returns false.
					case FileControl.DriveReadErrorInfo.FILE_NOT_EXISTS_IN_DRIVE:
						ErrorControl.SendError( OSA_ErrorCode.Error_0301 );
						break;
					case FileControl.DriveReadErrorInfo.DEVICE_NOT_EXISTS:
						ErrorControl.SendError( OSA_ErrorCode.Error_0314 );
						break;
				}
				return false;
			}

			// A new child menu and dialog are built on every press, so a file list from an earlier
			// press is never reused.
			MenuOSARecall2 _menuArray = new MenuOSARecall2(SaPlatform , GetParamArray() , m_event);
			m_FileList = new RecallFileDialog(m_event,SaPlatform , _menuArray );

			// Recall画面のDrive と File 情報を Recall File画面へ受渡す。( Button3 )
			m_FileList.ReadFilePath = readfilepath;
			m_FileList.DriveIdName = FileControl.DriveNameAll[device];

			// OnClosed drops the reference when the dialog closes.
			m_FileList.Closed            += new EventHandler(this.OnClosed);
			// This runs only after ReadFilePath and DriveIdName are set, so the list comes from
			// the chosen drive's folder.
			m_FileList.ListInit();

			EraseDialog = false;
			
			MenuOSARecall2.RecallTarget _target = MenuOSARecall2.RecallTarget.ALL_APPLICATION;

			// ダイアログで開いた親メニュー側の【Recall】ボタンを押下した時に
			// 子側のダイアログを表示する為に,子メニュー側に制御を発行する。
			_menuArray.SetParameter( m_FileList , _target );

			// MenuButtonの非表示機能をFormに依頼する。
			SaPlatform.MenuButtonVisible( false );

			return true;
		}

		/// <summary>
		/// F3(用途I/F用XML File Dialog表示)ボタン
		/// </summary>
		private bool OnButton3(long val)
		{
			// The bool result is not checked; Button3.Dialog takes whatever m_FileList holds after
			// the call.
			OnButton3();
			Button3.Dialog = m_FileList;

			return true;
		}

		/// <summary>
		/// 親のLoadメニューからParameterを受け取る
		/// </summary>
		/// <param name="events">イベント</param>
		/// <param name="menu">メニュー情報</param>
		public void SetParameter( EventCollection events , MenuInfo menu)
		{
			m_event = events;
			m_menu = menu;
		}


		/// <summary>
		/// Closedイベント処理
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント引数</param>
		private void OnClosed(Object sender , EventArgs e)
		{
			// After the dialog closes, the menu keeps no reference to it.
			m_FileList = null;
		}

		
		/// <summary>
		/// F8(Backボタン)処理メソッド
		/// </summary>
		public override void OnFunctionButton8_Down()
		{
			SaPlatform.LoadLastAppMenu();
		}

		/// <summary>
		/// Measruement phase変更時の処理
		/// </summary>
		/// <param name="Id">変更されたパラメタのID</param>
		/// <param name="newvalue">新しい値</param>
		private void OnChangeMeasurePhase(long Id , object newvalue)
		{
			// Phases not listed leave Recall disabled.
			bool IsEnabled = false;
			string ErrMsg = string.Empty;
			switch ((MeasPhaseList)(long)newvalue )
			{
				case MeasPhaseList.Startup:
				case MeasPhaseList.Stop_Measure:
					IsEnabled = true;
					break;
				case MeasPhaseList.Power_Monitor_Measurement:
				case MeasPhaseList.Repeat_Measure:
				case MeasPhaseList.Single_Measure:
					// Monitor, acquisition and single runs disable Recall and set the "not
					// stopped" message; Pause uses a separate message.
					SetErrorMsg( ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0210 ) );
					break;
				case MeasPhaseList.Interval:
					SetErrorMsg( ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0210 ) );
					break;
			}
			Button3.Enabled = IsEnabled;
		}
	}
}
