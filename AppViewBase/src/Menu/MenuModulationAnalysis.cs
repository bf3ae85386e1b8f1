/*
 * First of two Modulation Analysis pages. After the base initialization it links NextMenu to the
 * second page and makes button 1 a submenu button that opens the Analysis Time menu. The
 * EventCollection given to the constructor is kept in m_Events.
 */
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
   /// <summary>
   /// モジュレーションアナリシスメニュー
   /// </summary>
   public class MenuModulationAnalysis : MenuInfo
   {
      private EventCollection m_Events = null;
      /// <summary>
      /// コンストラクタ
      /// </summary>
      /// <param name="paramArray">メニューパラメタ</param>
      public MenuModulationAnalysis(Platform platform, ParamBaseView[] paramArray, EventCollection events)
         : base(platform, paramArray)
      {
         this.m_Events = events;
         this.menuTitle = "Modulation Analysis";
         this.PageNo = 1;
         this.PageMax = 2;
      }

      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="menuArray">メニューテーブル</param>
      public override void Initialize(MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);

         ParamBaseView[] paraArray = this.GetParamArray();

         // MenuModulationAnalysis2 sets its NextMenu back to this page, so the two pages cycle.
         this.NextMenu = menuArray[(int)MenuInfoId.MenuModulationAnalysis2];
         this.Button1 = new ButtonInfo("Analysis\nTime", ButtonType.Menu, menuArray[(int)MenuInfoId.MenuTime]);
      }
   }
}
