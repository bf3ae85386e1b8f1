/*
 * Shows progress while captured data are saved, in a form the user cannot dismiss. The Cancel and
 * Close buttons are hidden, the right-click menu is turned off for the dialog's lifetime and
 * turned back on in Dispose, and a warning about external memory is added in front of the other
 * controls. Function button 8 does not close the dialog but sends a save-cancel command to the
 * document. Closing goes through CloseDialog, which marks the closing state and closes through the
 * platform when the platform has a current dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using AppLibBase;

namespace AppViewBase
{
    /// -------------------------------------------------------------------
    /// <summary>
    /// 
    /// 
    /// プログレスダイアログクラス（キャプチャーデータ保存用）
    /// 
    /// 
    /// </summary>
    /// -------------------------------------------------------------------
    public class ProgressSaveCapturedData : progressDialog
    {
        private System.Windows.Forms.Label m_lblWarning;

        /// <summary>
        /// パラメータ配列
        /// </summary>
        private ParamBaseView[] m_paramArray;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 終了状態変更フラグ
        /// </summary>
        private bool m_ClosingStatus = false;
        // ****************************************************************************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        // ----------------------------------------------------------------------------
        public ProgressSaveCapturedData(
            EventCollection      events,
            Platform             platform,
            MenuInfo             menu,
            ViewParamInteger     param,
            ViewParamInteger     countparam,
            ViewParamString      titleparam,
            ViewParamString      commentparam,
            bool                 bReset,
            bool                 bDispProgress,
            ParamBaseView[]      paramArray)
            : base             (
            events,
            platform,
            menu,
            param,
            countparam,
            titleparam,
            commentparam,
            bReset,
            bDispProgress)
        {
            InitializeComponent();

            //「Cancel」ボタンを押させないようにするため、画面から表示を除く
            dlgCancelButton.Hide();
            // Both buttons are only hidden, not removed, so they still exist for the base class.
            BtnClose.Hide();

            //右クリックを無効にする
            SaPlatform.ContextMenuEnable = false;

            // The parameter array is only stored here; the base constructor does not receive it.
            m_paramArray = paramArray;

            // リモートローカル状態がリモートなら、メニューは親（呼び出し元）に渡さない
            if( SaPlatform.RemoteLocalStatus == RemoteLocalType.Remote)
            {
                SaMenu = null;
            }

            // m_ClosingStatus stays false until CloseDialog runs.
            m_ClosingStatus = false;

            // The warning label is added after InitializeComponent and after the buttons are
            // hidden, and it is sized from the form width at that moment.
            AddWaringDontRemoveMemory();
        }

        /// -----------------------------------------------------------
        /// <summary>
        /// 
        /// 使用されているリソースに後処理を実行する。
        /// 
        /// </summary>
        /// <param name="disposing">
        /// マネージャ リソースが破棄される場合はture。
        /// アンマネージャ リソースだけが破棄される場合はfalse。
        /// </param>
        /// -----------------------------------------------------------
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            //右クリックを有効にする
            SaPlatform.ContextMenuEnable = true;

            // The context menu is re-enabled outside the disposing check, so this happens on
            // either Dispose path, before the base class cleans up.
            base.Dispose( disposing );
        }

        #region デザイナで生成されたコード
        /// -----------------------------------------------------------
        /// <summary>
        /// 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// 
        /// </summary>
        /// -----------------------------------------------------------
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        //**********************************************************************
        /// <summary>
        /// ファンクションボタン８押下時処理
        /// </summary>
        //----------------------------------------------------------------------
        public override void OnDialogFunctionButton8_Down()
        {
            // Pressing button 8 leaves the dialog open; the only effect is that the cancel request
            // reaches the document.
            MakeMsgCapSaveCancelToDoc();
        }

        //**********************************************************************
        /// <summary>
        /// キャプチャーデータ保存のキャンセルの文字列作成し、ドキュメントへ送信
        /// </summary>
        //----------------------------------------------------------------------
        public void MakeMsgCapSaveCancelToDoc()
        {
            ArrayList list = new ArrayList();
            // The payload is an ArrayList holding one long, MSG_ID.MSG_DATA_CAPSAVERESULTSTATE,
            // which travels with the CAP_SAVE_CANCEL command ID.
            list.Add((long)MSG_ID.MSG_DATA_CAPSAVERESULTSTATE);

            DocMsg msg = new DocMsg();
            msg.Type             = DocMsgType.CTRL_APP_CMD;
            msg.SaDocMsgKind     = DocMsgKind.CONTROL;
            msg.ID               = (long)DataCaptureMessageID.CAP_SAVE_CANCEL;
            msg.Obj              = list;
            SaPlatform.SendToDocument(msg);
        }

        //**********************************************************************
        /// <summary>
        /// プログレスダイアログを閉じる
        /// </summary>
        //----------------------------------------------------------------------
        public void CloseDialog()
        {
            // The flag is set before closing starts, so it already reads true while the close is
            // in progress.
            m_ClosingStatus = true;

            // When the platform holds a current dialog, the platform is asked to close it; when
            // there is none, this form closes itself directly.
            if( SaPlatform.CurrentDialog != null)
            {
                SaPlatform.CloseDialog();
            }
            else
            {
                Close();
            }
        }

        //**********************************************************************
        /// <summary>
        /// 使用中には外部メモリを取り外さないよう、メイン画面に表示する文字列追加
        /// </summary>
        //----------------------------------------------------------------------
        private void AddWaringDontRemoveMemory()
        {
            m_lblWarning = new Label();
            m_lblWarning.Font = new Font("MS UI Gothic", 12, FontStyle.Bold,GraphicsUnit.Point,(Byte)(0));
            // The warning is drawn in bold yellow at 12 points.
            m_lblWarning.ForeColor = Color.FromArgb(255, 255, 0);
            m_lblWarning.Location = new Point(16, 161);
            m_lblWarning.Name = "m_lblTitleCount";
            // The width is taken from the form when the label is made: a 400-pixel-wide form gives
            // a 378-pixel label, 48 pixels high, placed at (16, 161).
            m_lblWarning.Size = new Size(this.Width - 22, 48);
            m_lblWarning.Text = "If you use an external memory,\nplease do not remove it.";
            this.Controls.Add(m_lblWarning);
            // Child index 0 puts the label at the front of the z-order so that other controls do
            // not cover it.
            this.Controls.SetChildIndex(m_lblWarning, 0 );
        }
    }
}
