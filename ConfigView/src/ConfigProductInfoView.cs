/*
 * Builds the system information dialog. InitializeDialog must be called after the constructor and
 * before the dialog is shown. It fills the type, model and serial labels from DataLib, reads the
 * package version from the setup XML, and takes the software entries from the version XML, cut
 * down to licensed ones. It then fills a fixed three-row hardware list. The filtered software list
 * is kept in m_ArrSoftInfoAll. Enter or double-click on a row passes that list and the row index
 * to a details dialog, and OnLoad moves the window to the top-left corner of the screen.
 */
using System;
using System.Drawing;
using System.Collections;
using AppMainPlatform;
using MainPlatformLib;
using DCNTL.Library;
using ConfigLib;
using System.Windows.Forms;

/// <summary>
/// ConfigProductInfoView 
/// </summary>
namespace ConfigView
{
    /// <summary>
    /// ConfigView名前空間下の ConfigProductInfoView クラスです。
    /// </summary>
    public class ConfigProductInfoView : AppMainPlatform.SaBaseDialog
	{
		/// <summary>
		/// Software list with one row per entry left after license filtering; its KeyDown and
		/// DoubleClick handlers both lead to SelectedSoftware.
		/// </summary>
		private AppMainPlatform.CustomListView listViewSoftVersion;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Close button; its Click handler closes this dialog.
		/// </summary>
		private FocusOut button1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
        /// <summary>
        /// Software entries shown in listViewSoftVersion, in the same order. A row's index is
        /// passed on as DataOrder together with this list, so the two must stay aligned.
        /// </summary>
        private System.Collections.ArrayList m_ArrSoftInfoAll = null;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.Label labelPackageVersion;
        private System.Windows.Forms.Label labelModelVal;
        private System.Windows.Forms.Label labelTypeVal;
        private System.Windows.Forms.Label labelSoftwareVersion;
        private System.Windows.Forms.Label labelOpticalUnitVersion;
        private System.Windows.Forms.Label labelSerialVal;
        private System.Windows.Forms.Label labelPackageVersionVal;
        /// <summary>
        /// Hardware list that InitializeDialog fills with firmware, FPGA and CPLD rows.
        /// </summary>
        private AppMainPlatform.CustomListView listViewHardVersion;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;		
        
        /// <summary>
        /// ConfigProductInfoViewの初期化処理
        /// </summary>
        /// <param name="events">デリゲートオブジェクト</param>
        /// <param name="platform">プラットフォームオブジェクト</param>
        /// <param name="menu">メニューオブジェクト</param>
        /// <param name="ParentDialog">親ダイアログオブジェクト</param>
        public ConfigProductInfoView(AppMainPlatform.EventCollection events, AppMainPlatform.Platform platform, AppMainPlatform.MenuInfo menu, System.Windows.Forms.Form ParentDialog) : base( events, platform, menu, ParentDialog)
		{
			// Only builds the controls and their layout; every value shown is loaded later by
			// InitializeDialog.
			InitializeComponent();
		}

        /// <summary>
        /// 本ダイアログの初期化処理
        /// </summary>
        /// <returns>
        /// false : エラー
        /// true : データ取得成功
        /// </returns>
        public bool InitializeDialog()
        {
            //タイトル
            TitleString = "System Information";

            //====概要情報====
            bool bRet = true;

            //datalibから製品型名、製品モデル名、製品シリアル番号を取得
            DCNT_PRODUCT_INFO_ITEM ProductInfo = new DCNT_PRODUCT_INFO_ITEM();
            // Each of the three reads below shows its own error code on failure and returns false.
            // Controls filled before that point keep their values.
            bRet = SaPlatform.DataLib.PropertyProductInfo.GetProductInfo(ref ProductInfo);
            // No label has been set at this point, so the designer text stays in the labels after
            // this failure.
            if (!bRet)
            {
                //エラー
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrorCode_60);
                return false;
            }

            // The three product strings are shown exactly as returned, with no null or empty
            // check.
            labelTypeVal.Text = ProductInfo.strNameOfArticle;
            labelModelVal.Text = ProductInfo.strModelName;
            labelSerialVal.Text = ProductInfo.strSerialNum;
            // Empty when the setup XML cannot be read or holds no version.
            labelPackageVersionVal.Text = GetPackageVersion();


            //ソフトウェアバージョンを取得して設定
            AppMainPlatform.ConfigXml.VersionXml xml = new AppMainPlatform.ConfigXml.VersionXml();
            // A new list on each call, handed by reference to the read below, which may fill it or
            // replace it.
            m_ArrSoftInfoAll = new ArrayList();

            bRet = xml.GetSoftVersion_ForDLG1_AppListOnly(ref m_ArrSoftInfoAll);
            if (!bRet)
            {
                //エラー
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrorCode_63);
                // By this point the product labels and package version are filled, while both
                // lists keep whatever rows they had before.
                return false;
            }
            // With no entries, license filtering is skipped and the software list is left as it
            // was.
            if ( m_ArrSoftInfoAll.Count > 0)
            {
                //DataLibでライセンスしているソフトだけ選択する
                ChangeSoftLicenseList();

                //Listviewに設定する
                ListViewItem[] items = new ListViewItem[m_ArrSoftInfoAll.Count];

                // The rows are built after filtering, so their count and order match
                // m_ArrSoftInfoAll. If filtering fails the unfiltered entries are all listed. If
                // nothing is licensed the list ends up empty and nothing is selected.
                for (int i = 0; i < m_ArrSoftInfoAll.Count; i++)
                {
                    //インデックスに対応するソフト情報を取得する
                    AppMainPlatform.ConfigXml.XML_SOFT_VERSION_ITEM SoftItemInfo = (AppMainPlatform.ConfigXml.XML_SOFT_VERSION_ITEM)m_ArrSoftInfoAll[i];

                    //設定する
                    items[i] = new ListViewItem(SoftItemInfo.strName);
                    // The Product Type column repeats the unit's model name on every row.
                    items[i].SubItems.Add(ProductInfo.strModelName);
                    // The third cell is the entry's version string from the XML.
                    items[i].SubItems.Add(SoftItemInfo.strVersion);

                }

                // BeginUpdate and EndUpdate hold back redrawing while the rows are swapped, and
                // Clear keeps a repeated call from doubling them.
                listViewSoftVersion.BeginUpdate();
                listViewSoftVersion.Items.Clear();
                this.listViewSoftVersion.Items.AddRange(items);
                // Width -2 sizes the last column to its header and stretches it over the remaining
                // width of the view.
                listViewSoftVersion.Columns[listViewSoftVersion.Columns.Count - 1].Width = -2;
                listViewSoftVersion.EndUpdate();

                //基本 sa ソフトを選択する（ 一番上のアイテム）
                if (listViewSoftVersion.Items.Count != 0)
                {
                    // Enter and double-click act on this selection.
                    listViewSoftVersion.Items[0].Selected = true;
                    // Gives the software list keyboard focus so the selection is visible and Enter
                    // reaches its KeyDown handler.
                    listViewSoftVersion.Select();
                }

            }

            //ハードウェアバージョンを取得して設定
            AppMainPlatform.ConfigXml.VersionXml hxml = new AppMainPlatform.ConfigXml.VersionXml();
            // A second VersionXml instance reads the hardware section into this structure by
            // reference.
            AppMainPlatform.ConfigXml.XML_HARDWARE_VERSION_INFO HardvwareInfo = new AppMainPlatform.ConfigXml.XML_HARDWARE_VERSION_INFO();
            bRet = hxml.GetHardwareVersion(ref HardvwareInfo);
            if (!bRet)
            {
                //エラー表示
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrorCode_107);
                // On this failure the software list is already filled and selected, while the
                // hardware list is left unchanged.
                return false;
            }
            //設定
            listViewHardVersion.BeginUpdate();
            // Clearing first means the three rows below replace any rows from an earlier call
            // instead of being appended.
            listViewHardVersion.Items.Clear();
            // There are always exactly three rows. CPLD has no date, so an empty third cell keeps
            // the columns aligned.
            this.listViewHardVersion.Items.Add(new ListViewItem(new string[] { "Optical Unit Firmware", HardvwareInfo.strFirmwareVersion, HardvwareInfo.strFirmwareDate }));
            this.listViewHardVersion.Items.Add(new ListViewItem(new string[] { "Optical Unit FPGA", HardvwareInfo.strFPGAVersion, HardvwareInfo.strFPGADate }));
            this.listViewHardVersion.Items.Add(new ListViewItem(new string[] { "Optical Unit CPLD", HardvwareInfo.strCPLDVersion, "" }));
            listViewHardVersion.EndUpdate();

            // The hardware list gets its first row selected here. The final Select gives focus
            // back to the software list, so Enter opens the details straight away.
            listViewHardVersion.Items[0].Selected = true;
            listViewHardVersion.Select();

            listViewSoftVersion.Select();

            //正常終了
            return true;
        }

        /// <summary>
        /// Only Return is handled here; any other key goes on to the list's default handling.
        /// </summary>
        private void listViewSoftVersion_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return://Enter
                    SelectedSoftware();
                    break;
            }

        }

        /// <summary>
        /// Shared by Enter and double-click. MultiSelect is false, so the count is 0 or 1, and with
        /// no row selected nothing is opened.
        /// </summary>
        private void SelectedSoftware()
        {
            //選択アイテムが1個以上ない場合は無視する
            if (listViewSoftVersion.SelectedItems.Count != 1)
            {
                return;
            }

            // The details dialog is registered only if its own initialisation returns true.
            ConfigSoftVersionView2 dlg = new ConfigSoftVersionView2(this.SaEvents, this.SaPlatform, this.SaMenu, SaPlatform.SaMainForm);
            // The list is never re-sorted because its headers are not clickable, so the row index
            // is also the index into m_ArrSoftInfoAll.
            dlg.DataOrder = listViewSoftVersion.SelectedItems[0].Index;
            // The index only makes sense together with this list, because the rows were built from
            // it in the same order.
            dlg.AppList = m_ArrSoftInfoAll;

            //ダイアログ初期化
            if (dlg.InitializeDialog())
            {
                //ダイアログ登録
                SaPlatform.OpenDialog(dlg);
            }

        }

        /// <summary>
        /// Closes the dialog without changing any state.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// リソースを解放
        /// </summary>
        /// <param name="disposing">マネージリソースも解放する場合は true。アンマネージ リソースだけを解放する場合は
        /// false。</param>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true, and the base dialog is
            // disposed in either case.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.listViewSoftVersion = new AppMainPlatform.CustomListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.labelModelVal = new System.Windows.Forms.Label();
            this.button1 = new FocusOut();
            this.labelPackageVersionVal = new System.Windows.Forms.Label();
            this.labelSoftwareVersion = new System.Windows.Forms.Label();
            this.listViewHardVersion = new AppMainPlatform.CustomListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.labelOpticalUnitVersion = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.labelPackageVersion = new System.Windows.Forms.Label();
            this.labelSerialVal = new System.Windows.Forms.Label();
            this.labelTypeVal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // listViewSoftVersion
            // 
            this.listViewSoftVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.listViewSoftVersion.AutoArrange = false;
            this.listViewSoftVersion.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewSoftVersion.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.listViewSoftVersion.FullRowSelect = true;
            this.listViewSoftVersion.GridLines = true;
            this.listViewSoftVersion.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSoftVersion.Location = new System.Drawing.Point(16, 128);
            this.listViewSoftVersion.MultiSelect = false;
            this.listViewSoftVersion.Name = "listViewSoftVersion";
            this.listViewSoftVersion.Size = new System.Drawing.Size(664, 160);
            this.listViewSoftVersion.TabIndex = 28;
            this.listViewSoftVersion.View = System.Windows.Forms.View.Details;
            this.listViewSoftVersion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewSoftVersion_KeyDown);
            this.listViewSoftVersion.DoubleClick += new System.EventHandler(this.listViewSoftVersion_DoubleClick);
            // 
            // columnHeader1（ソフトの名前）
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 230;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Product Type";
            this.columnHeader2.Width = 230;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Product Version";
            this.columnHeader3.Width = 180;
            // 
            // labelModelVal
            // 
            this.labelModelVal.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelModelVal.ForeColor = System.Drawing.Color.White;
            this.labelModelVal.Location = new System.Drawing.Point(16, 32);
            this.labelModelVal.Name = "labelModelVal";
            this.labelModelVal.Size = new System.Drawing.Size(120, 24);
            this.labelModelVal.TabIndex = 21;
            this.labelModelVal.Text = "MS269xA";
            this.labelModelVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Location = new System.Drawing.Point(580, 496);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 26);
            this.button1.TabIndex = 31;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelPackageVersionVal
            // 
            this.labelPackageVersionVal.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelPackageVersionVal.ForeColor = System.Drawing.Color.White;
            this.labelPackageVersionVal.Location = new System.Drawing.Point(488, 72);
            this.labelPackageVersionVal.Name = "labelPackageVersionVal";
            this.labelPackageVersionVal.Size = new System.Drawing.Size(184, 20);
            this.labelPackageVersionVal.TabIndex = 26;
            this.labelPackageVersionVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSoftwareVersion
            // 
            this.labelSoftwareVersion.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelSoftwareVersion.ForeColor = System.Drawing.Color.White;
            this.labelSoftwareVersion.Location = new System.Drawing.Point(16, 104);
            this.labelSoftwareVersion.Name = "labelSoftwareVersion";
            this.labelSoftwareVersion.Size = new System.Drawing.Size(128, 20);
            this.labelSoftwareVersion.TabIndex = 27;
            this.labelSoftwareVersion.Text = "Software Version";
            this.labelSoftwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listViewHardVersion
            // 
            this.listViewHardVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.listViewHardVersion.AutoArrange = false;
            this.listViewHardVersion.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.listViewHardVersion.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.listViewHardVersion.FullRowSelect = true;
            this.listViewHardVersion.GridLines = true;
            this.listViewHardVersion.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewHardVersion.Location = new System.Drawing.Point(16, 320);
            this.listViewHardVersion.MultiSelect = false;
            this.listViewHardVersion.Name = "listViewHardVersion";
            this.listViewHardVersion.Size = new System.Drawing.Size(664, 160);
            this.listViewHardVersion.TabIndex = 30;
            this.listViewHardVersion.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Name";
            this.columnHeader4.Width = 230;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Product Version";
            this.columnHeader5.Width = 230;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Product Date";
            this.columnHeader6.Width = 180;
            // 
            // labelOpticalUnitVersion
            // 
            this.labelOpticalUnitVersion.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelOpticalUnitVersion.ForeColor = System.Drawing.Color.White;
            this.labelOpticalUnitVersion.Location = new System.Drawing.Point(16, 296);
            this.labelOpticalUnitVersion.Name = "labelOpticalUnitVersion";
            this.labelOpticalUnitVersion.Size = new System.Drawing.Size(128, 20);
            this.labelOpticalUnitVersion.TabIndex = 29;
            this.labelOpticalUnitVersion.Text = "Optical Unit Version";
            this.labelOpticalUnitVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSerial
            // 
            this.labelSerial.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelSerial.ForeColor = System.Drawing.Color.White;
            this.labelSerial.Location = new System.Drawing.Point(16, 72);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(128, 20);
            this.labelSerial.TabIndex = 23;
            this.labelSerial.Text = "Serial Number";
            this.labelSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPackageVersion
            // 
            this.labelPackageVersion.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelPackageVersion.ForeColor = System.Drawing.Color.White;
            this.labelPackageVersion.Location = new System.Drawing.Point(352, 72);
            this.labelPackageVersion.Name = "labelPackageVersion";
            this.labelPackageVersion.Size = new System.Drawing.Size(128, 20);
            this.labelPackageVersion.TabIndex = 25;
            this.labelPackageVersion.Text = "Package Version";
            this.labelPackageVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSerialVal
            // 
            this.labelSerialVal.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelSerialVal.ForeColor = System.Drawing.Color.White;
            this.labelSerialVal.Location = new System.Drawing.Point(152, 72);
            this.labelSerialVal.Name = "labelSerialVal";
            this.labelSerialVal.Size = new System.Drawing.Size(184, 20);
            this.labelSerialVal.TabIndex = 24;
            this.labelSerialVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTypeVal
            // 
            this.labelTypeVal.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelTypeVal.ForeColor = System.Drawing.Color.White;
            this.labelTypeVal.Location = new System.Drawing.Point(144, 36);
            this.labelTypeVal.Name = "labelTypeVal";
            this.labelTypeVal.Size = new System.Drawing.Size(280, 20);
            this.labelTypeVal.TabIndex = 22;
            this.labelTypeVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConfigProductInfoView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(696, 533);
            this.Controls.Add(this.labelTypeVal);
            this.Controls.Add(this.labelSerialVal);
            this.Controls.Add(this.labelPackageVersion);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.labelOpticalUnitVersion);
            this.Controls.Add(this.listViewHardVersion);
            this.Controls.Add(this.labelSoftwareVersion);
            this.Controls.Add(this.labelPackageVersionVal);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelModelVal);
            this.Controls.Add(this.listViewSoftVersion);
            this.Name = "ConfigProductInfoView";
            this.Text = "ConfigSoftVersionView1";
            this.Controls.SetChildIndex(this.listViewSoftVersion, 0);
            this.Controls.SetChildIndex(this.labelModelVal, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.labelPackageVersionVal, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.labelSoftwareVersion, 0);
            this.Controls.SetChildIndex(this.listViewHardVersion, 0);
            this.Controls.SetChildIndex(this.labelOpticalUnitVersion, 0);
            this.Controls.SetChildIndex(this.labelSerial, 0);
            this.Controls.SetChildIndex(this.labelPackageVersion, 0);
            this.Controls.SetChildIndex(this.labelSerialVal, 0);
            this.Controls.SetChildIndex(this.labelTypeVal, 0);
            this.ResumeLayout(false);
            
        }
		#endregion 

        /// <summary>
        /// A double-click takes the same path as Enter, so both open the details for the one
        /// selected row.
        /// </summary>
        private void listViewSoftVersion_DoubleClick(object sender, System.EventArgs e)
        {
            SelectedSoftware();
        }

        /// <summary>
        /// パッケージのバージョン情報を取得する
        /// </summary>
        ///<returns>パッケージのバージョン情報</returns>
        private string GetPackageVersion()
        {
            //ファイルパスを設定
            string strAppPath = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\Config_SaSetup.xml";
            //戻り値の初期化
            string strPackageVer = "";

            // Any exception while reading the setup file yields an empty string instead of an
            // error.
            try
            {
                //XML解析オブジェクトの生成
                AppMainPlatform.ConfigXml.SaSetupXml SaSetupFile = new AppMainPlatform.ConfigXml.SaSetupXml(strAppPath);

                //ベーシックデータの取得
                AppMainPlatform.ConfigXml.XML_INSTALL_BASIC_DATA BasicData = new AppMainPlatform.ConfigXml.XML_INSTALL_BASIC_DATA();
                // If GetBasicData returns false, or the version is null or empty, the method
                // returns the initial empty string.
                if (SaSetupFile.GetBasicData(ref BasicData))
                {
                    //バージョン情報の取得
                    if ((BasicData.strVersion != null) && (BasicData.strVersion.Length > 0))
                        strPackageVer = BasicData.strVersion;
                }
            }
            catch
            {
                //例外時は空白を戻す
                return "";
            }
            // Holds the version from the setup file, or "" if none was found.
            return strPackageVer;
        }
        /// <summary>
        /// ライセンス取得したソフトリストだけにする。
        /// 標準搭載のアプリも取得していないので削除する
        /// </summary>
        /// <returns>
        /// false : エラー
        /// true : 成功
        /// </returns>
        private bool ChangeSoftLicenseList()
        {
            // Replaces m_ArrSoftInfoAll with only the entries that have a matching license. Each
            // entry is compared with the licenses in turn until one matches, and an entry with no
            // match is dropped.
            bool bStatus = true;

            try
            {
                //ライセンス（製品情報）リストの取得
                ArrayList AryLicenseSoft = new ArrayList();
                // On failure m_ArrSoftInfoAll is left as read from the XML.
                bStatus = SaPlatform.DataLib.PropertyLicenseInfo.GetArraySoftLicenseInfo(ref AryLicenseSoft);
                if (!bStatus)
                {
                    // This failure returns false without logging; only the exception path below
                    // writes a log entry.
                    return false;
                }
                //取得できたﾗｲｾﾝｽ情報とソフトウェア情報を比較する。
                ArrayList AryOnlyLicense = new ArrayList();
                // Keeps the XML order and adds each entry at most once. The first license whose
                // model name matches the entry's type, ignoring case, is enough. Example: entries
                // of types A, B, C with licenses for "c" and "A" leave A, C.
                for (int i = 0; i < m_ArrSoftInfoAll.Count; i++)
                {
                    // An element of another type would throw here, and that exception ends in the
                    // catch below, which logs it and leaves the list as it was.
                    AppMainPlatform.ConfigXml.XML_SOFT_VERSION_ITEM OneSoftItemInfo = (AppMainPlatform.ConfigXml.XML_SOFT_VERSION_ITEM)m_ArrSoftInfoAll[i];
                    for (int j = 0; j < AryLicenseSoft.Count; j++)
                    {
                        // Each license entry is cast the same way, so a license list holding
                        // another type also ends in the catch.
                        DCNT_LICENSE_SOFT_INFO OneLicenseItemInfo = (DCNT_LICENSE_SOFT_INFO)AryLicenseSoft[j];

                        //datalibにﾗｲｾﾝｽがあれば登録する
                        if (string.Compare(OneSoftItemInfo.strType,OneLicenseItemInfo.strLicenseModelName,true) == 0)
                        {
                            AryOnlyLicense.Add(OneSoftItemInfo);
                            break;
                        }
                    }
                }
                // The list is swapped only after the loop completes, so an exception leaves the
                // previous list intact.
                m_ArrSoftInfoAll = AryOnlyLicense;
            }
            catch
            {
                // Logs under the name SoftVersionView with code 300 and returns false;
                // InitializeDialog ignores this result and lists the unfiltered entries.
                AppMainPlatform.LogConfig.GetInstance().LogError("SoftVersionView", 300, "software type datalib check error");
                return false;
            }

            return true;
        }	

        /// <summary>
        /// ロード時に画面を左上に配置する
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // The position is applied each time the form loads, after the base class has handled
            // the load.
            base.OnLoad(e);
            // Set after base.OnLoad so this position wins over any placement made there.
            Left = 0;
            Top = 0;
        }
    }
}
