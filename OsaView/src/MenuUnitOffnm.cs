/*
 * Extends the user-defined unit menu with an Off key on F2. Pressing it closes the current dialog
 * and then writes 1 to the parameter given at construction, through a SETUP_CHG_PARAM document
 * message.
 */
using System;
using AppMainPlatform;
using OSAMenuBase;
using OsaClassLibrary;


namespace OsaView
{
    /// <summary>
    /// DCntl（指定ユーザ定義単位）ユーザ定義単位設定オフセット用メニュー画面クラス
    /// </summary>
    public class MenuUnitOffnm : MenuUnitnm
    {
        /// <summary>
        /// Parameter ID the Off key writes, stored from the ParamDef passed to the constructor.
        /// </summary>
        private long m_Id;

        /// <summary>
        /// メニュー画面生成
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuUnitOffnm(Platform platform, ParamBaseView[] paramArray, OsaClassLibrary.ParamDef id)
            : base(platform, paramArray)
        {
            m_Id = (int)id;
        }

        /// <summary>
        /// 初期化．一度呼ばれる
        /// 初期化中の画面切り替えは不可
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();

            if ((menuArray != null) && (paramArray != null))
            {
                Button2 = new ButtonInfo("Off", ButtonType.BUTTON_TYPE_EXECUTE);
            }
        }

        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();

            // The current dialog is closed before the parameter change is sent.
            SaPlatform.CurrentDialog.Close();

            DocMsg m_docCtrlmsg = new DocMsg();

            //ドキュメント生成
			m_docCtrlmsg.SaDocMsgKind = DocMsgKind.SETUP;

			//ドキュメントメッセージタイプ指定
			m_docCtrlmsg.Type = DocMsgType.SETUP_CHG_PARAM;

			m_docCtrlmsg.ID = m_Id;

			// The value is boxed as a long.
			m_docCtrlmsg.Obj = (long)1;

			//ドキュメントにメッセージ送信
			SaPlatform.SendToDocument(m_docCtrlmsg);			
        }


    }
}
