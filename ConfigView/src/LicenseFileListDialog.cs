/*
 * Dialog that lists license files of one LicenseFileType and returns the one the user picks.
 * CheckFileList overrides the base filter step. It keeps only files that LicenseXml accepts for
 * LicenseFileType and records how many remain in ListCount. The Set button, Return on the form or
 * the list, and Return through KeyEvents all lead to OnDialogFunctionButton7_Down. That method
 * accepts exactly one selected row, stores its text in SelectFileName, clears Cancel and closes.
 * Callers should read Cancel first, since it stays true unless a row was accepted.
 */
#region インポートした名前空間(Using)
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using AppMainPlatform;
using AppConfig;
using AppConfig.LicenseXml;
using ClassLibrary;
#endregion

namespace ConfigView
{
    ///**************************************************
    /// <summary>
    ///
    /// Licenseファイル一覧画面クラス
    /// 
    /// </summary>
    ///*************************************************
    public class LicenseFileListDialog : FileListDialogBase
    {

        #region フィールド
        #region メンバ変数

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts true and is cleared only when a row is accepted, so closing by Cancel or any
        /// other way reports a cancel.
        /// </summary>
        private bool m_bCancel = true;
        /// <summary>
        /// Text of the accepted row; it is not set by this class when the dialog is cancelled.
        /// </summary>
        private string m_strSelectFileName;
        /// <summary>
        /// Number of files left by the last CheckFileList run, or 0 after a filtering exception.
        /// </summary>
        private int m_ListCount = 0;
        private FocusOut m_btn_Set;        //Set
        private enLicenseFileType m_licenseFileType;


        /// <summary>
        /// Set once a row is accepted, so a second Set or Return arriving before the form closes
        /// does nothing.
        /// </summary>
        private Boolean bIsClosing = false;
        #endregion メンバ変数
        #endregion フィールド

        #region プロパティ


        /// <summary> 
        ///
        /// [プロパティ名] = Cancel
        ///
        /// [概要] = Cancelのgetおよびsetプロパティ
        ///
        /// </summary>
        public bool Cancel
        {
            get
            {
                return m_bCancel;
            }
            set
            {
                m_bCancel = value;
            }
        }

        /// <summary> 
        ///
        /// [プロパティ名] = SelectFileName
        ///
        /// [概要] = SelectFileNameのgetおよびsetプロパティ
        ///
        /// </summary>
        public string SelectFileName
        {
            get
            {
                return m_strSelectFileName;
            }
            set
            {
                m_strSelectFileName = value;
            }
        }

        /// <summary> 
        ///
        /// [プロパティ名] = LicenseFileType
        ///
        /// [概要] = LicenseFileTypeのgetおよびsetプロパティ
        ///
        /// </summary>
        public enLicenseFileType LicenseFileType
        {
            get
            {
                return m_licenseFileType;
            }
            set
            {
                m_licenseFileType = value;
            }
        }

        /// <summary> 
        ///
        /// [プロパティ名] = ListCount
        ///
        /// [概要] = m_ListCountのgetおよびsetプロパティ
        ///
        /// </summary>
        public int ListCount
        {
            get
            {
                return m_ListCount;
            }
            set
            {
                m_ListCount = value;
            }
        }
        #endregion プロパティ


        #region publicメソッド

        /// <summary> 
        ///
        /// [メソッド名] = Dialog()
        ///
        /// [概要] = Dialogコンストラクタ
        ///
        /// </summary>
        public LicenseFileListDialog(
            EventCollection events,
            Platform platform,
            ParamBaseView[] paramArray, 
            MenuConfigSet menu,
            Form ParentDialog) :
            base(events, platform, menu, ParentDialog)
        {
            // m_btnCancel comes from the base class; its text is set here, and InitializeComponent
            // then adjusts its font, position and size.
            this.m_btnCancel.Text = "Cancel";
            InitializeComponent();

            //ボタンイベント追加
            this.KeyDown += new KeyEventHandler(LicenseFileListDialog_KeyDown);
            // Return is handled on both the form and the list; if both see the same key,
            // bIsClosing stops the second call.
            this.listView.KeyDown += new KeyEventHandler(listView_KeyDown);
            this.listView.Focus();
        }

        /// <summary> 
        ///
        /// [メソッド名] = UpdateDisp()
        ///
        /// [概要] = データ表示を更新する
        ///
        /// </summary>
        public void UpdateDisp()
        {
            // Initialize() runs first, and Columns[0] must exist afterwards or the indexing below
            // throws.
            Initialize();
            this.listView.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView.CheckBoxes = false;
            this.listView.MultiSelect = false;
            this.listView.FullRowSelect = true;
            this.listView.AllowColumnReorder = false;
            this.listView.Columns[0].TextAlign = HorizontalAlignment.Left;
            // The value -2 asks the ListView to auto-size the column to its header.
            this.listView.Columns[0].Width = -2;
        }


        /// <summary> 
        ///
        /// [メソッド名] = OnDialogFunctionButton7_Down()
        ///
        /// [概要] = GUI処理が呼ばれる（Setボタンの処理）
        ///
        /// </summary>
        public override void OnDialogFunctionButton7_Down()
        {
            if (bIsClosing)
            {
                return;
            }

            // With no selection nothing happens and the dialog stays open; UpdateDisp turns
            // MultiSelect off, so a single row is the normal case.
            if (this.listView.SelectedItems.Count == 1)
            {
                bIsClosing = true;
                m_bCancel = false;
                SelectFileName = this.listView.SelectedItems[0].Text;
                Close();
            }
        }
        #endregion publicメソッド

        #region protectedメソッド

        /// <summary>
        /// リソースが破棄されているときのクリーンアップを行います。
        /// </summary>
        /// <param name="disposing"></param>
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
        #endregion protectedメソッド

        #region privateメソッド

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btn_Set = new FocusOut();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Name = "label2";
            // 
            // listView1
            // 
            this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listView1.Name = "listView1";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_btnCancel.Location = new System.Drawing.Point(524, 438);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 26);
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_btn_Set
            // 
            this.m_btn_Set.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn_Set.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_btn_Set.Location = new System.Drawing.Point(408, 438);
            this.m_btn_Set.Name = "m_btn_Set";
            this.m_btn_Set.Size = new System.Drawing.Size(100, 26);
            this.m_btn_Set.TabIndex = 3;
            this.m_btn_Set.Text = "Set";
            this.m_btn_Set.Click += new System.EventHandler(this.m_btn_Set_Click);
            // 
            // LicenseFileListDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.m_btn_Set);
            this.Name = "LicenseFileListDialog";
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.listView1, 0);
            this.Controls.SetChildIndex(this.m_btn_Set, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// ファイルの形式確認を行います。
        /// </summary>
        protected override void CheckFileList(ref System.IO.FileInfo[] fiList, ref int ext_leng, bool isWildExt)
        {
            // Keeps files whose extension matches ReadFileExt, or any file when isWildExt is set,
            // and that LicenseXml reports as a license file of LicenseFileType. Both extensions
            // are compared upper-cased.
            ArrayList listFileInfo = new ArrayList();

            try
            {
                foreach (System.IO.FileInfo f in fiList)
                {
                    if ((f.Extension.ToUpper() == this.ReadFileExt.ToUpper()) || (isWildExt == true))
                    {
                        // Each file that passes the extension test is read by LicenseXml, and an
                        // exception from any one file ends filtering for all of them.
                        LicenseXml licXml = new LicenseXml(f.FullName);
                        if (licXml.IsLicenseFile(LicenseFileType) == true)
                        {
                            listFileInfo.Add(f);
                        }
                    }
                }
            }
            catch
            {
                // Exceptionの場合、0を返す
                ext_leng = 0;
                // fiList is not reassigned on this path, so the caller keeps the unfiltered array
                // but receives ext_leng 0.
                m_ListCount = ext_leng;
                return;
            }
            // Example: a.lic, b.lic and c.txt with ReadFileExt ".LIC" and isWildExt false. c.txt
            // fails the extension test; if LicenseXml accepts only b.lic, fiList becomes [b.lic]
            // and ext_leng and ListCount become 1.
            fiList = (FileInfo[])listFileInfo.ToArray(typeof(FileInfo));
            ext_leng = fiList.Length;
            m_ListCount = ext_leng;

            //起動ドキュメントユーザー一覧画面から起動する際の対策
            if (this.listView.Items.Count > 0)
            {
                // Selects and focuses the first row already present in listView; this method does
                // not add rows itself.
                this.listView.Items[0].Selected = true;
                this.listView.Items[0].Focused = true;
            }

            return;
        }
        private void m_btn_Set_Click(object sender, EventArgs e)
        {
            // A Set click uses the same accept path as Return.
            OnDialogFunctionButton7_Down();
        }


        public override void KeyEvents(System.Windows.Forms.Keys key)
        {
            // The base class handles the key first, and Return then also tries to accept the
            // selection.
            base.KeyEvents(key);
            if (key == Keys.Return)
            {//フォーム上の決定ボタンの処理に対する対応
                this.OnDialogFunctionButton7_Down();
            }
        }


        /// <summary>
        /// Handles Return when the form itself receives the key.
        /// </summary>
        private void LicenseFileListDialog_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Return)
            {
                OnDialogFunctionButton7_Down();
            }
        }

        /// <summary>
        /// Handles Return while the list, focused in the constructor, has the key.
        /// </summary>
        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Return)
            {
                OnDialogFunctionButton7_Down();
            }
        }
        #endregion privateメソッド

    }
}
