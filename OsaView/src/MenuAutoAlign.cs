using System;
using AppMainPlatform;
using OSAMenuBase;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// オートアライメントメニュークラス
    /// </summary>
    public class MenuAutoAlign : MenuExecCancel
    {
        /// <summary>
        /// Built once. It is shown on F3 only while no calibration is running.
        /// </summary>
        private ButtonInfo m_InitButton;

        /// <summary>
        /// オートアライメントメニュー作成
        /// </summary>
        /// <param name="platform">木構造情報</param>
        /// <param name="paramArray">項目情報</param>
        public MenuAutoAlign(
            Platform platform, ParamBaseView[] paramArray, OsaClassLibrary.OSADocCtrlMsg_ID id)
            : base(platform, paramArray, id)
        {
        }

        /// <summary>
        /// メニュー初期化
        /// </summary>
        /// <param name="menuArray">画面情報</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();

            if ((menuArray != null) && (paramArray != null))
            {
                m_InitButton = new ButtonInfo("Init", ButtonType.BUTTON_TYPE_EXECUTE);
            }
        }

        /// <summary>
        /// メニュー画面表示時の処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // Hides Init during calibration so the offset cannot be cleared mid-run.
            Button3 = ViewParamLib.GetInstance().IsCalExec() ? null : m_InitButton;
        }

        /// <summary>
        /// ファンクションキー2が押下された時の処理
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
            // Sends the inherited message with its ID switched to CANCEL_ALIGN. The base F2 handler
            // is not called.
            m_docmsg.ID = (int)OSADocCtrlMsg_ID.CANCEL_ALIGN;
            SaPlatform.SendToDocument(m_docmsg);
        }

        /// <summary>
        /// ファンクションキー3 が押下された時の処理
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            base.OnFunctionButton3_Down();

            DocMsg docmsg = new DocMsg();
            docmsg.SaDocMsgKind = DocMsgKind.CONTROL;
            docmsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_CAL;
            // CONTROL kind with the OSA_CTRL_CAL type, unlike the parameter writes elsewhere.
            docmsg.ID = (long)OSADocCtrlMsg_ID.AUTO_ALIGN_INIT;
            SaPlatform.SendToDocument(docmsg);           
            // Returns to the back menu right after the request is sent, without waiting for the
            // result.
            SaPlatform.LoadMenu(BackMenu);
        }
    }
}
