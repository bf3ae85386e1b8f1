/*
 * Unit dialog with a single unit button whose label and multiplier come from the caller. Pressing
 * the button copies m_Resolution into UnitInput and then runs the base handler. m_Resolution is 1
 * unless the five-argument constructor supplies another value, and SetUnitText can relabel the
 * button later.
 */
using AppMainPlatform.Scpi;
using IFCommon;


namespace AppMainPlatform
{
    /// <summary>
    /// カスタム単位設定ダイアログ
    /// </summary>
    public class MenuUnitCustom : MenuUnitBase
    {
		private string m_UnitText;

		/// <summary>
		/// Defaults to 1, matching MenuUnitBase's UnitInput, so the four-argument constructor gives
		/// a button that keeps the multiplier at 1.
		/// </summary>
		private double m_Resolution = 1;

		#region Constructors


		//---------------------------------------------------------------
		public MenuUnitCustom(Platform platform, ParamBaseView[] paramArray, string menuTitleText, string unitText)
			: base(platform, paramArray)
		{
			m_UnitText = unitText;
			menuTitle = menuTitleText;
			PageNo = 1;
			PageMax = 1;
			this.EraseDialog = false;
		}

		public MenuUnitCustom(Platform platform, ParamBaseView[] paramArray, string menuTitleText, string unitText, double resolution)
			: base(platform, paramArray)
		{
			this.m_Resolution = resolution;
			m_UnitText = unitText;
			menuTitle = menuTitleText;
			PageNo = 1;
			PageMax = 1;
			this.EraseDialog = false;
		}
		#endregion

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			NextMenu = null;

			// [*]ボタン	F1相当	単位指定ボタン
			Button1 = new ButtonInfo(m_UnitText, ButtonType.BUTTON_TYPE_NON);

			// [Set]ボタン	F7
			// [Cancel]ボタン	F8
			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}

		public override void OnFunctionButton1_Down()
		{
			UnitInput = m_Resolution;

			base.OnFunctionButton1_Down();
		}

		//---------------------------------------------------------------
		public virtual void SetUnitText(string newText)
		{
			// Button1 is created in Initialize, so this must run after Initialize; UpdateButton(0)
			// then pushes the change to the screen.
			Button1.ButtonText = newText;

			UpdateButton(0);
		}

	}
}
