/*
 * Unit-selection menu for frequencies with GHz, MHz, kHz and Hz buttons plus Set and Cancel. Each
 * of the three scaled buttons stores its multiplier in UnitInput and then passes the press on to
 * the MenuUnitBase handler.
 */
namespace AppMainPlatform
{
	public class MenuFreqUnits : MenuUnitBase
	{
		#region constructor

		public MenuFreqUnits(Platform platform, ParamBaseView[] paramArray) :
			base(platform, paramArray)
		{
			menuTitle = "Frequency Units";

			PageNo = 1;
			PageMax = 1;

			EraseDialog = false;
		}

		#endregion
		
		#region public method

		/// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			NextMenu = null;
			
			Button1 = new ButtonInfo("GHz", ButtonType.BUTTON_TYPE_NON);
			Button2 = new ButtonInfo("MHz", ButtonType.BUTTON_TYPE_NON);
			Button3 = new ButtonInfo("kHz", ButtonType.BUTTON_TYPE_NON);
			Button4 = new ButtonInfo("Hz", ButtonType.BUTTON_TYPE_NON);
			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}

		/// <Override />
		public override void OnFunctionButton3_Down()
		{
            // UnitInput is assigned before the base handler runs, so that handler already sees the
            // kHz factor 1000. The Hz button has no override here and leaves UnitInput untouched.
            UnitInput = 1000;
			base.OnFunctionButton3_Down();
		}

		/// <Override />
		public override void OnFunctionButton2_Down()
		{
            UnitInput = 1000000;
			base.OnFunctionButton2_Down();
		}

		/// <Override />
		public override void OnFunctionButton1_Down()
		{
            UnitInput = 1000000000;
			base.OnFunctionButton1_Down();
		}

		#endregion
	}
}
