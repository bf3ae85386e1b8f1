/*
 * Defines a Save sub-menu with no child menu, which sets EraseDialog to false in its constructor.
 * When given a menu array, it offers only Set on F7 and Cancel on F8.
 */
namespace OsaView
{
	using System.Windows.Forms;
	using OsaClassLibrary;
	using DCntlLibraryCs;
	using AppMainPlatform;

	/// <summary>
	/// OSAのSaveメニュー(Level 1-3)
	/// </summary>
	public partial class MenuOSASave2 :OSAMenuBase
	{
		#region コンストラクタ

		//-----------------------------
		//  コンストラクタ
		//-----------------------------
		/// <summary>
		/// メニュー作成コンストラクタ
		/// </summary>
		/// <param name="platform">OSAアプリケーションプラットフォーム</param>
		/// <param name="paramArray">埋め込んでいるパラメタの配列</param>
		public MenuOSASave2(Platform platform , ParamBaseView[] paramArray) : base(platform , paramArray)
		{
			menuTitle	= "Save";		// メニュー階層表示
			PageNo		= 1;			// ページ番号
			PageMax		= 1;			// ページ最大数

			NextMenu	= null;			// 子メニュー無し


			//Level1-3のLevelTreeTopIDは「5」
			TreeTopMenuID = 5;

			EraseDialog = false;
		}
		#endregion
		#region 初期化
		/// <summary>
		/// 初期化メソッド
		/// </summary>
		public override void Initialize( MenuInfo[] menuArray )
		{
			base.Initialize( menuArray );

			// The Set and Cancel buttons are created only when a non-null menu array is passed.
			if( menuArray != null)
			{
				//F7(マネージャ側Dialogへ戻ります)ボタン
				Button7 = new ButtonInfo("Set",ButtonType.BUTTON_TYPE_NON );
				//F8(ユーザー指定保存Dialogへ戻ります)
				Button8 = new ButtonInfo("Cancel",ButtonType.BUTTON_TYPE_NON );
			}
		}
		#endregion
	}
}
