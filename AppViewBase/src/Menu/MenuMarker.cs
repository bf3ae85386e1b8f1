/*
 * Single-page marker menu. Its only button is a radio button bound to the marker-selector
 * parameter, which is read from the parameter array after the base initialization. The choices
 * therefore come from that parameter rather than from fixed labels.
 */
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
   /// <summary>
   /// マーカーメニュー
   /// </summary>
   public class MenuMarker : MenuInfo
   {
      /// <summary>
      /// コンストラクタ
      /// </summary>
      /// <param name="platform">プラットフォーム</param>
      /// <param name="paramArray">メニューパラメタ</param>
      public MenuMarker(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
      {
         this.menuTitle = "Marker";
		 this.PageNo	= 1;
		 this.PageMax	= 1;
      }
      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="menuArray">メニューテーブル</param>
      public override void Initialize(MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);

         ParamBaseView[] paraArray = this.GetParamArray();
         this.Button1 = new ButtonInfo(paraArray[ParameterId.MarkerMarkerSelector], ButtonType.Radio);
      }
   }
}
