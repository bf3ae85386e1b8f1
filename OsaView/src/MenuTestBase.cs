/*
 * Common base for test menus. After the base setup, Initialize points the back menu at the
 * application menu and adds an Off button on key 7. Key 7 sends a setup message that sets the
 * application type to Off, then loads the back menu. SetErrorString is a virtual hook; the PMD
 * menu overrides it.
 */
using System;
using System.Xml.Serialization;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// 試験メニュー共通クラス
	/// </summary>
	public class MenuTestBase : MenuMenuClose
	{
        public MenuTestBase(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
		}

		/// <summary>
		/// The base is called first so it can add its parameters for the exclusion check before
		/// this class sets up its buttons.
		/// </summary>
		public override void Initialize(MenuInfo[] menuArray)
		{
            // 排他チェック用パラメータ追加してからInitializeするため先に呼ぶ
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            if (null != menuArray && null != paramArray)
            {
                // バックメニュー設定
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_APPLICATION];
                // function7
                this.Button7 = new ButtonInfo("Off", ButtonType.NORMAL);
            }
		}

        /// <summary>
        /// The document is told first, and only then is the back menu loaded; the base handler is
        /// not called.
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            // ドキュメントへメッセージ送信
            DocMsg docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
            docMsg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
            docMsg.Obj = (object)(long)AppTypeList.Off;
            this.SaPlatform.SendToDocument(docMsg);

            this.SaPlatform.LoadMenu(this.BackMenu);
        }

        protected virtual void SetErrorString()
        {
            // When SetAllButtonEnabled returns false, button 8 stays enabled only if
            // IsEntryParamNeedClose returns true, and its error text is emptied.
            if(SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal) == false)
            {
                this.Button8.Enabled = this.IsEntryParamNeedClose();
                this.Button8.ErrorMessage = "";
            }
        }
	}
}
