/*
 * Serves the second page of linear level presets and drives the numeric entry from key presses.
 * Each press first runs the base handler, then keys 1 to 3 store 5, 2 or 1 in m_InputVal, set the
 * entry's InputStatus and, if a numeric dialog is open, write the value into its label. More leads
 * to the first preset page and Back to the level scale page. When the page loads right after a W
 * or % unit menu, it drops the entry parameter and hands the current menu to the back menu.
 */
using System;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Second page of preset linear level values (5, 2, 1); it behaves like MenuLinear1 without the
    /// conditional 500 button.
    /// </summary>
    public class MenuLinear2 : OsaView.MenuMoreBack
    {
        #region Instances

        /// <summary>
        /// Last preset chosen on this page; it is set to 0 by the constructor and otherwise written
        /// only by keys 1 to 3.
        /// </summary>
        private double m_InputVal;

        public double InputValue
        {
            get
            { return m_InputVal; }
            set
            { m_InputVal = value; }
        }
        #endregion

        #region Constructors
        public MenuLinear2(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Linear 2/2";
            this.PageNo = 2;
            this.PageMax = 2;
            InputValue = 0;
        }

        #endregion

        #region Public methods
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = this.GetParamArray();             //ÉpÉâÉÅÅ[É^îzóÒÇéÊìæ

            // If either array is null, no preset buttons, NextMenu or BackMenu are set by this
            // page.
            if (null != menuArray && null != paramArray)
            {
                //ÉÅÉjÉÖÅ[èâä˙âªèàóù
                this.Button1 = new ButtonInfo(
                    "5",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.Button2 = new ButtonInfo(
                    "2",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.Button3 = new ButtonInfo(
                    "1",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                // Button7 is not created here, only relabelled, so it must already exist after
                // base.Initialize.
                this.Button7.ButtonText = "More 2/2";
                // More returns to the first preset page.
                this.NextMenu = menuArray[(long)OSA_Menu.MENU_LINEAR_1];
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_LEVELSCALE];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
                // Same unit-menu return rule as MenuLinear1.
                if (this.LastMenu is MenuUnitW || this.LastMenu is MenuUnitPer)
                {
                    this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                    // Unlike MenuLinear1, no button refresh follows, since every button on this
                    // page is fixed.
                    this.SaPlatform.CurrentMenu = this.BackMenu;
                }
        }
        #endregion


        #region Private methods

        //Button1 - Button5
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            // Only keys 1 to 3 carry presets; any other key keeps the earlier m_InputVal.
            switch (FKey)
            {
                case 1:
                    m_InputVal = 5;
                    break;
                // Example: key 2 stores 2.0, and an open numeric dialog's label then reads "2".
                case 2:
                    m_InputVal = 2;
                    break;
                case 3:
                    m_InputVal = 1;
                    break;
                default:
                    return;
            }

            if (ViewParamLib.GetInstance() != null)
            {
                this.SaPlatform.SaEntryInfo.InputStatus = true;
                // The dialog label shows the value via double.ToString, which follows the current
                // culture.
                if (this.SaPlatform.CurrentDialog is OSAnumDialog)
                {
                    ((OSAnumDialog)this.SaPlatform.CurrentDialog).NumInputControl.NumTextLabel.Text = m_InputVal.ToString();
                }
            }
        }
        #endregion
    }
}
