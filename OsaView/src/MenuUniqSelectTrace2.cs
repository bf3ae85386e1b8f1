/*
 * Shows list items 6 to 9 of one list parameter as four radio keys on page two of a trace
 * selection menu. Initialize builds, for each slot, an enabled radio key and a greyed placeholder,
 * sets the back and next menus, and only then runs the base initialization. On each display,
 * SetButtons asks the parameter which list items are enabled and swaps in the matching key for
 * each slot. Pressing any of the first four function keys returns to the back menu.
 */
using System;
using AppMainPlatform;
using OSAMenuBase;

namespace OsaView
{
    /// <summary>
    /// 現在表示している1トレース (トレース2) 表示用メニュー画面クラス
    /// 2/2
    /// </summary>
    public class MenuUniqSelectTrace2 : MenuMoreBack
    {
        /// <summary>
        /// Index of the list parameter, used both in the parameter array and in ViewParamLib.
        /// </summary>
        private long m_Id;
        /// <summary>
        /// Index into the menu array of the page the More key opens.
        /// </summary>
        private long m_next;
        private long m_back;

        /// <summary>
        /// Greyed placeholders shown in a slot whose list item is disabled. They carry a letter
        /// label and an error message but no parameter.
        /// </summary>
        private ButtonInfo m_Button1_Disable;
        private ButtonInfo m_Button2_Disable;
        private ButtonInfo m_Button3_Disable;
        private ButtonInfo m_Button4_Disable;

        /// <summary>
        /// Radio keys bound to list items 6, 7, 8 and 9 of parameter m_Id.
        /// </summary>
        private ButtonInfo m_Button1_Enable;
        private ButtonInfo m_Button2_Enable;
        private ButtonInfo m_Button3_Enable;
        private ButtonInfo m_Button4_Enable;

        /// <summary>
        /// メニュー画面生成
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuUniqSelectTrace2(
            Platform platform, ParamBaseView[] paramArray, OsaClassLibrary.ParamDef id, OSA_Menu next)
            : base(platform, paramArray)
        {
            m_Id = (int)id;
            m_next = (int)next;

            menuTitle = "Trace 2/2";

            PageNo = 1;
            PageMax = 2;

        }

        /// <summary>
        /// Same as the first constructor, but also takes an explicit back menu.
        /// </summary>
        public MenuUniqSelectTrace2(
            Platform platform, ParamBaseView[] paramArray, OsaClassLibrary.ParamDef id, OSA_Menu next, OSA_Menu back)
            : base(platform, paramArray)
        {
            m_Id = (int)id;
            m_next = (int)next;
            // A zero back index means "no explicit back menu". Initialize then falls back to
            // MENU_OPTAMP2, so menu index 0 can never be a back target.
            m_back = (int)back;

            menuTitle = "Trace 2/2";

            PageNo = 1;
            PageMax = 2;

        }


        /// <summary>
        /// 初期化．一度呼ばれる
        /// 初期化中の画面切り替えは不可
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            // base.Initialize runs at the end of this block, after BackMenu and NextMenu are set.
            // If either array is null, the base initialization is skipped as well.
            ParamBaseView[] paramArray = GetParamArray();

            if ((menuArray != null) && (paramArray != null))
            {
                m_Button1_Enable = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 6);
                m_Button2_Enable = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 7);
                m_Button3_Enable = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 8);
                m_Button4_Enable = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 9);

                // ボタン
                m_Button1_Disable = new ButtonInfo("G", ButtonType.BUTTON_TYPE_NON);
                m_Button2_Disable = new ButtonInfo("H", ButtonType.BUTTON_TYPE_NON);
                m_Button3_Disable = new ButtonInfo("I", ButtonType.BUTTON_TYPE_NON);
                m_Button4_Disable = new ButtonInfo("J", ButtonType.BUTTON_TYPE_NON);

                // The placeholders are disabled from creation, and SetButtons disables them again
                // each time it swaps one in.
                m_Button1_Disable.Enabled = false;
                m_Button2_Disable.Enabled = false;
                m_Button3_Disable.Enabled = false;
                m_Button4_Disable.Enabled = false;

                // All four placeholders share the text of Error_0244.
                m_Button1_Disable.ErrorMessage =
                    OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0244);

                m_Button2_Disable.ErrorMessage = m_Button1_Disable.ErrorMessage;
                m_Button3_Disable.ErrorMessage = m_Button1_Disable.ErrorMessage;
                m_Button4_Disable.ErrorMessage = m_Button1_Disable.ErrorMessage;

                //戻る・次へ画面指定
                if (m_back > 0)
                {
                    BackMenu = menuArray[m_back];
                }
                else
                {
                    BackMenu = menuArray[(int)OSA_Menu.MENU_OPTAMP2];
                }

                // NextMenu has no fallback, so m_next must be a valid index into menuArray.
                NextMenu = menuArray[m_next];

                base.Initialize(menuArray);

                // Button7 is relabelled only after base.Initialize has run.
                Button7.ButtonText = "More 2/2";

            }
        }

        /// <summary>
        /// 表示時処理．呼ばれるたびに実行
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetButtons();
        }

        /// <summary>
        /// Button設定
        /// </summary>
        private void SetButtons()
        {
            // Without the parameter library, the slots keep the keys they held from the previous
            // display.
            ViewParamLib paramLib = ViewParamLib.GetInstance();
            if (paramLib == null)
            {
                return;
            }

            ViewParamListUnique tmpParam = (ViewParamListUnique)paramLib.GetParameter(m_Id);
            // The returned array is indexed at 6 to 9, so it must hold at least ten entries.
            bool[] itemArray = tmpParam.GetListItemEnable();

            // Example: if items 6 and 8 are enabled and 7 and 9 are not, F1 and F3 show radio
            // keys, while F2 and F4 show the greyed H and J placeholders.
            if (itemArray[6])
            {
                Button1 = m_Button1_Enable;
            }
            else
            {
                Button1 = m_Button1_Disable;
                Button1.Enabled = false;
            }

            if (itemArray[7])
            {
                Button2 = m_Button2_Enable;
            }
            else
            {
                Button2 = m_Button2_Disable;
                Button2.Enabled = false;
            }

            if (itemArray[8])
            {
                Button3 = m_Button3_Enable;
            }
            else
            {
                Button3 = m_Button3_Disable;
                Button3.Enabled = false;
            }

            if (itemArray[9])
            {
                Button4 = m_Button4_Enable;
            }
            else
            {
                Button4 = m_Button4_Disable;
                Button4.Enabled = false;
            }
        }

        /// <summary>
        /// Function ボタンのコントロールイベント実行後のキー解除イベント
        /// </summary>
        /// <param name="FKey">Functionキーの番号</param>
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            // F1 to F4 run the base handler first and then load the back menu. Other keys get only
            // the base handling.
            if ((FKey >= MENUKEYINFO.Functionkey1) && (FKey <= MENUKEYINFO.Functionkey4))
            {
                SaPlatform.LoadMenu(BackMenu);
            }
        }
    }
}
