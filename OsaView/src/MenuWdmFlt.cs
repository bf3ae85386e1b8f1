/*
 * Drives the WDM Filter test menu: a key that toggles the measured item, channel paging keys, a
 * display-mode key and a test-parameter dialog. The display mode sets the paging step. SetButtons
 * reads it on every display and takes it from MenuWdmFltDisplay when that was the last menu shown.
 * Two reusable document messages carry the writes to the measured item and to the channel page top
 * number, and only their Obj changes from press to press.
 */
using System;
using AppMainPlatform;
using OSAMenuBase;
using OsaClassLibrary;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// 波長多重(WDM Filter)測定画面表示クラス
    /// </summary>
    public class MenuWdmFlt : MenuTestBase
    {
        /// <summary>
        /// Created anew on each enabled F6 press and attached to Button6 at that point.
        /// </summary>
        private SaBaseDialog	m_WDMFilter;

        private DocMsg	m_docMsgMeasItem;
        private DocMsg m_docMsgChannel;

        private MenuInfo m_OnOffMenu;
        private MenuInfo m_paramMenu;
        private EventCollection m_Events;

        /// <summary>
        /// Singleton captured once at construction and used by every handler.
        /// </summary>
        private ViewParamLib	m_ParamLib;

        private long	m_PageStep = 5;
        /// <summary>
        /// Indexed by the display-mode value: mode 0 moves the page top by 5 and mode 1 moves it by
        /// 16. Modes must stay within 0 to 1.
        /// </summary>
        private long[]  m_PageStepTbl = new long[] { 5, 16 };

        /// <summary>
        /// meni画面作成
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuWdmFlt(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            menuTitle = "WDM Filter";

            PageNo = 1;
            PageMax = 1;

            m_ParamLib = ViewParamLib.GetInstance();
            m_Events = events;

            // Reusable message that toggles the measured item.
            m_docMsgMeasItem = new DocMsg();
            m_docMsgMeasItem.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsgMeasItem.Type = DocMsgType.SETUP_CHG_PARAM;
            m_docMsgMeasItem.ID = (int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_FLT_MEAS_ITEM;

            // Reusable message that writes the channel page top number for paging.
            m_docMsgChannel = new DocMsg();
            m_docMsgChannel.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsgChannel.Type = DocMsgType.SETUP_CHG_PARAM;
            m_docMsgChannel.ID = (int)OsaClassLibrary.ParamDef.IDP_NUM_WDM_FLT_CHANNEL_PAGE_TOP_NO;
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
                // ボタン
                Button1 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_FLT_MEAS_ITEM], ButtonType.BUTTON_TYPE_NON);
                // Button2 is not assigned here, and its press handler only calls the base.
                Button3 = new ButtonInfo("CH No.\nNext Page", ButtonType.BUTTON_TYPE_EXECUTE);
                Button4 = new ButtonInfo("CH No.\nLast Page", ButtonType.BUTTON_TYPE_EXECUTE);
                Button5 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_WDM_FLT_DISPLAY]);
                // OnFunctionButton6 replaces the dialog given here with a new one on each enabled
                // press.
                Button6 = new ButtonInfo("Test\nParameter", ButtonType.BUTTON_TYPE_DIALOG, m_WDMFilter, menuArray[(int)OSA_Menu.MENU_PARAMS_SET]);

                m_paramMenu = menuArray[(int)OSA_Menu.MENU_PARAMS_SET];

                m_OnOffMenu = menuArray[(int)OSA_Menu.MENU_D_LAMBDA_SW];

                // Only the channel page top is registered in CloseNeedParamDic, keyed and valued
                // by its own ID.
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_WDM_FLT_CHANNEL_PAGE_TOP_NO, (long)OsaClassLibrary.ParamDef.IDP_NUM_WDM_FLT_CHANNEL_PAGE_TOP_NO);
            }
        }

        /// <summary>
        /// 表示時処理．呼ばれるたびに実行
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            // Here SetButtons only refreshes m_PageStep. The key layout stays as Initialize set
            // it.
            SetButtons();

            SetErrorString();

            if (SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
            {
            }
            else
            {
                //Entry画面内で使用しているパラメータがクローズ必要か判定
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }
        }

        /// <summary>
        /// 解析項目切替
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();
            if (Button1.Enabled)
            {
                // v starts at 1, so if m_ParamLib is null the message still goes out with the
                // value 1.
                long v = 1;
                long min = 0;
                long max = 0;

                if (m_ParamLib != null)
                {
                    m_ParamLib.GetRange(m_docMsgMeasItem.ID, ref min, ref max);

                    // Toggle: a current value of 0 sends 1, and any other value, including 1,
                    // sends 0.
                    if (m_ParamLib.GetParamValue(m_docMsgMeasItem.ID) == 0)
                    {
                        v = 1;
                    }
                    else
                    {
                        v = 0;
                    }
                }

                m_docMsgMeasItem.Obj = (object)v;
                SaPlatform.SendToDocument(m_docMsgMeasItem);
            }
        }

        public override void OnFunctionButton2_Down()
        {
            base.OnFunctionButton2_Down();
        }

        /// <summary>
        /// NextPage使用
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            base.OnFunctionButton3_Down();
            if (Button3.Enabled)
            {
                long v;
                long min = 0;
                long max = 0;
                long curValue;

                if (m_ParamLib != null)
                {
                    m_ParamLib.GetRange(m_docMsgChannel.ID, ref min, ref max);

                    // The current page top is read from the parameter library, not from the last
                    // Obj sent.
                    curValue = m_ParamLib.GetParamValue(m_docMsgChannel.ID);

                    if (curValue + m_PageStep <= min)
                    {
                        // Example: a page top of 1 in mode 1 gives 17.
                        v = curValue + m_PageStep;

                        m_docMsgChannel.Obj = (object)v;
                        SaPlatform.SendToDocument(m_docMsgChannel);
                    }
                }
            }
        }

        /// <summary>
        /// LastPage使用
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            base.OnFunctionButton4_Down();
            if (Button4.Enabled)
            {
                if (m_ParamLib != null)
                {
                    // Moves the page top back by one step, clamped to 1. For example, a top of 8
                    // with step 5 gives 3, while a top of 3 gives -2 and sends 1.
                    long min = m_ParamLib.GetParamValue(m_docMsgChannel.ID) - m_PageStep;
                    if (min < 1)
                    {
                        min = 1;
                    }

                    m_docMsgChannel.Obj = (object)min;
                    SaPlatform.SendToDocument(m_docMsgChannel);
                }
            }
        }


        //Filterテスト設定回面使用
        public override void OnFunctionButton6()
        {
            base.OnFunctionButton6();
            if (Button6.Enabled)
            {
                // A new WDMFltDialog is built on each enabled F6 press, from the shared events and
                // the parameter-setting menu.
                m_WDMFilter = new WDMFltDialog(m_Events, SaPlatform, m_paramMenu);
                Button6.Dialog = m_WDMFilter;
            }
        }

        /// <summary>
        /// Button設定
        /// </summary>
        private void SetButtons()
        {
            if (m_ParamLib != null)
            {
                long iVal;

                iVal = m_ParamLib.GetParamValue((int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE);
                // When MenuWdmFltDisplay was the last menu, its SetVal overrides the stored
                // parameter. That value is the mode key just pressed there, or the stored mode
                // after its Back key.
                if (LastMenu is MenuWdmFltDisplay)
                {
                    iVal = ((MenuWdmFltDisplay)LastMenu).SetVal;
                }

                // Example: mode 0 sets the step to 5 and mode 1 sets it to 16.
                m_PageStep = m_PageStepTbl[iVal];
            }
        }

    }
}
