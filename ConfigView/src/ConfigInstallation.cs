/*
 * Runs a dialog that installs a software package, software and option licenses, or SG waveform
 * licenses from a removable drive. Mode % 10 picks the kind: 0, 1 or 2. The caller sets Mode,
 * ReadDriveLetter and ReadFileLetter, then calls InitializeDialog, which asks the document side
 * for data through DocMsg requests and sets up the lists. Function keys arrive through menu
 * entries 28 and 30. They run through exeConfirm to a Yes/No box, whose answer is passed back into
 * OnFuncClickConfirm and then into ExeInstall. All work on the document side is requested through
 * SaPlatform.SendToDocument with numbered command IDs, and m_InstallTypeId decides which install
 * path every later step takes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Management;

using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using ConfigLib;
using DCNTL.Library;

namespace ConfigView
{
	public partial class ConfigInstallation : BaseConfigInstallation
	{
		/// <summary>
		/// Results of the install steps. ErrorMessageParentShow comes from the per-item license
		/// installers, which first add the failed item to m_ErrorInstallList. ExeInstall_Software
		/// returns ErrorMessageShowed on every failure, though only some of those paths show a
		/// message first.
		/// </summary>
		public enum ErrorStatus
		{
			Success = 0,
			ErrorMessageParentShow,
			ErrorMessageShowed,
		}

        /// <summary>
        /// These two values are compared with sub-item 4 of a license row. The match decides
        /// whether ExeInstall_SoftwareLicense sends a soft option, a hard option or a plain
        /// license.
        /// </summary>
        private const string OPT_FLAG_SOFT = "Software Option License";
        private const string OPT_FLAG_HARD = "Hardware Option License";

		private delegate void DisplayMessageHandler(MessageBase msgdlg);

		#region "定数"
		/// <summary>
		/// ソフトメインディレクトリ階層。
		/// </summary>
		private const int DEF_InstellFileNum = 2;
		/// <summary>
		/// ソフトメインXML取得索引。
		/// </summary>
		private const int DEF_InstellFileXml = 0;
		/// <summary>
		/// ソフトメインEXE取得索引。
		/// </summary>
		private const int DEF_InstellFileExe = 1;

		/// <summary>
		/// 上段ラベル1
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 上段ラベル2
		/// </summary>
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// 上段ラベル3
		/// </summary>
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// 上段ラベル4
		/// </summary>
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// 上段ラベル5
		/// </summary>
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// 上段ラベル6
		/// </summary>
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// 上段ラベル7
		/// </summary>
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// 上段ラベル8
		/// </summary>
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// 下段ラベル1
		/// </summary>
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// 下段ラベル2
		/// </summary>
		private System.Windows.Forms.Label label10;

		/// <summary>
		/// 確認ボタン
		/// </summary>
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// 上段リストビュー
		/// </summary>
		private CustomListView listView1;
		/// <summary>
		/// 下段リストビュー
		/// </summary>
		private CustomListView listView2;

		/// <summary>
		/// リストカラムヘッダー1
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// リストカラムヘッダー2
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// リストカラムヘッダー3
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader3;
		/// <summary>
		/// リストカラムヘッダー4
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader4;
		/// <summary>
		/// リストカラムヘッダー5
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader5;
		/// <summary>
		/// リストカラムヘッダー6
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader6;
		/// <summary>
		/// リストカラムヘッダー7
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader7;
		/// <summary>
		/// リストカラムヘッダー8
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader8;
		/// <summary>
		/// リストカラムヘッダー9
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader9;
		/// <summary>
		/// リストカラムヘッダー10
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader10;

		/// <summary>
		/// モード
		/// </summary>
		private int modeCode;
		#endregion

		#region "制御用フィールド"
		private EventCollection m_Events;
		private MenuInfo[] m_MenuArray;
		private Platform m_Platform;
		private InstallTypeId m_InstallTypeId;
		/// <summary>
		/// Collects the list items whose install failed. ExeInstall replaces it with a new list on
		/// each run, so failures from an earlier run are not carried over.
		/// </summary>
		private System.Collections.ArrayList m_ErrorInstallList;
		/// <summary>
		/// Basic data of the package. Its strInstallType is compared with "Package", and its
		/// strVersion is split on '.', in IsInstallAvailable and ExeInstall_Software.
		/// </summary>
		private XML_INSTALL_BASIC_DATA m_stBaseicData;
		
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Drive prefix. It is joined in front of every InstConf path and shown in label9.
		/// </summary>
		private string rDriveLetter = null;
		/// <summary>
		/// File name. AddDataAfterDeviceSelect joins it onto the license directory on the drive.
		/// </summary>
		private string rFileLetter = null;
        /// <summary>
        /// Data library taken from the platform. RenewLowerListForSoftLicense reads license and
        /// option arrays from it and treats null as a read failure.
        /// </summary>
        private CDCntlLib m_cDataInfo = null;

		/// <summary>
		/// Set by exeSelectAll and cleared by any selection change in listView1. It decides whether
		/// the next select-all press selects everything or inverts the current selection.
		/// </summary>
		private bool m_isSelectAll = false;
		private string m_ErrorListSeparateString = "\n";

        private DCNT_PRODUCT_INFO_ITEM ProductItemInfo;
		/// <summary>
		/// ドライブレター。
		/// </summary>
		public int Mode { get { return modeCode; } set { modeCode = value; } }
		/// <summary>
		/// Must be set before InitializeDialog, since label9 and every install path are built from
		/// it when they are used.
		/// </summary>
		public string ReadDriveLetter { get { return rDriveLetter; } set { rDriveLetter = value; } }
		public string ReadFileLetter { get { return rFileLetter; } set { rFileLetter = value; } }
		#endregion

		#region "コンストラクタ・デストラクタ"
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="events">アプリケーションイベントリスト。</param>
		/// <param name="platform">アプリケーションプラットフォーム。</param>
		/// <param name="paramArray">設定情報。</param>
		/// <param name="menuArray">メニュー情報配列。</param>
		/// <param name="menu">メニュー情報。</param>
		/// <param name="ParentDialog">親ウィンドウ。</param>
		public ConfigInstallation(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo[] menuArray, MenuInfo menu, Form ParentDialog)
			: base(events, platform, paramArray, menu, ParentDialog)
		{
			// The controls must exist before the handlers and fields below refer to them.
			InitializeComponent();

			m_Events = events;
			m_MenuArray = menuArray;
			m_Platform = platform;

			// Cached here so RenewLowerListForSoftLicense can read license data without going
			// through the document.
			m_cDataInfo = m_Platform.DataLib;

			// MenuInfo == Data
			m_MenuArray[28].FunctionButtonEvent += new FunctionEventHandler(OnFuncClick);
            m_MenuArray[30].FunctionButtonEvent += new FunctionEventHandler(OnFuncClickConfirm);

			// Key presses on the form go into the same KeyEvents path as global keys.
			this.KeyDown += new KeyEventHandler(ConfigInstallation_KeyDown);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region "初期化表示処理"
		/// <summary>
		/// Returns false as soon as a synchronous document request fails, or when the soft license
		/// list cannot be built. In that case the labels and columns may be only partly set.
		/// </summary>
		public bool InitializeDialog()
		{
			// ViewBaseの初期化
			base.initialize();

			// The software mode allows one selection with no checkboxes. Both license modes allow
			// several checked rows, so one run can install many licenses. For example, Mode 11
			// gives 11 % 10 = 1, so listView1 gets checkboxes.
			if ((modeCode % 10) == 0)
			{
				listView1.MultiSelect = false;
				listView1.CheckBoxes = false;
				listView1.Sorting = SortOrder.Ascending;
			}
			else
			{
				listView1.MultiSelect = true;
				listView1.CheckBoxes = true;
			}
			listView2.Sorting = SortOrder.Ascending;

			// 管理情報取得
            DocMsg stDocMsg = new DocMsg();
            stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
            stDocMsg.ID = 3;
            stDocMsg.Obj = null;
            stDocMsg.Sync = true;
            stDocMsg.Sender = SenderName.VIEW;
            // A failure here stops the method before the title, labels or columns are set for any
            // mode.
            if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
			{
				return false;
			}

            // Only remainders 0, 1 and 2 have a case. Any other Mode still returns true, but sets
            // no title, install type or columns.
            switch (modeCode % 10)
			{
                case 0:
                    base.TitleString = "Software Installation";
					m_InstallTypeId = InstallTypeId.Software;
			        label1.Text = "Software Installation";
					label9.Text = "Installation Package on ( " + ReadDriveLetter + " ) drive";
					label10.Text = "Installed Applications";

					// The five designer columns are dropped and replaced with the columns of this
					// mode. The same is done for listView2 below.
					listView1.Columns.Clear();
                    listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{new ColumnHeader(), new ColumnHeader()});
                    listView1.Columns[0].Text = "Name";
					listView1.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[0].Width = 538;
                    listView1.Columns[1].Text = "Version";
					listView1.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[1].Width = 252;

					listView2.Columns.Clear();
                    listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{new ColumnHeader(), new ColumnHeader()});
                    listView2.Columns[0].Text = "Name";
					listView2.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[0].Width = 538;
                    listView2.Columns[1].Text = "Version";
					listView2.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[1].Width = 252;
					
					// システムファイルXML取得要求
                    stDocMsg = new DocMsg();
                    stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                    stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                    // The setup XML file name is sent synchronously, so the document has it before
                    // the dialog is shown.
                    stDocMsg.ID = 21;
                    stDocMsg.Obj = ConfigCommonXmlString.Xml_FileName_ConfigSaSetupXml;
                    stDocMsg.Sync = true;
                    stDocMsg.Sender = SenderName.VIEW;
                    if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
					{
						return false;
					}
					break;

                case 1:
                    base.TitleString = "Software License Installation";
					m_InstallTypeId = InstallTypeId.SoftLicense;
			        label1.Text = "Software License Installation";
					label9.Text = "Installation License on ( " + ReadDriveLetter + " ) drive.  Please select License.";
					label10.Text = "Installed Licenses";

					// Only three columns are shown. Rows can still carry more sub-items than
					// columns, and the license installers read sub-items 3 and 4, which are not
					// displayed.
					listView1.Columns.Clear();
                    listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{new ColumnHeader(), new ColumnHeader(), new ColumnHeader()});
                    listView1.Columns[0].Text = "Type";
					listView1.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[0].Width = 200;
                    listView1.Columns[1].Text = "Option";
					listView1.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[1].Width = 150;
                    listView1.Columns[2].Text = "Name";
					listView1.Columns[2].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[2].Width = 440;

					listView2.Columns.Clear();
                    listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{new ColumnHeader(), new ColumnHeader(), new ColumnHeader()});
                    listView2.Columns[0].Text = "Type";
					listView2.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[0].Width = 200;
                    listView2.Columns[1].Text = "Option";
					listView2.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[1].Width = 150;
                    listView2.Columns[2].Text = "Name";
					listView2.Columns[2].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[2].Width = 440;

					// The lower list is filled straight from the data library. If it fails,
					// RenewLowerListForSoftLicense has already shown its own message, and this one
					// follows it.
					if (RenewLowerListForSoftLicense() == false)
					{
						// エラーメッセージ
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.MsgIdSoftLicenseListGettingError);
						return false;
					}
					break;

                case 2:
                    base.TitleString = "SG Wavefrom License Installation";
					m_InstallTypeId = InstallTypeId.SgWaveLicese;
			        label1.Text = "SG Wavefrom License Installation";
					label9.Text = "Installation License on ( " + ReadDriveLetter + " ) drive.  Please select License.";
					label10.Text = "Installed Licenses";

					listView1.Columns.Clear();
                    listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{new ColumnHeader(), new ColumnHeader(), new ColumnHeader()});
                    listView1.Columns[0].Text = "License Name";
					listView1.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[0].Width = 200;
                    listView1.Columns[1].Text = "Option";
					listView1.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[1].Width = 150;
                    listView1.Columns[2].Text = "Note";
					listView1.Columns[2].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView1.Columns[2].Width = 440;

					listView2.Columns.Clear();
                    listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{new ColumnHeader(), new ColumnHeader(), new ColumnHeader()});
                    listView2.Columns[0].Text = "License Name";
					listView2.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[0].Width = 200;
                    listView2.Columns[1].Text = "Option";
					listView2.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[1].Width = 150;
                    listView2.Columns[2].Text = "Note";
					listView2.Columns[2].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
					listView2.Columns[2].Width = 440;

                    // コンフィグ装置情報取得
                    stDocMsg = new DocMsg();
                    stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                    stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                    // Request 11 is sent synchronously here. ExeInstall_SgSoftwareLicense sends
                    // the same ID again after it sets an SG license.
                    stDocMsg.ID = 11;
                    stDocMsg.Obj = null;
                    stDocMsg.Sync = true;
                    stDocMsg.Sender = SenderName.VIEW;
                    if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
					{
						return false;
					}
					break;
			}
			return true;
		}

		#endregion

		#region "グローバルキーイベント"
		/// <summary>
		/// グローバルキーイベント。
		/// </summary>
		/// <param name="key">キー設定情報。</param>
		public override void KeyEvents(System.Windows.Forms.Keys key)
		{
			// Escape and Cancel do nothing here and are left to the base class, which is called
			// for every key.
			switch (key)
			{
                case Keys.Cancel:
                case Keys.Escape:
					break;

                case Keys.Return:
					// Return on listView1 sets each selected row to the opposite of the first
					// selected row's checked state. For example, with A checked and B unchecked
					// both selected, A comes first, so both end up unchecked.
					if (listView1.Focused == true)
					{
						bool BeforeData = false;
						bool CheckedData = false;
                        foreach (ListViewItem item in listView1.Items)
						{
							if (item.Selected == true)
							{
								if (BeforeData == false)
								{
									BeforeData = true;
									CheckedData = item.Checked;
								}
								item.Checked = !CheckedData;
							}
						}
					}
					break;
			}

			// 親クラスのキーイベント
			base.KeyEvents(key);
		}

		#endregion

		#region "リモート送信OnFunc"
		/// <summary>
		/// リモート送信OnFunc。
		/// </summary>
		public void AddDataAfterDeviceSelect()
		{
			// オブジェクト定義変数
            DocMsg stDocMsg;
			// Builds the install source path for the current mode, hands it to the document, then
			// brings back the main install menu.
			string strFilePath;
			MenuSoftwareInstall wMenuInstall;

			// 装置情報取得
			switch(modeCode % 10)
			{
			    // ソフトインストール
                case 0:
					// ファイル名送信（インストールファイル）
					strFilePath = ReadDriveLetter + InstConf.FilePath_Install;
                    // Request 21 goes out without setting Sync, and a failure is ignored, so the
                    // menu is reloaded either way.
                    stDocMsg = new DocMsg();
                    stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                    stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                    stDocMsg.ID = 21;
                    stDocMsg.Obj = strFilePath;
					if (SaPlatform.SendToDocument(stDocMsg) == ReturnStatus.FAILURE)
					{
					}
					break;

                // ライセンスインストール
                case 1:
                    // SgWaveライセンスインストール
                case 2:

					// ファイル名送信（インストールファイル）
					string wDirPath = ReadDriveLetter + InstConf.DirPath_License;
					// For example, ReadDriveLetter "E:" and ReadFileLetter "lic.xml" give "E:" +
					// InstConf.DirPath_License + "\lic.xml".
					strFilePath = wDirPath + "\\" + ReadFileLetter;
                    stDocMsg = new DocMsg();
                    stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                    stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                    stDocMsg.ID = 22;
                    stDocMsg.Obj = strFilePath;
					if (SaPlatform.SendToDocument(stDocMsg) == ReturnStatus.FAILURE)
					{
					}
					break;
			}
			// The previous menu is restored first. Entry 28 then gets the current mode before it
			// is loaded, so the menu matches this dialog.
			SaPlatform.LoadLastMenu();
			wMenuInstall = (MenuSoftwareInstall)m_MenuArray[28];
			wMenuInstall.Mode = modeCode;
			SaPlatform.LoadMenu(wMenuInstall);
		}

		#endregion

		#region "メニューボタン処理"
		/// <summary>
		/// メニュークリックイベント。
		/// </summary>
		/// <param name="sender">送信元表示部品。</param>
		/// <param name="eventarg">イベント通知情報。</param>
		/// <param name="Fkey">登録キー</param>
		private void OnFuncClick(Object sender, EventArgs eventarg, int Fkey)
		{
			// The handlers stay attached to the shared menu entries, so presses that arrive while
			// the dialog is hidden are ignored.
			if (this.Visible == false)
			{
				return;
			}

			// Key 1 asks for confirmation, key 2 selects all in the upper list, and key 3 moves
			// focus between the two lists. Other keys are ignored.
			switch (Fkey)
			{
				case 1:			// 実行
					exeConfirm();
					break;

				case 2:			// 全選択
					exeSelectAll();
					break;

				case 3:			// リストフォーカス変更
					exeFocusChange();
					break;
			}
		}

		/// <summary>
		/// メニュークリックイベント。（実行確認）
		/// </summary>
		/// <param name="sender">送信元表示部品。</param>
		/// <param name="eventarg">イベント通知情報。</param>
		/// <param name="Fkey">登録キー</param>
		private void OnFuncClickConfirm(Object sender, EventArgs eventarg, int Fkey)
		{
			// Reached from the menu or from SelectChangeStatus, which passes null for sender and
			// eventarg. Neither parameter is used here.
			if (this.Visible == false)
			{
				return;
			}

			switch (Fkey)
			{
				// Yes, or key 7, starts the install for the current install type.
				case 7:		// 実行
					ExeInstall();
					break;
				// No, or key 8, restores the main menu. It also re-enables listView1, which
				// exeConfirm disabled while the box was open.
				case 8:		// キャンセル
                    SaPlatform.LoadLastMenu();
					MenuSoftwareInstall wMenuInstall = (MenuSoftwareInstall)m_MenuArray[28];
                    wMenuInstall.Mode = modeCode;
                    SaPlatform.LoadMenu(wMenuInstall);
					this.listView1.Enabled = true;
					this.listView1.Focus();
					break;
			}

			// メニューボタン非表示
			SaPlatform.MenuButtonVisible(false);
		}

		/// <summary>
		/// 実行処理。（確認画面処理）
		/// </summary>
		private void exeConfirm()
		{
			// Shows the Yes/No box only when the input for the current type is usable. listView1
			// is disabled while the box is open and is enabled again by the cancel path or by
			// SetListViewFocuse.
			switch (m_InstallTypeId)
			{
				case InstallTypeId.Software:				// ソフトウェア
					if(IsInstallAvailable(m_stBaseicData) == true)
					{
						listView1.Enabled = false;

						SetConfirmMsgBox(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.MsgIdSoftInstallDoConfirm));
					}
					else
					{
						// Shown when IsInstallAvailable returns false. No confirmation box is
						// opened, and listView1 stays enabled.
						MessageInfo stMessageInfo = new MessageInfo("Can not downgrade to this package version.");
						MsgError frmMsgErrorDlg = new MsgError(SaPlatform, m_Events, stMessageInfo);
                        frmMsgErrorDlg.TitleString = "Error";
						frmMsgErrorDlg.StartPosition = FormStartPosition.CenterScreen;
						SaPlatform.DisplayMessage(frmMsgErrorDlg);
					}
					break;
				case InstallTypeId.SoftLicense:				// ソフトライセンス
					// If focus is on listView2 or anywhere else, only a warning is shown. The
					// early return also skips the menu-button hiding at the end.
					if(listView1.Focused == false)
					{
						// 1行も選択されていない場合は処理中止
                        ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.MsgIdSoftLicInstallNoSelect);
                        return;
					}

					// Rows count by their checkbox, not their selection, so at least one checked
					// row in listView1 is needed.
					if(listView1.CheckedItems.Count >= 1)
					{
						listView1.Enabled = false;

						SetConfirmMsgBox(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.MsgIdSoftLicInstallDoConfirm));
					}
					else
					{
                        ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.MsgIdSoftLicInstallNoSelect);
					}
					break;
				case InstallTypeId.SgWaveLicese:				// SGソフトウェア
					// The same rules as the soft license case, with the SG message IDs.
					if(listView1.Focused == false)
					{
						// 1行も選択されていない場合は処理中止
                        ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.MsgIdSgSoftLicInstallNoSelect);
                        return;
					}

					if(listView1.CheckedItems.Count >= 1)
					{
						listView1.Enabled = false;

						SetConfirmMsgBox(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.MsgIdSgSoftLicInstallDoConfirm));
					}
					else
					{
                        ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.MsgIdSgSoftLicInstallNoSelect);
					}
					break;
			}

			// メニューボタン非表示
			SaPlatform.MenuButtonVisible(false);
		}

		/// <summary>
		/// インストール可能かどうか
		/// </summary>
		/// <param name="stBasicData">インストール基本情報</param>
		/// <returns>インストール可能ならtrue</returns>
		private bool IsInstallAvailable(XML_INSTALL_BASIC_DATA stBasicData)
		{
			if(m_stBaseicData.strInstallType == "Package")
			{
				string[] strVerStr = m_stBaseicData.strVersion.Split('.');
				if(strVerStr.Length < 3)
				{
					return true;
				}
			}

			return true;
		}

		/// <summary>
		/// ソフトインストール実行実体
		/// </summary>
		private void ExeInstall()
		{
			ErrorStatus eRet = ErrorStatus.Success;
		
			// A new list for each run, so only failures from this run are collected.
			m_ErrorInstallList = new System.Collections.ArrayList();
			switch (m_InstallTypeId)
			{
				case InstallTypeId.Software:				// ソフトウェア
					// The software install runs on the calling thread. Both license kinds run
					// ExeInstall_Loop on a worker thread.
					eRet = ExeInstall_Software();
					break;
				case InstallTypeId.SoftLicense:				// ソフトライセンス
					ExeInstall_LoopRun();
					break;
				case InstallTypeId.SgWaveLicese:				// SGソフトライセンス
					ExeInstall_LoopRun();
					break;
			}
		}

		/// <summary>
		/// ExeInstall_Loopスレッド開始処理
		/// </summary>
		private void ExeInstall_LoopRun()
		{
			// The thread is marked background so it does not keep the process alive. It is named
			// so ExeInstall_Loop_Close can recognise it.
			Thread m_TheadResource = new Thread(new ThreadStart(ExeInstall_Loop));

			m_TheadResource.Priority = ThreadPriority.Normal;
			m_TheadResource.IsBackground = true;
			m_TheadResource.Name = "ExeInstall_Loop";
			m_TheadResource.Start();
		}

		/// <summary>
		/// ExeInstall_Loopスレッドクローズ処理
		/// </summary>
		private void ExeInstall_Loop_Close()
		{
			// アプリケーション操作可能状態に変更
			if (SaPlatform.SaAppEnabled == false)
			{
				// The application is made usable again first, because the abort below ends the
				// thread before any later step could run.
				SaPlatform.RaiseAppEnableChangeEvent(true);
			}

			//  スレッドのAbort
			if (Thread.CurrentThread.Name.CompareTo("ExeInstall_Loop") == 0)
			{
				// Abort is only applied when this runs on the install thread. Abort raises
				// ThreadAbortException there, so no code after the call runs. Called from any
				// other thread, this only re-enables the application.
				Thread.CurrentThread.Abort();
			}
		}

		/// <summary>
		/// 実行（ソフトウェア）処理
		/// </summary>
		/// <remarks>
		/// 関数処理内容
		/// ・ソフトインストール実行
		/// </remarks>
		private ErrorStatus ExeInstall_Software()
		{
			// Steps, in order: check that both files exist on the drive, copy them to temporary
			// paths, compare the installed applications, then either report the mismatches or
			// start the install. The first failure returns ErrorMessageShowed.
			ErrorStatus eRet = ErrorStatus.Success;

			// インストールファイル確認
			string strInstConfigFilePath = ReadDriveLetter + InstConf.FilePath_Install;
			string strInstExecFilePath = ReadDriveLetter + InstConf.FilePath_InstallExe;
			string strInstConfigFileTmpPath = InstConf.FilePath_InstallTmp;
			string strInstExecFileTmpPath = InstConf.FilePath_InstallExeTmp;

			bool isConfigExists = System.IO.File.Exists(strInstConfigFilePath);
			bool isInstExecExists = System.IO.File.Exists(strInstExecFilePath);
			// Both the configuration file and the executable must exist. A missing one stops the
			// install before anything is copied.
			if (isConfigExists == false || isInstExecExists == false)
			{
                // 実行ファイルが開けませんでした。
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.MsgIdSoftwareInstallNoPackageFile);
				return ErrorStatus.ErrorMessageShowed;
			}

			// ファイルコピー
            DocMsg stDocMsg;
			// Pass 0 copies the configuration file and pass 1 the executable. Each request 49
			// carries a two-item list: the source path first, then the destination.
			for (int i = 0; i < 2; i++)
			{
				ArrayList wList = new ArrayList();
				switch (i)
				{
					case 0:
						wList.Add(strInstConfigFilePath);
						wList.Add(strInstConfigFileTmpPath);
						break;
					case 1:
						wList.Add(strInstExecFilePath);
						wList.Add(strInstExecFileTmpPath);
						break;
				}

                // ファイルコピー要求
                stDocMsg = new DocMsg();
                stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                stDocMsg.ID = 49;
                stDocMsg.Obj = wList;
                stDocMsg.Sync = true;
                stDocMsg.Sender = SenderName.VIEW;
                if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
				{
					// ファイルが開けませんでした。
					ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.MsgIdSoftwareInstallDirOpenError);
					return ErrorStatus.ErrorMessageShowed;
				}
			}

			ListViewItem[] listItemDiff = null;
			// GetUnInstallListView fills listItemDiff. On failure this method returns without a
			// message of its own.
			ReturnStatus retDiff = GetUnInstallListView(ref listItemDiff);
			if (retDiff != ReturnStatus.SUCSESS)
			{
				return ErrorStatus.ErrorMessageShowed;
			}

			// 他装置で整合のとれていないアプリケーションが含まれています。

			if (m_stBaseicData.strInstallType == "Package")
			{
				// For a "Package" install, any mismatched application stops the install. The list
				// is sent asynchronously with request 32, and the method returns Success without
				// installing.
				if (listItemDiff.Length > 0)
				{
                    DocMsg wmet = new DocMsg();
                    wmet.SaDocMsgKind = DocMsgKind.CONTROL;
                    wmet.Type = DocMsgType.CTRL_APP_CMD;
                    wmet.ID = 32;
                    wmet.Obj = listItemDiff;
                    wmet.Sync = false;
					if (SaPlatform.SendToDocument(wmet) != ReturnStatus.SUCSESS)
					{
						return ErrorStatus.ErrorMessageShowed;
					}

					// Re-enables listView1, which exeConfirm disabled, and restores its selection.
					SetListViewFocuse();

					return ErrorStatus.Success;
				}
			}


			// ソフト情報編集
            stDocMsg = new DocMsg();
            stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
            stDocMsg.ID = 20;
            // Request 20 is given the temporary copy of the executable, not the file on the drive.
            stDocMsg.Obj = strInstExecFileTmpPath;
            if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
			{
				return ErrorStatus.ErrorMessageShowed;
			}

			SetListViewFocuse();

            // Request 19 carries the string "True", not a bool.
            string wSaveFile = "True";
            stDocMsg = new DocMsg();
            stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
            stDocMsg.ID = 19;
            stDocMsg.Obj = wSaveFile;
            if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
			{
				return ErrorStatus.ErrorMessageShowed;
			}

			// インストールを開始します。
			string strMsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.MsgIdSoftwareInstallStart);
			// The start message is shown only after every request has succeeded.
			ErrorMessageShow.Instance().WarningShow(strMsg);

			return eRet;
		}

		/// <summary>
		/// ソフト情報編集（リストのフォーカスセット）処理
		/// </summary>
		/// <remarks>
		/// 関数処理内容
		/// ・ソフト情報編集（リストのフォーカスセット）
		/// </remarks>
		private void SetListViewFocuse()
		{
			// Only runs when the list has rows. It keeps the first selected row, or falls back to
			// row 0. For example, if row 3 was selected, row 3 is selected and focused again. With
			// no selection, row 0 is.
			if (listView1.Items.Count != 0)
			{
				int itemFoucus = 0;
				listView1.Enabled = true;
				listView1.Focus();
				if (listView1.Items.Count > 0)
				{
					if (listView1.SelectedIndices.Count > 0)
					{
						itemFoucus = listView1.SelectedItems[0].Index;
					}
					listView1.Items[itemFoucus].Selected = true;
					listView1.Items[itemFoucus].Focused = true;
				}
			}
		}

		/// <summary>
		/// 実行（ソフトライセンス情報）処理
		/// </summary>
		/// <remarks>
		/// 関数処理内容
		/// ・ソフトライセンス情報
		/// </remarks>
		private ErrorStatus ExeInstall_SoftwareLicense(ListViewItem itemSelectItem)
		{
			// Expects the row layout used for license rows: 0 model name, 1 option number, 2 name,
			// 3 switch text or serial, 4 type flag. A row with fewer than five sub-items throws an
			// ArgumentOutOfRangeException before any branch is taken.
			ErrorStatus eRet = ErrorStatus.Success;
            DocMsg stDocMsg;

			string strLicType = itemSelectItem.SubItems[4].Text;

			if(strLicType == OPT_FLAG_SOFT)
			{
				try
				{
					DCNT_OPTION_INFO_ITEM dcntOptInfo = new DCNT_OPTION_INFO_ITEM();
					dcntOptInfo.strOptionModelName = itemSelectItem.SubItems[0].Text;
					dcntOptInfo.strOptionName = itemSelectItem.SubItems[2].Text;

					// The text is upper-cased before it is compared, so only constants written in
					// upper case can match. On maps to 1, Off to 0 and NDspOn to 3. Any other text
					// gives 2.
					string strSwitch = itemSelectItem.SubItems[3].Text.ToUpper();
					if (strSwitch == ConfigCommonXmlString.Xml_Option_Soft_On)
					{
						dcntOptInfo.uiOptionSwitch = 1;
					}
					else if (strSwitch == ConfigCommonXmlString.Xml_Option_Soft_Off)
					{
						dcntOptInfo.uiOptionSwitch = 0;
					}
					else if (strSwitch == ConfigCommonXmlString.Xml_Option_Soft_NDspOn)
					{
						dcntOptInfo.uiOptionSwitch = 3;
					}
					else
					{
						dcntOptInfo.uiOptionSwitch = 2;
					}

					// The option number must parse as an unsigned number. "007" gives 7. Text such
					// as "-" throws, and the catch below logs the row and adds it to
					// m_ErrorInstallList.
					dcntOptInfo.uiOptionNum = Convert.ToUInt32(itemSelectItem.SubItems[1].Text);

                    // ソフトオプション設定
                    stDocMsg = new DocMsg();
                    stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                    stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                    // Request 14 sends a soft option. The hard option branch below uses 16, and
                    // the plain license branch uses 9.
                    stDocMsg.ID = 14;
                    stDocMsg.Obj = dcntOptInfo;
					if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
					{
						m_ErrorInstallList.Add(itemSelectItem);
						return ErrorStatus.ErrorMessageParentShow;
					}
				}
				catch
				{
					LogConfig.GetInstance().LogError("Install", 900,
						"OPT_FLAG_SOFT error:" + itemSelectItem.SubItems[0].Text);

					m_ErrorInstallList.Add(itemSelectItem);
					return ErrorStatus.ErrorMessageParentShow;
				}
			}
			else if (strLicType == OPT_FLAG_HARD)
			{
				// This branch has the same steps as the soft option branch, but compares with the
				// hard option constants and sends request 16.
				try
				{
					DCNT_OPTION_INFO_ITEM dcntOptInfo = new DCNT_OPTION_INFO_ITEM();
					dcntOptInfo.strOptionModelName = itemSelectItem.SubItems[0].Text;
					dcntOptInfo.strOptionName = itemSelectItem.SubItems[2].Text;

					string strSwitch = itemSelectItem.SubItems[3].Text.ToUpper();
					if (strSwitch == ConfigCommonXmlString.Xml_Option_Hard_On)
					{
						dcntOptInfo.uiOptionSwitch = 1;
					}
					else if (strSwitch == ConfigCommonXmlString.Xml_Option_Hard_Off)
					{
						dcntOptInfo.uiOptionSwitch = 0;
					}
					else if (strSwitch == ConfigCommonXmlString.Xml_Option_Hard_NDspOn)
					{
						dcntOptInfo.uiOptionSwitch = 3;
					}
					else
					{
						dcntOptInfo.uiOptionSwitch = 2;
					}

					dcntOptInfo.uiOptionNum = Convert.ToUInt32(itemSelectItem.SubItems[1].Text);

                    // ハードオプション設定
                    stDocMsg = new DocMsg();
                    stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                    stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                    stDocMsg.ID = 16;
                    stDocMsg.Obj = dcntOptInfo;
					if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
					{
						m_ErrorInstallList.Add(itemSelectItem);
						return ErrorStatus.ErrorMessageParentShow;
					}
				}
				catch
				{
					LogConfig.GetInstance().LogError("Install", 900,
						"OPT_FLAG_HARD error:" + itemSelectItem.SubItems[0].Text);

					m_ErrorInstallList.Add(itemSelectItem);
					return ErrorStatus.ErrorMessageParentShow;
				}
			}
			else
			{
                // ソフトライセンス設定
				DCNT_LICENSE_SOFT_INFO dcntLicInfo = new DCNT_LICENSE_SOFT_INFO();
				dcntLicInfo.strLicenseModelName = itemSelectItem.SubItems[0].Text;
				dcntLicInfo.strLicenseSerialNum = itemSelectItem.SubItems[3].Text;
				dcntLicInfo.strLicenseName = itemSelectItem.SubItems[2].Text;
                stDocMsg = new DocMsg();
                stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
                stDocMsg.ID = 9;
                stDocMsg.Obj = dcntLicInfo;
				if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
				{
					LogConfig.GetInstance().LogError("Install", 900,
						"no strFlag set error:" + itemSelectItem.SubItems[0].Text);

					m_ErrorInstallList.Add(itemSelectItem);
					return ErrorStatus.ErrorMessageParentShow;
				}
			}

            // 書き込み要求
            stDocMsg = new DocMsg();
            stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
            stDocMsg.ID = 18;
			// The write request 18 follows every successful set. Only a FAILURE status counts as
			// an error here, while the set requests above treat any status other than SUCSESS as a
			// failure.
			if (SaPlatform.SendToDocument(stDocMsg) == ReturnStatus.FAILURE)
			{
				LogConfig.GetInstance().LogError("Install", 900,
					"write error:" + itemSelectItem.SubItems[0].Text);

				m_ErrorInstallList.Add(itemSelectItem);
				return ErrorStatus.ErrorMessageParentShow;
			}

			return eRet;
		}

		/// <summary>
		/// 実行（SGソフトライセンス情報）処理
		/// </summary>
		/// <remarks>
		/// 関数処理内容
		/// ・SGソフトライセンス情報
		/// </remarks>
		private ErrorStatus ExeInstall_SgSoftwareLicense(ListViewItem itemSelectItem)
		{
			// Unlike the soft license layout, this row takes the serial from sub-item 4 and the SG
			// waveform version from sub-item 3.
			ErrorStatus eRet = ErrorStatus.Success;
            DocMsg stDocMsg;

			DCNT_LICENSE_SG_INFO dcntLicInfo = new DCNT_LICENSE_SG_INFO();
			dcntLicInfo.strLicenseModelName = itemSelectItem.SubItems[0].Text;
			dcntLicInfo.strLicenseSerialNum = itemSelectItem.SubItems[4].Text;
			dcntLicInfo.strLicenseName = itemSelectItem.SubItems[2].Text;

			dcntLicInfo.strSGWaveVer = itemSelectItem.SubItems[3].Text;

            // SGライセンス設定
            stDocMsg = new DocMsg();
            stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
            // The SG license is set with request 12 and read back with request 11. The write
            // request 18 is only sent once both have succeeded.
            stDocMsg.ID = 12;
            stDocMsg.Obj = dcntLicInfo;
			if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
			{
				LogConfig.GetInstance().LogError("Install", 900,
					"sgLicense set error:" + itemSelectItem.SubItems[0].Text);

				m_ErrorInstallList.Add(itemSelectItem);
				return ErrorStatus.ErrorMessageParentShow;
			}

            // SGライセンス情報取得
            stDocMsg = new DocMsg();
            stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
            stDocMsg.ID = 11;
            stDocMsg.Obj = null;
			if (SaPlatform.SendToDocument(stDocMsg) != ReturnStatus.SUCSESS)
			{
				LogConfig.GetInstance().LogError("Install", 900,
					"sgLicense get error:" + itemSelectItem.SubItems[0].Text);

				m_ErrorInstallList.Add(itemSelectItem);
				return ErrorStatus.ErrorMessageParentShow;
			}

            // 書き込み要求
            stDocMsg = new DocMsg();
            stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
            stDocMsg.ID = 18;
			// As in the soft license path, only a FAILURE status counts as an error on the write
			// request.
			if (SaPlatform.SendToDocument(stDocMsg) == ReturnStatus.FAILURE)
			{
                LogConfig.GetInstance().LogError(this.ToString(), 86, "System Error. [Config] View/Doc Msg Msg Send Error.");

				m_ErrorInstallList.Add(itemSelectItem);
				return ErrorStatus.ErrorMessageParentShow;
			}

			return eRet;
		}
		#endregion

		#region "InitializeComponent"
		/// <summary>
		/// デザイナサポートに必要なメソッドです。
		/// コード エディタで、このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.listView2 = new AppMainPlatform.CustomListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.listView1 = new AppMainPlatform.CustomListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(208, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(461, 20);
            this.label8.TabIndex = 39;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(208, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(461, 20);
            this.label7.TabIndex = 38;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(208, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(461, 20);
            this.label6.TabIndex = 37;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(16, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(189, 20);
            this.label5.TabIndex = 36;
            this.label5.Text = "Serial Number";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(16, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(189, 20);
            this.label4.TabIndex = 35;
            this.label4.Text = "Product Model";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(16, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(189, 20);
            this.label3.TabIndex = 34;
            this.label3.Text = "Product Type";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(229, 20);
            this.label2.TabIndex = 33;
            this.label2.Text = "Product Information";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(656, 24);
            this.label1.TabIndex = 32;
            this.label1.Text = "* title *";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Location = new System.Drawing.Point(571, 472);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 26);
            this.button1.TabIndex = 44;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listView2
            // 
            this.listView2.AutoArrange = false;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10});
            this.listView2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView2.Location = new System.Drawing.Point(16, 344);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(656, 120);
            this.listView2.TabIndex = 43;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(16, 320);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(304, 20);
            this.label10.TabIndex = 42;
            this.label10.Text = "* title *";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(16, 168);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(656, 20);
            this.label9.TabIndex = 41;
            this.label9.Text = "* title *";
            // 
            // listView1
            // 
            this.listView1.AutoArrange = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(16, 192);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(656, 120);
            this.listView1.TabIndex = 40;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // ConfigInstallation
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(688, 506);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ConfigInstallation";
            this.ResumeLayout(false);

		}
		#endregion

		#region "allrialプライベートメソッド"
        /// <summary>
        /// Fills listView2 with the licenses and soft options from the data library. Every row has
        /// five cells. License rows are model, "-", name, serial, "". Option rows are model, option
        /// number, name, "", "". Returns false after showing a message if the library is null or
        /// either array cannot be read.
        /// </summary>
        private bool RenewLowerListForSoftLicense()
		{
			CDCntlLib DataLibClass = m_cDataInfo;
			if (DataLibClass == null)
			{
                // ライセンス情報取得できませんでした。
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.MsgIdOperateLicenseGettingError);
				return false;
			}

			ArrayList optionArray = new ArrayList();
			if (DataLibClass.PropertyLicenseInfo.GetArraySoftLicenseInfo(ref optionArray) == false)
			{
                // ライセンス情報取得できませんでした。
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.MsgIdOperateLicenseGettingError);
				return false;
			}

			System.Collections.ArrayList softOptArray = new System.Collections.ArrayList();
			if (DataLibClass.PropertyOptionInfo.GetArraySoftOption(ref softOptArray) == false)
			{
                // ライセンス情報取得できませんでした。
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.MsgIdOperateLicenseGettingError);
				return false;
			}

			System.Collections.ArrayList hardOptArray = new System.Collections.ArrayList();

            // hardOptArray is never filled here, so the array has exactly one slot per license and
            // soft option, and every slot is set before sorting.
            ListViewItem[] items = new ListViewItem[optionArray.Count + softOptArray.Count + hardOptArray.Count];
			int index = 0;
			// The typed foreach casts each element. An element of another type throws
			// InvalidCastException out of this method.
			foreach(DCNT_LICENSE_SOFT_INFO dLicSoft in optionArray)
			{
				items[index] = new ListViewItem(dLicSoft.strLicenseModelName);
				items[index].SubItems.Add("-");
				items[index].SubItems.Add(dLicSoft.strLicenseName);
				items[index].SubItems.Add(dLicSoft.strLicenseSerialNum);
				items[index].SubItems.Add("");
				index++;
			}

			foreach(DCNT_OPTION_INFO_ITEM dOptSoft in softOptArray)
			{
				items[index] = new ListViewItem(dOptSoft.strOptionModelName);
				// The option number is padded to at least three digits. 7 gives "007", 123 stays
				// "123" and 1234 stays "1234".
				items[index].SubItems.Add(string.Format("{0:000}", dOptSoft.uiOptionNum));
				items[index].SubItems.Add(dOptSoft.strOptionName);
				items[index].SubItems.Add("");
				items[index].SubItems.Add("");
				index++;
			}

			// The rows are sorted before they are added, so the list shows them in the order of
			// the comparer.
			Array.Sort(items, new SoftLicSortableItem());

			listView2.BeginUpdate();
			listView2.Items.Clear();
			listView2.Items.AddRange(items);
			// A width of -2 makes the last column size itself, so it fills the rest of the list's
			// width.
			listView2.Columns[listView2.Columns.Count - 1].Width = -2;
			listView2.EndUpdate();	

			return true;
		}

		#region "キャンセル確認処理"
		/// <summary>
		/// An open message box is closed before the dialog, so no message is left on screen without
		/// its owner.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			// メッセージダイアログが表示されていれば、それを閉じる
            if (SaPlatform.CurrentMsg != null)
			{
                SaPlatform.CurrentMsg.Close();
			}

            // 自ダイアログクローズ
			SaPlatform.CloseDialog();
		}
		#endregion
		#endregion

		#region "Listview内処理"
		/// <summary>
		/// 選択変更イベント。
		/// </summary>
		/// <param name="sender">送信元コントロール情報。</param>
		/// <param name="e">イベント情報。</param>
		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.Visible == false)
			{
				return;
			}
			// A user selection change means the next select-all press selects everything again
			// instead of inverting.
			m_isSelectAll = false;
		}

		/// <summary>
		/// フォーカスの切り換え処理を行う。
		/// </summary>
		private void exeFocusChange()
		{
			// Focus moves to the other list, and that list's first selected row, or row 0, is
			// selected and focused. An empty list only gets focus.
			int itemFoucus = 0;

			if (listView1.Focused)
			{
				listView2.Enabled = true;
				listView2.Focus();
				if (listView2.Items.Count > 0)
				{
					if (listView2.SelectedIndices.Count > 0)
					{
						itemFoucus = listView2.SelectedItems[0].Index;
					}
					listView2.Items[itemFoucus].Selected = true;
					listView2.Items[itemFoucus].Focused = true;
				}
			}
			else
			{
				listView1.Enabled = true;
				listView1.Focus();
				if (listView1.Items.Count > 0)
				{
					if (listView1.SelectedIndices.Count > 0)
					{
						itemFoucus = listView1.SelectedItems[0].Index;
					}
					listView1.Items[itemFoucus].Selected = true;
					listView1.Items[itemFoucus].Focused = true;
				}
			}
		}

		/// <summary>
		/// 表示リストの表示内容全選択処理を行う。
		/// </summary>
		private void exeSelectAll()
		{
			if (listView1.Focused)
			{
				// The first press selects and checks every row. A later press with no selection
				// change in between inverts each row's selection and sets its check to match. For
				// example, three selected rows become unselected and unchecked.
				if (m_isSelectAll)
				{
					foreach (ListViewItem dataInfo in listView1.Items)
					{
						dataInfo.Selected = !dataInfo.Selected;
						dataInfo.Checked = dataInfo.Selected;
					}
				}
				else
				{
					foreach (ListViewItem dataInfo in listView1.Items)
					{
						dataInfo.Selected = true;
						dataInfo.Checked = true;
					}
				}
				// Set after the loops, because changing Selected above raises
				// SelectedIndexChanged, which clears this flag while the dialog is visible.
				m_isSelectAll = true;
			}
			else
			{
			}
		}
		
		#endregion

		#region メッセージ表示


		/// <summary>
		/// メッセージ表示
		/// </summary>
		/// <param name="strMsg">メッセージ内容</param>
		private void SetConfirmMsgBox(string strMsg)
		{
			// The answer comes back through SelectChangeStatus. Yes, the left button, runs the
			// install and No cancels, both through OnFuncClickConfirm.
			MessageInfo stMessageInfo = new MessageInfo(strMsg);
			ConfirmMsgDelegate pSelectChangeStatus = new ConfirmMsgDelegate(SelectChangeStatus);
			MsgConfirm frmMsgConfirmDlg = new MsgConfirm(SaPlatform, m_Events);
			frmMsgConfirmDlg.SetMessage(stMessageInfo, pSelectChangeStatus, "Yes", "No", true);
			SaPlatform.DisplayMessage(frmMsgConfirmDlg);
		}

		/// <summary>
		/// リブート確認メッセージボックス表示
		/// </summary>
		private void SetConfirmMsgBox_Reboot()
		{
			// Yes in this box calls SelectReboot, which sends the reboot request. No does nothing.
			ConfirmMsgDelegate prebootSelectChangeStatus = new ConfirmMsgDelegate(SelectReboot);

			string strMsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.MsgIdApprebootConfNorm);
			// The confirmation text is two messages joined with a newline.
			strMsg += "\n" + ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.MsgIdApprebootConfNote01);

			MessageInfo stMessageInfo = new MessageInfo(strMsg);
			MsgConfirm frmMsgConfirmDlg = new MsgConfirm(SaPlatform, m_Events);
			frmMsgConfirmDlg.SetMessage(stMessageInfo, prebootSelectChangeStatus, "Yes", "No", true);

			ViewMsg vms = new ViewMsg();
            vms.SaViewMsgType = ViewMsgType.CONFIRM;
			vms.Obj = frmMsgConfirmDlg;
			// This box is passed on as a CONFIRM view message instead of going through
			// DisplayMessage as the other confirmation box does.
			SaPlatform.SendToView(vms);
		}

		/// <summary>
		/// 確認ボタンで返却されるメソッド。
		/// </summary>
		/// <param name="LeftSelect">選択情報。true: Left選択, false: Right選択。</param>
		private void SelectChangeStatus(bool LeftSelect)
		{
			// The left button is Yes and maps to key 7. The right button maps to key 8.
			if (LeftSelect)
			{
				// はい 実行
				OnFuncClickConfirm(null, null, 7);
			}
			else
			{
				// いいえ キャンセル（変更を行わない）
				OnFuncClickConfirm(null, null, 8);
			}
		}
		#endregion

		#region "独自イベント処理"
		/// <summary>
		/// キーイベント。
		/// </summary>
		/// <param name="sender">送信元情報。</param>
		/// <param name="e">入力キー情報。</param>
		private void ConfigInstallation_KeyDown(object sender, KeyEventArgs e)
		{
			KeyEvents(e.KeyCode);
		}

		private void SelectReboot(bool LeftSelect)
		{
			if (LeftSelect == true)
			{
				// Only Yes sends the reboot request to the application manager.
				SaPlatform.AppMgrInterface.SendReboot("CONFIG", "MGR");
			}
		}
		#endregion

		#region "サイズ制御"
		protected override void OnLoad(EventArgs e)
		{
			// The base load runs first, then the dialog is moved to the top-left corner.
			base.OnLoad(e);
			this.Left = 0;
			this.Top = 0;
		}
		#endregion
	}
}
