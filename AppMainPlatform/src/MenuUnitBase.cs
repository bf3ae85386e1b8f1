/*
 * Base class for unit-selection dialogs. It holds UnitInput, the multiplier chosen by a unit
 * button, which starts at 1 and is reset to 1 by BeforeLoadMenu. It also hides the top and back
 * buttons.
 */
using AppMainPlatform.Scpi;
using IFCommon;


namespace AppMainPlatform
{
    /// <summary>
    /// 単位設定ダイアログの基本クラス
    /// </summary>
    public class MenuUnitBase : MenuInfo
    {
		private double m_UnitInput = 1;
		public double UnitInput
		{
			get { return m_UnitInput; }
			set { m_UnitInput = value; }
		}

		public MenuUnitBase(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
            m_UnitInput = 1;
            HideTopButton = true;
            HideBackButton = true;
		}

        public override void BeforeLoadMenu()
        {
			m_UnitInput = 1;
        }
	}
}
