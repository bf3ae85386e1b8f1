/*
 * First page of the Linear preset menu. Buttons 1 to 6 carry the presets 500, 200, 100, 50, 20 and
 * 10. A press stores the value, marks input as in progress and, if a numeric dialog is open,
 * writes the value into its text label. The 500 preset is hidden unless the scale is absolute and
 * the active trace is not Calculate. Arriving back from the W or % unit menus clears the entry and
 * redirects the current menu to Level Scale.
 */
using System;
using AppMainPlatform;

namespace OsaView
{
    public class MenuLinear1 : OsaView.MenuMoreBack
    {
        #region Instances

        /// <summary>
        /// The last preset chosen. It is 0 until a preset button is pressed, and it is exposed as
        /// InputValue.
        /// </summary>
        private double m_InputVal;
        /// <summary>
        /// Kept in a field so that SetButtons can show or hide it on every load.
        /// </summary>
        private ButtonInfo m_Button1_500;

        public double InputValue
        {
            get
            { return m_InputVal; }
            set
            { m_InputVal = value; }
        }
        #endregion

        #region Constructors
        public MenuLinear1(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Linear 1/2";
            this.PageNo = 1;
            this.PageMax = 2;
            InputValue = 0;
        }

        #endregion

        #region Public methods
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = this.GetParamArray();             //ÉpÉâÉÅÅ[É^îzóÒÇéÊìæ

            if (null != menuArray && null != paramArray)
            {
                //ÉÅÉjÉÖÅ[èâä˙âªèàóù
                m_Button1_500 = new ButtonInfo(
                    "500",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.Button2 = new ButtonInfo(
                    "200",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.Button3 = new ButtonInfo(
                    "100",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.Button4 = new ButtonInfo(
                    "50",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.Button5 = new ButtonInfo(
                    "20",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                this.Button6 = new ButtonInfo(
                    "10",
                    ButtonType.BUTTON_TYPE_EXECUTE);

                // Relabels More. NextMenu leads to Linear page 2.
                this.Button7.ButtonText = "More 1/2";

                this.BackMenu = menuArray[(long)OSA_Menu.MENU_LEVELSCALE];
                this.NextMenu = menuArray[(long)OSA_Menu.MENU_LINEAR_2];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
                // Runs when this menu was reached from a unit menu.
                if(this.LastMenu is MenuUnitW || this.LastMenu is MenuUnitPer)
                {
                    this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                    // Assigns CurrentMenu directly instead of calling LoadMenu. Execution
                    // continues, and SetButtons still runs on this menu.
                    this.SaPlatform.CurrentMenu = this.BackMenu;
                }
            this.SetButtons();
        }
        #endregion

        #region Private methods
        private void SetButtons()
        {
            ViewParamLib viewLib = ViewParamLib.GetInstance();
            if (viewLib != null)
            {
                // The 500 preset appears only on the absolute scale: Normal (1), not normalized, and
                // the active trace type is not Calculate (2).
                if (1 == viewLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE) &&
                   (2 != viewLib.GetValueTraceType(OsaClassLibrary.TraceIndex.Active)))
                {
                    this.Button1 = this.m_Button1_500;
                }
                else
                {
                    // A null slot hides the 500 preset.
                    this.Button1 = null;
                }
            }
        }
        //Button1 - Button5
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            // FKey 1 maps to 500 without checking whether Button1 is currently shown.
            switch (FKey)
            {
                case 1:
                    m_InputVal = 500;
                    break;
                case 2:
                    m_InputVal = 200;
                    break;
                case 3:
                    m_InputVal = 100;
                    break;
                case 4:
                    m_InputVal = 50;
                    break;
                case 5:
                    m_InputVal = 20;
                    break;
                case 6:
                    m_InputVal = 10;
                    break;
                // Keys outside 1 to 6 return here, before InputStatus or the dialog is touched.
                default:
                    return;
            }
            //OSAnumDialogÇÃInitForParam
            if (ViewParamLib.GetInstance() != null)
            {
                // Input is marked as in progress whenever the instance exists, even when no
                // numeric dialog is open.
                this.SaPlatform.SaEntryInfo.InputStatus = true;
                if (this.SaPlatform.CurrentDialog is OSAnumDialog)
                {
                    ((OSAnumDialog)this.SaPlatform.CurrentDialog).NumInputControl.NumTextLabel.Text = m_InputVal.ToString();
                }
            }
        }
        #endregion
    }
}
