/*
 * Offers four fixed cut levels (3, 6, 10 and 20 dB) for one entry parameter chosen by the
 * constructor. Unlike MenuCutLevel, the menu it returns to is also a constructor argument. A press
 * multiplies the dB figure by the parameter's Resolution and sends the result in a setup message
 * whose ID is that parameter. The menu then loads the back menu. BeforeLoadMenu sends the platform
 * straight to the back menu when this menu is reached from a MenuUnitdB.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// カットレベル（dB）メニュー(1/1)クラス
    /// </summary>
    public class MenuDBCutLevel : MenuMenuBack
    {
        private enum LevelEnum
        {
            /// <summary>
            /// Each value equals its dB figure and is used directly as the multiplier in SetParam.
            /// </summary>
            Level_3 = 3,
            Level_6 = 6,
            Level_10 = 10,
            Level_20 = 20
        }
        private DocMsg m_docMsg = null;
        private ParamBaseView m_param = null;
        /// <summary>
        /// Index of the parent menu in menuArray, stored by the constructor and resolved in
        /// Initialize.
        /// </summary>
        private long m_lMenu;

        /// <summary>
        /// MenuDBCutLevelの新しいインスタンスを初期化
        /// </summary>
        /// <param name="platform">OSAプラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        /// <param name="targetParam">ターゲットパラメータ</param>
        /// <param name="menu">親メニュー</param>
        public MenuDBCutLevel(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray, ParamDef targetParam, OSA_Menu menu)
            : base(platform, paramArray)
        {
            // The constructor indexes paramArray with targetParam, so that entry must already
            // exist. The menu title comes from the parameter.
            m_param = paramArray[(int)targetParam];
            this.menuTitle = m_param.strTitle;
            this.PageNo = 1;
            this.PageMax = 1;
            // The menu is stored as a number because menuArray is only available in Initialize.
            m_lMenu = (int)menu;
            m_docMsg = new DocMsg();
            m_docMsg.ID = (int)targetParam;
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
        }

        /// <summary>
        /// メニューを生成する。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            AppMainPlatform.ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                this.Button1 = new AppMainPlatform.ButtonInfo("3dB", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button2 = new AppMainPlatform.ButtonInfo("6dB", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button3 = new AppMainPlatform.ButtonInfo("10dB", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button4 = new AppMainPlatform.ButtonInfo("20dB", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                // The parent menu passed to the constructor becomes the back menu, so one class
                // can serve cut-level parameters from different menus.
                this.BackMenu = menuArray[m_lMenu];
            }
        }

        /// <summary>
        /// メニューがロードされる前に行う処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // When the previous menu was a MenuUnitdB, the current entry parameter is cleared and
            // the platform's current menu is set to the back menu instead of this one.
            if (LastMenu is MenuUnitdB)
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                SaPlatform.CurrentMenu = this.BackMenu;
            }
        }
        /// <summary>
        /// FunctionButton1押下時の処理(OnFunctionButton1_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            SetParam((int)LevelEnum.Level_3);
        }
        /// <summary>
        /// FunctionButton2押下時の処理(OnFunctionButton2_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
            SetParam((int)LevelEnum.Level_6);
        }

        /// <summary>
        /// FunctionButton3押下時の処理(OnFunctionButton3_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            SetParam((int)LevelEnum.Level_10);
        }
        /// <summary>
        /// FunctionButton4押下時の処理(OnFunctionButton4_Downをオーバーライドする)
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            SetParam((int)LevelEnum.Level_20);
        }
        /// <summary>
        /// dB値のパラメータを設定する。
        /// </summary>
        /// <param name="nValue">値[dB]</param>
        private void SetParam(long nValue)
        {
            // m_param must be a ViewParamEntry for the cast. For example, if Resolution were 100,
            // the 20 dB button would send 20 × 100 = 2000.
            m_docMsg.Obj = nValue * ((ViewParamEntry)m_param).Resolution;
            SaPlatform.SendToDocument(m_docMsg);
            // The value is sent first, then the menu returns to the parent menu.
            SaPlatform.LoadMenu(this.BackMenu);
        }
    }
}
