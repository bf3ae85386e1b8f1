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
                m_InitButton = new ButtonInfo("Init", ButtonType.ExecuteButton);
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
            // Sends the inherited message with its ID switched to execAlign. The base F2 handler
            // is not called.
            m_docmsg.ID = (int)OSADocCtrlMsg_ID.execAlign;
            SaPlatform.SendToDocument(m_docmsg);
        }

        /// <summary>
        /// ファンクションキー3 が押下された時の処理
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            base.OnFunctionButton3_Down();

            DocMsg docmsg = new DocMsg();
            docmsg.SaDocMsgKind = DocMsgKind.Control;
            docmsg.Type = DocMsgType.ExecDoc;
            // Control and ExecDoc kind, unlike the parameter writes elsewhere.
            docmsg.ID = (long)OSADocCtrlMsg_ID.execAlignDelOffset;
            SaPlatform.SendToDocument(docmsg);           
            // Returns to the back menu right after the request is sent, without waiting for the
            // result.
            SaPlatform.LoadMenu(BackMenu);
        }
    }
}
