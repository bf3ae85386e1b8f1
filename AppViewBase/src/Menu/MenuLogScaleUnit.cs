/*
 * Unit-selection menu for log-scale power entry, with a single dBm button plus Set and Cancel.
 * Pressing dBm stores a factor of 1 in UnitInput before the base handler runs, because the entered
 * number is already in dBm.
 */
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
   /// <summary>
   /// ログスケール単位メニュー
   /// </summary>
   public class MenuLogScaleUnit : MenuUnitBase
   {
      public MenuLogScaleUnit(Platform platform, ParamBaseView[] paramArray)
         : base(platform, paramArray)
      {
         this.menuTitle = "Log Scale Unit(dBm)";
         this.PageNo = 1;
         this.PageMax = 1;
         this.EraseDialog = false;
      }

      public override void Initialize(MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);
         this.NextMenu = null;
         this.Button1 = new ButtonInfo("dBm", ButtonType.None);
         this.Button7 = new ButtonInfo("Set", ButtonType.None);
         this.Button8 = new ButtonInfo("Cancel", ButtonType.None);
      }

      public override void OnFunctionButton1_Down()
      {
         this.UnitInput = 1d;
         base.OnFunctionButton1_Down();
      }
   }
}
