/*
 * A form for removing installed software, software licenses or options, and SG Wave licenses, with
 * the last decimal digit of Mode choosing which of the three the screen handles. After the form is
 * built and Mode is set, Initialization lays out the list columns for that mode and asks the
 * document side for the matching entries. UpdateImpl receives the answers as view messages and
 * fills the shared list view. The function-key handler exeConfirm opens a Yes/No dialog for the
 * single selected row, and its answer flows through SelectChangeStatus and OnFuncClickConfirm into
 * ExeUninstall. ExeUninstall sends the delete request, removes the row on success and, depending
 * on the mode, offers a reboot or shows a restart notice.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AxSHDocVw;
using SHDocVw;
using DCNTL.Library;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using ConfigLib;
using AppConfig;

namespace ConfigView
{
    public partial class ConfigUnInstallation : BaseConfigInstallation
    {
        ///////////////////////////////////////////////////////////////////////////
        //表示名称定義
        ///////////////////////////////////////////////////////////////////////////
        private const string OPT_FLAG_SOFT = "Software Option License"; //ソフトウェアオプションのフラグ
        /// <summary>
        /// OPT_FLAG_SOFT is written into the hidden fourth column of option rows by
        /// RenewListForSoftLicense; ExeUninstall compares that column against both flags to choose
        /// between a software-option delete, a hardware-option delete and a plain license delete.
        /// </summary>
        private const string OPT_FLAG_HARD = "Hardware Option License"; //ハードウェアオプションのフラグ
        
        ///////////////////////////////////////////////////////////////////////////
        //View
        ///////////////////////////////////////////////////////////////////////////
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// label6, label7 and label8 start with no text in the designer and are filled with ": "
        /// plus the product name, model and serial number when UpdateImpl handles
        /// ProductInfoGet_Success.
        /// </summary>
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Initialization clears Columns and adds fresh headers for modes 0 to 2, so these four
        /// designer headers shape the list only when the mode's last digit is outside that range.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// The one list shared by every mode; its column layout is rebuilt in Initialization and
        /// its rows are replaced wholesale in UpdateImpl and RenewListForSoftLicense.
        /// </summary>
        private CustomListView listView1;
        /// <summary>
        /// Red caption above the list; Initialization replaces its placeholder text with a per-mode
        /// heading.
        /// </summary>
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Mode value read by Initialization, exeConfirm and ExeUninstall; left at 0, the form
        /// behaves as the software-uninstallation screen.
        /// </summary>
        private int modeCode = 0;
        ///////////////////////////////////////////////////////////////////////////
        //Event
        ///////////////////////////////////////////////////////////////////////////
        private EventCollection m_Events = null;
        ///////////////////////////////////////////////////////////////////////////
        //機能ボタン配列
        ///////////////////////////////////////////////////////////////////////////
        private MenuInfo[] m_MenuArray = null;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        //Mapfileのライブラリ
        private DCNTL.Library.CDCntlLib m_cDataInfo = null;
        /// <summary>
        /// Clicking it closes the platform's current message, if any, and then this form.
        /// </summary>
        private FocusOut Close_button;
        /// <summary>
        /// Receives the list carried by AppInstallFileInfo_Transmit_Success in UpdateImpl, with its
        /// first entry removed there.
        /// </summary>
        private ArrayList apInfoAll;

        /// <summary>
        /// Must be set before Initialization runs, because the column layout and the request sent
        /// are chosen from it then; changing it between the confirm dialog and the answer would
        /// switch which branch ExeUninstall runs.
        /// </summary>
        public int Mode
        {
            get { return modeCode; }
            set { modeCode = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only wires the form to the platform and the function-key menu; Initialization has to be
        /// called separately, after Mode, to fill the screen.
        /// </summary>
        public ConfigUnInstallation(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo[] menuArray, MenuInfo menu, Form ParentDialog)
            : base(events, platform, paramArray, menu, ParentDialog)
        {
            // Runs first so that listView1 and the labels exist before any later code touches
            // them.
            InitializeComponent();

            m_Events = events;
            m_MenuArray = menuArray;
            // Library handle used later by RenewListForSoftLicense, which shows an error and
            // returns false if it is null.
            m_cDataInfo = platform.DataLib;

            //F3の関数イベントを登録する。
            //F3
            int fKey = 29;
            // OnFuncClick is attached to the menu entry at index fKey of the supplied array, so
            // the array must have at least fKey + 1 entries; the handler itself reacts only when
            // it is called with Fkey 3.
            m_MenuArray[fKey].FunctionButtonEvent += new FunctionEventHandler(OnFuncClick);
       }
        public void Initialization()
        {
            // The base setup runs before the title and the list settings, so the values set here
            // win over anything it assigns.
            base.initialize();
            base.TitleString = "Uninstallation";

            //カレントの選択状態を初期化する
            this.listView1.MultiSelect = false;

            //Create文章を作成する
            DocMsg msgObj = new DocMsg();

            msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
            msgObj.Type = DocMsgType.CTRL_APP_CMD;
            // A ViewClose_Request goes to the document before the mode-specific request below.
            msgObj.ID = (Int32)DocCommand.ViewClose_Request;

            if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.ERROR)
            {
            }


            // Only the last decimal digit selects the case: Mode 12 gives 12 % 10 = 2, the SG Wave
            // layout, while Mode 7 falls to default and leaves the designer's columns and captions
            // in place; a negative Mode such as -1 gives -1 and also lands in default.
            switch (modeCode % 10)
            {
                case 0:	//Software Uninstallation
                    //タイトルの表示
                    base.TitleString = "Software Uninstallation";
                    this.label1.Text = "Software Uninstallation";
                    this.label9.Text = "Installed software";

                    //ListViewにコラムヘッダを登録する
                    this.listView1.Columns.Clear();
                    // Two columns of 538 and 252 pixels, 790 in total, fit inside the
                    // 816-pixel-wide list.
                    this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {new System.Windows.Forms.ColumnHeader(), new System.Windows.Forms.ColumnHeader()});
                    this.listView1.Columns[0].Text = "Name";
                    this.listView1.Columns[0].TextAlign = HorizontalAlignment.Left;
                    this.listView1.Columns[0].Width = 538;
                    this.listView1.Columns[1].Text = "Version";
                    this.listView1.Columns[1].TextAlign = HorizontalAlignment.Left;
                    this.listView1.Columns[1].Width = 252;

                    msgObj = new DocMsg();

                    msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                    msgObj.Type = DocMsgType.CTRL_APP_CMD;
                    // The setup XML file name travels as the message payload; UpdateImpl's
                    // AppInstallFileInfo_Transmit_Success branch builds name/version rows, which
                    // matches this two-column layout.
                    String filePath = ConfigCommonXmlString.Xml_FileName_ConfigSaSetupXml;

                    msgObj.ID = (Int32)DocCommand.ViewSetupFile_UnInstall_Request;
                    msgObj.Obj = filePath;

                    // A send failure is written to the log only; the screen stays up with an empty
                    // list.
                    if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.ERROR)
                    {
                        LogConfig.GetInstance().LogError(this.ToString(), 141, "System Error. [Config] View/Doc Msg Msg Send Error.");
                    }
                    break;
                case 1:	//Software License Uninstallation
                    //タイトルの表示
                    base.TitleString = "Software License Uninstallation";
                    this.label1.Text = "Software License Uninstallation";
                    this.label9.Text = "Installed license";

                    this.listView1.Columns.Clear();
                    // Three columns of 200, 150 and 440 pixels, again 790 in total; the type flag
                    // that ExeUninstall reads sits in a fourth sub-item that has no column of its
                    // own here.
                    this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { new System.Windows.Forms.ColumnHeader(), new System.Windows.Forms.ColumnHeader(), new System.Windows.Forms.ColumnHeader() });
                    this.listView1.Columns[0].Text = "Type";
                    this.listView1.Columns[0].TextAlign = HorizontalAlignment.Left;

                    this.listView1.Columns[0].Width = 200;
                    this.listView1.Columns[1].Text = "Option";
                    this.listView1.Columns[1].TextAlign = HorizontalAlignment.Left;
                    this.listView1.Columns[1].Width = 150;
                    this.listView1.Columns[2].Text = "Name";
                    this.listView1.Columns[2].TextAlign = HorizontalAlignment.Left;
                    this.listView1.Columns[2].Width = 440;


                    msgObj = new DocMsg();

                    msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                    msgObj.Type = DocMsgType.CTRL_APP_CMD;

                    // The request carries no payload.
                    msgObj.ID = (Int32)DocCommand.ViewSoftLicenseInfo_UnInstall_Request;
                    msgObj.Obj = null;

                    if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.ERROR)
                    {
                        LogConfig.GetInstance().LogError(this.ToString(), 172, "System Error. [Config] View/Doc Msg Msg Send Error.");
                    }

                    break;
                case 2:	//SG Wave License Uninstallation
                    //タイトルの表示
                    base.TitleString = "SG Wave License Uninstallation";
                    this.label1.Text = "SG Wave License Uninstallation";
                    this.label9.Text = "Installed license";

                    this.listView1.Columns.Clear();
                    // Same three widths as the license layout, but with SG Wave captions.
                    this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { new System.Windows.Forms.ColumnHeader(), new System.Windows.Forms.ColumnHeader(), new System.Windows.Forms.ColumnHeader() });
                    this.listView1.Columns[0].Text = "License Name";
                    this.listView1.Columns[0].TextAlign = HorizontalAlignment.Left;
                    this.listView1.Columns[0].Width = 200;
                    this.listView1.Columns[1].Text = "Option";
                    this.listView1.Columns[1].TextAlign = HorizontalAlignment.Left;
                    this.listView1.Columns[1].Width = 150;
                    this.listView1.Columns[2].Text = "Note";
                    this.listView1.Columns[2].TextAlign = HorizontalAlignment.Left;
                    this.listView1.Columns[2].Width = 440;

                    msgObj = new DocMsg();

                    msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                    msgObj.Type = DocMsgType.CTRL_APP_CMD;

                    // The request carries no payload, as in the license case.
                    msgObj.ID = (Int32)DocCommand.ViewSgWaveInfo_Delete_Request;
                    msgObj.Obj = null;

                    if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.ERROR)
                    {
                        LogConfig.GetInstance().LogError(this.ToString(), 207, "System Error. [Config] View/Doc Msg Msg Send Error.");
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns at once while the form is hidden, so a hidden instance ignores key presses from
        /// the shared menu.
        /// </summary>
        private void OnFuncClick(object sender, System.EventArgs eventarg, int Fkey)
        {
            if (!this.Visible)
            {
                return;
            }

            switch (Fkey)
            {
                // Only F3 is handled; every other key number is ignored.
                case 3:		//F3 Confirm
                    exeConfirm();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reached through SelectChangeStatus with 7 for Yes or 8 for No; sender and eventarg are
        /// then null, and a hidden form again ignores the call.
        /// </summary>
        private void OnFuncClickConfirm(object sender, System.EventArgs eventarg, int Fkey)
        {
            if (!this.Visible)
            {
                return;
            }

            switch (Fkey)
            {
                // Yes: runs the delete for the row that was selected when the dialog opened.
                case 7:		//F7 はい
                    ExeUninstall();
                    break;

                // No: undoes the disable that exeConfirm applied before opening the dialog.
                case 8:		//F8 いいえ
                    //カスタマリストビューをEnableにする
                    this.listView1.Enabled = true;
                    this.listView1.Focus();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Each mode needs exactly one selected row; with MultiSelect off, the count is either 0,
        /// which shows the mode's warning, or 1, which disables the list and opens the mode's
        /// Yes/No dialog.
        /// </summary>
        private void exeConfirm()
        {
            switch (modeCode % 10)
            {
                case 0:	//SW
                    if (this.listView1.SelectedItems.Count == 1)
                    {
                        // The list stays disabled while the dialog is open so the selection cannot
                        // change before the answer arrives; OnFuncClickConfirm or ExeUninstall
                        // re-enables it.
                        this.listView1.Enabled = false;
                        //確認メッセージを作成する。
                        this.SetConfirmMsgBox(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_123_Uninstall_SWInstallConfirm_InfoShow));
                    }
                    else
                    {
                        //Warning表示
                        ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.ID_114_Uninstall_SWNotSelected_WarningShow);
                    }
                    break;
                case 1:	//ソフトウェアライセンス
                    if (this.listView1.SelectedItems.Count == 1)
                    {
                        this.listView1.Enabled = false;
                        //確認メッセージを作成する。
                        this.SetConfirmMsgBox( ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_119_Uninstall_SLInstallConfirm_InfoShow));
                    }
                    else
                    {
                        //Warning表示
                        ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.ID_112_Uninstall_SLNotSelected_WarningShow);
                    }

                    break;
                case 2:	//SgWave
                    if (this.listView1.SelectedItems.Count == 1)
                    {
                        this.listView1.Enabled = false;
                        //確認メッセージを作成する。
                        this.SetConfirmMsgBox(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_118_Uninstall_SgwInstallConfirm_InfoShow));
                    }
                    else
                    {
                        //Warning表示
                        ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.ID_113_Uninstall_SgwNotSelected_WarningShow);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Deletes the selected entry according to the mode, removes its row when the document
        /// reports OK and keeps a nearby row selected, then re-enables the list that exeConfirm
        /// disabled.
        /// </summary>
        private void ExeUninstall()
        {
            DocMsg msgObj;

            switch (modeCode % 10)
            {
                case 0:	//SW
                    if (this.listView1.SelectedItems.Count == 1)
                    {
                        // The first column holds the application name, which becomes the delete
                        // request's payload.
                        string selName = listView1.SelectedItems[0].SubItems[0].Text;
                        //アプリケーション情報xmlおよびxml内で指定されているフォルダ内のファイルを削除する
                        msgObj = new DocMsg();

                        msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                        msgObj.Type = DocMsgType.CTRL_APP_CMD;
                        msgObj.ID = (Int32)DocCommand.ViewUnInstallAPFile_Delete_Request;
                        msgObj.Obj = selName;
                        msgObj.Sync = false;

                        // The row is removed only when the send returns OK; on any other result it
                        // stays, and the list is still re-enabled below.
                        if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.OK)
                        {
                            // The index is read before Remove, because the removed item no longer
                            // has a position in the list afterwards.
                            int index = listView1.SelectedItems[0].Index;
                            //リストボックスから削除する
                            listView1.SelectedItems[0].Remove();

                            if (this.listView1.Items.Count != 0)
                            {
                                // After a removal, the row at the same position (or the new last
                                // row) is selected so the list keeps a selection while rows remain.
                                this.listView1.Items[Math.Min(index, this.listView1.Items.Count - 1)].Selected = true;
                            }

                        }
                    }
                    //カスタマリストビューをEnableにする
                    this.listView1.Enabled = true;
                    this.listView1.Focus();

                    break;
                case 1:	//ソフトウェアライセンス
                    // This branch needs exactly one selected row before it reads any sub-items.
                    if (this.listView1.SelectedItems.Count != 1)
                        return;

                    // アンインストール対象か
                    string sType = listView1.SelectedItems[0].SubItems[3].Text;
                    // The fourth sub-item holds the type flag: option rows built by
                    // RenewListForSoftLicense carry OPT_FLAG_SOFT, license rows carry empty text
                    // and go to the final else.
                    if (sType == OPT_FLAG_SOFT)
                    {
                        // The payload is an ArrayList holding the option number first and the
                        // option name second.
                        ArrayList File = new ArrayList(2);
                        // Option numbers are shown zero-padded to three digits, so a cell of "005"
                        // parses to 5; any text that fails to convert shows the ID_049 error and
                        // returns without sending anything.
                        UInt32 SoftOptNum;
                        try
                        {
                            // オプション番号
                            SoftOptNum = Convert.ToUInt32(listView1.SelectedItems[0].SubItems[1].Text);
                        }
                        catch
                        {
                            // xml更新に失敗しました
                            ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ID_049_Fail_Update_Xml);
                            return;
                        }
                        // オプションライセンス名
                        String SoftOptName = listView1.SelectedItems[0].SubItems[0].Text;
                        File.Add(SoftOptNum);
                        File.Add(SoftOptName);
                        msgObj = new DocMsg();

                        msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                        msgObj.Type = DocMsgType.CTRL_APP_CMD;
                        msgObj.ID = (Int32)DocCommand.ViewSoftOption_Delete_Request;
                        msgObj.Obj = File;
                    }
                    else if (sType == OPT_FLAG_HARD)
                    {
                        // Same conversion as the software-option branch, but only the number is
                        // sent.
                        UInt32 HardOptNum;
                        try
                        {
                            // オプション番号
                            HardOptNum = Convert.ToUInt32(listView1.SelectedItems[0].SubItems[1].Text);
                        }
                        catch
                        {
                            // xml更新に失敗しました
                            ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ID_049_Fail_Update_Xml);
                            return;
                        }
                        msgObj = new DocMsg();

                        msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                        msgObj.Type = DocMsgType.CTRL_APP_CMD;
                        msgObj.ID = (Int32)DocCommand.ViewHardOption_Delete_Request;
                        msgObj.Obj = HardOptNum;
                    }
                    else
                    {
                        // Any other flag text, including empty, is treated as a plain license and
                        // deleted by its first-column name.
                        String name = listView1.SelectedItems[0].SubItems[0].Text;
                        msgObj = new DocMsg();

                        msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                        msgObj.Type = DocMsgType.CTRL_APP_CMD;
                        msgObj.ID = (Int32)DocCommand.ViewSoftLicense_Delete_Request;
                        msgObj.Obj = name;
                    }

                    // Every branch above has built msgObj by this point; the row is removed only
                    // when this send returns OK.
                    if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.OK)
                    {
                        // Index stays 0 if nothing is selected.
                        int index = 0;
                        if (listView1.SelectedIndices.Count > 0)
                        {
                            index = listView1.SelectedItems[0].Index;
                        }

                        //リストボックスから削除する
                        listView1.SelectedItems[0].Remove();

                        if (this.listView1.Items.Count != 0)
                        {
                            // After a removal the same position is reselected, clamped to the new
                            // last row: with 3 rows and the row at index 2 deleted, 2 rows remain
                            // and index becomes 1.
                            if (index >= this.listView1.Items.Count)
                            {
                                index = this.listView1.Items.Count - 1;
                            }
                            this.listView1.Items[index].Selected = true;
                        }

                        // After a successful delete a second request follows with no payload; if
                        // it fails, the failure is only logged.
                        msgObj = new DocMsg();

                        msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                        msgObj.Type = DocMsgType.CTRL_APP_CMD;
                        msgObj.ID = (Int32)DocCommand.ViewAllSoftOption_Delete_Request;

                        if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.ERROR)
                        {
                            LogConfig.GetInstance().LogError(this.ToString(), 86, "System Error. [Config] View/Doc Msg Msg Send Error.");
                        }

                    }

                    //カスタマリストビューをEnableにする
                    this.listView1.Enabled = true;
                    this.listView1.Focus();
                    // The restart prompt appears after every pass that reached the send, whether
                    // the delete succeeded or not.
                    SetConfirmMsgBox_Reboot();
                    break;
                case 2:	//SgWave
                    // Same single-selection check, name payload, row removal and follow-up request
                    // as the license case, but for SG Wave rows.
                    if (this.listView1.SelectedItems.Count == 1)
                    {
                        string selName = listView1.SelectedItems[0].SubItems[0].Text;
                        msgObj = new DocMsg();

                        msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                        msgObj.Type = DocMsgType.CTRL_APP_CMD;
                        msgObj.ID = (Int32)DocCommand.ViewSgWave_Delete_Request;
                        msgObj.Obj = selName;

                        if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.OK)
                        {
                            int index = 0;
                            if (listView1.SelectedIndices.Count > 0)
                            {
                                index = listView1.SelectedItems[0].Index;
                            }

                            //リストボックスから削除する
                            listView1.SelectedItems[0].Remove();

                            if (this.listView1.Items.Count != 0)
                            {
                                if (index >= this.listView1.Items.Count)
                                {
                                    index = this.listView1.Items.Count - 1;
                                }
                                this.listView1.Items[index].Selected = true;
                            }

                            msgObj = new DocMsg();

                            msgObj.SaDocMsgKind = DocMsgKind.CONTROL;
                            msgObj.Type = DocMsgType.CTRL_APP_CMD;
                            msgObj.ID = (Int32)DocCommand.ViewAllSoftOption_Delete_Request;

                            if (SaPlatform.SendToDocument(msgObj) == ReturnStatus.ERROR)
                            {
                                LogConfig.GetInstance().LogError(this.ToString(), 86, "System Error. [Config] View/Doc Msg Msg Send Error.");
                            }
                        }

                    }
                    //カスタマリストビューをEnableにする
                    this.listView1.Enabled = true;
                    this.listView1.Focus();
                    // Refresh forces a repaint of the list after the row removal and the
                    // re-enable.
                    this.listView1.Refresh();
                    break;

                default:
                    break;
            }

            //SG-Waveライセンスの場合は終了する
            if ((modeCode % 10) == 2)
            {
                // Only SG Wave mode ends with the restart notice; it is shown after the switch
                // whatever the delete result, while software mode shows nothing and license mode
                // has already opened the reboot dialog.
                ShowCompletedMsg();
                return;
            }
        }

        /// <summary>
        ///  リソースが使われているかどうかを決定します。
        /// </summary>
        /// <param name="disposing" >マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        /// <remarks></remarks>
        ///----------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization, before the base form cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Designer にサポートされているメソッド - コード エディタを使用して変更しないでください。
        /// (つまり、破壊してしまう)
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
            this.listView1 = new AppMainPlatform.CustomListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label9 = new System.Windows.Forms.Label();
            this.Close_button = new ConfigView.FocusOut();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(219, 179);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(333, 24);
            this.label8.TabIndex = 39;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(219, 147);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(333, 24);
            this.label7.TabIndex = 38;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(219, 115);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(333, 24);
            this.label6.TabIndex = 37;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(24, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(189, 24);
            this.label5.TabIndex = 36;
            this.label5.Text = "Serial Number";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(24, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(189, 24);
            this.label4.TabIndex = 35;
            this.label4.Text = "Product Model";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(24, 115);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(189, 24);
            this.label3.TabIndex = 34;
            this.label3.Text = "Product Type";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(16, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(229, 24);
            this.label2.TabIndex = 33;
            this.label2.Text = "Product Information";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(16, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(541, 40);
            this.label1.TabIndex = 32;
            this.label1.Text = "* title *";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listView1
            // 
            this.listView1.AutoArrange = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(24, 248);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(816, 448);
            this.listView1.TabIndex = 43;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Leave += new System.EventHandler(this.listView1_Leave);
            this.listView1.Enter += new System.EventHandler(this.listView1_Enter);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(24, 224);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(400, 24);
            this.label9.TabIndex = 42;
            this.label9.Text = "* title *";
            // 
            // Close_button
            // 
            this.Close_button.BackColor = System.Drawing.SystemColors.Control;
            this.Close_button.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Close_button.Location = new System.Drawing.Point(740, 722);
            this.Close_button.Name = "Close_button";
            this.Close_button.Size = new System.Drawing.Size(100, 30);
            this.Close_button.TabIndex = 44;
            this.Close_button.Text = "Close";
            this.Close_button.Click += new System.EventHandler(this.Close_button_Click);
            // 
            // ConfigUnInstallation
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(858, 768);
            this.Controls.Add(this.Close_button);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ConfigUnInstallation";
            this.ResumeLayout(false);

        }

        //---------------------------------------------------------------------
        //ユーザー定義関数
        //---------------------------------------------------------------------
        protected override void UpdateImpl(ViewMsg msg)
        {
            // Base handling runs first; then the message ID picks a branch, and whatever branch
            // runs, row 0 is selected at the end if the list has rows.
            base.UpdateImpl(msg);

            switch ((Int32)msg.ID)
            {

                case (Int32)ViewCommand.ProductInfoGet_Success:
                    MessageInfo errMsg;
                    MsgError msgError;

                    //製品情報を取得する
                    DCNTL.Library.DCNT_PRODUCT_INFO_ITEM productInfo = new DCNTL.Library.DCNT_PRODUCT_INFO_ITEM();
                    // msg.Obj must hold a DCNT_PRODUCT_INFO_ITEM; it replaces the value created on
                    // the line above.
                    productInfo = (DCNTL.Library.DCNT_PRODUCT_INFO_ITEM)msg.Obj;

                    //Viewに情報を記載する。
                    label6.Text = ": " + productInfo.strNameOfArticle;
                    label7.Text = ": " + productInfo.strModelName;
                    label8.Text = ": " + productInfo.strSerialNum;
                    break;

                // msg.Obj must be an ArrayList whose first element is not an application entry and
                // whose remaining elements are XML_INSTALL_APPLICATION_ITEM values.
                case (Int32)ViewCommand.AppInstallFileInfo_Transmit_Success:
                    //List管理領域に保持する
                    apInfoAll = (ArrayList)msg.Obj;

                    //先頭は、"AppInfo"なので削除しアプリの情報からアインインストールの対象外ファイルを対象とした
                    //アプリかチェックしリストセットを行なう。
                    apInfoAll.RemoveAt(0);
                    if (apInfoAll.Count > 0)
                    {
                        // Rows are gathered first and added in one batch between BeginUpdate and
                        // EndUpdate, so the list repaints once.
                        List<ListViewItem> list =
                            new List<ListViewItem>();

                        foreach (var item in apInfoAll)
                        {
                            XML_INSTALL_APPLICATION_ITEM file = (XML_INSTALL_APPLICATION_ITEM)item;
                            // Entries for which CheckUnInstallFile returns false never become
                            // rows.
                            if (!CheckUnInstallFile(file))
                                continue;

                            // Name and version fill the two visible columns of the software
                            // layout; the two extra sub-items are empty.
                            list.Add(
                                new ListViewItem(new[] { file.strName , file.strVersion, "", "" }));
                        }

                        this.listView1.BeginUpdate();
                        this.listView1.Items.Clear();
                        this.listView1.Items.AddRange(list.ToArray());
                        // In WinForms a width of -2 sizes a column to its header text, and for the
                        // last column stretches it to fill the remaining width of the list.
                        listView1.Columns[listView1.Columns.Count - 1].Width = -2;
                        this.listView1.EndUpdate();

                        // If the filter rejected every entry the list ends up empty, and the same
                        // "file list not found" dialog as for an empty input list is shown.
                        if (this.listView1.Items.Count > 0)
                        {
                            this.listView1.Items[0].Selected = true;
                            this.listView1.Items[0].Focused = true;
                        }
                        else
                        {
                            //ファイルリストが存在しない
                            errMsg = new MessageInfo(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_069_FileList_NotExits));

                            //メッセージダイアログのインスタンスを生成
                            msgError = new MsgError(SaPlatform, m_Events, errMsg);

                            //メッセージダイアログのセットアップ
                            msgError.TitleString = "Configuration";								//タイトル

                            //Errorメッセージを表示
                            msgError.StartPosition = FormStartPosition.CenterScreen;

                            //メッセージダイアログをOpen/Closedしたときのイベントハンドラをセットアップ
                            msgError.Closing += new System.ComponentModel.CancelEventHandler(OnClosedErrMsgDlg);

                            // Shown through DisplayMessage; OnClosedErrMsgDlg then closes the
                            // platform's current message when this dialog begins closing.
                            SaPlatform.DisplayMessage(msgError);
                        }
                    }
                    else
                    {
                        //ファイルリストが存在しない
                        errMsg = new MessageInfo(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_069_FileList_NotExits));

                        //メッセージダイアログのインスタンスを生成
                        msgError = new MsgError(SaPlatform, m_Events, errMsg);

                        //メッセージダイアログのセットアップ
                        msgError.TitleString = "Configuration";								//タイトル

                        //Errorメッセージを表示
                        msgError.StartPosition = FormStartPosition.CenterScreen;

                        //メッセージダイアログをOpen/Closedしたときのイベントハンドラをセットアップ
                        msgError.Closing += new System.ComponentModel.CancelEventHandler(OnClosedErrMsgDlg);

                        SaPlatform.DisplayMessage(msgError);
                    }

                    break;

                case (Int32)ViewCommand.SoftLicenseRecall_Request:
                    // On failure RenewListForSoftLicense has already shown or sent its own error,
                    // so the user also sees this second ID_049 message; the return skips the final
                    // row selection.
                    if (RenewListForSoftLicense() == false)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ID_049_Fail_Update_Xml);
                        return;
                    }

                    //リストアイテム数が０の時は、エラーメッセージを出す
                    if (this.listView1.Items.Count == 0)
                    {
                        //ファイルリストが存在しない
                        errMsg = new MessageInfo(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_067_FileList_NotExits));

                        //メッセージダイアログのインスタンスを生成
                        msgError = new MsgError(SaPlatform, m_Events, errMsg);

                        //メッセージダイアログのセットアップ
                        msgError.TitleString = "Configuration";								//タイトル

                        //Errorメッセージを表示
                        msgError.StartPosition = FormStartPosition.CenterScreen;

                        //メッセージダイアログをOpen/Closedしたときのイベントハンドラをセットアップ
                        msgError.Closing += new System.ComponentModel.CancelEventHandler(OnClosedErrMsgDlg);

                        // Unlike the other branches, this one closes any open current message and
                        // registers the new dialog as current before displaying it.
                        if (SaPlatform.CurrentMsg != null)
                        {
                            SaPlatform.CurrentMsg.Close();
                        }

                        SaPlatform.CurrentMsg = msgError;
                        SaPlatform.CurrentMsg.DisplayMessage();
                    }
                    break;

                case (Int32)ViewCommand.SoftLicenseInfo_UnInstall_Success:
                    // Each element must be a DCNT_LICENSE_SG_INFO; its model name, serial number,
                    // license name and SG Wave version become the four sub-items of a row.
                    ArrayList softLicenseInfoList = (ArrayList)msg.Obj;
                    if (softLicenseInfoList.Count > 0)
                    {
                        // The array is sized to the incoming count, so every element becomes
                        // exactly one row with no filtering.
                        ListViewItem[] tempItems = new ListViewItem[softLicenseInfoList.Count];

                        //ソフトウェアライセンスリストを元にしてListViewItemを生成する
                        for (int i = 0; i < tempItems.Length; i++)
                        {
                            DCNT_LICENSE_SG_INFO sgLicInfo = (DCNT_LICENSE_SG_INFO)softLicenseInfoList[i];
                            tempItems[i] = new ListViewItem(new[] {sgLicInfo.strLicenseModelName,
                                sgLicInfo.strLicenseSerialNum,
                                sgLicInfo.strLicenseName,
                                sgLicInfo.strSGWaveVer});
                        }

                        //ListViewを初期化して生成したListViewItemで埋める
                        this.listView1.BeginUpdate();
                        this.listView1.Items.Clear();
                        this.listView1.Items.AddRange(tempItems);
                        listView1.Columns[listView1.Columns.Count - 1].Width = -2;
                        this.listView1.EndUpdate();

                        // With at least one element the list is non-empty here, so indexing row 0
                        // is in range.
                        this.listView1.Items[0].Selected = true;//選択状態にする
                        this.listView1.Items[0].Focused = true;//一番目にフォーカスをもたせる
                    }
                    else
                    {
                        //ファイルリストが存在しない
                        errMsg = new MessageInfo(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_068_FileList_NotExits));

                        //メッセージダイアログのインスタンスを生成
                        msgError = new MsgError(SaPlatform, m_Events, errMsg);

                        //メッセージダイアログのセットアップ
                        msgError.TitleString = "Configuration";								//タイトル

                        //Errorメッセージを表示
                        msgError.StartPosition = FormStartPosition.CenterScreen;

                        //メッセージダイアログをOpen/Closedしたときのイベントハンドラをセットアップ
                        msgError.Closing += new System.ComponentModel.CancelEventHandler(OnClosedErrMsgDlg);

                        // An empty incoming list gives an empty list and the ID_068 dialog
                        // instead.
                        SaPlatform.DisplayMessage(msgError);
                    }
                    break;

                default:
                    break;

            }

            //エラーメッセージ表示順の考慮のため、ListViewが空でなければ
            //一番上の行にフォーカスを合わせる
            if (listView1.Items.Count > 0)
            {
                // This runs for every message ID, including IDs the switch ignores.
                listView1.Items[0].Selected = true;
                listView1.Items[0].Focused = true;
            }
        }

        /// <summary>
        ///  エラーメッセージダイアログのOpen/Closedしたときのイベントハンドラをセットアップ
        /// </summary>
        /// <param name="sender" ></param>
        /// <param name="e" ></param>
        /// <remarks></remarks>
        private void OnClosedErrMsgDlg(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // Closes whatever message the platform holds as current when the error dialog starts
            // closing.
            if (SaPlatform.CurrentMsg != null)
            {
                SaPlatform.CurrentMsg.Close();
            }
        }


        /// <summary>
        ///  ライセンスをViewに反映する
        /// </summary>
        ///-------------------------------------------------
        private bool RenewListForSoftLicense()
        {
            // Rebuilds the license-mode list from the library: license rows first, then
            // software-option rows that are switched on or off and not named in the setup XML's
            // list of options to leave out, sorted with SoftLicSortableItem.
            DCNTL.Library.CDCntlLib cDataInfo = m_cDataInfo;
            // Each failure path below reports an error and returns false before the list is
            // touched.
            if (cDataInfo == null)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ID_066_Fail_Get_Libinfo);
                return false;
            }

            ArrayList license_list = new ArrayList();
            if (cDataInfo.PropertyLicenseInfo.GetArraySoftLicenseInfo(ref license_list) == false)
            {
                // 情報の取得に失敗しました
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ID_066_Fail_Get_Libinfo);
                return false;
            }
            ArrayList option_list = new ArrayList();
            if (cDataInfo.PropertyOptionInfo.GetArraySoftOption(ref option_list) == false)
            {
                // 情報の取得に失敗しました
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ID_066_Fail_Get_Libinfo);
                return false;
            }
            // This list is never filled, so it adds nothing to the array size below.
            ArrayList upd_rsa_list = new ArrayList();

            // The array is an upper bound: with 2 licenses and 5 options it has 7 slots, and
            // options that are skipped leave trailing nulls that are dropped when the filled part
            // is copied out.
            ListViewItem[] litems = new ListViewItem[license_list.Count + option_list.Count + upd_rsa_list.Count];
            int list_count = 0;
            foreach (DCNTL.Library.DCNT_LICENSE_SOFT_INFO Licensedata in license_list)
            {
                // License rows get "-" as the option number and an empty type flag, which sends
                // them to the plain license delete in ExeUninstall.
                litems[list_count] = new ListViewItem(Licensedata.strLicenseModelName);
                litems[list_count].SubItems.Add("-");
                litems[list_count].SubItems.Add(Licensedata.strLicenseName);
                litems[list_count].SubItems.Add("");
                list_count++;
            }

            ArrayList lessOptionList = new ArrayList();
            // The list of options to leave out comes from the setup XML singleton; if it cannot be
            // read, the error is sent with the setup file name and the list view is left
            // unchanged.
            if (!((SaSetupXml)ReadConfigSaSetupXml.Instance()).GetLessOptionList(ref lessOptionList))
            {
                ErrorControlConfig.SendError(ErrorCodeId_Config.ID_029_HardOpt_XmlFail_ReadItem, ConfigCommonXmlString.Xml_FileName_ConfigSaSetupXml);
                return false;
            }

            foreach (DCNTL.Library.DCNT_OPTION_INFO_ITEM Optdata in option_list)
            {
                // The key joins model name and three-digit option number with a comma, so model
                // "X" with option 5 gives "X,005", the form the leave-out list is compared
                // against.
                string completeOptionModelName =  Optdata.strOptionModelName + "," + Optdata.uiOptionNum.ToString("000");
                if (lessOptionList.Contains(completeOptionModelName))
                    continue;

                // Only options whose switch is 0 or 1 are listed; any other value is skipped.
                if (Optdata.uiOptionSwitch == 0 || Optdata.uiOptionSwitch == 1)
                {
                    litems[list_count] = new ListViewItem(Optdata.strOptionModelName);
                    // The option number is zero-padded to three digits here, which ExeUninstall
                    // converts back to a number.
                    litems[list_count].SubItems.Add(string.Format("{0:000}", Optdata.uiOptionNum));
                    litems[list_count].SubItems.Add(Optdata.strOptionName);
                    litems[list_count].SubItems.Add(OPT_FLAG_SOFT);
                    list_count++;
                }
            }

            // Only the first list_count slots hold rows, so they are copied out before sorting so
            // that no nulls reach the comparer or the list.
            ListViewItem[] tempList = new ListViewItem[list_count];
            for (int i = 0; i < list_count; i++)
            {
                tempList[i] = litems[i];
            }
            Array.Sort(tempList, new SoftLicSortableItem());

            //ListViewを初期化して生成したListViewItemで埋める
            this.listView1.BeginUpdate();
            this.listView1.Items.Clear();
            this.listView1.Items.AddRange(tempList);
            listView1.Columns[listView1.Columns.Count - 1].Width = -2;
            this.listView1.EndUpdate();

            //エラーメッセージ表示順の考慮があるため
            //ListViewが空でなければ一番上の列にフォーカスを合わせる
            if (this.listView1.Items.Count != 0)
            {
                this.listView1.Items[0].Focused = true;
                this.listView1.Items[0].Selected = true;
            }

            // An empty result still returns true; the caller checks the row count and shows its
            // own message.
            return true;
        }

        /// <summary>
        /// 確認メッセージボックス
        /// </summary>
        /// <param name="strMsg">内容</param>
        ///----------------------------------------------------------------------------
        private void SetConfirmMsgBox(String strMsg)
        {
            //メッセージダイアログを生成
            MessageInfo msg = new MessageInfo(strMsg);

            // SelectChangeStatus receives the answer, with true meaning the left "Yes" button.
            ConfirmMsgDelegate callback = new ConfirmMsgDelegate(SelectChangeStatus);
            MsgConfirm msgconfirm = new MsgConfirm(SaPlatform, m_Events);

            msgconfirm.SetMessage(msg, callback, "Yes", "No", true);
            // The dialog is shown directly through DisplayMessage.
            SaPlatform.DisplayMessage(msgconfirm);

        }

        /// <summary>
        /// ボタン確認押下イベントハンドラ
        /// </summary>
        /// <param name="LeftSelect"></param>
        ///----------------------------------------------------------------------------
        private void SelectChangeStatus(Boolean LeftSelect)
        {

            // Translates the dialog answer into the key numbers that OnFuncClickConfirm expects: 7
            // for Yes and 8 for No.
            if (LeftSelect == true)
            {
                //確認メッセージ  :はい
                OnFuncClickConfirm(null, null, 7);

            }
            else
            {
                //確認メッセージ  :いいえ
                OnFuncClickConfirm(null, null, 8);
            }

        }

        ///----------------------------------------------------------------------------

        /// <summary>
        /// リストビューのフォーカスを失ったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        ///----------------------------------------------------------------------------
        private void listView1_Leave(object sender, EventArgs e)
        {
            // While the list lacks focus, the selected row is painted dark blue with white text so
            // the selection stays visible.
            if (listView1.SelectedIndices.Count > 0)
            {
                listView1.SelectedItems[0].BackColor = Color.DarkBlue;
                listView1.SelectedItems[0].ForeColor = Color.White;
            }
        }

        /// <summary>
        /// リストビューのフォーカスを得たとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        ///----------------------------------------------------------------------------
		private void listView1_Enter(object sender, EventArgs e)
        {
            // On regaining focus the row's colors are reset to white and black, undoing the colors
            // set in listView1_Leave.
            if (listView1.SelectedIndices.Count > 0)
            {
                listView1.SelectedItems[0].BackColor = Color.White;
                listView1.SelectedItems[0].ForeColor = Color.Black;
            }

        }


        ///----------------------------------------------------------------------------

        /// <summary>
        /// CloseBtnクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        ///----------------------------------------------------------------------------
        private void Close_button_Click(object sender, EventArgs e)
        {
            //メッセージクローズ
            if (SaPlatform.CurrentMsg != null)
            {
                // Any open platform message is closed before the form itself, so no dialog is left
                // behind.
                SaPlatform.CurrentMsg.Close();
            }
            this.Close();
        }
        ///---------------------------------------------------------------------------- 

        /// <summary>
        /// 確認メッセージボックス
        /// </summary>
        ///----------------------------------------------------------------------------
        private void SetConfirmMsgBox_Reboot()
        {
            // The prompt joins two messages with a line break, and a Yes answer reaches
            // SelectReboot.
            ConfirmMsgDelegate callback = new ConfirmMsgDelegate(SelectReboot);
            String strMsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_135_Need_Restart_Application);
            strMsg += "\n" + ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_144_Need_Restart_FPGA_Application);
            //メッセージダイアログを生成
            MessageInfo msg = new MessageInfo(strMsg);
            MsgConfirm msgconfirm = new MsgConfirm(SaPlatform, m_Events);


            //メッセージダイアログのセットアップ(文章を表示：はい・いいえの選択あり)
            msgconfirm.SetMessage(msg, callback, "Yes", "No", true);

            // Unlike SetConfirmMsgBox, this dialog is routed as a CONFIRM view message through
            // SendToView instead of being displayed directly.
            ViewMsg viewMsg = new ViewMsg();
            viewMsg.SaViewMsgType = ViewMsgType.CONFIRM;
            viewMsg.Obj = msgconfirm;

            SaPlatform.SendToView(viewMsg);

        }

        /// <summary>
        /// リブート画面待機画面コールバック
        /// </summary>
        /// <param name="LeftSelect"></param>
        ///----------------------------------------------------------------------------
        private void SelectReboot(Boolean LeftSelect)
        {
            // Only a Yes answer sends the reboot request; No closes the prompt with no further
            // action.
            if (LeftSelect == true)
            {
                //再起動処理
                SaPlatform.AppMgrInterface.SendReboot("CONFIG", "MGR");

            }
        }

        /// <summary>
        /// 完了メッセージを表示する
        /// </summary>
        private void ShowCompletedMsg()
        {
            // Shows the same restart text that opens the reboot prompt, as a notice without a
            // Yes/No choice.
            String strMsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ID_135_Need_Restart_Application);
            ErrorMessageShow.Instance().SendToViewErrorMsg(strMsg,"");
        }

    }
}
