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
	public partial class MenuOSASave :MenuOSASave1
	{
		/// <summary>
		/// ファイル名文字列のサイズ
		/// </summary>
		[FlagsAttribute()]
		private enum FileLen : int
		{
			/// <summary>Length</summary>
			Length	= 32,			//全角16文字は半角換算で、31文字。ヌル文字を足して32文字
		}

		/// <summary>
		/// CSV folder
		/// </summary>
		private const string CSVFolder = @"\Rendalor Corporation\Optical Spectrum Analyzer\User Data\CSV Data\";
		/// <summary>
		/// XML folder
		/// </summary>
		private const string XMLFolder = @"\Rendalor Corporation\Optical Spectrum Analyzer\User Data\All Trace Data\";
		/// <summary>
		/// CSV file title(Wave data)
		/// </summary>
		private const string WaveTitle = "WaveData";
		/// <summary>
		/// XML file title(AllWaveData)
		/// </summary>
		private const string XMLTitle = "AllWaveData";
		/// <summary>
		/// WaveData file extension
		/// </summary>
		private const string FileExt = ".csv";
		/// <summary>
		/// Xml file extension
		/// </summary>
		private const string XMLExt = ".xml";


		/// <summary>
		/// 日付パターン部 「YYMMDD」
		/// </summary>
		private const int LengthDate = 8;

		/// <summary>
		/// 連番部
		/// </summary>
		private const int LengthNumber = 2;

		private ParamBaseView[] m_ParamArray;

		/// <summary>
		/// Save用ダイアログを保持
		/// </summary>
		private OSASaveDialog m_WaveSaveDialog;

		/// <summary>
		/// EventCollection class
		/// </summary>
		private EventCollection m_Event;

		/// <summary>
		/// MenuInfo class
		/// </summary>
		private MenuInfo m_SaveDialogMenu;

		/// <summary>
		/// メニュー作成コンストラクタ
		/// </summary>
		/// <param name="platform">OSAアプリケーションプラットフォーム</param>
		/// <param name="paramArray">埋め込んでいるパラメタの配列</param>
		/// <param name="events">OSAタブアプリにおけるイベントセット</param>
		public MenuOSASave(Platform platform , ParamBaseView[] paramArray , EventCollection events) : base(platform , paramArray , events)
		{
			// Both values are also passed to the base menu; this class keeps its own copies.
			m_Event		= events;	// EventCollection外部から取得
			m_ParamArray= paramArray;	// 埋め込みパラメタ配列
		}

		/// <summary>
		/// 初期化メソッド
		/// </summary>
		public override void Initialize( MenuInfo[] menuArray )
		{
			base.Initialize(menuArray);

			m_SaveDialogMenu = menuArray[(int)OSA_Menu.MENU_SAVE2];

			ParamBaseView[] pb = GetParamArray();

			// SaveCsvAll ボタン
			Button3 = new ButtonInfo("Save\nCSV\nAll",ButtonType.BUTTON_TYPE_DIALOG , null , m_SaveDialogMenu);

			// SaveCsvUserボタン
			Button4 = new ButtonInfo("Save\nCSV",ButtonType.BUTTON_TYPE_DIALOG , null , m_SaveDialogMenu);

			// Save XMLボタン
			Button5 = new ButtonInfo("Save\nXML",ButtonType.BUTTON_TYPE_DIALOG , null , m_SaveDialogMenu);

			Button7 = null;

			pb[(int)ParamDef.IDP_LIST_MEAS_PHASE].AddAfterNotification(new AfterFuncDelegate(OnChangeMeasurePhase));
		}

		/// <summary>
		/// メニューがロードされる直前に呼ばれます
		/// </summary>
		public override void BeforeLoadMenu()
		{
			base.BeforeLoadMenu();

			string TraceName = "Trace " + ViewParamLib.GetInstance().GetParamString( ParamDef.IDP_LIST_TRACE_ACTIVE );
			// F4
			Button4.ButtonText = "Save\nCSV\n" + TraceName;
		}

		/// <summary>
		/// F3(Save CSV All Dialog表示)ボタン
		/// </summary>
		public override void OnFunctionButton3()
		{
			// A disabled button still reaches this handler, so the phase rule is checked again
			// before saving.
			if( Button3.Enabled == false )		// Fic No.0013対応
				return;	// サブメニュー表示抑止中
			SendSaveMessage( CSVFolder , WaveTitle , FileExt , OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE , OSADocCtrlMsg_ID.CSV_ALL_TRACE );
		}

		/// <summary>
		/// F4(Save CSV User)ボタン
		/// </summary>
		public override void OnFunctionButton4()
		{	
			if(Button4.Enabled == false)		// Fic No.0013対応
				return;
			SendSaveMessage( CSVFolder , WaveTitle , FileExt , OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE , OSADocCtrlMsg_ID.CSV_ACTIVE_TRACE );
		}

		/// <summary>
		/// F5(Save XML)ボタン
		/// </summary>
		public override void OnFunctionButton5()
		{
			if(Button5.Enabled == false)		// Fic No.0013対応
				return;
			// XML uses the same message type as CSV, and only the id and extension tell them
			// apart. With automatic naming, XML never reaches the document message; it goes to
			// SendCmdSvPrm instead.
			SendSaveMessage( XMLFolder , XMLTitle , XMLExt , OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE , OSADocCtrlMsg_ID.ALL_TRACE );
		}

		/// <summary>
		/// F3(Save CSV All Dialog表示),F4(Save CSV User),F5(Save XML)の送信メソッド
		/// </summary>
		private void SendSaveMessage( string folder , string title , string ext , OSADocMsgAppCtrl_Type type , OSADocCtrlMsg_ID id )
		{
			try
			{
				string PathName = "";
				string FileName = ""; // FileNameParam.Value ver. Bug対応 Date:2008/05.0x
			
				// Wave.csvかAllWaveData.xmlを周辺機器と連携して作成している時にヘッダー上の【SAVE】ボタンが押されたらこの処理はスルー
				SaPlatform.CloseDialog();


				// DriveCheck fills PathName and FileName and reports its own errors; false means
				// nothing is saved in either naming mode.
				bool driveCheck = DriveCheck( ref PathName , ref FileName , folder , title , ext  );

				// 自動命名が有効か無効かを確認
				FILE_NAMING_RULE fnr = FILE_NAMING_RULE.AUTO_ASSIGN;
				// fnr starts as AUTO_ASSIGN, so that is the value used if the call leaves it
				// unchanged.
				SaPlatform.DataLib.PropertyCopySetupInfo.GetFileNamingRule( ref fnr );
			
				LogWrapperPlatform.Instance().EventLogPlatform( LogWrapperPlatform.EventType.Other , "CopyScreen" , "AutoNaming = " + fnr.ToString() );
				SaPlatform.OutputEventLog( LogWrapperPlatform.EventType.Other , "CopyScreen" , "AutoNaming = " + fnr.ToString() );

				if( fnr == FILE_NAMING_RULE.AUTO_ASSIGN )
				{
					// ファイルを書込み可能か判定
					if( driveCheck )	// ファイル名のチェックが終わっている
					{
						// The extension is added here because FileName is generated without it.
						string strFilePath = PathName + "\\" + FileName + ext;

						// SaveXmlとの両立
						if( ext == XMLExt )
						{
							// An XML save is sent only while the app manager status is normal;
							// otherwise nothing happens.
							if(SaPlatform.AppMgrStat == AppMgrStatus.PREREMOTE)
							{
								//マネージャーであった
								if (SaPlatform.AppInfo.ShortName != "CONFIG")
								{
									// Apps other than CONFIG send the save command directly;
									// CONFIG asks the manager through its interface.
									SaPlatform.AppSend.SendCmdSvPrm( "ALL" , strFilePath );
								}
								else
								{
									SaPlatform.AppMgrInterface.SendReqSvPrm("CONFIG", "MGR", strFilePath);
								}
							}
						}
						else
						{
							// Wave.csvファイルが周辺機器と連携して作成されている状態の時にかぶってSAVEを押さないように
							ErrorControlCommon.SendMessage( "Now Saving..." , "" , ErrorCode.CopyScreen_Doing );

							DocMsg wsMsg = new DocMsg();
							wsMsg.SaDocMsgKind = DocMsgKind.CONTROL;
							wsMsg.Type = (DocMsgType)type;				// CSVのSAVE動作ですよ
							wsMsg.ID = (long)id;				// UserDefineかAllLogか
							wsMsg.Obj = (object)strFilePath;	// SAVEするファイルのパス
							wsMsg.Sync = true;				// 同期メッセージ

							SaPlatform.SendToDocument( wsMsg );
						}				
					}
				}
				else
				{
					// ファイルを書込み可能か判定
					if( driveCheck ) 
					{
						// Saveダイアログ ヘッダー名部分の表示
						// F4のときはF3と同じダイアログです
						ViewParamString dialogParam;
						// Only the user CSV save uses the SaveCsvUser header; CSV All and XML
						// share SaveCsvAll.
						if( id == OSADocCtrlMsg_ID.CSV_ACTIVE_TRACE )
						{
							dialogParam = (ViewParamString)m_ParamArray[(int)ParamDef.IDP_STR_SAVE_CSV_FILE_NAME];
						}
						else
						{
							dialogParam = (ViewParamString)m_ParamArray[(int)ParamDef.IDP_STR_SAVE_XML_FILE_NAME];
						}

						long deviceNo = (long)((ViewParamList)m_ParamArray[5]).BaseValue;
						// Saveダイアログ表示
						this.m_WaveSaveDialog = new OSASaveDialog( m_Event , SaPlatform ,
							m_SaveDialogMenu , dialogParam , (ViewParamList)m_ParamArray[5] , type , id , PathName );

						// deviceNo indexes DriveNameAll in the same way as on the Recall menu.
						string deviceName = FileControl.DriveNameAll[deviceNo];
						// The title is the file title followed by two spaces and the drive name in
						// parentheses.
						m_WaveSaveDialog.Title = title + "  (" + deviceName + ")";

						// Fig7.2(Save)でFile NameとDevice ListがParameterとして渡されている
						SaPlatform.OpenDialogOnButton( this.m_WaveSaveDialog , FKeyID.F3 );
					}
				}			// SavePath/FileNameError
			}				//try
			catch(Exception e)
			{
				// Any exception is logged and shown as an internal error instead of leaving the
				// handler.
				SaPlatform.OutputEventLog(AppMainPlatform.LogWrapperPlatform.EventType.Other, this.ToString(), "OnFunctionButton7_Down -> " + e.Message );
				ErrorControlCommon.SendError( ErrorCode.SaveRecall_WriteError );
			}
		}

		/// <summary>
		/// DriveCheck
		/// </summary>
		/// <remarks>
		/// 戻り値　CSV SAVE Possible の時に true 途中で return false のときは、不可能
		/// </remarks>
		/// <param name="szPathName">保存するパス</param>
		/// <param name="szFileName">保存するファイル名</param>
		/// <param name="folder">Folder Path</param>
		/// <param name="title">Folder Titile</param>
		/// <param name="ext">File拡張子</param>
		/// <returns>保存可能ならtrue</returns>
		private bool DriveCheck( ref string szPathName , ref string szFileName , string folder , string title , string ext )
		{
			string[] strDriveName;

			// ドライブ存在チェック
			strDriveName = FileControl.GetDriveName( ((ViewParamList)m_ParamArray[5]).Value );


			// Mini Linux
			if( strDriveName == null )  
			{
				// With no drive name, the root is empty, so the checks below run on the bare
				// folder path.
				string[] tmp = {"",""};
				strDriveName = tmp;
			}
			
			szPathName = strDriveName[0] + folder;

			// ファイル名の決定
			if( !OSACommonDef.GetNextFileNameForSave( title ,
							szPathName , ext , out szFileName ) )
			{
				// Any failure to create a name is reported as a non-ASCII file name error.
				ErrorControl.SendError( OSA_ErrorCode.Error_0202 );	
				return false;
			}
		
			// 上書き可能判定
			FileControl.ErrorCodeId errId = FileControl.IsWritableStatus( szPathName + szFileName + ext );
			// Status values not listed here fall through, and the save is allowed.
			switch( errId )
			{
				case FileControl.ErrorCodeId.NOT_EXISTS:				// No drive status
					ErrorControlCommon.SendError( ErrorCode.SaveRecall_NoDisk);
					return false;
				case FileControl.ErrorCodeId.INVALID_PARAM:				// Reject status
					ErrorControlCommon.SendError( ErrorCode.SaveRecall_EmptyCapacity );		// ドライブフル
					return false;
				case FileControl.ErrorCodeId.PARENT_READ_ONLY:
					ErrorControlCommon.SendError( ErrorCode.SaveRecall_ReadOnly);		// ドライブ書込み禁止
					return false;
			}
			return true;
		}

		/// <summary>
		/// Measruement phase変更時の処理
		/// </summary>
		/// <param name="Id">変更されたパラメタのID</param>
		/// <param name="newvalue">新しい値</param>
		private void OnChangeMeasurePhase( long Id , object newvalue )
		{
			// Any phase not listed disables all three save buttons.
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
					// Running phases block saving and show the same messages used for recall.
					SetErrorMsg( ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0210 ) );
					break;
				case MeasPhaseList.Interval:
					SetErrorMsg( ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0210 ) );
					break;
			}
			// CSV All, CSV and XML always share one enabled state.
			Button3.Enabled = IsEnabled;
			Button4.Enabled = IsEnabled;
			Button5.Enabled = IsEnabled;
		}
	}
}
