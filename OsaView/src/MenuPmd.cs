/*
 * Drives the PMD test menu, which has an auto/normal toggle, an entry for the mode coupling
 * factor, and three entries for the first peak marker, the last peak marker and the peak count.
 * Initialize builds all of these once and keeps the last three in fields. BeforeLoadMenu and the
 * key 1 handler then call SetButtons, which fills slots 3 to 5 only when the toggle value is
 * non-zero. SetLambdaMarker retitles the two wavelength marker parameters and sends a control
 * message to the document on each call. The Off key and the back menu come from MenuTestBase.
 */
using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// メニュー: PMD
    /// </summary>
    public class MenuPmd : MenuTestBase
    {
        // ドキュメントメッセージクラス
        private DocMsg m_docMsg;

        /// <summary>
        /// Entry buttons for slots 3 to 5, built once in Initialize and swapped in or out by
        /// SetButtons.
        /// </summary>
        ButtonInfo m_Button3Enable;
        ButtonInfo m_Button4Enable;
        ButtonInfo m_Button5Enable;
        /// <summary>
        /// PMDメニューコンストラクタ
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuPmd(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "PMD";
            this.PageNo = 1;
            this.PageMax = 1;
            m_docMsg = new DocMsg();
            m_docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            m_docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_LAMBDA_MKR_REF;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] pParamArray = this.GetParamArray();
            if ((menuArray != null) && (pParamArray != null))
            {
                this.Button1 = new ButtonInfo(pParamArray[(long)ParamDef.IDP_LIST_PMD_AUTO_NORMAL],
                                                 ButtonType.BUTTON_TYPE_TOGGLE);
                this.Button2 = new ButtonInfo("Mode Cpl\nFactor",
                                              pParamArray[(long)ParamDef.IDP_NUM_PMD_MODE_COUPLING_FACTOR],
                                              ButtonType.BUTTON_TYPE_ENTRY);
                this.m_Button3Enable = new ButtonInfo("1st Peak\nMarker",
                                              pParamArray[(long)ParamDef.IDP_NUM_LAMBDA_MARKER_A],
                                              ButtonType.BUTTON_TYPE_ENTRY);
                this.m_Button4Enable = new ButtonInfo("Last Peak\nMarker",
                                              pParamArray[(long)ParamDef.IDP_NUM_LAMBDA_MARKER_B],
                                              ButtonType.BUTTON_TYPE_ENTRY);
                this.m_Button5Enable = new ButtonInfo("Peak Count",
                                        pParamArray[(long)ParamDef.IDP_NUM_PMD_PEAK_COUNT],
                                        ButtonType.BUTTON_TYPE_ENTRY);

                // Both entries are registered in CloseNeedParamDic, with the parameter ID as both
                // key and value.
                CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_PMD_MODE_COUPLING_FACTOR, (long)ParamDef.IDP_NUM_PMD_MODE_COUPLING_FACTOR);
                CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_PMD_PEAK_COUNT, (long)ParamDef.IDP_NUM_PMD_PEAK_COUNT);
            }
        }

        public override void BeforeLoadMenu()
        {
            // The base preparation runs first; the slots and error state are then laid out from
            // the stored toggle value, so reopening the menu shows the layout matching the current
            // mode.
            base.BeforeLoadMenu();
            ViewParamLib param = ViewParamLib.GetInstance();
            ParamBaseView[] paramArray = this.GetParamArray();
            
            SetLambdaMarker();
            this.SetButtons(param.GetParamValue(ParamDef.IDP_LIST_PMD_AUTO_NORMAL));
            this.SetErrorString();
        }

        /// <summary>
        /// The key 1 handler reads the stored toggle value and lays out the slots for its opposite,
        /// then redraws the menu.
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            //メニュー表示更新
            base.OnFunctionButton1_Down();

            // The current entry parameter is cleared before the slots change.
            this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
            long lParam = ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_PMD_AUTO_NORMAL);
            // The value read here is inverted: 0 becomes 1, which shows the three entries, and any
            // other value becomes 0, which hides them.
            if (lParam == 0)
            {
                lParam = 1;
            }
            else
            {
                lParam = 0;
            }
            this.SetButtons(lParam);
            SetLambdaMarker();
            // Redraws the menu so the new slot layout appears without reloading the menu.
            this.SaPlatform.UpdateMenuDisp();
        }

        /// <summary>
        /// Behaves the same as the base version: when SetAllButtonEnabled returns false, button 8
        /// is enabled only if IsEntryParamNeedClose returns true, and its error text is emptied.
        /// </summary>
        protected override void SetErrorString()
        {
            if(SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal) == false)
            {
                this.Button8.Enabled = this.IsEntryParamNeedClose();
                this.Button8.ErrorMessage = "";
            }
        }

        /// <summary>
        /// Button3Enable更新
        /// </summary>
        private void SetButtons(long automanual)
        {
            // A value of 0 empties slots 3 to 5; any other value, not just 1, fills them with the
            // stored entry buttons.
            if (automanual == 0)
            {
                this.Button3 = null;
                this.Button4 = null;
                this.Button5 = null;
            }
            else
            {
                this.Button3 = this.m_Button3Enable;
                this.Button4 = this.m_Button4Enable;
                this.Button5 = this.m_Button5Enable;
            }
        }

        /// <summary>
        /// ライン情報表示切り替え
        /// </summary>
        private void SetLambdaMarker()
        {
            ViewParamLib param = ViewParamLib.GetInstance();
            // The titles are set on the parameter objects that the library returns, not on this
            // menu's buttons.
            param.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_A).strTitle = "1st Peak Marker";
            param.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_B).strTitle = "Last Peak Marker";
            // ドキュメントへメッセージ送信
            DocMsg docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_LAMBDA_MKR_REF;
            // The message carries the value 0 as a long.
            docMsg.Obj = 0L;
            this.SaPlatform.SendToDocument(docMsg);

        }
    }
}
