/*
 * Second of two Modulation Analysis pages, reached from the first page and linked back to it
 * through NextMenu. Button 1 is a submenu button that opens the Trace Mode menu. The constructor
 * stores the EventCollection it receives in m_Events.
 */
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
   /// <summary>
   /// モジュレーションアナリシスメニュー2
   /// </summary>
   public class MenuModulationAnalysis2 : MenuInfo
   {
      private AppMainPlatform.EventCollection m_Events = null;
      /// <summary>
      /// コンストラクタ
      /// </summary>
      /// <param name="paramArray">メニューパラメタ</param>
      public MenuModulationAnalysis2(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray, AppMainPlatform.EventCollection events)
         : base(platform, paramArray)
      {
         m_Events = events;
         this.menuTitle = "Modulation Analysis";
         this.PageNo = 2;
         this.PageMax = 2;
      }

      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="menuArray">メニューテーブル</param>
      public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);

         this.NextMenu = menuArray[(int)MenuInfoId.MenuModulationAnalysis];
         // The \n in the label splits it into the two lines Trace and Mode; types here are written
         // with the full AppMainPlatform prefix.
         this.Button1 = new AppMainPlatform.ButtonInfo("Trace\nMode", AppMainPlatform.ButtonType.Menu, menuArray[(int)MenuInfoId.MenuTmode]);
      }
   }
}
