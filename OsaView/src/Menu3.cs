/*
 * Defines the peak/dip search pages, the preset page, the point-average area page and the
 * sampling-point pages. The two peak/dip pages are linked through their Button8 "More" buttons.
 * Page 1 turns F1–F7 into CONTROL search messages to the document, and page 2 edits the threshold
 * and peak-to-peak parameters. Before showing, both peak/dip pages recompute their buttons. They
 * disable them all while IsPowerMonAutoMeasCal is true, disable them with Error_0239 when the
 * active trace display is off, and otherwise enable them. The two points pages split ten
 * sampling-point choices between them, hook ParameterSetEnable to each radio button, and rebuild
 * m_Buttons before each key event.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Peak/Dipサーチメニュークラスです。
    /// </summary>
    public class MenuPeakdip : OSAMenuBase
    {
        /// <summary>
        /// Peak/Dipサーチメニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuPeakdip(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            //プロパティ設定
            this.menuTitle = "Peak/Dip Search";      //タイトル設定
            // Page 1 of 2; Button8 leads to page 2, and page 2's Button8 leads back here.
            this.PageNo = 1;                        //ページ番号
            this.PageMax = 2;                       //最大ページ数
        }

        /// <summary>
        /// Peak/Dipサーチメニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                Button1 = new ButtonInfo("Peak\nSearch", ButtonType.BUTTON_TYPE_NON);
                Button2 = new ButtonInfo("Dip\nSearch", ButtonType.BUTTON_TYPE_NON);
                Button3 = new ButtonInfo("Off", ButtonType.BUTTON_TYPE_NON);
                Button4 = new ButtonInfo("Next", ButtonType.BUTTON_TYPE_NON);
                Button5 = new ButtonInfo("Last", ButtonType.BUTTON_TYPE_NON);
                Button6 = new ButtonInfo("Left", ButtonType.BUTTON_TYPE_NON);
                Button7 = new ButtonInfo("Right", ButtonType.BUTTON_TYPE_NON);
                // More 1/2 opens page 2 and sends no search message, because F8 falls to the
                // default case in the key handler.
                Button8 = new ButtonInfo("More 1/2", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_PEAKDIP2]);

                // The Off button's error message is set here and assigned again on each
                // SetErrorString call, so it is present whenever Off is disabled.
                Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0227);

                // A search-type change reruns BeforeLoadMenu, so the Off button's enabled state
                // follows the new type.
                paramArray[(long)ParamDef.IDP_LIST_SEARCH_TYPE].AddAfterNotification(new AfterFuncDelegate(OnChangeSearchType));
            }
        }

        /// <summary>
        /// F1～F7関数キー押下時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventarg"></param>
        /// <param name="FKey"></param>
        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            // Every message starts as an OSA_CTRL_SEARCH control, and each key supplies the search
            // ID.
            DocMsg ms = new DocMsg();
            ms.SaDocMsgKind = DocMsgKind.CONTROL;
            ms.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH;

            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                    ms.ID = (long)OSADocCtrlMsg_ID.PEAK_SEARCH;
                    break;
                case MENUKEYINFO.Functionkey2:
                    ms.ID = (long)OSADocCtrlMsg_ID.DIP_SEARCH;
                    break;
                case MENUKEYINFO.Functionkey3:
                    // F3 changes the message type to OSA_CTRL_PEAK_SEARCH_OFF instead and leaves
                    // ID at whatever DocMsg starts with.
                    ms.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK_SEARCH_OFF;
                    break;
                case MENUKEYINFO.Functionkey4:
                    ms.ID = (long)OSADocCtrlMsg_ID.NEXT_SEARCH;
                    break;
                case MENUKEYINFO.Functionkey5:
                    ms.ID = (long)OSADocCtrlMsg_ID.LAST_SEARCH;
                    break;
                case MENUKEYINFO.Functionkey6:
                    ms.ID = (long)OSADocCtrlMsg_ID.LEFT_SEARCH;
                    break;
                case MENUKEYINFO.Functionkey7:
                    ms.ID = (long)OSADocCtrlMsg_ID.RIGHT_SEARCH;
                    break;
                default:
                    // F8 and any other key return before SendToDocument, so no message is sent.
                    return;  //ドキュメント送信をせずreturn
            }
            this.SaPlatform.SendToDocument(ms);
        }

        /// <summary>
        /// メニュー表示直前の処理を行います
        /// </summary>
        public override void BeforeLoadMenu()
        {
            // Enabled states are set before the base preparation runs.
            SetErrorString();
            base.BeforeLoadMenu();
        }

        private void OnChangeSearchType(long Id, object newvalue)
        {
            // Reruns the whole BeforeLoadMenu, base call included, on every change of the search
            // type parameter.
            this.BeforeLoadMenu();
        }

        private void SetErrorString()
        {
            //------------------------------------------------------------
            //モニタ測定中
            if (ViewParamLib.GetInstance().IsPowerMonAutoMeasCal())
            {
                // Measurement, monitor or calibration in progress: all eight buttons are disabled,
                // the message comes from SetMeasPhaseErrorString, and the trace check below is
                // skipped.
                Button1.Enabled = false;
                Button2.Enabled = false;
                Button3.Enabled = false;
                Button4.Enabled = false;
                Button5.Enabled = false;
                Button6.Enabled = false;
                Button7.Enabled = false;
                Button8.Enabled = false;
                this.SetMeasPhaseErrorString();
                return;
            }

            //------------------------------------------------------
            if (ViewParamLib.GetInstance().GetValueTraceDisplay(TraceIndex.Active)
                == (long)OnOffSwitch.SwOff)
            {
                // Active trace display off: all eight buttons are disabled with the same
                // Error_0239 message.
                Button1.Enabled = false;
                Button2.Enabled = false;
                Button3.Enabled = false;
                Button4.Enabled = false;
                Button5.Enabled = false;
                Button6.Enabled = false;
                Button7.Enabled = false;
                Button8.Enabled = false;

                string tmpStr = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0239);
                Button1.ErrorMessage = tmpStr;
                Button2.ErrorMessage = tmpStr;
                Button3.ErrorMessage = tmpStr;
                Button4.ErrorMessage = tmpStr;
                Button5.ErrorMessage = tmpStr;
                Button6.ErrorMessage = tmpStr;
                Button7.ErrorMessage = tmpStr;
                Button8.ErrorMessage = tmpStr;
                return;
            }

            //------------------------------------------------------------
            //ボタン個別使用可・不可設定
            Button1.Enabled = true;                           //P Searchボタン
            Button2.Enabled = true;                           //v Searchボタン
            Button4.Enabled = true;                           //Nextボタン
            Button5.Enabled = true;                           //Lastボタン
            Button6.Enabled = true;                           //Leftボタン
            Button7.Enabled = true;                           //Rightボタン
            Button8.Enabled = true;                           //More1/2ボタン
            // Off is enabled only when a search type is active. For example, after F3 the type
            // parameter becomes off, the notification reruns this method, and Off turns disabled
            // with Error_0227.
            if (ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_SEARCH_TYPE)
                != (long)PeakDipList.off)
            {
                Button3.Enabled = true;                       //Offボタン
            }
            else
            {
                Button3.Enabled = false;   //Offボタン
            }
            Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0227);
        }
    }

    /// <summary>
    /// Peak/Dipサーチメニュークラスです。
    /// </summary>
    public class MenuPeakdip2 : OSAMenuBase
    {
        /// <summary>
        /// Shared ViewParamLib instance read by OnChangeSearchResoSw. It is set in Initialize
        /// before the array null check, so it is present even when no buttons were built.
        /// </summary>
        private ViewParamLib m_ParamLib;

        /// <summary>
        /// Peak/Dipサーチ2ページ目メニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuPeakdip2(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            //プロパティ設定
            this.menuTitle = "Peak/Dip Search";      //タイトル設定
            // Page 2 of 2; title shared with page 1.
            this.PageNo = 2;                        //ページ番号
            this.PageMax = 2;                       //最大ページ数
        }

        /// <summary>
        /// Peak/Dipサーチメニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            m_ParamLib = ViewParamLib.GetInstance();

            if (menuArray != null && paramArray != null)
            {
                // Toggles the threshold switch, which decides below whether the threshold value
                // can be entered.
                Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_SEARCH_THRESHOLD_SWITCH], ButtonType.BUTTON_TYPE_TOGGLE);
                Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_NUM_SEARCH_THRESHOLD], ButtonType.BUTTON_TYPE_ENTRY);
                // The fixed text replaces the label the parameter would give.
                Button2.ButtonText = "Search\nThreshold";
                Button4 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_PEAK_TO_PEAK], ButtonType.BUTTON_TYPE_TOGGLE);
                Button8 = new ButtonInfo("More 2/2", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_PEAKDIP]);

                // Assigned again in each SetErrorString call.
                Button2.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0247);

                // A switch change re-evaluates whether the threshold parameter is editable.
                paramArray[(long)ParamDef.IDP_LIST_SEARCH_THRESHOLD_SWITCH].AddAfterNotification(new AfterFuncDelegate(OnChangeSearchResoSw));
            }
        }

        /// <summary>
        /// メニュー表示直前の処理を行います
        /// </summary>
        public override void BeforeLoadMenu()
        {
            // Button enabled states are set first, then the base preparation runs.
            SetErrorString();
            base.BeforeLoadMenu();

            // When the common PwrMonAutoMeasCal check returns false, the threshold parameter's
            // editability is re-synced. The handler ignores its arguments, so 0 and null are
            // passed.
            if (!this.SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
            {
                OnChangeSearchResoSw(0, null);
            }
        }

        /// <summary>
        /// [分解能] が変更された際の処理です。
        /// </summary>
        /// <param name="Id">パラメータID</param>
        /// <param name="newvalue">変更後データ</param>
        private void OnChangeSearchResoSw(long Id, object newvalue)
        {
            // This sets the parameter's Enabled, not Button2's, which SetErrorString handles. Only
            // PMD_Manual allows entry; for example, any other switch value disables the threshold
            // parameter.
            if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_SEARCH_THRESHOLD_SWITCH) == (long)AutManList.PMD_Manual)
            {
                Button2.ButtonParameter.Enabled = true;
            }
            else
            {
                Button2.ButtonParameter.Enabled = false;
            }
        }

        /// <summary>
        /// F1関数キー押下時の処理です
        /// </summary>
        public override void OnFunctionButton1()
        {
            // The F1, F2 and F4 handlers don't call the base implementation; they only clear the
            // current entry parameter. F1 and F4 always clear it, and F2 clears it only while
            // Button2 is enabled.
            this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
        }

        /// <summary>
        /// F2関数キー押下時の処理です
        /// </summary>
        public override void OnFunctionButton2()
        {
            if (Button2.Enabled)
            {
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
            }
        }

        /// <summary>
        /// F4関数キー押下時の処理です
        /// </summary>
        public override void OnFunctionButton4()
        {
            this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
        }

        /// <summary>
        /// ボタンの使用可・不可をを設定処理です
        /// </summary>
        private void SetErrorString()
        {
            //------------------------------------------------------------
            //モニタ測定中
            if (ViewParamLib.GetInstance().IsPowerMonAutoMeasCal())
            {
                // Only the four buttons this page creates are changed; the trace check below is
                // skipped.
                Button1.Enabled = false;
                Button2.Enabled = false;
                Button4.Enabled = false;
                Button8.Enabled = false;
                this.SetMeasPhaseErrorString();
                return;
            }

            //------------------------------------------------------
            if (ViewParamLib.GetInstance().GetValueTraceDisplay(TraceIndex.Active)
                == (long)OnOffSwitch.SwOff)
            {
                // Active trace display off: the four buttons are disabled with the shared
                // Error_0239 message.
                Button1.Enabled = false;
                Button2.Enabled = false;
                Button4.Enabled = false;
                Button8.Enabled = false;
 
                string tmpStr = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0239);
                Button1.ErrorMessage = tmpStr;
                Button2.ErrorMessage = tmpStr;
                Button4.ErrorMessage = tmpStr;
                Button8.ErrorMessage = tmpStr;
                return;
            }

            //------------------------------------------------------------
            //ボタン個別使用可・不可設定
            Button1.Enabled = true;                           //[分解能]本体側操作可能
            Button2.Enabled = true;
            Button4.Enabled = true;                           //[除去半値幅]本体側操作可能   
            Button8.Enabled = true;
            
            Button2.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0247); ;
        }
    }

    /// <summary>
    /// OSA設定アプリケーションメニュークラスです。
    /// </summary>
    public class MenuOSAPreset : MenuInitialize
    {
        /// <summary>
        /// OSA設定アプリケーションメニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuOSAPreset(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            // The setup runs in the constructor rather than in Initialize. Button1 must already
            // exist after the base constructor, because its error message is set here.
            Button5 = null;
            Button6 = null;
            Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_NON);
            Button1.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0216);

            // paramArray is indexed directly, so it must be non-null for this constructor.
            // Button1's enabled state then follows each measure-phase change.
            paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE].AddAfterNotification(new AfterFuncDelegate(OnChangeMeasurePhase));
        }

        /// <summary>
        /// F8関数キー押下時の処理です
        /// </summary>
        public override void OnFunctionButton8_Down()
        {
            // Back returns to the last application menu rather than to a BackMenu.
            this.SaPlatform.LoadLastAppMenu();
        }

        /// <summary>
        /// 「Setting by Using This Application」ボタンの使用可否を測定条件により変更します。
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="newvalue"></param>
        private void OnChangeMeasurePhase(long Id, object newvalue)
        {
            // newvalue must unbox to long. Only Calibration disables Button1, and any other phase
            // enables it, with Error_0216 set in the constructor as its message.
            bool enable = true;
            long valPhase = (long)newvalue;

            if (valPhase == (long)MeasPhaseList.Calibration)
            {
                enable = false;
            }
            Button1.Enabled = enable;
        }
    }

    /// <summary>
    /// AVGメニュークラスです。
    /// </summary>
    public class MenuAvgOff : MenuMenuBack
    {
        /// <summary>
        /// AVGメニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuAvgOff(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            //プロパティ設定
            this.menuTitle = "";        //タイトル設定
            // No title; single page.
            this.PageNo = 1;            //ページ番号
            this.PageMax = 1;           //最大ページ数
        }

        /// <summary>
        /// AVGメニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                // Two radio buttons pick SwOff or SwOn for the point-average area parameter.
                Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA], ButtonType.BUTTON_TYPE_RADIO, (long)OnOffSwitch.SwOff);
                Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA], ButtonType.BUTTON_TYPE_RADIO, (long)OnOffSwitch.SwOn);
                // Returns to the resolution/VBW/averaging page.
                BackMenu = menuArray[(int)OSA_Menu.MENU_RESVBWAVG];
            }
        }

        /// <summary>
        /// メニュー表示直前の処理を行います
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // When the previous menu was a numeric-entry page, the entry is cleared and the
            // platform's CurrentMenu is set straight to BackMenu, without calling LoadMenu.
            if (this.LastMenu is MenuNumSet)
            {
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                SaPlatform.CurrentMenu = this.BackMenu;
            }
        }

        /// <summary>
        /// F1～F2関数キー押下時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventarg"></param>
        /// <param name="FKey"></param>
        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            // Either choice (F1 or F2) returns to BackMenu after the base handling.
            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                    this.SaPlatform.LoadMenu(BackMenu);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// ポイント数設定メニュークラスです。
    /// </summary>
    public class MenuPoints1 : MenuPointsBase
    {
        /// <summary>
        /// ポイント数設定メニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuPoints1(Platform platform, ParamBaseView[] paramArray, EventCollection events) : base(platform, paramArray, events)
        {
            //プロパティ設定
            this.menuTitle = "Points 1/2";      //タイトル設定
            // Page 1 of 2 of the sampling-point choices.
            this.PageNo = 1;                    //ページ番号
            this.PageMax = 2;                   //最大ページ数
        }

        /// <summary>
        /// ポイント数設定メニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                // This page's radio buttons select items 0 to 5 of the sampling-points list, and
                // page 2 selects items 6 to 9.
                Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 0);
                Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 1);
                Button3 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 2);
                Button4 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 3);
                Button5 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 4);
                Button6 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 5);

                // NextMenu points to the other page and both pages share BackMenu, so they
                // alternate with each other.
                NextMenu = menuArray[(int)OSA_Menu.MENU_POINTS_2];
                BackMenu = menuArray[(int)OSA_Menu.MENU_RESVBWAVG];

                // Each radio button notifies ParameterSetEnable.
                Button1.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button2.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button3.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button4.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button5.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button6.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                // Button7 is not created here, so it must already exist from the base; only its
                // text is set.
                Button7.ButtonText = "More 1/2";
            }
        }

        /// <summary>
        /// ファンクションボタンイベント処理です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventarg"></param>
        /// <param name="FKey"></param>
        public override void OnFunctionButtonEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            // Rebuilt on every event from the current button properties, so the base handler sees
            // this page's six buttons rather than another page's list.
            m_Buttons = new ButtonInfo[] { Button1, Button2, Button3, Button4, Button5, Button6 };
            base.OnFunctionButtonEvent(sender, eventarg, FKey);
        } 
    }

    /// <summary>
    /// ポイント数設定メニュークラスです。
    /// </summary>
    public class MenuPoints2 : MenuPointsBase
    {
        /// <summary>
        /// ポイント数設定2ページ目メニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuPoints2(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray, events)
        {
            //プロパティ設定
            this.menuTitle = "Points 2/2";     //タイトル設定
            // Page 2 of 2 of the sampling-point choices.
            this.PageNo = 2;                    //ページ番号
            this.PageMax = 2;                   //最大ページ数
        }

        /// <summary>
        /// ポイント数設定2ページ目メニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                // Items 6 to 9 of the sampling-points list.
                Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 6);
                Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 7);
                Button3 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 8);
                Button4 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS],
                    ButtonType.BUTTON_TYPE_RADIO, 9);

                // Leads back to page 1.
                NextMenu = menuArray[(int)OSA_Menu.MENU_POINTS_1];
                BackMenu = menuArray[(int)OSA_Menu.MENU_RESVBWAVG];

                Button1.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button2.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button3.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                Button4.AddNotification(new BtnDelegate(this.ParameterSetEnable));
                // Reuses the base's Button7 as on page 1.
                Button7.ButtonText = "More 2/2";
            }
        }

        /// <summary>
        /// ファンクションボタンイベント処理です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventarg"></param>
        /// <param name="FKey"></param>
        public override void OnFunctionButtonEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            // Page 2 has four choices, so the array holds four buttons.
            m_Buttons = new ButtonInfo[] { Button1, Button2, Button3, Button4 };
            base.OnFunctionButtonEvent(sender, eventarg, FKey);
        }
    }
}
