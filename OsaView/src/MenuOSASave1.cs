/*
 * Provides the Save menu, where the device-list and file-name parameters are cached from slots 5
 * and 6 of the shared parameter array and the F1 caption follows the device parameter's title on
 * every load. F1 refreshes drive information and opens a device list dialog. OnFileSave is for
 * derived menus: it picks the next numbered file name and checks the target can be written. It
 * then either opens a save dialog or sends a save request through the manager. Window activation
 * chooses the F7 button from the file-naming rule.
 */
namespace OsaView
{
	using System;
	using System.Windows.Forms;
	using OsaClassLibrary;
	using DCntlLibraryCs;
	using DCNTL.Library;
	using AppMainPlatform;

	/// <summary>
	/// OSAのSaveメニュー(Level 1-3)
	/// </summary>
	public partial class MenuOSASave1 :OSAMenuBase
	{
		/// <summary>
		/// デバイスパラメタを保持
		/// </summary>
		private ViewParamList m_DeviceParam;

		/// <summary>
		/// ファイル名パラメタを保持
		/// </summary>
		private ViewParamString m_FileNameParam;

		/// <summary>
		/// 埋め込んでいるParamをまとめて取得する配列
		/// </summary>
		private AppMainPlatform.ParamBaseView[] m_paramArray;

		/// <summary>
		/// Save用ダイアログを保持
		/// </summary>
		private SaveDialog m_SaveDialog;
		private listDialogSaveRecall m_ListSaveRecallDialog;

		/// <summary>
		/// EventCollection class
		/// </summary>
		private EventCollection m_Event;

		/// <summary>
		/// MenuInfo class
		/// </summary>
		private MenuInfo m_SaveDialogMenu;


		private MenuInfo m_listSaveRecallDialogMenu;
		/// <summary>
		/// XMLがXMLの時の文字列です
		/// </summary>
		private const string XMLString = ".xml";

		private ButtonInfo m_Button7_Dlg;
		private ButtonInfo m_Button7_Non;

		/// <summary>
		/// DeviceParamを取得するためのプロパティ		
		/// </summary>
		public ViewParamList DeviceList
		{
			get{ return m_DeviceParam; }
			set{ m_DeviceParam = value; }
		}

		/// <summary>
		/// EventCollectionを取得するためのプロパティ
		/// </summary>
		public EventCollection Events
		{
			get{ return m_Event; }
			set{ m_Event = value; }
		}

		/// <summary>
		/// SaveDialogMenuを取得するためのプロパティ
		/// </summary>
		public MenuInfo SaveDialogMenu
		{
			get{ return m_SaveDialogMenu; }
			set{ m_SaveDialogMenu = value; }
		}

		/// <summary>
		/// メニュー作成コンストラクタ
		/// </summary>
		/// <param name="platform">OSAアプリケーションプラットフォーム</param>
		/// <param name="paramArray">埋め込んでいるパラメタの配列</param>
		/// <param name="events">OSAタブアプリにおけるイベントセット</param>
		public MenuOSASave1(Platform platform , ParamBaseView[] paramArray , EventCollection events) : base(platform , paramArray)
		{
			// The array is also kept whole because the button code reads slot 5 directly, not
			// through the cached field.
			m_paramArray	= paramArray;	// 埋め込みパラメタ配列

			menuTitle	= "Save";		// メニュー階層表示
			PageNo		= 1;			// ページ番号
			PageMax		= 1;			// ページ最大数

			//Level1-3のLevelTreeTopIDは「5」
			TreeTopMenuID = 5;

			BackMenu	= null;			// 親メニュー無し
			NextMenu	= null;			// 子メニュー無し

			// These casts throw InvalidCastException during construction if slots 5 and 6 hold
			// other parameter types.
			m_DeviceParam = (ViewParamList)paramArray[5];	// 出力先デバイスを取得するために保持
			m_FileNameParam = (ViewParamString)paramArray[6];			// ファイル名パラメタも保持
			m_Event			= events;			// イベントセット保持

			// The handler stays subscribed to the platform event for the platform's lifetime,
			// since nothing here removes it.
			SaPlatform.WindowStatusChangeEvent += new WindowStatusChangeEventHandler( OnWindowStatusChangeEvent );
		}

		/// <summary>
		/// 初期化メソッド
		/// </summary>
		public override void Initialize( MenuInfo[] menuArray )
		{
			base.Initialize( menuArray );
			//F1(ユーザーファイル名保存指定パネル表示)ボタン
			m_SaveDialogMenu = menuArray[(int)(OSA_Menu.MENU_SAVE)+1];
			m_listSaveRecallDialogMenu = menuArray[(int)OSA_Menu.MENU_LIST_SET];

			if( menuArray != null)
			{
				//F1(ユーザーファイル名保存指定パネル表示)ボタン
				string strButton1 = ((ViewParamList)m_paramArray[5]).strTitle;
				// The caption is only a starting value; BeforeLoadMenu rewrites it from the device
				// parameter's title each time the menu is shown.
				Button1 = new ButtonInfo(strButton1,ButtonType.BUTTON_TYPE_NON,m_listSaveRecallDialogMenu);

				Button7 = null;
				Button8 = new ButtonInfo("Back",ButtonType.BUTTON_TYPE_NON );
			}
	
		}
		/// <summary>
		/// メニューがロードされる直前に呼ばれます
		/// </summary>
		public override void BeforeLoadMenu()
		{
			base.BeforeLoadMenu();
			//用途I/F用ファイル保存の時
			// ドライブが未接続状態だったら接続状態を更新(Deviceのみ)
			if( ((ViewParamList)m_paramArray[5]).strTitle.CompareTo("Device") == 0)
				FileControl.SetInitialDriveInfo( m_paramArray[5] );
			//F1(ユーザーファイル名保存指定パネル表示)ボタン
			Button1.ButtonText = ((ViewParamList)m_paramArray[5]).strTitle;
		}

		/// <summary>
		/// F1(ユーザーファイル名保存のファイル一覧表示)のボタン押下
		/// </summary>
		public override void OnFunctionButton1_Down()
		{
			try
			{
				// A failure while refreshing drive information is only logged, so the list check
				// below still runs on whatever the parameter already holds.
				ParamBase[] p = m_paramArray;
				// FileIOデバイスドライブ情報の更新
				FileControl.SetDriveInfoRealTime(p);

			}
			catch(Exception e)
			{
				SaPlatform.OutputEventLog(AppMainPlatform.LogWrapperPlatform.EventType.Other, this.ToString(), "OnFunctionButton1_Down -> " + e.Message );
			}
			// An empty device list means no drive is available, so a no-disk error is shown
			// instead of the dialog.
			if( ((ViewParamList)m_paramArray[5]).GetList().Length != 0 )
			{
				m_ListSaveRecallDialog = new listDialogSaveRecall(m_Event , SaPlatform, (ViewParamList)m_paramArray[5] , m_listSaveRecallDialogMenu , this);

				SaPlatform.OpenDialogOnButton( m_ListSaveRecallDialog , FKeyID.F1 );
			}
			else
				ErrorControlCommon.SendError( ErrorCode.SaveRecall_NoDisk );		// ドライブ未接続
		}

		/// <summary>
		/// F8(Backボタン)処理メソッド
		/// </summary>
		public override void OnFunctionButton8_Down()
		{
			SaPlatform.LoadLastAppMenu();
		}
		/// <summary>
		/// Save処理本体の共通用関数
		/// </summary>
		protected virtual void OnFileSave(string strHeader , bool IsDialog)
		{
			//保存ファイル名の決定
			try
			{
				string strPath;
				string strFile;
				// The folder comes from the device currently selected in the device parameter.
				strPath = FileControl.GetFolderPath( (long)((ViewParamList)m_DeviceParam).BaseValue );
				// If no free numbered name can be found for this header and folder, error 0202 is
				// raised and nothing is saved.
				if( !NumberChain.GetNextFileNameForSave( strHeader , 
												   strPath , out strFile ) )
				{
					ErrorControl.SendError( OSA_ErrorCode.Error_0202 );	
					return;
				}
				// Path, name and extension are joined with no separator added. Any status other
				// than the three listed lets the save continue.
				switch( FileControl.IsWritableStatus( strPath + strFile + XMLString ) )
				{
					case FileControl.ErrorCodeId.NOT_EXISTS:
						ErrorControlCommon.SendError( ErrorCode.SaveRecall_NoDisk );		// ドライブ未接続
						return;
					case FileControl.ErrorCodeId.INVALID_PARAM:
						ErrorControlCommon.SendError( ErrorCode.SaveRecall_EmptyCapacity );		// ドライブフル
						return;
					case FileControl.ErrorCodeId.PARENT_READ_ONLY:
						ErrorControlCommon.SendError( ErrorCode.SaveRecall_ReadOnly );		// ドライブ書込み禁止
						return;
				}			
				// F1(ユーザーファイル名保存指定パネル表示)ボタン
				// ユーザー指定保存の場合は表示、デフォルト保存時
				if(IsDialog)
				{
					// Pre-fills the file-name parameter so the dialog opens showing the generated
					// name, with the drive name in its title.
					m_FileNameParam.Value = strFile;
					
					// m_SaveDialogの呼び出し
					long kikiId = (long)((ViewParamList)GetParamArray()[5]).BaseValue;	// IOボリュームの取得
					m_SaveDialog = new SaveDialog(m_Event , SaPlatform , m_SaveDialogMenu , m_FileNameParam , m_DeviceParam );
					m_SaveDialog.Title = m_FileNameParam.strTitle + "  (" + FileControl.DriveNameAll[kikiId] + ")";
					SaPlatform.OpenDialogOnButton( m_SaveDialog , FKeyID.F6 );
				}
				else
				{
					// 通信制御用にデータ作成依頼を創発
					if(SaPlatform.AppMgrStat == AppMgrStatus.PREREMOTE)
					{
						//マネージャーであった
						string strFilePath = strPath + strFile + XMLString;
						// Only in the PREREMOTE state is a request sent; in any other state the
						// non-dialog path does nothing after the checks. The CONFIG application
						// goes through the manager interface, and every other application sends
						// the ALL command itself.
						if (SaPlatform.AppInfo.ShortName != "CONFIG")
						{
							SaPlatform.AppSend.SendCmdSvPrm( "ALL" , strFilePath );
						}
						else
						{
							SaPlatform.AppMgrInterface.SendReqSvPrm("CONFIG", "MGR", strFilePath);
						}
					}
				}
			}
			catch(Exception e)
			{
				SaPlatform.OutputEventLog(AppMainPlatform.LogWrapperPlatform.EventType.Other, this.ToString(), "OnFileSave -> " + e.Message );
			}
		}

		/// <summary>
		/// Window状態変更:Acivate
		/// </summary>
		protected virtual void OnWindowStatusChangeEvent(string WindStat)
		{
			// Only the activation status string "ACT" is acted on; any other status leaves F7
			// unchanged.
			if(WindStat.CompareTo( "ACT" )==0 )
			{
				try
				{
					FILE_NAMING_RULE fnr = FILE_NAMING_RULE.AUTO_ASSIGN;
					SaPlatform.DataLib.PropertyCopySetupInfo.GetFileNamingRule( ref fnr );
					if( fnr == FILE_NAMING_RULE.AUTO_ASSIGN )
					{
						Button7 = m_Button7_Non;//"<No Name>"
					}
					else
					{
						// A naming rule other than automatic assignment selects the dialog button,
						// so the user can enter a name.
						Button7 = m_Button7_Dlg;
					}
				}
				catch(Exception e)
				{
					SaPlatform.OutputEventLog(AppMainPlatform.LogWrapperPlatform.EventType.Other, this.ToString(), "OnWindowStatusChangeEvent -> " + e.Message );

					// If the naming rule cannot be read, F7 falls back to the automatic-naming
					// button.
					Button7 = m_Button7_Non;//"<No Name>"
				}
			}
		}
	}
}
