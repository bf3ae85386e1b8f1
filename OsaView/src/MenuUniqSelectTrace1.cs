/*
 * Shows page 1 of a two-page trace picker for a list parameter given at construction. Six radio
 * buttons select list items 0 to 5. When the parameter reports an item as unavailable, its slot
 * instead gets a disabled button labelled A to F. Initialize builds both sets once and sets the
 * back and More menus, then calls the base. On each load BeforeLoadMenu chooses, per slot, from
 * the two sets. Any of keys 1 to 6 returns to the back menu.
 */
using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuUniqSelectTrace1 : MenuMoreBack
    {
        /// <summary>
        /// Parameter ID whose list items the radio buttons select; it is also looked up again on
        /// each load to read item availability.
        /// </summary>
        private long m_Id;
        /// <summary>
        /// Menu index of the page reached by More.
        /// </summary>
        private long m_next;
        /// <summary>
        /// Menu index of the back menu; it stays 0 when the shorter constructor is used.
        /// </summary>
        private long m_back;
        /// <summary>
        /// Disabled placeholder buttons labelled A to F, each with an error message, used for
        /// unavailable items.
        /// </summary>
        ButtonInfo m_Button1_Disable;
        ButtonInfo m_Button2_Disable;
        ButtonInfo m_Button3_Disable;
        ButtonInfo m_Button4_Disable;
        ButtonInfo m_Button5_Disable;
        ButtonInfo m_Button6_Disable;
        /// <summary>
        /// Radio buttons for list items 0 to 5, in slot order.
        /// </summary>
        ButtonInfo m_Button1_Enable;
        ButtonInfo m_Button2_Enable;
        ButtonInfo m_Button3_Enable;
        ButtonInfo m_Button4_Enable;
        ButtonInfo m_Button5_Enable;
        ButtonInfo m_Button6_Enable;
        /// <summary>
        /// Constructor without a back menu; Initialize then falls back to the Opt.Amp page 2 menu.
        /// </summary>
        public MenuUniqSelectTrace1(Platform platform, ParamBaseView[] paramArray, ParamDef id, OSA_Menu next)
            : base(platform, paramArray)
		{
            this.m_Id = (long)id;
            this.m_next = (long)next;
            this.menuTitle = "Trace　１／２";
            this.PageNo = 1;
            this.PageMax = 2;
		}
        /// <summary>
        /// Constructor with an explicit back menu, which is used whenever its index is greater than
        /// 0.
        /// </summary>
        public MenuUniqSelectTrace1(Platform platform, ParamBaseView[] paramArray, ParamDef id,OSA_Menu next,OSA_Menu back)
            : base(platform, paramArray)
		{
            this.m_Id = (long)id;
            this.m_next = (long)next;
            this.m_back = (long)back;
            this.menuTitle = "Trace　１／２";
            this.PageNo = 1;
            this.PageMax = 2;
		}
		public override void Initialize(MenuInfo[] menuArray)
        {
            ParamBaseView[] pParamArray = this.GetParamArray();
            
            if ((menuArray != null) && (pParamArray != null))
            {
                // The radio index 0 to 5 selects the matching list item of the same parameter.
                this.m_Button1_Enable = new ButtonInfo(pParamArray[(long)this.m_Id],
                                                ButtonType.BUTTON_TYPE_RADIO, (long)0);
                this.m_Button2_Enable = new ButtonInfo(pParamArray[(long)this.m_Id],
                                                ButtonType.BUTTON_TYPE_RADIO, 1);
                this.m_Button3_Enable = new ButtonInfo(pParamArray[(long)this.m_Id],
                                                ButtonType.BUTTON_TYPE_RADIO, 2);
                this.m_Button4_Enable = new ButtonInfo(pParamArray[(long)this.m_Id],
                                                ButtonType.BUTTON_TYPE_RADIO, 3);
                this.m_Button5_Enable = new ButtonInfo(pParamArray[(long)this.m_Id],
                                                ButtonType.BUTTON_TYPE_RADIO, 4);
                this.m_Button6_Enable = new ButtonInfo(pParamArray[(long)this.m_Id],
                                                ButtonType.BUTTON_TYPE_RADIO, 5);

                this.m_Button1_Disable = new ButtonInfo("A",ButtonType.BUTTON_TYPE_NON);
                this.m_Button2_Disable = new ButtonInfo("B",ButtonType.BUTTON_TYPE_NON);
                this.m_Button3_Disable = new ButtonInfo("C",ButtonType.BUTTON_TYPE_NON);
                this.m_Button4_Disable = new ButtonInfo("D",ButtonType.BUTTON_TYPE_NON);
                this.m_Button5_Disable = new ButtonInfo("E",ButtonType.BUTTON_TYPE_NON);
                this.m_Button6_Disable = new ButtonInfo("F",ButtonType.BUTTON_TYPE_NON);
                // Placeholders are disabled from the start, so pressing them cannot select an
                // item.
                this.m_Button1_Disable.Enabled = false;
                this.m_Button2_Disable.Enabled = false;
                this.m_Button3_Disable.Enabled = false;
                this.m_Button4_Disable.Enabled = false;
                this.m_Button5_Disable.Enabled = false;
                this.m_Button6_Disable.Enabled = false;
                // The same error text is attached to all six placeholders.
                this.m_Button1_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0244);
                this.m_Button2_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0244);
                this.m_Button3_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0244);
                this.m_Button4_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0244);
                this.m_Button5_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0244);
                this.m_Button6_Disable.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0244);

                // Zero means no back menu was given, which is the case with the shorter
                // constructor; the Opt.Amp 2/2 menu is used then.
                if (m_back > 0)
                {
                    this.BackMenu = menuArray[(long)this.m_back];
                }
                else
                {
                    this.BackMenu = menuArray[(long)OSA_Menu.MENU_OPTAMP2];
                }
                // The More key leads to the menu given as next at construction.
                this.NextMenu = menuArray[(long)this.m_next];
                // The base runs only after the back and next menus are set, and only when both
                // arrays are non-null. Button7 is relabelled afterwards, so it must exist once the
                // base returns.
                base.Initialize(menuArray);
                this.Button7.ButtonText = "More 1/2";
            }
        }
        public override void BeforeLoadMenu()
        {
			// Unlike MenuOptampWrite, the base preparation runs before the slots are filled.
			base.BeforeLoadMenu();
			this.SetButtons();
        }
        private void SetButtons()
        {
			ViewParamLib param = ViewParamLib.GetInstance();
			if (null != param)
			{
				// If the parameter is not a ViewParamListUnique, no slot is touched and the slots
				// keep what they last held.
				if (param.GetParameter(this.m_Id) is ViewParamListUnique)
				{
					// The array needs at least six entries, or indexing throws
					// IndexOutOfRangeException. For example, {true, false, true, true, true, true}
					// shows the radio button for item 0 in slot 1 and the disabled B button in
					// slot 2.
					bool[] enable = ((ViewParamListUnique)param.GetParameter(this.m_Id)).GetListItemEnable();
					if (enable[0] == true)
					{
						this.Button1 = this.m_Button1_Enable;
					}
					else
					{ 
						this.Button1 = this.m_Button1_Disable;
						this.Button1.Enabled = false;
					}
					if (enable[1] == true)
					{
                        this.Button2 = this.m_Button2_Enable;
					}
					else
					{ 
						this.Button2 = this.m_Button2_Disable;
						this.Button2.Enabled = false;
					}
					if (enable[2] == true)
					{
                        this.Button3 = this.m_Button3_Enable;
					}
					else
					{ 
						this.Button3 = this.m_Button3_Disable;
						this.Button3.Enabled = false;
					}
					if (enable[3] == true)
					{
                        this.Button4 = this.m_Button4_Enable;
					}
					else
					{ 
						this.Button4 = this.m_Button4_Disable;
						this.Button4.Enabled = false;
					}
					if (enable[4] == true)
					{
                        this.Button5 = this.m_Button5_Enable;
					}
					else
					{ 
						this.Button5 = this.m_Button5_Disable;
						this.Button5.Enabled = false;
					}
					if (enable[5] == true)
					{
						this.Button6 = this.m_Button6_Enable;
					}
					else
					{ 
						this.Button6 = this.m_Button6_Disable;
						this.Button6.Enabled = false;
					}
				}
			}
        }
		public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
		{
			//メニュー表示更新
			base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

			switch (FKey)
			{
				// Each of the six keys returns to the back menu after the base handler has run;
				// pressing a disabled placeholder does the same.
				case MENUKEYINFO.Functionkey1:
				case MENUKEYINFO.Functionkey2:
				case MENUKEYINFO.Functionkey3:
				case MENUKEYINFO.Functionkey4:
				case MENUKEYINFO.Functionkey5:
				case MENUKEYINFO.Functionkey6:
					this.SaPlatform.LoadMenu(this.BackMenu);
					break;

				default:
					break;
			}
		}
    }
}
