/*
 * Shows the signal generator wave licenses held by the platform's data library in a four-column
 * list, with a Close button. The constructor takes the data library from the platform, then builds
 * the controls. InitializeDialog must be called after construction to fill the list. It reads the
 * license count, fetches each license into a fixed 100-slot array, and counts the leading filled
 * slots. It then builds one row per filled slot and adds all rows in a single batch.
 */
using System;
using System.Drawing;
using AppMainPlatform;
using MainPlatformLib;
using DCNTL.Library;
using ConfigLib;
using System.Windows.Forms;

/// <summary>
/// ConfigSgLicenseView
/// </summary>
namespace ConfigView
{
    /// <summary>
    /// ConfigView名前空間下の ConfigSgLicenseView クラスです。
    /// SignalGeneratorのライセンス情報の表示画面
    /// </summary>
    public class ConfigSgLicenseView : AppMainPlatform.SaBaseDialog
    {
        private AppMainPlatform.CustomListView listViewSgLicense;
        private FocusOut button1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// DataLibクラス
        /// </summary>
        private CDCntlLib m_cDataInfo = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// SgLicenseViewの初期化処理
        /// </summary>
        /// <param name="events">デリゲートオブジェクト</param>
        /// <param name="platform">プラットフォームオブジェクト</param>
        /// <param name="paramArray">パラメータ配列</param>
        /// <param name="menu">メニューオブジェクト</param>
        /// <param name="ParentDialog">親ダイアログオブジェクト</param>
        public ConfigSgLicenseView(AppMainPlatform.EventCollection events, AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray, AppMainPlatform.MenuInfo menu, System.Windows.Forms.Form ParentDialog)
            : base(events, platform, menu, ParentDialog)
        {
            // Set before InitializeComponent so the data library is ready by the time
            // InitializeDialog queries license data.
            m_cDataInfo = platform.DataLib;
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
            this.TitleString = "SG Wave License";

            //datalibから、SG ライセンスキー数を取得
            ushort uiLicenceCount = 0;
            bool bRet = true;
            // An exception from the count query is treated the same as a false return: the error
            // is shown and the method returns false.
            try
            {
                bRet = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount(ref uiLicenceCount);
            }
            catch
            {
                bRet = false;
            }
            if (!bRet)
            {
                //エラー
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrorCode_62);
                // The list is left as it was and the dialog is not filled.
                return false;
            }

            //ライセンス数だけループしてdatalib から　SGライセンス情報を取得
            DCNT_LICENSE_SG_INFO[] DataLibSGInfo = new DCNT_LICENSE_SG_INFO[100];
            bRet = true;
            try
            {
                // The array index is zero-based, but each license is requested by number i + 1, so
                // slot 0 holds license 1. The loop stops at the first license that fails to fetch.
                for (ulong i = (ulong)0; i < uiLicenceCount; i++)
                {
                    if (!m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicense((ushort)(i + 1), ref DataLibSGInfo[i]))
                    {
                        break;
                    }
                }

            }
            catch
            {
                // This flag is not checked again, so licenses fetched before the exception are
                // still shown below.
                bRet = false;
            }

            //以下data libから取得した個数分のwhileループを行った場合の実際にdatalibから取得した個数（最大１００個）
            long all_Num = 0;
            // Stops at the first slot whose model name is null, so only the leading filled slots
            // are counted, at most 100. Example: a count of 3 with all fetches succeeding leaves
            // slot 3 null, giving all_Num = 3.
            for (all_Num = 0; all_Num < 100; all_Num++)
            {
                if (null == DataLibSGInfo[all_Num].strLicenseModelName)
                {
                    break;
                }
            }

            //実際に取得した数分のアイテムの配列を作る
            ListViewItem[] items = new ListViewItem[all_Num];

            //ライセンス数だけループしてlistviewに表示する形式に設定
            for (long i = 0; i < all_Num; i++)
            {
                //ライセンスモデル名
                items[i] = new ListViewItem(DataLibSGInfo[i].strLicenseModelName);

                //ライセンスシリアル
                items[i].SubItems.Add(DataLibSGInfo[i].strLicenseSerialNum);

                //ライセンス最大バージョン
                items[i].SubItems.Add(DataLibSGInfo[i].strSGWaveVer);

                //ライセンス名
                items[i].SubItems.Add(DataLibSGInfo[i].strLicenseName);
            }

            //アイテムの更新はここでまとめてやる
            //listviewに設定
            listViewSgLicense.BeginUpdate();
            // Clearing first makes a repeated call replace the rows instead of appending to them.
            listViewSgLicense.Items.Clear();
            this.listViewSgLicense.Items.AddRange(items);
            // A width of -2 auto-sizes the last (Note) column to its header; as the last column,
            // it stretches to fill the remaining width.
            listViewSgLicense.Columns[listViewSgLicense.Columns.Count - 1].Width = -2;
            listViewSgLicense.EndUpdate();

            label1.Text = "SG Wave License";

            //item[0]にフォーカスをセット
            if (listViewSgLicense.Items.Count > 0)
            {
                // Runs only when at least one row exists; an empty list leaves nothing selected.
                listViewSgLicense.Items[0].Selected = true;
                listViewSgLicense.Items[0].Focused = true;
            }

            return true;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Bound to the Close button in InitializeComponent.
            Close();
        }

        private void label1_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// リソースを解放
        /// </summary>
        /// <param name="disposing">マネージリソースも解放する場合は true。アンマネージ リソースだけを解放する場合は
        /// false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigSgLicenseView));
            this.label1 = new System.Windows.Forms.Label();
            this.listViewSgLicense = new AppMainPlatform.CustomListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new FocusOut();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(16, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(352, 32);
            this.label1.TabIndex = 22;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // listViewSgLicense
            // 
            this.listViewSgLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSgLicense.AutoArrange = false;
            this.listViewSgLicense.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listViewSgLicense.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listViewSgLicense.FullRowSelect = true;
            this.listViewSgLicense.GridLines = true;
            this.listViewSgLicense.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSgLicense.Location = new System.Drawing.Point(16, 88);
            this.listViewSgLicense.MultiSelect = false;
            this.listViewSgLicense.Name = "listViewSgLicense";
            this.listViewSgLicense.Size = new System.Drawing.Size(826, 616);
            this.listViewSgLicense.TabIndex = 20;
            this.listViewSgLicense.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "License Name";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "License SerialNo.";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Max Permit Ver.";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Note";
            this.columnHeader4.Width = 240;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Location = new System.Drawing.Point(742, 722);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.TabIndex = 21;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ConfigSgLicenseView
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(858, 768);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listViewSgLicense);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigSgLicenseView";
            this.Text = "SG Wave License";
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.listViewSgLicense, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
