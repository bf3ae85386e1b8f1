/*
 * Implements the application view: it dispatches view messages to overridable hooks, builds and
 * links the menu and parameter arrays, and maps the front-panel hard keys to menus and sweep
 * commands. Every constructor stores itself in a static field, and Instance returns that object.
 * Setup needs InitializeParameter and InitializeMenu to fill the parameter and menu arrays before
 * Initialize links them. Initialize creates the digitize-disable key table that PressHardkey
 * reads. While the document reports digitizing, a listed hard key is rejected with an error. Any
 * other key is recorded as the interrupted key and triggers an interrupt request to the document.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AppLibBase;
using AppMainPlatform;
using AppDocBase;


namespace AppViewBase
{
	/** @addtogroup AppViewBaseGroup
	 *  @{
	 */
	
	/********************************************/
	/** @class AppBaseView
	 *  @brief アプリケーションベースView基底クラス
	 */
	/********************************************/
	public class AppBaseView : BaseView
	{
		/********************************/
		/**
		 *  @brief     アプリケーションView取得
		 *  @retval    アプリケーションベースViewクラス
		 */
		/********************************/
		public static AppBaseView Instance()
		{
			/// 生成されていない
			if(m_Instance == null){
				throw new Exception("Application View is not generated.");
			}
			// Returns the AppBaseView constructed most recently, because each constructor
			// overwrites the static field.
			return m_Instance;
		}
		
		/****************************/
		/** @brief    中断したキー
		 */
		/****************************/
		public KeyType KeyTypeInterrupted
		{
			/** @brief  [GET:] 中断したキー取得 
			 *  @retval 中断したキー */
			get { return m_KeyTypeInterrupted; }
			/** @brief  [SET:] 中断したキー設定 */
			set { m_KeyTypeInterrupted = value; }
		}

		/****************************/
		/** @brief    キー中断フラグ 
		 */
		/****************************/
		public bool KeyInterrupted
		{
			/** @brief  [GET:] キー中断フラグ取得
			 *  @retval キー中断フラグ */
        	get { return m_KeyInterrupted; }
			/** @brief    [SET:] キー中断フラグ設定 
        	    @param[in]  value  キー中断フラグ  */
			set { m_KeyInterrupted = value; }
		}
		
		/********************************/
		/**
		 *  @brief     コンストラクタ
		 *  @param[in] events    イベントハンドラ群
		 *  @return    アプリケーションViewクラス
		 */
		/********************************/
		public AppBaseView(EventCollection events) : base(events)
		{
			/// Instanceメソッドで参照できるようインスタンスを設定
			m_Instance = this;
		}
		
		/************************************************/
		/**
		 * @brief	    デバイスからのメッセージ処理
		 * @param[in]	msg メッセージ
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		public override bool MessageHandler(ViewMsg msg)
		{
			// The base handler runs first for every message, and its result is the default return
			// value. The switch below still runs even when the base handler returned false.
			bool ret = base.MessageHandler(msg);
			try {
	            if(msg != null) {
    	            // The raw message type is cast to AppViewMsgType. Types not listed fall to
    	            // default and leave ret as the base handler's result.
    	            switch ((AppViewMsgType)msg.SaViewMsgType)
					{
						case AppViewMsgType.AV_INIT_DISPLAY:
							OnInitDisplay(msg);
							break;

						case AppViewMsgType.AV_INIT_RESULT:
							OnInitResult(msg);
							break;

						case AppViewMsgType.AV_UPDATE_STATUS:
							OnUpdateStatus(msg);
							break;

						case AppViewMsgType.AV_UPDATE_RESULTDATA:
							OnUpdateResultData(msg);
							break;

						case AppViewMsgType.AV_LOAD_MENU:
							OnLoadMenu(msg);
							break;
						
						default:
							break;
					}
				} else {
					// A null message counts as a failure.
					ret = false;
				}
			} catch(Exception ex) {
				/// ログイベント発行
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.EXCEPTION, this.ToString(), "(MessageHandler)" + ex.Message + "(" + msg.ID.ToString() + ")");
				// An exception from a hook writes this exception log entry, and the false result
				// then writes a second entry below.
				ret = false;
			}
			// Any false result, including one from the base handler, is logged with the message
			// ID.
			if(ret == false) {
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.EXCEPTION, this.ToString(), "(MessageHandler)(" + msg.ID.ToString() + ")");
			}
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    ハードキー操作禁止ボタンリスト作成
		 * @param[in]	なし
		 * @retval	    なし
		 */
		/************************************************/
		protected virtual void InitializeHardKeyDigitizeDisableTable()
		{
			/// ハードキー操作禁止ボタンを登録
			m_HardKeyDigitizeDisable = new Hashtable();
			/// Frequency
			m_HardKeyDigitizeDisable.Add(KeyType.CENTER, null);						/// FREQUENCY
			// Each key is stored with a null value, because PressHardkey only checks whether a key
			// is present. Adding the same key twice would throw from Hashtable.Add.
			m_HardKeyDigitizeDisable.Add(KeyType.PEAKCENTER, null);								/// CF
			m_HardKeyDigitizeDisable.Add(KeyType.SPAN, null);								/// SPAN
			/// Amplitude
			m_HardKeyDigitizeDisable.Add(KeyType.REF, null);						/// AMPLITUDE
			m_HardKeyDigitizeDisable.Add(KeyType.PEAKREFLVL, null);						/// REF LEVEL
			/// Func
			m_HardKeyDigitizeDisable.Add(KeyType.PEAKSEARCH, null);								/// FUNC
			m_HardKeyDigitizeDisable.Add(KeyType.MARKERSELECT, null);							/// MARKER
			m_HardKeyDigitizeDisable.Add(KeyType.ZONEMARKER, null);						/// TRIG
			m_HardKeyDigitizeDisable.Add(KeyType.AUTOMEASURE, null);							/// MEAS
			/// Trace
			m_HardKeyDigitizeDisable.Add(KeyType.KEYTYPE_MAX, null);							/// TRACE
			/// Display
			m_HardKeyDigitizeDisable.Add(KeyType.LOG, null);							/// SCALE
			m_HardKeyDigitizeDisable.Add(KeyType.RES, null);							/// DISPLAY
			/// Sweep
			m_HardKeyDigitizeDisable.Add(KeyType.VBW, null);						/// SWEEP TIME
		}
		
		/************************************************/
		/**
		 * @brief	    パラメータ初期化
		 */
		/************************************************/
		protected override void InitializeParameter()
		{
			ParamBaseView[] aParam = GetParamArray();
			// The array is sized to PARAM_MAX and filled by BaseParamDef. Any slot it leaves empty
			// stays null, and Initialize skips null slots.
			aParam = new ParamBaseView[(long)BaseAppDefine.PARAM_MAX];
			/// パラメータ作成（ベース）
			BaseParamDef.Instance().CreateViewParameter(aParam);
			// InitializeMenu and Initialize read this array back through GetParamArray, so menus
			// built before this call would receive the old array.
			SetParamArray(aParam);
		}
		
		/************************************************/
		/**
		 * @brief	    メニュー初期化
		 */
		/************************************************/
		protected override void InitializeMenu()
		{
			/// 親クラスを呼び出し
			base.InitializeMenu();
			
			/// メニュー作成
			MenuInfo[] aMenu = new MenuInfo[(long)AppViewDefine.MENU_MAX];

			/// メニュー作成（Base）
			BaseMenuDef.Instance().CreateMenu(aMenu, SaPlatform, GetParamArray(), Events);

			// Only the slots that CreateMenu fills hold menus; the base factory fills indices 13
			// to 41. All other slots stay null, and Initialize skips them.
			SetMenuArray(aMenu);
		}

		/************************************************/
		/**
		 * @brief	    ベースメニュー上書く
		 */
		/************************************************/
		protected virtual void OverwriteBaseMenu()
		{
			// The BaseMenuDef chosen by its factory may replace entries in place. The default
			// override is empty, so the array is stored back unchanged.
			MenuInfo[] aMenu = GetMenuArray();
			BaseMenuDef.Instance().OverwriteBaseMenu(aMenu, SaPlatform, GetParamArray(), Events);
			SetMenuArray(aMenu);
		}
		
		/************************************************/
		/**
		 * @brief	    メニュー、パラメータ初期化
		 * @param[in]	なし
		 * @retval	    なし
		 */
		/************************************************/
		protected override void Initialize()
		{
			/// ベースメニュー上書く
			OverwriteBaseMenu();

			/// 親クラスを呼び出し
			base.Initialize();
			
			/// メニューを初期化
			MenuInfo[] aMenu = GetMenuArray();

			// Menus are initialized after OverwriteBaseMenu and base.Initialize, so any replaced
			// menu is the one that gets initialized. Each menu receives the whole array.
			if(aMenu != null) {
				/// 初期化完了していないものは、初期化
				for(int i = 0; i < AppViewDefine.MENU_MAX; i++) {
					if(aMenu[i] != null) {
						aMenu[i].Initialize(aMenu);
					}
				}
			}
			
			/// パラメータを初期化
			ParamBaseView[] aParam = GetParamArray();
			// MenuId either marks a parameter linked to several menus, marks one with no menu, or
			// is a menu index below MENU_MAX. After this loop the context-menu flags are reset and
			// the digitize-disable table is built, so PressHardkey needs Initialize to have run.
			for(long i = 0; i < (long)BaseAppDefine.PARAM_MAX; i++) {
				/// パラメータが生成されている
				if(aParam[i] != null) {
					/// メニューをポインタでつなげる
					if(aParam[i].MenuId == (long)BaseDefine.ID_PARAM_PARENT_MENU_MULTI) {
						// 親メニューに複数指定可能なパラメータ
						long[] aMenuId = ((ViewParamUnitConvert)aParam[i]).MenuIDArray;
						// The slots follow the order of MenuIDArray. For example, {14, 15, 99}
						// puts the frequency and amplitude menus in slots 0 and 1 and leaves slot
						// 2 null, because 99 is not below MENU_MAX. MenuIDArray may hold at most
						// Param.Max + 1 entries.
						MenuInfo[] aMenuArray = new MenuInfo[aParam[i].Param.Max + 1];
						MenuInfo[] aMenuInfo = GetMenuArray();
						for(int j = 0; j < aMenuId.Length; j++) {
							if(aMenuId[j] < AppViewDefine.MENU_MAX) {
								aMenuArray[j] = aMenuInfo[aMenuId[j]];
							}
						}
						((ViewParamUnitConvert)aParam[i]).MenuArray = aMenuArray;
					} else if((aParam[i].MenuId != (long)BaseDefine.ID_PARAM_PARENT_MENU_NONE) && (aParam[i].MenuId < AppViewDefine.MENU_MAX)) {
						/// 親メニュー
						aParam[i].paramMenu = GetMenuArray()[aParam[i].MenuId];
					}
				}
			}

			/// ContextMenuDraw用メニュー表示フラグを初期化
			SaPlatform.ContextMenuEnableDefault = new Boolean[11]{
					true,	// ハードキー：FREQ
					true,	// ハードキー：CF
					true,	// ハードキー：SPAN
					true,	// ハードキー：AMP
					true,	// ハードキー：RefLvl
					true,	// ハードキー：Measure
					true,	// ハードキー：Marker
					true,	// ハードキー：Trigger/Gate
					true,	// ハードキー：Scale
					true,	// ハードキー：Trace
					true	// ハードキー：Sweep Time
					};

			/// ハードキー操作禁止ボタンリスト作成
			InitializeHardKeyDigitizeDisableTable();
		}

		/************************************************/
		/**
		 * @brief	    ハードキー押下処理
		 * @param[in]	id キーID
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected override bool PressHardkey(KeyType id)
		{
			// ret becomes false only while the document is digitizing, and in that case the base
			// key handling is skipped.
			bool ret = true;
			/// ドキュメント取得
			AppBaseDocument doc = AppBaseDocument.Instance();

			/// デジタイズ実施中は操作上書き
			if(doc.ExecDigitize) {
				ret = false;
				// A listed key only produces the error. Any other key stops digitizing instead of
				// performing its normal action.
				if(m_HardKeyDigitizeDisable.ContainsKey(id)) {
					/// 操作インターフェイスではありません
					BaseMessageControl.SendErrorMessage(47);
				} else {
					// These values stay set until someone writes them through the public
					// properties, because nothing else in this class clears them.
					m_KeyTypeInterrupted = id;
					m_KeyInterrupted = true;

					/// デジタイズ中断
					ArrayList param = new ArrayList();
					param.Add(5L);		/// 5:中断
					/// デジタイズ指示
					DocMsg msg = new DocMsg();
					// The interrupt is sent to the document as an application control command
					// whose payload list holds the single value 5.
					msg.Type = DocMsgType.CTRL_APP_CMD;
					msg.SaDocMsgKind = DocMsgKind.CONTROL;
					msg.ID = (long)AppDefine.DocMsgId.APP_DOCMSG_ID_DIGITIZE_CONTROL;
					msg.Obj = param;
					msg.Sync = false;
					/// ドキュメントにメッセージを送る
					SaPlatform.SendToDocument(msg);
				}
			}

			// For example, pressing SPAN while digitizing gives error 47, and pressing a key not
			// in the table sends the interrupt. In both cases the menu does not change.
			if(ret) {
				ret = base.PressHardkey(id);
			}
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    シングルボタン押下処理
		 * @param[in]	なし
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected override bool OnSingleKeyDown()
		{
			// If the base handler fails, no sweep command is sent.
			bool ret = base.OnSingleKeyDown();
			if(ret) {
				ParamBaseView[] aParam = GetParamArray();
				// The block here depends on the view parameter, not on the document flag that
				// PressHardkey checks. Any nonzero value refuses the key with error 50.
				long ExecDigitize = (long)aParam[(long)BaseAppDefine.ParamId.PARAMETER_EXEC_DIGITIZE].BaseValue;
				if(ExecDigitize != 0) {
					BaseMessageControl.SendErrorMessage(50);
					/// エラー
					return false;
				}
				DocMsg msg = new DocMsg();
				msg.SaDocMsgKind = DocMsgKind.SETUP;
				msg.Type = DocMsgType.SETUP_CHG_PARAM;
				msg.ID = (long)BaseDefine.DocMsgId.APP_DOCMSG_ID_SINGLE;
				// 0L asks for a single sweep; OnRepeatKeyDown sends the same message ID with
				// 1L for continuous.
				msg.Obj = 0L;
				// The key counts as failed when the document does not return NoError.
				if(SaPlatform.SendToDocument(msg) != ReturnStatus.NoError) {
					ret = false;
				}
			}
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    コンティニューキー押下処理
		 * @param[in]	なし
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected override bool OnRepeatKeyDown()
		{
			// Works the same way as OnSingleKeyDown, with the same checks and message ID. Only the
			// payload differs.
			bool ret = base.OnRepeatKeyDown();
			if(ret) {
				ParamBaseView[] aParam = GetParamArray();
				long ExecDigitize = (long)aParam[(long)BaseAppDefine.ParamId.PARAMETER_EXEC_DIGITIZE].BaseValue;
				if(ExecDigitize != 0) {
					BaseMessageControl.SendErrorMessage(50);
					/// エラー
					return false;
				}
				DocMsg msg = new DocMsg();
				msg.SaDocMsgKind = DocMsgKind.SETUP;
				msg.Type = DocMsgType.SETUP_CHG_PARAM;
				msg.ID = (long)BaseDefine.DocMsgId.APP_DOCMSG_ID_SINGLE;
				msg.Obj = 1L;
				if(SaPlatform.SendToDocument(msg) != ReturnStatus.NoError) {
					ret = false;
				}
			}
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    周波数キー押下処理
		 * @param		なし
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected override bool OnCenterKeyDown()
		{
			// The base result is returned unchanged, and the menu switch below runs even if the
			// base handler failed.
			bool ret = base.OnCenterKeyDown();
			/// メニューを取得
			MenuInfo[] aMenu = GetMenuArray();
			/// メニューの取得
			MenuInfo Menu = aMenu[(long)BaseMenuID.MENU_FREQUENCY];
			SaPlatform.MenuButtonVisible(true);
			// Setting the back menu to the top menu means backing out returns to the top, whatever
			// menu was showing when the key was pressed.
			Menu.BackMenu = aMenu[(long)BaseMenuID.MENU_TOP];
			/// ハードキー操作によりメニューが切り替わったことを記憶 
			SaPlatform.BackupMenu();
			// The menu is loaded even while digitizing; only the dialog below is skipped in that
			// case.
			SaPlatform.LoadMenu(Menu);
			ParamBaseView[] aParam = GetParamArray();
			long ExecDigitize = (long)aParam[(long)BaseAppDefine.ParamId.PARAMETER_EXEC_DIGITIZE].BaseValue;
			if(ExecDigitize == 0) {
				/// ハードキー押下時のTabボタンは1個目アクティブ固定
				GetParamArray();
				Platform platform = SaPlatform;
				int ButtonIndex = 0;	// ボタン番号
				// Button 0 of the current menu supplies the parameter for the numeric entry
				// dialog. A button without a parameter opens no dialog.
				ButtonInfo button_info = platform.CurrentMenu.GetButton(ButtonIndex);
				ParamBaseView param = button_info.ButtonParameter;
				if(param != null) {
	                SaBaseDialog numDialogEntry = new AppMainPlatform.DialogGUI.numDialogEntry(this.Events, platform, param, button_info.Menu);
					/// ダイアログを閉じる
					platform.CloseDialog();
					/// ダイアログ表示
					platform.OpenDialogOnButton((Form)numDialogEntry, FKeyID.F1);
				}
			}
			return ret;
		}

		/****************************************************/
		/** @brief  振幅キー押下
		 *  @return 成否
		*****************************************************/
		protected override bool OnRefKeyDown()
		{
			// Follows the same steps as OnCenterKeyDown, but uses the amplitude menu.
			bool ret = base.OnRefKeyDown();
			/// メニューを取得
			MenuInfo[] aMenu = GetMenuArray();
			/// メニューの取得
			MenuInfo Menu = aMenu[(long)BaseMenuID.MENU_AMPLITUDE];
			SaPlatform.MenuButtonVisible(true);
			Menu.BackMenu = aMenu[(long)BaseMenuID.MENU_TOP];
			/// ハードキー操作によりメニューが切り替わったことを記憶 
			SaPlatform.BackupMenu();
			SaPlatform.LoadMenu(Menu);
			ParamBaseView[] aParam = GetParamArray();
			long ExecDigitize = (long)aParam[(long)BaseAppDefine.ParamId.PARAMETER_EXEC_DIGITIZE].BaseValue;
			if(ExecDigitize == 0) {
				/// ハードキー押下時のTabボタンは1個目アクティブ固定
				Platform platform = SaPlatform;
				int ButtonIndex = 0;	// ボタン番号
				ButtonInfo button_info = platform.CurrentMenu.GetButton(ButtonIndex);
				ParamBaseView param = button_info.ButtonParameter;
				if(param != null) {
	                SaBaseDialog numDialogEntry = new AppMainPlatform.DialogGUI.numDialogEntry(this.Events, platform, param, button_info.Menu);
					/// ダイアログを閉じる
					platform.CloseDialog();
					/// ダイアログ表示
					platform.OpenDialogOnButton((Form)numDialogEntry, FKeyID.F1);
				}
			}
			return ret;
		}

		/********************************************/
		/** @brief  トリガ / ゲートメニュー
		 *  @return 成否
		 *********************************************/
		protected virtual bool OnTriggerGateKeyDown()
		{
			// Unlike the frequency and amplitude keys, this key checks the digitize parameter
			// first and refuses the whole key press when it is nonzero.
			bool ret = true;
			ParamBaseView[] aParam = GetParamArray();
			long ExecDigitize = (long)aParam[(long)BaseAppDefine.ParamId.PARAMETER_EXEC_DIGITIZE].BaseValue;
			if(ExecDigitize != 0) {
				BaseMessageControl.SendErrorMessage(50);
				/// エラー
				return false;
			}
			MenuInfo[] aMenu = GetMenuArray();
			MenuInfo menu = aMenu[(long)BaseMenuID.MENU_TRIGGER];
			// If the trigger menu is already showing, pressing the key again does nothing, so
			// BackupMenu is not called a second time.
			if(SaPlatform.CurrentMenu != menu) {
				SaPlatform.MenuButtonVisible(true);
				menu.BackMenu = aMenu[(long)BaseMenuID.MENU_TOP];
				/// ハードキー操作によりメニューが切り替わったことを記憶 
				SaPlatform.BackupMenu();
				SaPlatform.LoadMenu(menu);
			}
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    マーカキー押下処理
		 * @param[in]	なし
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected override bool OnMarkerSelectKeyDown()
		{
			// This key has no digitize check. It reloads the marker menu even when that menu is
			// already current.
			bool ret = base.OnMarkerSelectKeyDown();
			MenuInfo[] aMenu = GetMenuArray();
			/// マーカメニューを取得
			MenuInfo markMenu = aMenu[(long)BaseMenuID.MENU_MARKER];
			markMenu.BackMenu = aMenu[(long)BaseMenuID.MENU_TOP];
			/// ハードキー操作によりメニューが切り替わったことを記憶 
			SaPlatform.BackupMenu();
			SaPlatform.LoadMenu(markMenu);
			// BeforeLoadMenu is called after LoadMenu.
			markMenu.BeforeLoadMenu();
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    トレースキー押下処理
		 * @param[in]	なし
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected virtual bool OnTraceKeyDown()
		{
			// The trace key opens the modulation analysis menu, not the MENU_TRACE entry.
			bool ret = true;
			/// メニューを取得
			MenuInfo[] aMenu = GetMenuArray();
			/// 変調解析メニューを取得
			MenuInfo traceMenu = aMenu[(long)BaseMenuID.MENU_MOD_ANALYS];
			/// 変調解析メニューが表示されていない
			if(SaPlatform.CurrentMenu != traceMenu) {
				SaPlatform.MenuButtonVisible(true);
				traceMenu.BackMenu = aMenu[(long)BaseMenuID.MENU_MEASURE];
				// Backing out goes to the measure menu and then to the top menu. This line also
				// sets the measure menu's own back menu.
				traceMenu.BackMenu.BackMenu = aMenu[(long)BaseMenuID.MENU_TOP];
				/// ハードキー操作によりメニューが切り替わったことを記憶 
				SaPlatform.BackupMenu();
				SaPlatform.LoadMenu(traceMenu);
			}
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    メジャキー押下処理
		 * @param[in]	なし
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected virtual bool OnMeasureKeyDown()
		{
			bool ret = true;
			/// メニューを取得
			MenuInfo[] aMenu = GetMenuArray();
			/// メジャメニューを取得
			MenuInfo measMenu = aMenu[(long)BaseMenuID.MENU_MEASURE];
			/// 「測定モード」メニューが表示されていない
			if(SaPlatform.CurrentMenu != measMenu) {
				SaPlatform.MenuButtonVisible(true);
				// A second press while the measure menu is showing does not reload it.
				measMenu.BackMenu = aMenu[(long)BaseMenuID.MENU_TOP];
				/// ハードキー操作によりメニューが切り替わったことを記憶 
				SaPlatform.BackupMenu();
				SaPlatform.LoadMenu(measMenu);
			}
			return ret;
		}

		/************************************************/
		/**
		 * @brief	    S/Wキー押下処理
		 * @param[in]	なし
		 * @retval	    TRUE 成功 FALSE 失敗
		 */
		/************************************************/
		protected virtual bool OnTimeSweepKeyDown()
		{
			// This method does nothing and always succeeds unless a subclass overrides it.
			bool ret = true;
			return ret;
		}
		

		/********************************************/
		/** @brief      メッセージ処理（初期画面設定要求）
		 *  @param[in]	msg メッセージ
		 *  @return	    なし
		 *********************************************/
		protected virtual void OnInitDisplay(ViewMsg msg)
		{
			/***************/
			/* オーバーライド用 */
			/***************/
		}

		/********************************************/
		/** @brief  メッセージ処理（初期測定結果設定）
		 *  @param[in]	msg メッセージ
		 *  @return		なし
		*********************************************/
		protected virtual void OnInitResult(ViewMsg msg)
		{
			/***************/
			/* オーバーライド用 */
			/***************/
		}

		/********************************************/
		/** @brief  メッセージ処理（状態更新）
		 *  @param[in]	msg メッセージ
		 *  @return		なし
		*********************************************/
		protected virtual void OnUpdateStatus(ViewMsg msg)
		{
			/***************/
			/* オーバーライド用 */
			/***************/
		}
		
		/********************************************/
		/** @brief  メッセージ処理（測定結果更新）
		 *  @param[in]	msg メッセージ
		 *  @return		なし
		*********************************************/
		protected virtual void OnUpdateResultData(ViewMsg msg)
		{
			/***************/
			/* オーバーライド用 */
			/***************/
		}
		
		/********************************************/
		/** @brief  メッセージ処理（メニュー表示要求）
		 *  @param[in]	msg メッセージ
		 *  @return		なし
		*********************************************/
		protected virtual void OnLoadMenu(ViewMsg msg)
		{
			// A local-state view ignores this message. In remote state it builds the same menu and
			// back-menu chain as OnTraceKeyDown.
			if(SaPlatform.RemoteLocalStatus == RemoteLocalType.Remote) {
				/// リモート状態では、変調解析メニューを表示する。
				long id = (long)BaseMenuID.MENU_MOD_ANALYS;
				MenuInfo[] aMenu = GetMenuArray();
				MenuInfo Menu = aMenu[id];
				SaPlatform.MenuButtonVisible(true);
				Menu.BackMenu = aMenu[(long)BaseMenuID.MENU_MEASURE];
				Menu.BackMenu.BackMenu = aMenu[(long)BaseMenuID.MENU_TOP];
				/// ハードキー操作によりメニューが切り替わったことを記憶 
				SaPlatform.BackupMenu();
				SaPlatform.LoadMenu(Menu);
			}
		}
		
		/****************************/
		/** @brief ハードキー操作禁止ボタンリスト */
		protected Hashtable m_HardKeyDigitizeDisable;
		/** @brief 中断したキー */
		protected KeyType m_KeyTypeInterrupted;
		/** @brief キー中断フラグ */
		protected bool m_KeyInterrupted = false;
		/// <summary>
		/// Every constructor overwrites this field, and Instance reads it.
		/// </summary>
		private static AppBaseView m_Instance = null;
	}
	
	/** @} */ /// @addtogroup AppViewBaseGroup

}
