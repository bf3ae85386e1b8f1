/*
 * Unit-selection menu for frequency entry. Each of the GHz, MHz and kHz buttons stores its factor
 * to hertz in UnitInput and then hands the press to the base handler. Set and Cancel sit on
 * buttons 7 and 8, and their handling is left to MenuUnitBase.
 */
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
   /// <summary>
   /// 周波数単位メニュー
   /// </summary>
   public class MenuFreqUnit : MenuUnitBase
   {
      public MenuFreqUnit(Platform platform, ParamBaseView[] paramArray)
         : base(platform, paramArray)
      {
         this.menuTitle = "Frequency Unit";
         this.PageNo = 1;
         this.PageMax = 1;
         this.EraseDialog = false;
      }
      public override void Initialize(MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);
         this.NextMenu = null;
         this.Button1 = new ButtonInfo("GHz", ButtonType.None);
         this.Button2 = new ButtonInfo("MHz", ButtonType.None);
         this.Button3 = new ButtonInfo("kHz", ButtonType.None);
         // No override in this class assigns UnitInput for the Hz button.
         this.Button4 = new ButtonInfo("Hz", ButtonType.None);
         this.Button7 = new ButtonInfo("Set", ButtonType.None);
         this.Button8 = new ButtonInfo("Cancel", ButtonType.None);
      }
      /// <summary>
      /// ボタン3(kHz)押下
      /// </summary>
      public override void OnFunctionButton3_Down()
      {
         // kHz factor: an entry of 2.5 under this button stands for 2.5 × 1000 = 2500 Hz.
         this.UnitInput = 1000.0;
         base.OnFunctionButton3_Down();
      }
      /// <summary>
      /// ボタン2(MHz)押下
      /// </summary>
      public override void OnFunctionButton2_Down()
      {
         // MHz factor: an entry of 2.5 stands for 2.5 × 1 000 000 = 2 500 000 Hz.
         this.UnitInput = 1000000.0;
         base.OnFunctionButton2_Down();
      }
      /// <summary>
      /// ボタン1(GHz)押下
      /// </summary>
      public override void OnFunctionButton1_Down()
      {
         this.UnitInput = 1000000000.0;
         base.OnFunctionButton1_Down();
      }
   }
}
