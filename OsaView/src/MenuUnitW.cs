/*
 * Presents a one-page unit picker for power values: W, mW, µW, nW and pW. Keys 2 to 5 set
 * UnitInput to the matching power-of-ten multiplier, which the number-entry base class reads. Key
 * 1 (W) is not overridden here, so its handling comes entirely from the base class.
 */
using System.Windows.Forms;
using AppMainPlatform;
using ClassLibrary;
using OsaClassLibrary;
using OsaClassLibrary.OSAUi;

namespace OsaView
{
    /// <summary>
    /// MenuUnitW の概要の説明です。
    /// </summary>
    public class MenuUnitW : MenuNumSet
    {
        public MenuUnitW(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "";		// Menu タイトル
            this.PageNo = 1;		// ページ番号
            this.PageMax = 1;		// 最大ページ番号
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // These buttons are plain labels with no parameter bound; the unit choice lives
                // only in UnitInput.
                Button1 = new ButtonInfo("W", ButtonType.BUTTON_TYPE_NON);
                Button2 = new ButtonInfo("mW", ButtonType.BUTTON_TYPE_NON);
                Button3 = new ButtonInfo("µW", ButtonType.BUTTON_TYPE_NON);
                Button4 = new ButtonInfo("nW", ButtonType.BUTTON_TYPE_NON);
                Button5 = new ButtonInfo("pW", ButtonType.BUTTON_TYPE_NON);
            }
        }
        public override void OnFunctionButton2_Down()
        {
            // Each prefix is three decades below the one before: mW = 1e-3, µW = 1e-6, nW = 1e-9,
            // pW = 1e-12. For example, an entry with pW gives UnitInput 1e-12.
            UnitInput = 1.0e-3;
        }

        public override void OnFunctionButton3_Down()
        {
            UnitInput = 1.0e-6;
        }

        public override void OnFunctionButton4_Down()
        {
            UnitInput = 1.0e-9;
        }

        public override void OnFunctionButton5_Down()
        {
            UnitInput = 1.0e-12;
        }
    }
}
