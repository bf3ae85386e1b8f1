/*
 * Wraps the save/recall list dialog so a caller can tell afterwards whether the Set button was
 * used. A cancel flag starts true and is cleared only when Set is pressed, just before the base
 * Set handling runs.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using AppMainPlatform;            // プラットフォームのインターフェース

namespace ConfigView
{
    /// <summary>
    ///ConfigDeviceSelect のクラスの概要の説明です
    /// </summary>
    public class ConfigDeviceSelect : listDialogSaveRecall 
    {

        /// <summary>
        /// Read by the caller once the dialog is finished. It stays true unless Set was pressed or
        /// a caller assigned false.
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
        private System.ComponentModel.IContainer components = null;

        // 選択結果
        private bool m_bCancel = true;

        public ConfigDeviceSelect(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu, MenuInfo menuParent)
            : base(events, platform, param, menu, menuParent)
        {
            InitializeComponent();

            this.IsSetMenuForNext = true;	// 設定値読込実施の有無　更新あり（定型値なのでデフォルト値を更新）
        }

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

        /// <summary>
        /// 「設定」ボタン押下時処理
        /// </summary>
        protected override void m_btnSet_Click(object sender, EventArgs e)
        {
            // The flag is cleared before the base handler runs, so it already reads as not
            // cancelled if that handler closes the dialog or leads to code that checks Cancel.
            m_bCancel = false;
            base.m_btnSet_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    } // public class ConfigDeviceSelect : listDialogSaveRecall 
} // namespace ConfigView
