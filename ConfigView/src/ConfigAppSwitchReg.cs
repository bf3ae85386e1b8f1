/*
 * Shows a dialog that sorts the applications read by ApplicationSwitchXml into two lists: an upper
 * list of 14 fixed switch slots (P1-F1 to P1-F7, P2-F1 to P2-F7) holding loaded and add-in
 * applications, and a lower list of the rest, leaving out those with no license. InitializeDialog
 * must be called before the dialog is shown, because it adds the columns and fills both lists.
 * Function buttons 1 and 2 move focus between the lists. Enter, a double-click or function button
 * 7 run SelectedApp, which takes the unload path for the upper list and the load path for the
 * lower one. While the platform reports SaAppEnabled as false, WndProc drops mouse-wheel and key
 * messages.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ConfigLib;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;

using System.Diagnostics;


namespace ConfigView
{
    /// <summary>
    /// ConfigAppSwitchReg の概要の説明です。
    /// </summary>
    public partial class ConfigAppSwitchReg : AppMainPlatform.SaBaseDialog
    {
        #region 定数
        /// <summary>
        /// Total number of upper-list slots: two pages of seven function keys each.
        /// </summary>
        private const int DEF_AppMaxLoadNum = 14;
        private const int DEF_Func_Max = 7;
        /// <summary>
        /// Added to a zero-based row index to label page 1 keys; row 0 becomes F1.
        /// </summary>
        private const int DEF_Func_P1Num = 1;
        /// <summary>
        /// Subtracted from a row index to label page 2 keys; row 7 becomes F1 and row 13 becomes
        /// F7.
        /// </summary>
        private const int DEF_Func_P2Num = 6;

        // ListView使用区分
        private const string flagUsed = "used";
        /// <summary>
        /// An empty slot keeps this empty string in sub-item 4, and the emptiness checks compare
        /// that column against "".
        /// </summary>
        private const string flagUnUsed = "";
        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonClose;
        private AppMainPlatform.DisplayLabel displayLabel1;
        private AppMainPlatform.DisplayLabel displayLabel2;
        private AppMainPlatform.DisplayLabel displayLabel3;
        private AppMainPlatform.CustomListView listView_upper;
        private AppMainPlatform.CustomListView listView_lower;
        /// <summary>
        /// Copy of the application list taken before InitializeDialog removes placed and unlicensed
        /// entries from its working list.
        /// </summary>
        private ArrayList apInfoAllClone = null;

        private const string m_NoAddin = "";

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Event collection from the constructor, handed on to the confirmation message box built
        /// in SelectedAppUnLoad.
        /// </summary>
        private EventCollection m_Events = null;

		//upperのListViewで選択されているIndexを記録
		int m_Upper_Selected_Index = 0;
		
		/// <summary>
		/// Platform used to re-enable application input and to gate input in WndProc.
		/// </summary>
		private Platform m_Platform = null;


        /// <summary>
        /// ConfigAppSwitchReg のコンストラクタです。
        /// モードレスでディスプレイに表示する場合は必ずForm(親ダイアログ)を渡してください
        /// </summary>
        public ConfigAppSwitchReg(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo menu, System.Windows.Forms.Form ParentDialog)
            : base( events, platform, menu, ParentDialog) //モードレスでディスプレイに表示する場合は必ずForm(親ダイアログ)を渡す
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            buttonClose.TabStop = true;
            // イベント
            this.m_Events = events;
            //車載共通化
            this.m_Platform = platform;

            // キーイベントを受け付ける
            this.KeyDown += new KeyEventHandler(FileListDlg_KeyDown);

        }

        /// <summary>
        /// 表示前の画面初期化
        /// </summary>
        public bool InitializeDialog() 
        {
            // Columns are added here rather than in the designer, so this method must run only
            // once per dialog instance or the columns would be duplicated.
            this.TitleString = "Application Switch Registration";
            
            //リストビューにカラムを設定
            listView_upper.Columns.Add("Type", 120, System.Windows.Forms.HorizontalAlignment.Left);
            // The upper list shows four columns. Sub-items 4 and 5 written below have no header,
            // so they stay hidden and serve only as flags.
            listView_upper.Columns.Add("Name", 486, System.Windows.Forms.HorizontalAlignment.Left);
            listView_upper.Columns.Add("Version", 100, System.Windows.Forms.HorizontalAlignment.Left);
            listView_upper.Columns.Add("Position", 98, System.Windows.Forms.HorizontalAlignment.Center);
            listView_lower.Columns.Add("Type", 120, System.Windows.Forms.HorizontalAlignment.Left);
            listView_lower.Columns.Add("Name", 486, System.Windows.Forms.HorizontalAlignment.Left);
            listView_lower.Columns.Add("Version", 100, System.Windows.Forms.HorizontalAlignment.Left);

            // ---------------------------------------------
            // アプリケーション一覧Ｘｍｌ取得（ロード／アンロードでIF分ける
            ArrayList apInfoAll = new ArrayList();
            ApplicationSwitchXml appSwitch = new ApplicationSwitchXml();
            // GetApplications fills apInfoAll through the ref argument. On failure an error is
            // shown and both lists stay empty.
            if (!appSwitch.GetApplications(ref apInfoAll))
            {
                // 取得に失敗しました。
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.APP_INFO_READ_ERROR);
                return (false);
            }
            // バックアップ
            this.apInfoAllClone = (ArrayList)apInfoAll.Clone();

            // Every slot row is built first with placeholders, so the upper list always has
            // exactly 14 rows whether or not a slot is used.
            ListViewItem[] loadItems = new ListViewItem[DEF_AppMaxLoadNum];
            for (int ii = 0; ii < DEF_AppMaxLoadNum; ii++)
            {
                // "-" marks an unused slot in the visible Type, Name and Version columns.
                loadItems[ii] = new ListViewItem("-");
                loadItems[ii].SubItems.Add("-");
                loadItems[ii].SubItems.Add("-");
                // Rows 0 to 6 belong to page 1 and rows 7 to 13 to page 2.
                if (ii < DEF_Func_Max)
                {
                    loadItems[ii].SubItems.Add("P1 - F" + (ii + DEF_Func_P1Num).ToString());
                }
                else 
                {
                    loadItems[ii].SubItems.Add("P2 - F" + (ii - DEF_Func_P2Num).ToString());
                }
                // Sub-item 4 is the occupancy flag: empty here and set to "used" once an
                // application is placed in the slot.
                loadItems[ii].SubItems.Add(flagUnUsed);
                // Sub-item 5 later holds the add-in marker that SelectedAppUnLoad checks.
                loadItems[ii].SubItems.Add("");// no Use
            }
            // 配置済みアプリ一覧作成 #ステータスがLoaded && Addin の条件項目を使用する 
            for (int ii = ((int)apInfoAll.Count - 1); ii >= 0; ii--)
            {
                // 項目転記
                XML_APPLICATION_INFO_ITEM apInfo = (XML_APPLICATION_INFO_ITEM)apInfoAll[ii];
                if (apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_Loaded ||
                    apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_AddIn)
                {
                    // メニュー項目位置の取得
                    int iMenuPosition = 0;

                    try
                    {
                        // The position string is read by character: index 1 is the page digit and
                        // index 3 is the function digit.
                        int pageNo = Convert.ToInt32(apInfo.strMenuPosition.Substring(1, 1));
                        int funcNo = Convert.ToInt32(apInfo.strMenuPosition.Substring(3, 1));
                        // Maps page and function to a row. For example, page 2 and function 3 give
                        // (2-1)*7 + (3-1) = 9, which is the row labelled "P2 - F3".
                        iMenuPosition = ((pageNo - 1) * 7) + ((funcNo - 1));
                    }
                    catch
                    {
                        // A position that is too short or not numeric lands here and aborts the
                        // whole initialization.
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.APP_INFO_GET_ERROR); // アプリ情報が取得できませんでした
                        return (false);
                    }


                    loadItems[iMenuPosition].SubItems[0].Text = apInfo.strType;
                    string sName = apInfo.strName;
                    if(apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_AddIn){
                        // Add-in applications are shown with their status string in brackets
                        // before the name.
                        sName = "[" + ConfigCommonXmlString.Xml_Application_AddIn + "]" + sName;
                    }
                    loadItems[iMenuPosition].SubItems[1].Text = sName;
                    loadItems[iMenuPosition].SubItems[2].Text = apInfo.strVersion;
                    // Marks the slot as occupied. OnDialogFunctionButton1_Down and
                    // SelectedAppUnLoad read this column.
                    loadItems[iMenuPosition].SubItems[4].Text = flagUsed;
                    if(apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_AddIn){
                        // The add-in marker stored here makes SelectedAppUnLoad refuse to unload
                        // this row.
                        loadItems[iMenuPosition].SubItems[5].Text = ConfigCommonXmlString.Xml_Application_AddIn ;
                    }
                    else{
                        loadItems[iMenuPosition].SubItems[5].Text = "" ;
                    }
                    
                    if(apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_Abort){
                        loadItems[iMenuPosition].SubItems[5].Text = flagUsed;
						loadItems[iMenuPosition].ForeColor = System.Drawing.Color.Red;
                    }
                    
                    // A placed application is removed so that the remaining list feeds only the
                    // lower view.
                    apInfoAll.RemoveAt(ii);
                }
                else {
                    if ( apInfo.strProgramStatus == ConfigCommonXmlString.Xml_License_NoLicense ) {
                        // Unlicensed applications are dropped, so they appear in neither list.
                        apInfoAll.RemoveAt(ii);
                    }
                }
            }
            
            // The array is sized from what remains after the removals above.
            ListViewItem[] unloadItems = new ListViewItem[apInfoAll.Count];
            int selectedIndex = 0;
            // 未配置のアプリ一覧 #ステータスがUnLoaded,Aborted の条件を取得しておく
            for (int ii = 0; ii < apInfoAll.Count; ii++)
            {
                // アプリ情報Loop
                XML_APPLICATION_INFO_ITEM apInfo = (XML_APPLICATION_INFO_ITEM)apInfoAll[ii];
                if ( apInfo.strProgramStatus == ConfigCommonXmlString.Xml_License_NoLicense ) {
                    continue;
                }
                // 項目転記
                unloadItems[selectedIndex] = new ListViewItem(apInfo.strType);
                unloadItems[selectedIndex].SubItems.Add(apInfo.strName);
                unloadItems[selectedIndex].SubItems.Add(apInfo.strVersion);
                selectedIndex++;
            }


            // リストビューにアイテムを設定
            listView_upper.BeginUpdate();
            listView_upper.Items.Clear();
            listView_upper.Items.AddRange(loadItems);
            // A width of -2 makes the last column stretch across the remaining width of the list.
            listView_upper.Columns[listView_upper.Columns.Count - 1].Width = -2;
            listView_upper.EndUpdate();

            listView_lower.BeginUpdate();
            listView_lower.Items.Clear();
            // The lower list has Sorting set to Ascending, so rows are ordered by their Type text
            // and not by their order in the XML.
            listView_lower.Items.AddRange(unloadItems);
            listView_lower.Columns[listView_lower.Columns.Count - 1].Width = -2;
            listView_lower.EndUpdate();

            // Selecting and focusing the first row gives Enter and the function buttons a row to
            // act on as soon as the dialog opens.
            if (listView_upper.Items.Count > 0)
            {
                listView_upper.Items[0].Selected = true;
                listView_upper.Items[0].Focused = true ;
            }
            else
            {
                if (listView_lower.Items.Count > 0)
                {
                    listView_lower.Items[0].Selected = true;
                    listView_lower.Items[0].Focused = true;
                }
            }
            

            return (true);
        }
        /// <summary>
        /// 「上」ボタクリック→「下」リストアイテム複数ある場合のみフォーカス＆選択状態設定
        /// </summary>
        public override void OnDialogFunctionButton1_Down() 
        {
            base.OnDialogFunctionButton1_Down();

            // Counts free slots, meaning rows whose occupancy flag in sub-item 4 is empty.
            int countSpace = 0;
            // 空きを探す
            for (int ii = 0; ii < this.listView_upper.Items.Count; ii++) 
            {
                if (this.listView_upper.Items[ii].SubItems[4].Text == "")
                {
                    countSpace++;
                }
            }

            // Focus moves to the lower list only when at least one slot is free to receive a
            // loaded application. Otherwise a warning is shown and focus stays where it is.
            if (countSpace > 0)
            {
                this.listView_lower.Focus();
                if (this.listView_lower.Items.Count != 0)
                {
					// An existing selection is kept. The first row is selected only when nothing
					// is selected.
					if (this.listView_lower.SelectedItems.Count == 0) 
					{
						this.listView_lower.Items[0].Selected = true;
					}
                }
            }
            else 
            {
                string errmsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.NO_APPLICATION_SLOY);
                ErrorMessageShow.Instance().WarningShow(errmsg);
            }
            
        }

        /// <summary>
        /// 「下」ボタクリック→「上」リストアイテム複数ある場合のみフォーカス＆選択状態設定
        /// </summary>
        public override void OnDialogFunctionButton2_Down() 
        {
            base.OnDialogFunctionButton2_Down();
            // Items[0] always exists because InitializeDialog fills the upper list with all 14
            // slot rows.
            this.listView_upper.Focus();
            if (this.listView_upper.SelectedItems.Count == 0) 
			{
				this.listView_upper.Items[0].Selected = true;
			}
        }

        /// <summary>
        /// 選択ボタンクリック
        /// </summary>
        public override void OnDialogFunctionButton7_Down() 
        {
            base.OnDialogFunctionButton7_Down();
            // Button 7 takes the same path as Enter and a double-click.
            SelectedApp();
        }
    
        /// <summary>
        /// キーイベント（Enter接続）
        /// </summary>
        private void FileListDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // Forwards the form's KeyDown to KeyEvents, so keys reach the same handler as the
            // function-button key path.
            Keys key = e.KeyCode;
            KeyEvents(key);
        }    
    
        /// <summary>
        /// キーイベント（機能ボタン）
        /// </summary>
        public override void KeyEvents(Keys key)
        {
            // The base class handles the key first. Only Enter is acted on here.
            base.KeyEvents(key);
            switch (key) 
            {
            case Keys.Enter:
                SelectedApp();
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// LoadもしくはUnloadメソッドに飛ばす
        /// </summary>
        private void SelectedApp()
        {
            //車載共通化
            try
            {
                // ACTIVEコントロールに寄る分岐。上が押されたらアンロード、下＝ロード
                if (this.ActiveControl.Name.CompareTo("listView_upper") == 0) 
                {
                    // The upper list holds placed applications, so choosing one there starts an
                    // unload.
                    SelectedAppUnLoad();
                }
                if (this.ActiveControl.Name.CompareTo("listView_lower") == 0) 
                {
                    // The lower list holds unplaced applications, so choosing one there starts a
                    // load.
                    SelectedAppLoad();
                }
            }
            catch
            {
                // Any exception from the load or unload path is swallowed here after application
                // input is re-enabled.
                m_Platform.RaiseAppEnableChangeEvent(true);
            }
            finally
            {
                // Runs on every path, so application input is re-enabled after a selection whether
                // or not an exception occurred.
                m_Platform.RaiseAppEnableChangeEvent(true);
            }
            
        }
        /// <summary>
        /// ロード：アプリロード時、アンロードメニュー時（特定アプリ以外）の処理です。
        /// </summary>
        private void SelectedAppLoadAfterActual()
        {
            // ローディング中画面の呼び出しオブジェクト
            if (base.SaPlatform.CurrentMsg != null)
            {
                ((System.Windows.Forms.Form)base.SaPlatform.CurrentMsg).Close();
            }
            // -------------------------
            //リストビューの再描画を開始
            this.listView_lower.EndUpdate();
            // Sends a Right-arrow keystroke to the focused control after the lower list resumes
            // drawing.
            SendKeys.Send("{RIGHT}");

            m_Platform.RaiseAppEnableChangeEvent(true);
        }

        /// <summary>
        /// ロード失敗：アプリロード時の処理です。
        /// </summary>
        private void SelectedAppLoad_Fail_AfterActual()
        {
            // Clears the highlight on the selected lower row. This expects a row to still be
            // selected.
            this.listView_lower.SelectedItems[0].BackColor = System.Drawing.Color.White;
            this.listView_lower.SelectedItems[0].ForeColor = System.Drawing.Color.Black;
            //リストビューの再描画を開始
            this.listView_lower.EndUpdate();
            
            m_Platform.RaiseAppEnableChangeEvent(true);
        }
        /// <summary>
        /// アンロード：機能項目反転表示です。
        /// </summary>
        private void SelectedAppUnLoad()
        {
            // アンロード対象が空いている場合はOUT＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
            if (this.listView_upper.FocusedItem.SubItems[4].Text == "")
            {
                // An empty slot has nothing to unload, so the action is silently ignored.
                return;
            }
            // アンロード対象が空いていない場合＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
            if(ConfigCommonXmlString.Xml_Application_AddIn.Equals(this.listView_upper.FocusedItem.SubItems[5].Text) )
            {
                // Add-in rows, marked in hidden sub-item 5, cannot be unloaded. A warning is shown
                // instead.
                string errmsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ADDIN_UNLOAD_ERROR);
                ErrorMessageShow.Instance().WarningShow(errmsg);
                return;
            }
            // The row is drawn dark blue on white while the confirmation is open.
            // listView_upper_Enter resets these colours when the list regains focus.
            this.listView_upper.SelectedItems[0].BackColor = System.Drawing.Color.DarkBlue;
            this.listView_upper.SelectedItems[0].ForeColor = System.Drawing.Color.White;
            // Saves the highlighted row's index in a field so it remains available after this
            // method returns.
            this.m_Upper_Selected_Index = this.listView_upper.SelectedItems[0].Index;
            // アンロードしますか？
            MessageInfo messageInfo = new MessageInfo(ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.APP_DELETE_CONFIRM));
            // The answer from the confirmation box is delivered to OnUnloadSelectChangeStatus.
            ConfirmMsgDelegate confirmMethod = new ConfirmMsgDelegate(OnUnloadSelectChangeStatus);
            MsgConfirm msgConfirm = new MsgConfirm(base.SaPlatform, m_Events);
            // The box offers OK and Cancel buttons and is shown through the platform rather than
            // as a modal form.
            msgConfirm.SetMessage(messageInfo, confirmMethod, "OK", "Cancel", true);
            base.SaPlatform.DisplayMessage(msgConfirm);
        }

		#region CLOSEボタンクリック

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region Dispose
				/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion 

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigAppSwitchReg));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.displayLabel1 = new AppMainPlatform.DisplayLabel();
            this.displayLabel2 = new AppMainPlatform.DisplayLabel();
            this.displayLabel3 = new AppMainPlatform.DisplayLabel();
            this.listView_upper = new AppMainPlatform.CustomListView();
            this.listView_lower = new AppMainPlatform.CustomListView();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(352, 392);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(136, 88);
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(740, 722);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 30);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(CloseButton_Click);
            // 
            // displayLabel1
            // 
            this.displayLabel1.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.displayLabel1.ForeColor = System.Drawing.Color.White;
            this.displayLabel1.FormatProp = null;
            this.displayLabel1.LabelTypeProp = AppMainPlatform.LabelType.Text;
            this.displayLabel1.Location = new System.Drawing.Point(16, 38);
            this.displayLabel1.Name = "displayLabel1";
            this.displayLabel1.Size = new System.Drawing.Size(448, 32);
            this.displayLabel1.TabIndex = 26;
            this.displayLabel1.Text = "Application Switch Registration";
            this.displayLabel1.ValueProp = ((long)(0));
            // 
            // displayLabel2
            // 
            this.displayLabel2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.displayLabel2.ForeColor = System.Drawing.Color.White;
            this.displayLabel2.FormatProp = null;
            this.displayLabel2.LabelTypeProp = AppMainPlatform.LabelType.Text;
            this.displayLabel2.Location = new System.Drawing.Point(24, 80);
            this.displayLabel2.Name = "displayLabel2";
            this.displayLabel2.Size = new System.Drawing.Size(188, 24);
            this.displayLabel2.TabIndex = 27;
            this.displayLabel2.Text = "Loaded Applications";
            this.displayLabel2.ValueProp = ((long)(0));
            // 
            // displayLabel3
            // 
            this.displayLabel3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.displayLabel3.ForeColor = System.Drawing.Color.White;
            this.displayLabel3.FormatProp = null;
            this.displayLabel3.LabelTypeProp = AppMainPlatform.LabelType.Text;
            this.displayLabel3.Location = new System.Drawing.Point(24, 472);
            this.displayLabel3.Name = "displayLabel3";
            this.displayLabel3.Size = new System.Drawing.Size(188, 24);
            this.displayLabel3.TabIndex = 28;
            this.displayLabel3.Text = "Unloaded Applications";
            this.displayLabel3.ValueProp = ((long)(0));
            // 
            // listView_upper
            // 
            this.listView_upper.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView_upper.FullRowSelect = true;
            this.listView_upper.GridLines = true;
            this.listView_upper.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_upper.Location = new System.Drawing.Point(24, 104);
            this.listView_upper.MultiSelect = false;
            this.listView_upper.Name = "listView_upper";
            this.listView_upper.Size = new System.Drawing.Size(808, 264);
            this.listView_upper.TabIndex = 0;
            this.listView_upper.View = System.Windows.Forms.View.Details;
            this.listView_upper.DoubleClick += new System.EventHandler(this.listView_Upper_DoubleClick);
			this.listView_upper.Leave += new System.EventHandler(this.listView_upper_Leave);
			this.listView_upper.Enter += new System.EventHandler(this.listView_upper_Enter);
			// 
            // listView_lower
            // 
            this.listView_lower.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView_lower.FullRowSelect = true;
            this.listView_lower.GridLines = true;
            this.listView_lower.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_lower.Location = new System.Drawing.Point(24, 496);
            this.listView_lower.MultiSelect = false;
            this.listView_lower.Name = "listView_lower";
            this.listView_lower.Size = new System.Drawing.Size(728, 196);
            this.listView_lower.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView_lower.TabIndex = 1;
            this.listView_lower.View = System.Windows.Forms.View.Details;
            this.listView_lower.DoubleClick += new System.EventHandler(this.listView_lower_DoubleClick);
			this.listView_lower.Leave += new System.EventHandler(this.listView_lower_Leave);
			this.listView_lower.Enter += new System.EventHandler(this.listView_lower_Enter);
			// 
            // ConfigAppSwitchReg
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(856, 768);
            this.Controls.Add(this.listView_lower);
            this.Controls.Add(this.listView_upper);
            this.Controls.Add(this.displayLabel3);
            this.Controls.Add(this.displayLabel2);
            this.Controls.Add(this.displayLabel1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ConfigAppSwitchReg";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ConfigAppSwitchReg_KeyUp);
            this.ResumeLayout(false);
            
        }
		#endregion コンポーネント デザイナで生成されたコード
		#region ダブルクリックで機能ボタン実行イベント


		/// <summary>
		/// A double-click in either list takes the same path as Enter, so the active list decides
		/// between load and unload.
		/// </summary>
		private void listView_Upper_DoubleClick(object sender, System.EventArgs e)
		{
			SelectedApp();
		}

		private void listView_lower_DoubleClick(object sender, System.EventArgs e)
		{
			SelectedApp();
		}

		#endregion


		#region Enterイベント

		/// <summary>
		/// Resets the selected row to the normal black-on-white colours whenever the list gains
		/// focus, which removes the dark-blue unload highlight.
		/// </summary>
		private void listView_upper_Enter(object sender, System.EventArgs e)
		{
			if (listView_upper.SelectedIndices.Count > 0) 
			{
				listView_upper.SelectedItems[0].BackColor = System.Drawing.Color.White;
				listView_upper.SelectedItems[0].ForeColor = System.Drawing.Color.Black;
			}

		}

		/// <summary>
		/// Same colour reset as for the upper list, applied to the lower list's selected row.
		/// </summary>
		private void listView_lower_Enter(object sender, System.EventArgs e)
		{
			if (listView_lower.SelectedIndices.Count > 0) 
			{
				listView_lower.SelectedItems[0].BackColor = System.Drawing.Color.White;
				listView_lower.SelectedItems[0].ForeColor = System.Drawing.Color.Black;
			}

		}

		#endregion

		#region Leaveイベント

		private void listView_upper_Leave(object sender, System.EventArgs e)
		{
		}

		private void listView_lower_Leave(object sender, System.EventArgs e)
		{
		}

		#endregion

        #region キー押下制御

		protected override bool ProcessDialogKey(Keys keyData)
        {
            try
            {
                // Only writes debug traces. Key handling always continues into the base
                // implementation.
                Debug.WriteLine("--->> ProcessDialogKey()");
                if (!m_Platform.SaAppEnabled)
                {
                    Debug.WriteLine("--->> ProcessDialogKey() SaAppEnabled == false");
                    if (m_Events != null && m_Events.DialogKeyDelegate != null)
                    {
                    }
                }
            }
            finally
            {
            }
			return(base.ProcessDialogKey(keyData));
		}	 
	 
        #endregion

    #region キー押下制御(暫定)

        private void ConfigAppSwitchReg_KeyUp(object sender, KeyEventArgs e)
        {
            // Only traces. Both the remote and local branches take no action.
            Debug.WriteLine("--->> ConfigAppSwitchReg_KeyUp()");
            if (!m_Platform.SaAppEnabled)
            {
                Debug.WriteLine("--->> ConfigAppSwitchReg_KeyUp() SaAppEnabled == false");

                // 現在がリモートモード
                if (m_Platform.RemoteLocalStatus == RemoteLocalType.REMOTE)
                {
                    // 車載との関係で削除
                }
                // 現在がローカルモード
                else if (m_Platform.RemoteLocalStatus == RemoteLocalType.LOCAL)
                {
                }
            }

        }


        protected override  void WndProc(ref Message m)
        {
            // While application input is disabled, mouse-wheel and key-down and key-up messages
            // are dropped here and never reach the base handler. All other messages pass through
            // unchanged.
            if (!m_Platform.SaAppEnabled)
            {
                switch (m.Msg)
                {
                    case 0x020A:						// WM_MOUSEWHEEL
                        break;
                    case Keywords.WM_KEYDOWN:			// 0x0100
                    case Keywords.WM_KEYUP:				// 0x0101
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }


            }
            else
            {
                // With input enabled, every message goes to the base window procedure.
                base.WndProc(ref m);
            }
        }
 
        #endregion

    }
}
