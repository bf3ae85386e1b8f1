/*
 * Builds the main view's menus and parameters, links each parameter to its menu, and turns
 * hardware-key presses and incoming view messages into menu loads and messages sent to the
 * document through SaPlatform. The setup steps have a required order. InitializeParameter must
 * fill the parameter array and m_ParamLib before Initialize links menus to that array and creates
 * m_Mainform, and Attach then uses that form. Each key handler asks CheckConditions to test the
 * current measurement phase, calibration type and normalize state against a Conditions mask, and
 * the handler shows an error instead of acting when the mask forbids that state. The card choice
 * is held in the document: it is written as a parameter change and read back from
 * IDP_LIST_CARD_MENU_ITEM. A fatal data error stops measurement, waits on the error dialog and
 * then asks the platform to reboot the application.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
	//**********************************************************
	//*型　名  : MainView
	//*機　能  : 
	//* 
	//**********************************************************
    public class MainView : BaseView
    {
        /// <summary>
        /// Bit flags naming states in which a key is refused. Each ...Key member combines the
        /// states that block that key, and CheckConditions tests each set bit against the current
        /// phase or setting. For example, LogKey lacks AutoMeasure, so Log, Ref, Single and Repeat
        /// still act during auto measure. CenterKey includes AutoMeasure, so Center, Span and the
        /// other keys using it are refused then.
        /// </summary>
        [Flags]
        enum Conditions
        {
            /// <summary>
            /// Matches the measurement phase Auto_Measure in CheckConditions, reported as
            /// Error_0211.
            /// </summary>
            AutoMeasure = 0x01,
            /// <summary>
            /// Matches the phase Power_Monitor_Measurement, reported as Error_0212.
            /// </summary>
            PowerMonitor = 0x02,
            /// <summary>
            /// Cal and ResCal both need phase Calibration and are told apart only by the
            /// calibration type read in CheckConditions.
            /// </summary>
            Cal = 0x04,
            ResCal = 0x08,
            /// <summary>
            /// Tested against the external-trigger delay mode of the active trace rather than
            /// against the measurement phase.
            /// </summary>
            ExtTrigger = 0x10,
            /// <summary>
            /// Tested through IsNormalize rather than the measurement phase, so it blocks in any
            /// phase while normalize is on.
            /// </summary>
            Normalize = 0x20,
            /// <summary>
            /// Only SaveKey and RecallKey include Single and Repeat, so save and recall are refused
            /// while a single or repeat measurement runs.
            /// </summary>
            Single = 0x40,
            Repeat = 0x80,
            /// <summary>
            /// Matches phase Auto_Calibration, which is a different phase from the Calibration
            /// phase tested by Cal and ResCal.
            /// </summary>
            AutoCal = 0x100,

            /// <summary>
            /// Includes Normalize, so auto measure is refused while normalize is on, but it lacks
            /// AutoMeasure, so pressing the key again during auto measure is not refused here.
            /// </summary>
            AutoMeasureKey = PowerMonitor | Cal | ResCal | Normalize | AutoCal,
            CenterKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            SpanKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            ResKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            LogKey = PowerMonitor | Cal | ResCal | AutoCal,
            ReferenceKey = PowerMonitor | Cal | ResCal | AutoCal,
            VBWKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            PeakCenterKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            PeakRefLevelKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            MarkerSelectKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            ZoneMarkerKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            PeakSearchKey = AutoMeasure | PowerMonitor | Cal | ResCal | AutoCal,
            SingleKey = PowerMonitor | Cal | ResCal | AutoCal,
            RepeatKey = PowerMonitor | Cal | ResCal | AutoCal,
            /// <summary>
            /// Lacks AutoMeasure and AutoCal, so Stop is still accepted during auto measure and
            /// auto calibration.
            /// </summary>
            StopKey = PowerMonitor | Cal | ResCal,
            /// <summary>
            /// Lacks PowerMonitor, so preset is allowed while power monitor runs.
            /// </summary>
            PresetKey = AutoMeasure | Cal | ResCal | AutoCal,
            SaveKey = AutoMeasure | PowerMonitor | Cal | ResCal | Single | Repeat | AutoCal,
            RecallKey = AutoMeasure | PowerMonitor | Cal | ResCal | Single | Repeat | AutoCal,
        }

		//=======================================================
		//*メソッド説明 : コンストラクタ
		//*戻り値  : なし
		//*機能説明  : 
		//=======================================================
        private MainForm m_Mainform;
        /// <summary>
        /// Receives exceptions caught in InitializeParameter and MessageHandler through ErrorSet;
        /// it is created in the constructor so it exists before either of them runs.
        /// </summary>
        private ErrException m_ErrException;

        /// <summary>
        /// Parameter library built from the view parameter array in InitializeParameter.
        /// CheckConditions and the key handlers read measurement state through it, so they depend
        /// on that method having completed.
        /// </summary>
        private ViewParamLib m_ParamLib;

        public MainView (EventCollection events) : base (events)
        {
            m_ErrException = new ErrException(SaPlatform, events);
        }


        /// <summary>
        /// The array read from GetMenuArray is replaced through the out argument of CreateMenu, and
        /// SetMenuArray stores the new array before the base class finishes menu setup. CreateMenu
        /// receives the current parameter array from GetParamArray.
        /// </summary>
        protected override void InitializeMenu()
        {
			//メニューの作成
            MenuInfo[] menuArray = GetMenuArray();
            ErrorControl.GetInstance(SaPlatform);

            ViewMenuDef.CreateMenu(out menuArray, SaPlatform, GetParamArray(), Events);
            SetMenuArray(menuArray);

            base.InitializeMenu();
        }
        

        /// <summary>
        /// Calls Initialize on the menus, then gives each parameter its MenuInfo by menu ID, then
        /// creates the main form. The parameter array must already exist, because it is indexed
        /// without a null check on the array itself.
        /// </summary>
        protected override void Initialize()
        {
            MenuInfo[] menuArray = GetMenuArray();

            //メニューの初期化
            if (menuArray != null)
            {
                // Indices 0 to 11 are initialized here and the next loop starts at 13, so this
                // method never calls Initialize on the menu at index 12.
                for (int i = 0; i <= 11; ++i)
                {
                    //メニュー配列の初期化
                    menuArray[i].Initialize(menuArray);
                }

                for (int i = 13; i < menuArray.Length; ++i)
                {
                    //メニュー配列の初期化
                    menuArray[i].Initialize(menuArray);
                }
            }

            //パラメータにメニューを設定
            ParamBaseView[] paramArray = GetParamArray();
            // Walks every slot up to ParamDef.SizeofParamDef, skipping null slots, so the
            // parameter array must be at least that long.
            for (long i = 0; i < (long)ParamDef.SizeofParamDef; ++i)
            {
                if (paramArray[i] != null)
                {
                    // A parameter whose MenuId is ARRAY_MENUID owns several menus, and it is cast
                    // to ViewParamUnitConvert for its ID list. Each ID below MENU_END is mapped to
                    // its MenuInfo. Any ID at or above MENU_END leaves a null in that slot rather
                    // than shortening the array.
                    if (paramArray[i].MenuId == (long)ParamBaseView.InvalidMenu.ARRAY_MENUID)
                    {
                        //-2はマルチメニュー（リソースに表示させるメニューは２つ）
                        long[] ids = ((ViewParamUnitConvert)paramArray[i]).MenuIDArray;
                        MenuInfo[] menuInfos = new MenuInfo[ids.Length];
                        for (int j = 0; j < ids.Length; j++)
                        {
                            if (ids[j] < (long)OSA_Menu.MENU_END)
                            {
                                menuInfos[j] = menuArray[ids[j]];
                            }
                        }

                        ((ViewParamUnitConvert)paramArray[i]).MenuArray = menuInfos;
                    }
                    else if (paramArray[i].MenuId != (long)ParamBaseView.InvalidMenu.INVALID_MENUID &&
                        paramArray[i].MenuId < (long)OSA_Menu.MENU_END)
                    {
                        // A single-menu parameter gets its MenuInfo only when its ID is neither
                        // INVALID_MENUID nor at or above MENU_END; otherwise paramMenu is left
                        // unchanged.
                        paramArray[i].paramMenu = menuArray[paramArray[i].MenuId];
                    }
                }
            }

            // The form is created last, after menus and parameters are linked; Attach,
            // MessageHandler and SystemMessageHandler use m_Mainform and so need Initialize to
            // have run.
            m_Mainform = new MainForm(Events, SaPlatform);

        }

        protected override void InitializeParameter()
        {
            // Any exception from creating the parameters or the entry delegates is passed to
            // ErrorSet and not rethrown, so m_ParamLib can be left unset when a step fails.
            try
            {
                //パラメータの作成と初期化
                ParamBaseView[] paramArray = GetParamArray();
                // CreateViewParameter replaces paramArray through out, so the value read from
                // GetParamArray just above is discarded.
                ViewParamDef.CreateViewParameter(out paramArray);
                SetParamArray(paramArray);
                // SetEntryDisplay, called next, fetches its parameters through m_ParamLib, so it
                // must come after this assignment.
                m_ParamLib = ViewParamLib.GetInstance(paramArray);

                //エントリーに条件表示させるパラメータを判別するデリゲートを生成
                SetEntryDisplay();
            }
            catch (Exception ex)
            {
                m_ErrException.ErrorSet(ex);
            }
        }

        /// <summary>The unique lists (calculation traces, Pin/Pout traces) take their items, IDs and enables from the document.</summary>
        protected override void UpdateListParamProperty(ParamBaseView ViewParam, ParamBaseDoc DocParam)
        {
            // The base update always runs first. The unique-list data is copied only when the view
            // parameter is a ViewParamListUnique and the document parameter is a
            // DocParamListUnique; for any other pair only the base update applies.
            base.UpdateListParamProperty(ViewParam, DocParam);
            DocParamListUnique doc = DocParam as DocParamListUnique;
            if (ViewParam is ViewParamListUnique && doc != null)
                ViewParam.ParameterSetListUnique(doc.strTitle, doc.SameSet, (long)doc.BaseDefault, doc.GetList(), doc.GetUniqueIDList(), doc.GetListItemEnable());
        }

        /// <summary>
        /// Gives ten entry parameters a SpecialDispDelegate, so each one's entry text is computed
        /// by the matching m_ParamLib method. The ten are wavelength span, start and stop, the
        /// linear absolute reference level, level markers C and D, and the trace, delta and lambda
        /// A/B marker frequencies. Each cast is a hard cast, so a parameter of another type throws
        /// InvalidCastException, which InitializeParameter's catch hands to ErrorSet.
        /// </summary>
        private void SetEntryDisplay()
        {
            //波長スパン
            OSAEntryParam paramSpanWaveLength = (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH);
            paramSpanWaveLength.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetSpanWaveLengthEntryDisp);
            //波長スタート
            OSAEntryParam paramStartWaveLength =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_START_WAVELENGTH);
            paramStartWaveLength.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetStartWaveLengthEntryDisp);
            //波長ストップ
            OSAEntryParam paramStopWaveLength =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH);
            paramStopWaveLength.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetStopWaveLengthEntryDisp);
            //上端基準レベル
            OSAEntryParamW paramRefriveLevel =
                (OSAEntryParamW)m_ParamLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS);
            paramRefriveLevel.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetReferenceLevelLinearAbsoluteEntryDisp);
            //レベルマーカーC
            OSAEntryParam paramLevelMarkerC =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_LMKR_C_LIN_ABS);
            paramLevelMarkerC.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetLevelMarkerCLevelLinearAbsoluteEntryDisp);
            //レベルマーカーD
            OSAEntryParam paramLevelMarkerD =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LIN_ABS);
            paramLevelMarkerD.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetLevelMarkerDLevelLinearAbsoluteEntryDisp);
            //トレースマーカー周波数
            OSAEntryParam paramTraceMarkerFreq =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_FREQ);
            paramTraceMarkerFreq.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetTraceMarkerFrequencyEntryDisp);
            //デルタマーカー周波数
            OSAEntryParam paramDeltaMarkerFreq =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_FREQ);
            paramDeltaMarkerFreq.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetDeltaMarkerFrequencyEntryDisp);
            //マーカー周波数機能
            OSAEntryParam paramLambdaMarkerA =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ);
            paramLambdaMarkerA.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetLambdaMarkerAFrequencyEntryDisp);
            //マーカー周波数機能
            OSAEntryParam paramLambdaMarkerB =
                (OSAEntryParam)m_ParamLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ);
            paramLambdaMarkerB.EntryDispDelegate =
                new SpecialDispDelegate(m_ParamLib.GetLambdaMarkerBFrequencyEntryDisp);

        }
		
		//=======================================================
		//*メソッド説明 : アプリをViewControllerにロード実行
		//*戻り値  : なし
		//*機能説明  : 
		//=======================================================
        public override bool Attach()
        {
            // Depends on m_Mainform from Initialize; the platform's entry bar is shown and bound
            // to the form's title and value labels before the form is shown and before base.Attach
            // runs.
            SaPlatform.SaEntryInfo.Visible = true;

            SaPlatform.SaEntryInfo.TitleLabel = m_Mainform.EntryTitleLabel;	//エントリタイトルラベル
            SaPlatform.SaEntryInfo.Label = m_Mainform.EntryNumLabel;		//エントリ設定値表示ラベル

            //メインモニター画面を立ち上げる
            m_Mainform.Show();
            bool result = base.Attach();
            //初期化シーケンス終了を通知
            m_Mainform.BootInitializeComplete();
            return result;
        }

        //----------------------------------------------
        // PlatformからsPlatformをコピーして持つ
        //
        //----------------------------------------------
        public override bool SetPlatform(Platform platform)
        {
            return base.SetPlatform(platform);
        }
		
		//=======================================================
		//*メソッド説明 : ビューコントローラからのメッセージ処理
		//*戻り値  : 処理成功：true；処理失敗：false
		//*機能説明  : 
		//=======================================================
        public override bool MessageHandler(ViewMsg msg)
        {
            // The base handler runs first for every message, and its result is what gets returned,
            // except that a SYSTEM message replaces it with SystemMessageHandler's result, which
            // is always true. If base.MessageHandler itself throws, result stays true and the
            // exception goes to ErrorSet.
            bool result = true;

            try
            {
                //単位変換用メッセージハンドラコール
                result = base.MessageHandler(msg);

                switch (msg.SaViewMsgType) //メッセージごとの処理を記述
                {
                        //リザルト切り換えボタンが押されたときのメッセージ
                    case ViewMsgType.DATA:
                        // A DATA message with ID DATA_ERROR_STOP starts the fatal-error path and
                        // never reaches the form; every other DATA message is passed to the form
                        // as result data.
                        if (msg.ID == (long)OSAViewMsgID.DATA_ERROR_STOP)
                        {
                            OnFatalErrorOccured();
                        }
                        else
                        {
                            m_Mainform.UpdateResultDatas(msg);
                        }
                        break;

                    case (ViewMsgType)OSAViewMsgType.CONTROL:
                        m_Mainform.DoControlMsg(msg);
                        break;

                    case ViewMsgType.SYSTEM: //システムメッセージ
                        result = SystemMessageHandler(msg);
                        break;

                    case (ViewMsgType)OSAViewMsgType.PRESET:
                        // SelectCardMenu only sends a parameter change to the document, so the
                        // page number below is set on whatever menu is current at this moment.
                        m_Mainform.AfterPreset();
                        SelectCardMenu(CardMenuList.Wave_nlength);
                        SaPlatform.CurrentMenu.CardPageNo = CardPage.PAGE_1;
                        break;

                    case (ViewMsgType)OSAViewMsgType.RECALL:
                        // Handled the same way as PRESET apart from the form call: the
                        // Wave_nlength card is requested and page 1 is set on the current menu.
                        m_Mainform.AfterRecall();					
						SelectCardMenu(CardMenuList.Wave_nlength);
                        SaPlatform.CurrentMenu.CardPageNo = CardPage.PAGE_1;
                        break;

                    case (ViewMsgType)OSAViewMsgType.WAVEFORM_SAVING:
                        // Progress text for saving is sent through the error/message channel,
                        // using ErrorCode.SaveRecall_Completed as its code.
                        ErrorControlCommon.SendMessage("Now Saving...", "", ErrorCode.SaveRecall_Completed);
                        break;

                    case (ViewMsgType)OSAViewMsgType.CAL_END:
                        // CAL_END expects Obj to be an ArrayList of at least two items, whose
                        // string forms become the extra arguments of the Error_1101 message. Any
                        // other object or a shorter list throws, and the catch below passes the
                        // exception to ErrorSet.
                        ArrayList al = (ArrayList)msg.Obj;
                        ErrorControlCommon.SendMessage(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_1101), al[0].ToString(), al[1].ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
                m_ErrException.ErrorSet(ex);
            }

            return result;
        }

        public override bool BeforeProcessDialogKey(Keys keyData)
        {
            // Escape is mapped to function button 8 only when the current menu is a MenuMenuClose
            // and the entry bar is visible. The key is passed on to the base method in every case,
            // including after that mapping.
            if (keyData == Keys.Escape)
            {
                Platform platform = SaPlatform;
                if (platform.CurrentMenu is MenuMenuClose &&
                    platform.SaEntryInfo.Visible)
                {
                    // Escapeを押されたときの振る舞いは
                    // エントリバーエスケープに似させるので
                    // 閉じるボタンを押したことにする
                    // 他のエスケープ処理はDialogが行なう
                    platform.CurrentMenu.OnFunctionButton8_Down();
                }
            }

            return base.BeforeProcessDialogKey(keyData);
        }


		//=======================================================
		//*メソッド説明 : システムメッセージ処理
		//*戻り値  : 処理成功：true；処理失敗：false
		//*機能説明  : 
		//=======================================================
        private bool SystemMessageHandler(ViewMsg msg)
        {
            // Only MOVE_WINDOW is handled, by placing the main form at point (0, 0); every other
            // system ID is ignored, and true is returned for all IDs.
            switch ((SaSystemMsgID)msg.ID)
            {
                case SaSystemMsgID.MOVE_WINDOW:
                    m_Mainform.Location = new Point(0, 0);
                    break;
                default:
                    break;
            }

            return true;
        }

        #region キーダウン処理
        /// <summary>
        /// Returns true whether the key was acted on, refused by CheckConditions or stopped by an
        /// error below.
        /// </summary>
        protected override bool OnAutoMeasureKeyDown()
        {
            base.OnAutoMeasureKeyDown();

            if (CheckConditions(Conditions.AutoMeasureKey))
            {
                // When no trace is set to write, Error_0217 is shown and neither the confirmation
                // nor the measurement starts.
                if (m_ParamLib.IsNoWriteTrace())
                {
                    SetError(OSA_ErrorCode.Error_0217);
                    return true;
                }

                //取り込み中のトレースがあるか
                if (m_ParamLib.IsWaveDataOnFixTrace())
                {
                    // If a fixed trace already holds wave data, the user is asked first and
                    // OnConfirmButtonSelected continues later. Otherwise the Config card is left
                    // and auto measure starts at once.
                    DisplayConfirmDialog();
                }
                else
                {
                    IfInConfig();
                    DoAutoMeasure();
                }
            }
            return true;
        }

        /// <summary>
        /// 確認ダイアログを表示する
        /// </summary>
        private void DisplayConfirmDialog()
        {
            // The dialog is not shown from here: it is wrapped in a CONFIRM view message and sent
            // to the view through SaPlatform, and OnConfirmButtonSelected runs when it closes.
            MsgConfirm msgConfirm = new MsgConfirm(SaPlatform, Events);

            //メッセージ表示
            MessageInfo messageInfo =
                new MessageInfo(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_2006));
            msgConfirm.SetMessage(messageInfo, null, "OK", "Cancel", true);

            //OK/Cancel ボタン選択時のデリゲート設定
            msgConfirm.MsgClosedDelegate = new ConfirmMsgDelegate(OnConfirmButtonSelected);

            ViewMsg viewMsg = new ViewMsg();
            viewMsg.SaViewMsgType = ViewMsgType.CONFIRM;
            viewMsg.Obj = msgConfirm;
            SaPlatform.SendToView(viewMsg);
        }

        /// <summary>
        /// 確認ダイアログのボタンが選択されたときの処理
        /// </summary>
        private void OnConfirmButtonSelected(bool leftSelect)
        {
            // IfInConfig runs for both buttons, so even Cancel leaves the Config card; only OK
            // (leftSelect true) goes on to start auto measure.
            IfInConfig();
            if (leftSelect)
            {
                DoAutoMeasure();
            }
        }

        /// <summary>
        /// オートメジャーを行なう
        /// </summary>
        private void DoAutoMeasure()
        {
            // The view only asks the document to start auto measure; CheckConditions later sees
            // the new phase by reading IDP_LIST_MEAS_PHASE.
            DocMsg docMsg = new DocMsg();
            docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_START_AUTOMEASURE;
            docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            SaPlatform.SendToDocument(docMsg);
        }

        protected override bool OnCenterKeyDown()
        {
            // The base handler's return value is ignored here and in the other key handlers that
            // call it; each handler returns true itself.
            base.OnCenterKeyDown();

            if (CheckConditions(Conditions.CenterKey))
            {
                SelectCardMenu(CardMenuList.Wave_nlength);
                MenuChange((long)OSA_Menu.MENU_WAVELENGTH);
                // Opens the entry of the center button on the wavelength menu just loaded; with
                // bClose true, ShowEntry also calls BeforeLoadMenu on that menu.
                ShowEntry((long)ButtonDef.CENTER_BUTTON, true);
            }

            return true;
        }

        protected override bool OnSpanKeyDown()
        {
            base.OnSpanKeyDown();

            // Checked with the CenterKey mask, which has the same bits as SpanKey.
            if (CheckConditions(Conditions.CenterKey))
            {
                SelectCardMenu(CardMenuList.Wave_nlength);
                MenuChange((long)OSA_Menu.MENU_WAVELENGTH);
                //スパンエントリーをリターンキーを使用せず表示させる
                ParamBaseView param = (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH);
                SaPlatform.CloseDialog();
                SaPlatform.SaEntryInfo.SetCurrentParameter(param);
                SaPlatform.CurrentMenu.LastEntryParam = param;
            }

            return true;
        }

        protected override bool OnResKeyDown()
        {
            base.OnResKeyDown();

            // Uses the CenterKey mask, whose bits equal ResKey; it selects the RES_VBW_AVG card
            // and loads the resolution menu without opening an entry.
            if (CheckConditions(Conditions.CenterKey))
            {
                SelectCardMenu(CardMenuList.RES_VBW_AVG);
                MenuChange((long)OSA_Menu.MENU_RES);
            }

            return true;
        }

        protected override bool OnLogKeyDown()
        {
            base.OnLogKeyDown();

            if (CheckConditions(Conditions.LogKey))
            {
                SelectCardMenu(CardMenuList.Level_nScale);
                // During auto measure only the level-scale menu is loaded. In any other phase the
                // scale unit is set to list index 0, the log-division menu is loaded, and an entry
                // is opened.
                if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE) ==
                        (long)MeasPhaseList.Auto_Measure)
                {
                    MenuChange((long)OSA_Menu.MENU_LEVELSCALE);
                }
                else
                {
                    MenuChange((long)OSA_Menu.MENU_LEVELSCALE);
                    // Button1 is read while the level-scale menu is current, because the
                    // MENU_LOGDIV load below replaces CurrentMenu; its parameter then becomes the
                    // entry parameter.
                    ButtonInfo button =
                        SaPlatform.CurrentMenu.Button1;
                    DocMsg docMsg = new DocMsg();
                    docMsg.SaDocMsgKind = DocMsgKind.SETUP;
                    docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
                    docMsg.ID = (long)ParamDef.IDP_LIST_SCALE_LEVEL_UNIT;
                    // The value is boxed as a long, matching the other SETUP_CHG_PARAM messages in
                    // this view, which all pass list indices as long.
                    docMsg.Obj = 0L;
                    SaPlatform.SendToDocument(docMsg);
                    MenuChange((long)OSA_Menu.MENU_LOGDIV);
                    SaPlatform.SaEntryInfo.SetCurrentParameter(
                        button.ButtonParameter);
                }
            }

            return true;
        }

        protected override bool OnRefKeyDown()
        {
            base.OnRefKeyDown();

            // Uses the LogKey mask, whose bits equal ReferenceKey.
            if (CheckConditions(Conditions.LogKey))
            {
                // With a linear scale unit, Error_0235 is shown and neither the card nor the menu
                // changes.
                if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) ==
                        (long)LogLinList.Linear)
                {
                    SetError(OSA_ErrorCode.Error_0235);
                }
                else
                {
                    SelectCardMenu(CardMenuList.Level_nScale);
                    if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE) ==
                            (long)MeasPhaseList.Auto_Measure)
                    {
                        MenuChange((long)OSA_Menu.MENU_LEVELSCALE);
                    }
                    else
                    {
                        MenuChange((long)OSA_Menu.MENU_LEVELSCALE);
                        // Outside auto measure, the entry of the reference button on the
                        // level-scale menu is opened directly.
                        ShowEntry((long)ButtonDef.REF_BUTTON, true);
                    }
                }
            }

            return true;
        }

        protected override bool OnVbwKeyDown()
        {
            base.OnVbwKeyDown();

            // Uses the CenterKey mask, whose bits equal VBWKey; it shares the RES_VBW_AVG card
            // with the resolution key and loads the VBW menu.
            if (CheckConditions(Conditions.CenterKey))
            {
                SelectCardMenu(CardMenuList.RES_VBW_AVG);
                MenuChange((long)OSA_Menu.MENU_VBW);
            }

            return true;
        }

        protected override bool OnPeakCenterKeyDown()
        {
            base.OnPeakCenterKeyDown();

            if (CheckConditions(Conditions.CenterKey))
            {
                // IfInConfig may load the wavelength menu, so the MenuMenuClose test below looks
                // at the menu that is current after it.
                IfInConfig();

                if ((SaPlatform.CurrentMenu is MenuMenuClose))
                {
                    // When the current menu is a close menu, its entry parameter is cleared and
                    // its close button refreshed before the peak command is sent.
                    SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                    ((MenuMenuClose)SaPlatform.CurrentMenu).UpdateCloseButton();
                }

                DocMsg docMsg = new DocMsg();
                docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK;
                docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                // The same OSA_CTRL_PEAK type serves both peak keys, told apart by ID: PEAK_CENTER
                // here and PEAK_LEVEL in OnPeakRefLvlKeyDown.
                docMsg.ID = (long)OSADocCtrlMsg_ID.PEAK_CENTER;
                SaPlatform.SendToDocument(docMsg);
            }

            return true;
        }

        protected override bool OnPeakRefLvlKeyDown()
        {
            base.OnPeakRefLvlKeyDown();

            if (CheckConditions(Conditions.CenterKey))
            {
                // Same sequence as OnPeakCenterKeyDown: leave Config, clear a close menu's entry,
                // then send the peak command.
                IfInConfig();

                if ((SaPlatform.CurrentMenu is MenuMenuClose))
                {
                    SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                    ((MenuMenuClose)SaPlatform.CurrentMenu).UpdateCloseButton();
                }

                DocMsg docMsg = new DocMsg();
                docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK;
                docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                docMsg.ID = (long)OSADocCtrlMsg_ID.PEAK_LEVEL;

                SaPlatform.SendToDocument(docMsg);
            }

            return true;
        }

        protected override bool OnMarkerSelectKeyDown()
        {
            base.OnMarkerSelectKeyDown();

            if (CheckConditions(Conditions.CenterKey))
            {
                // Selects the Marker card and loads the marker menu without opening any entry.
                SelectCardMenu(CardMenuList.Marker);
                MenuChange((long)OSA_Menu.MENU_MARKER);

            }

            return true;
        }
        
        protected override bool OnZoneMarkerKeyDown()
        {
            base.OnZoneMarkerKeyDown();

            if (CheckConditions(Conditions.CenterKey))
            {
                // Zone markers are refused in zero span with Error_0232 before any card or menu
                // change.
                if (m_ParamLib.IsZeroSpan())
                {
                    SetError(OSA_ErrorCode.Error_0232);
                    return true;
                }

                SelectCardMenu(CardMenuList.Zone_Marker);
                MenuChange((long)OSA_Menu.MENU_ZONE_MARKER);
                // Opening the zone marker menu always sends the zone marker switch to the document
                // as off.
                SetZoneMarakerSwitch(OnOffSwitch.SwOff);
            }

            return true;
        }

        protected override bool OnPeakSearchKeyDown()
        {
            if (CheckConditions(Conditions.CenterKey))
            {
                // The card and menu changes are sent before the PEAK_SEARCH control message, all
                // three in this order.
                SelectCardMenu(CardMenuList.Peak_Dip_Search);
                MenuChange((long)OSA_Menu.MENU_PEAKDIP);

                DocMsg docMsg = new DocMsg();
                docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                docMsg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH;
                docMsg.ID = (long)OSADocCtrlMsg_ID.PEAK_SEARCH;

                SaPlatform.SendToDocument(docMsg);
            }

            return true;
        }
        
        protected override bool OnSingleKeyDown()
        {
            // Uses the LogKey mask, whose bits equal SingleKey, so a single measurement can be
            // started during auto measure.
            if (CheckConditions(Conditions.LogKey))
            {
                IfInConfig();
                DocMsg docMsg = new DocMsg();
                // The target phase travels in Obj as a long; OnRepeatKeyDown sends the same
                // message type with Repeat_Measure instead.
                docMsg.Obj = (long)MeasPhaseList.Single_Measure;
                docMsg.Type = DocMsgType.CTRL_DO_MEASUREMENT;
                docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                SaPlatform.SendToDocument(docMsg);
            }

            return true;
        }

        protected override bool OnRepeatKeyDown()
        {
            base.OnRepeatKeyDown();

            if (CheckConditions(Conditions.LogKey))
            {
                IfInConfig();
                DocMsg docMsg = new DocMsg();
                docMsg.Obj = (long)MeasPhaseList.Repeat_Measure;
                docMsg.Type = DocMsgType.CTRL_DO_MEASUREMENT;
                docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                SaPlatform.SendToDocument(docMsg);
            }

            return true;
        }

        protected override bool OnStopKeyDown()
        {
            base.OnStopKeyDown();

            // Like the measurement keys, Stop leaves the Config card before sending
            // CTRL_STOP_MEASUREMENT.
            if (CheckConditions(Conditions.StopKey))
            {
                IfInConfig();
                DocMsg docMsg = new DocMsg();
                docMsg.Type = DocMsgType.CTRL_STOP_MEASUREMENT;
                docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
                SaPlatform.SendToDocument(docMsg);
            }

            return true;
        }

        protected override bool OnPresetKeyDown()
        {
            // Preset only loads the preset menu here; it sends no message to the document.
            if (CheckConditions(Conditions.PresetKey))
            {
                IfInConfig();
                MenuChange((long)OSA_Menu.MENU_PRESET);
            }
            
            return true;
        }

        protected override bool OnSaveKeyDown()
        {
            // Save and recall only leave the Config card and load their menus; no document message
            // is sent here.
            if (CheckConditions(Conditions.SaveKey))
            {
                IfInConfig();
                MenuChange((long)OSA_Menu.MENU_SAVE);
            }

            return true;
        }

        protected override bool OnRecallKeyDown()
        {
            // Checked with the SaveKey mask, which has the same bits as RecallKey.
            if (CheckConditions(Conditions.SaveKey))
            {
                IfInConfig();
                MenuChange((long)OSA_Menu.MENU_RECALL);
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 必要な条件のチェック
        /// </summary>
        /// <param name="conditions">必要な条件</param>
        /// <returns>条件を満たしているならtrue</returns>
        private bool CheckConditions(Conditions conditions)
        {
            //致命的エラー発生中なら実行しない
            if (OsaErrException.Instance().FatalErrorOccured)
            {
                // During a fatal error every key is refused without showing an error message.
                return false;
            }

            // The tests run in a fixed order, and the first match shows its error and returns
            // false, so at most one error is shown per key press. Example: with the LogKey mask
            // during Auto_Measure, the AutoMeasure bit is absent, so the first test is skipped,
            // and true is returned unless a later test matches.
            long measInMode = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);

            //オートメジャー中か
            if (((int)Conditions.AutoMeasure == (int)(Conditions.AutoMeasure & conditions)) &&
               measInMode == (long)MeasPhaseList.Auto_Measure)
            {
                SetError(OSA_ErrorCode.Error_0211);
                return false;
            }

            //パワーモニター中か
            if (((int)Conditions.PowerMonitor == (int)(Conditions.PowerMonitor & conditions)) &&
               measInMode == (long)MeasPhaseList.Power_Monitor_Measurement)
            {
                SetError(OSA_ErrorCode.Error_0212);
                return false;
            }

            //キャル実施中か
            if (((int)Conditions.Cal == (int)(Conditions.Cal & conditions)) &&
               measInMode == (long)MeasPhaseList.Calibration)
            {
                // Cal and ResCal are split by calibration type. ExtWl, ExtWlWl, IntWl and
                // AutoAlign are blocked under Cal, and ZeroCal and Rescal under ResCal, both with
                // Error_0216. Any other type, such as InitWl, passes both tests.
                long calMode =
                    ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_CAL_TYPE);
                if (calMode == (long)CalTypeList.ExtWl ||
                    calMode == (long)CalTypeList.ExtWlWl ||
                    calMode == (long)CalTypeList.IntWl ||
                    calMode == (long)CalTypeList.AutoAlign)
                {
                    SetError(OSA_ErrorCode.Error_0216);
                    return false;
                }
            }

            //レゾリューションキャル実施中か
            if (((int)Conditions.ResCal == (int)(Conditions.ResCal & conditions)) &&
               measInMode == (long)MeasPhaseList.Calibration)
            {
                long calMode =
                    ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_CAL_TYPE);
                if (calMode == (long)CalTypeList.ZeroCal ||
                    calMode == (long)CalTypeList.Rescal)
                {
                    SetError(OSA_ErrorCode.Error_0216);
                    return false;
                }
            }

            //外部トリガー設定ディレイ時間が０か
            if (((int)Conditions.ExtTrigger == (int)(Conditions.ExtTrigger & conditions)) &&
                0 == m_ParamLib.GetValueExtTrigDelayMode(TraceIndex.Active))
            {
                // Refuses with Error_0215 when the active trace's external-trigger delay mode
                // value equals 0.
                SetError(OSA_ErrorCode.Error_0215);
                return false;
            }

            //"制限
            if (((int)Conditions.Normalize == (int)(Conditions.Normalize & conditions)) &&
                m_ParamLib.IsNormalize())
            {
                SetError(OSA_ErrorCode.Error_0230);
                return false;
            }

            if (((int)Conditions.Single == (int)(Conditions.Single & conditions)) &&
                measInMode == (long)MeasPhaseList.Single_Measure)
            {
                // Single and Repeat both report Error_0210.
                SetError(OSA_ErrorCode.Error_0210);
                return false;
            }
            if (((int)Conditions.Repeat == (int)(Conditions.Repeat & conditions)) &&
                measInMode == (long)MeasPhaseList.Repeat_Measure)
            {
                SetError(OSA_ErrorCode.Error_0210);
                return false;
            }

            //キャルが自動で行われているか
            if (((int)Conditions.AutoCal == (int)(Conditions.AutoCal & conditions)) &&
               measInMode == (long)MeasPhaseList.Auto_Calibration)
            {
                // Reports the same Error_0216 as the Cal and ResCal tests, but for the separate
                // Auto_Calibration phase.
                SetError(OSA_ErrorCode.Error_0216);
                return false;
            }

            return true;
        }
        #region カードボタン処理

        /// <summary>
        /// カードボタンにセットメニューをロードする
        /// </summary>
        /// <param name="cardMenu"></param>
        private void SelectCardMenu(CardMenuList cardMenu)
        {
            // The card is not switched locally: the choice is written to IDP_LIST_CARD_MENU_ITEM
            // in the document, the same parameter that IfInConfig and OnCmdLocalPostProcessImpl
            // read to learn the current card.
            DocMsg docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
            docMsg.ID = (long)ParamDef.IDP_LIST_CARD_MENU_ITEM;
            docMsg.Obj = (long)cardMenu;
            SaPlatform.SendToDocument(docMsg);
        }

        /// <summary>
        /// トレースが設定画面のときはHOME1に戻す
        /// </summary>
        private void IfInConfig()
        {
            // Acts only when the card parameter is Config. It requests Wave_nlength, sets page 1
            // on the menu current before the load, then loads the wavelength menu.
            if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_CARD_MENU_ITEM) == (long)CardMenuList.Config)
            {
                SelectCardMenu(CardMenuList.Wave_nlength);
                SaPlatform.CurrentMenu.CardPageNo = CardPage.PAGE_1;
                SaPlatform.LoadMenu(GetMenuArray()[(long)OSA_Menu.MENU_WAVELENGTH]);
            }
        }

        private void MenuChange(long MenuID)
        {
            //指定したIDのメニューをロードする
            SaPlatform.LoadMenu(GetMenuArray()[MenuID]);
        }

        /// <summary>
        /// 指定したボタンのエントリーを表示するかどうか
        /// </summary>
        /// <param name="ButtonID"></param>
        private void ShowEntry(long ButtonID, bool bClose)
        {
            Platform platform = SaPlatform;

            // GetButton(ButtonID) on the current menu must return a button, since it is
            // dereferenced at once; when that button has no parameter, nothing happens, not even
            // the dialog close.
            ParamBaseView param =
                (ParamBaseView)platform.CurrentMenu.GetButton(ButtonID).ButtonParameter;
            if (param != null)
            {
                platform.CloseDialog();
                platform.SaEntryInfo.SetCurrentParameter(param);
                platform.CurrentMenu.LastEntryParam = param;
                if (bClose)
                {
                    platform.CurrentMenu.BeforeLoadMenu();
                }
            }
        }

        private void SetZoneMarakerSwitch(OnOffSwitch State)
        {
            // Writes the switch state to the document as a long, by the same SETUP_CHG_PARAM route
            // as SelectCardMenu.
            DocMsg docMsg = new DocMsg();
            docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
            docMsg.ID = (long)ParamDef.IDP_LIST_ZONE_MARKER_SWITCH;
            docMsg.Obj = (long)State;
            SaPlatform.SendToDocument(docMsg);
        }

        #endregion


        protected override void OnCmdLocalPostProcessImpl()
        {
            // During a fatal error only the wavelength menu is loaded, with no card change and no
            // base processing.
            if (OsaErrException.Instance().FatalErrorOccured)
            {
                MenuInfo[] menuArray = GetMenuArray();
                SaPlatform.LoadMenu(menuArray[(long)OSA_Menu.MENU_WAVELENGTH]);
                return;
            }

            ViewParamLib param = ViewParamLib.GetInstance();
            long selectedCard = param.GetParamValue(ParamDef.IDP_LIST_CARD_MENU_ITEM);

            // In WndStatMode.ACT the card and menu follow what is running: calibration takes
            // precedence over power monitor, which takes precedence over the normal wavelength
            // view. In any other mode the Config card is requested and the base processing runs.
            if (SaPlatform.SaWndStatMode == WndStatMode.ACT)
            {
                if (param.IsCalExec())
                {
                    // The Cal card is requested only if it is not already selected, while the
                    // other branches always send their card change.
                    if ((long)CardMenuList.Cal != selectedCard)
                    {
                        SelectCardMenu(CardMenuList.Cal);
                    }

                    // Each calibration type maps to its execution menu. InitWl shares
                    // MENU_CAL_WL_INT with IntWl, InitAutoAlign shares the AutoAlign menu, and
                    // ZeroCal, AutoCal and RefeshweepCal share MENU_ZEROCAL. Any unlisted type
                    // falls back to MENU_CAL1.
                    switch ((CalTypeList)param.GetParamValue(ParamDef.IDP_LIST_CAL_TYPE))
                    {
                        //ラムダキャル
                        case CalTypeList.ExtWl:
                        case CalTypeList.ExtWlWl:
                            //キャルメニュー
                            MenuChange((long)OSA_Menu.MENU_CAL_WL_EXT);
                            break;
                        //ハイラムダキャル
                        case CalTypeList.IntWl:
                            //キャルメニュー
                            MenuChange((long)OSA_Menu.MENU_CAL_WL_INT);
                            break;
                        //ローラムダキャル
                        case CalTypeList.InitWl:
                            //キャルメニュー
                            MenuChange((long)OSA_Menu.MENU_CAL_WL_INT);
                            break;
                        //マトリクスキャル
                        case CalTypeList.AutoAlign:
                            //キャルメニュー
                            MenuChange((long)OSA_Menu.MENU_CAL_AUTOALIGN_EXEC);
                            break;
                        //Noise Floor
                        case CalTypeList.InitAutoAlign:
                            MenuChange((long)OSA_Menu.MENU_CAL_AUTOALIGN_EXEC);
                            break;
                        //ストレイライト
                        case CalTypeList.ZeroCal:
                            //ストレイライト情報
                            MenuChange((long)OSA_Menu.MENU_ZEROCAL);
                            break;
                        case CalTypeList.AutoCal:
                            MenuChange((long)OSA_Menu.MENU_ZEROCAL);
                            break;
                        case CalTypeList.RefeshweepCal:
                            MenuChange((long)OSA_Menu.MENU_ZEROCAL);
                            break;
                        //解像度キャルの時
                        case CalTypeList.Rescal:
                            //レゾリューションキャル
                            MenuChange((long)OSA_Menu.MENU_RESCAL);
                            break;
                        default:
                            //実施中
                            MenuChange((long)OSA_Menu.MENU_CAL1);
                            break;
                    }

                    // Page 2 is set on the calibration menu just loaded by MenuChange.
                    SaPlatform.CurrentMenu.CardPageNo = CardPage.PAGE_2;
                }
                //パワーモニター
                else if (param.IsPowerMonitorExec())
                {
                    SelectCardMenu(CardMenuList.Measure_Mode);
                    MenuChange((long)OSA_Menu.MENU_POWER_MONI);
                    SaPlatform.CurrentMenu.CardPageNo = CardPage.PAGE_2;
                }
                else
                {
                    SelectCardMenu(CardMenuList.Wave_nlength);
                    MenuChange((long)OSA_Menu.MENU_WAVELENGTH);
                    SaPlatform.CurrentMenu.CardPageNo = CardPage.PAGE_1;
                }
            }
            else
            {
                SelectCardMenu(CardMenuList.Config);
                // The base processing runs after the Config card is requested, and page 2 is then
                // set on whichever menu is current after it.
                base.OnCmdLocalPostProcessImpl();
                SaPlatform.CurrentMenu.CardPageNo = CardPage.PAGE_2;
            }
        }

        private void SetError(OSA_ErrorCode code)
        {
            // The error is shown by routing an ERROR view message through this view's own
            // MessageHandler, whose base call handles it; none of the cases in that method's
            // switch names ViewMsgType.ERROR.
            MessageInfo messageInfo =
                new MessageInfo(ErrorControl.GetErrorMessage(code), "");

            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.ERROR;
            msg.Obj = messageInfo;
            MessageHandler(msg);
        }

        /// <summary>
        /// 致命的なエラー発生時処理
        /// アプリケーションを再起動させる
        /// </summary>
        private void OnFatalErrorOccured()
        {
            //ダイアログ閉じる
            SaPlatform.CloseDialog();

            //実行メニューに遷移させて処理をコールさせる↓
            MenuInfo[] menuArray = GetMenuArray();
            // The wavelength menu is loaded and measurement is stopped before the modal error
            // dialog, so both happen while the user is still reading the message.
            SaPlatform.LoadMenu(menuArray[(long)OSA_Menu.MENU_WAVELENGTH]);

            //リードモードになる
            DocMsg docMsg = new DocMsg();
            docMsg.Type = DocMsgType.CTRL_STOP_MEASUREMENT;
            docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
            SaPlatform.SendToDocument(docMsg);

            //エラー表示されたらクリックされるまで待つ
            SaPlatform.SaException.MsgDlg.ShowDialog();
            // The reboot request, carrying the application's short name, is sent only after
            // ShowDialog returns, that is, after the user closes the error dialog.
            string strAppName = SaPlatform.AppInfo.ShortName;
            SaPlatform.AppSend.SendCmdReboot(strAppName);
        }

    }
}
