/*
 * Drives the zone marker setup menu: entries for zone center and width, a Zone→Span command, an
 * out/in toggle and Erase. Nothing changes the marker directly. Each action goes to the document
 * layer as a DocMsg through SaPlatform.SendToDocument, the switch change as SETUP_CHG_PARAM and
 * span and erase as CONTROL messages. Pressing buttons 1 to 4 first turns the marker on, and
 * loading the menu does the same unless SelfOpen is set or the previous menu was MenuZoneWidth.
 * Button 2 also opens the width submenu.
 */
using System;
using System.Windows.Forms;
using OsaClassLibrary;

using AppMainPlatform;
using DCntlLibraryCs;

namespace OsaView
{
	/// <summary>
	/// ゾーンマーカ設定メニュー
	/// </summary>
	public class MenuZoneMarker : MenuMenuClose
	{
        #region "Private変数"
        /// <summary>
        /// Picked from the menu array in Initialize and loaded by button 2; it stays null if
        /// Initialize was given no arrays.
        /// </summary>
        private MenuInfo m_WidthMenu;       //ゾーンマーカ（ワイズ幅）メニュー
        /// <summary>
        /// Acts once: the next BeforeLoadMenu skips turning the marker on and sets it back to
        /// false.
        /// </summary>
        private bool m_bSelfOpen;  //自メニュー内からメニューを開いたかどうか

        #endregion "Private変数"

        #region "Public プロパティ"

        /// <summary>
        /// 自メニュー内からメニューを開いたかどうかを取得または設定します。
        /// </summary>
        public bool SelfOpen
        {
            get { return m_bSelfOpen; }
            set { m_bSelfOpen = value; }
        }
        #endregion "Public プロパティ"

        #region "コンストラクタ"

        /// <summary>
        /// MenuZoneMarkerクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="platform">アプリケーション メイン GUI プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuZoneMarker(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            menuTitle = "Zone Marker";
            PageNo = 1;
            PageMax = 1;
        }
        #endregion "コンストラクタ"
        #region "Public メソッド"

        /// <summary>
        /// メニューの初期化を行います。
        /// </summary>
        /// <param name="menuArray">メニューオブジェクトの配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            // Buttons and the width submenu are set only when both arrays exist; otherwise the
            // base setup is all that runs.
            if ((menuArray != null) && (paramArray != null))
            {
                Button1 = new ButtonInfo("Zone\nCenter",
                    paramArray[(int)ParamDef.IDP_NUM_ZONE_MARKER_CENTER], ButtonType.BUTTON_TYPE_ENTRY);
                Button2 = new ButtonInfo("Zone\nWidth",
                    paramArray[(int)ParamDef.IDP_NUM_ZONE_MARKER_WIDTH], ButtonType.BUTTON_TYPE_ENTRY);

                Button3 = new ButtonInfo("Zone→Span", ButtonType.BUTTON_TYPE_EXECUTE);
                Button4 = new ButtonInfo(paramArray[(int)ParamDef.IDP_LIST_ZONE_MARKER_OUT_IN],
                    ButtonType.BUTTON_TYPE_TOGGLE);

                Button7 = new ButtonInfo("Erase", ButtonType.BUTTON_TYPE_EXECUTE);
                m_WidthMenu = menuArray[(int)OSA_Menu.MENU_ZONE_WIDTH];

                // 設定したパラメータのメニュー項目が選択された時,
                // メニューを閉じる（一つ上に戻る）処理を行う。
                CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_ZONE_MARKER_CENTER,
                    (long)ParamDef.IDP_NUM_ZONE_MARKER_CENTER);
            }
        }
        /// <summary>
        /// メニューのロード時の処理を行います。
        /// </summary>
        public override void BeforeLoadMenu()
        {
            // Every load turns the marker on unless the reload was opened from inside this menu or
            // came back from the width submenu; in those cases the SelfOpen flag is cleared
            // instead. Button enabling is refreshed afterwards in both cases.
            base.BeforeLoadMenu();
            if (!m_bSelfOpen
                //前メニューがゾーンマーカ（ワイズ幅）からの時は
                //ゾーンマーカをONしない
                && !(SaPlatform.CurrentMenu.LastMenu is MenuZoneWidth))
            {
                SetZoneMarakerSwitch(OnOffSwitch.SwOn);
            } else {
                m_bSelfOpen = false;
            }
            SetErrorString();
        }
        /// <summary>
        ///メニュー項目１が選択された
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();
            SetZoneMarakerSwitch(OnOffSwitch.SwOn);
        }
        /// <summary>
        ///メニュー項目２が選択された
        /// </summary>
        public override void OnFunctionButton2()
        {
            // The marker was already turned on when the button went down; the submenu opens only
            // while the button is enabled.
            base.OnFunctionButton2();

            if (Button2.Enabled) {
                SaPlatform.LoadMenu(m_WidthMenu);
            }
        }

        /// <summary>
        /// メニュー項目2が選択（押下開始）されたときに処理を行います。
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
            base.OnFunctionButton2_Down();
            SetZoneMarakerSwitch(OnOffSwitch.SwOn);
        }

        /// <summary>
        /// メニュー項目3が選択（押下開始）されたときに処理を行います。
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            base.OnFunctionButton3_Down();
            // The marker must be on before OSA_ZONE_SPAN is sent, since the span is taken
            // from the zone.
            SetZoneMarakerSwitch(OnOffSwitch.SwOn);

            // This CONTROL message carries only its kind and type, with no ID or value.
            DocMsg docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.CONTROL;   // パラメータに関するﾌﾟﾘﾐﾃｨﾌﾞ
            docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_ZONE_SPAN;
            SaPlatform.SendToDocument(docMsg);

            // エントリーパラメータを解除する
            if (SaPlatform.SaEntryInfo.entryParam != null)
            {
                // Dropping the active entry parameter leaves no numeric entry (center or width)
                // open after the span command.
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);
            }
        }
        /// <summary>
        ///メニュー項目４が選択された
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            // The toggle value itself is handled by the base class; this only makes sure the
            // marker is on and ends any open entry.
            base.OnFunctionButton4_Down();
            SetZoneMarakerSwitch(OnOffSwitch.SwOn);
            // エントリーパラメータを解除する
            if (SaPlatform.SaEntryInfo.entryParam != null)
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);
            }
        }
        /// <summary>
        /// メニュー項目7が選択（押下開始）されたときに処理を行います。
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            // Erase does not switch the marker, and it ends the entry parameter without first
            // checking whether one is set.
            base.OnFunctionButton7_Down();

            DocMsg docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.CONTROL;   // パラメータに関するﾌﾟﾘﾐﾃｨﾌﾞ
            docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_ZONE_ERASE;
            SaPlatform.SendToDocument(docMsg);
            SaPlatform.SaEntryInfo.SetCurrentParameter(null);
        }

        #endregion "Public メソッド"

        #region "Private メソッド"

        /// <summary>
        /// 表示（非表示）の値を設定する
        /// </summary>
        /// <param name="State">表示（非表示）の値</param>
        private void SetZoneMarakerSwitch(OnOffSwitch State)
        {
            // Sends an ON/OFF value for IDP_LIST_ZONE_MARKER_SWITCH as a numeric parameter through the
            // document layer, not by setting the field directly.
            DocMsg msg = new DocMsg();
            // Obj carries the OnOffSwitch value cast to long.
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = (long)ParamDef.IDP_LIST_ZONE_MARKER_SWITCH;
            msg.Obj = (long)State;
            SaPlatform.SendToDocument(msg);
        }
        /// <summary>
        /// When SetAllButtonEnabled returns true for the zero-span and power-monitor checks, its
        /// button states are kept; otherwise button 8 is enabled only when IsEntryParamNeedClose
        /// says so, and its error text is emptied.
        /// </summary>
        private void SetErrorString()
        {
            if (SetAllButtonEnabled(CheckType.ZeroSpan | CheckType.PwrMonAutoMeasCal))
            {
                return;
            }

            Button8.Enabled = IsEntryParamNeedClose();
            Button8.ErrorMessage = "";
        }
        #endregion "Private メソッド"

    }
}
