/*
 * Builds a one-page "Write to" submenu whose radio buttons select items of the single-amplifier
 * write-to list parameter. Pressing any of them returns to the first Opt.Amp menu. Initialize
 * builds three radio buttons for list items 0, 1 and 2, but keeps the third in a field rather than
 * a slot. Each time the menu loads, SetButtons puts that third button in slot 3 only while the
 * method list parameter equals 2, so Initialize must run before the first load. All three buttons
 * carry the same error text.
 */
using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Opt.Amp（単数）のWrite toメニュー
    /// </summary>
    public class MenuOptampWrite : MenuMenuBack
    {
        /// <summary>
        /// Radio button for list item 2, kept here so SetButtons can put it into slot 3 or leave
        /// that slot empty on each load.
        /// </summary>
        ButtonInfo m_Button3Pase;

        /// <summary>
        /// Opt.Amp（単数）のWrite toメニューコンストラクタ
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuOptampWrite(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Write to";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] pParamArray = this.GetParamArray();
            if ((menuArray != null) && (pParamArray != null))
            {
                // All radio buttons share one list parameter; the last argument is the list index
                // that the button selects.
                this.Button1 = new ButtonInfo(pParamArray[(long)ParamDef.IDP_LIST_OAMP_WRITE_TO], ButtonType.BUTTON_TYPE_RADIO, 0);
                this.Button2 = new ButtonInfo(pParamArray[(long)ParamDef.IDP_LIST_OAMP_WRITE_TO], ButtonType.BUTTON_TYPE_RADIO, 1);
                m_Button3Pase = new ButtonInfo(pParamArray[(long)ParamDef.IDP_LIST_OAMP_WRITE_TO], ButtonType.BUTTON_TYPE_RADIO, 2);
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_OPTAMP1];
                string errString = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                this.Button1.ErrorMessage = errString;
                this.Button2.ErrorMessage = errString;
                this.m_Button3Pase.ErrorMessage = errString;
            }
        }

        /// <summary>
        /// Slot 3 is decided before the base preparation runs, so that step sees the slot already
        /// matching the current method.
        /// </summary>
        public override void BeforeLoadMenu()
        {
            this.SetButtons();
            base.BeforeLoadMenu();
        }

        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            //メニュー表示更新
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                // Any of the three choices leaves this menu after the base handler has run.
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                case MENUKEYINFO.Functionkey3:
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;

                default:
                    break;
            }
        }

        private void SetButtons()
        {
            ViewParamLib param = ViewParamLib.GetInstance();
            // When no library instance is returned, slot 3 keeps whatever it held before.
            if (null != param)
            {
                // Any method value other than 2 empties slot 3; for example, value 1 sets Button3
                // to null, while value 2 puts the stored button back.
                if (param.GetParamValue(ParamDef.IDP_LIST_OAMP_METHOD) != 2)
                {
                    this.Button3 = null;
                }
                else
                {
                    this.Button3 = m_Button3Pase;
                }
            }
        }
    }
}
