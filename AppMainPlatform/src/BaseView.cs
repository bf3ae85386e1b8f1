/*
 * Supplies the base View-side class that holds a parameter array, a menu array, an event
 * collection and the platform, and routes messages from the control side to them. The constructor
 * taking events calls the overridable InitializeParameter, which must provide the parameters
 * through SetParamArray; it then fills slots 0 to 11 and hooks the title notifications.
 * SetPlatform later calls InitializeMenu, fills menu slots 0 to 11 and ends with Initialize.
 * Messages come in through MessageInfterface, which posts them to the platform's thread, and
 * MessageHandler dispatches them by type to parameter updates, hard keys, dialogs and input
 * events. Subclasses override the virtual key and event handlers, which return true in this base.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using AppMgrInterface;

namespace AppMainPlatform
{
	/// <summary>
	/// View側の基底クラス。MViewと継承する。
	/// </summary>
	public class BaseView
	{
		//**メンバ変数**
		private Platform				m_Platform;			// プラットフォーム呼出し用
		/// <summary>
		/// Filled from LogWrapperPlatform.Instance() each time SetParamArray runs.
		/// </summary>
		private LogWrapperPlatform		m_logWrapper;		// ログ用Wrapper
		/// <summary>
		/// Allocated by a subclass through SetParamArray, normally inside InitializeParameter; the
		/// constructor taking events writes slots 0 to 11, so the array must hold at least 12
		/// entries.
		/// </summary>
		private ParamBaseView[]			m_ParamArray;		// パラメータ配列
		/// <summary>
		/// Supplied by a subclass through SetMenuArray inside InitializeMenu; SetPlatform writes
		/// slots 0 to 11, so at least 12 entries are needed.
		/// </summary>
		private MenuInfo[]				m_MenuArray;		// メニュー配列
		/// <summary>
		/// Set only by the constructor taking an EventCollection; it stays null after the
		/// parameterless constructor and is passed on to several menus and notice dialogs.
		/// </summary>
		private EventCollection			m_Events;			// Event用
		
		/// <summary>
		/// プラットフォームメニュー共通化対応
		/// </summary>
        public Platform SaPlatform
        {
            set { m_Platform = value; }
            get { return m_Platform; }
        }
		
		/// <summary>
		/// パラメータ配列のゲッター
		/// </summary>
		/// <returns></returns>
		public ParamBaseView[] GetParamArray()
		{
			return m_ParamArray;
		}
		
		/// <summary>
		/// パラメータ配列のセッター
		/// </summary>
		/// <param name="array"></param>
		public void SetParamArray(ParamBaseView[] array)
		{
            m_ParamArray = array;
			//ロガーwrapperの取得
			m_logWrapper = LogWrapperPlatform.Instance();
		}
		
		/// <summary>
		/// メニュー配置配列のゲッター
		/// </summary>
		/// <returns></returns>
		public MenuInfo[] GetMenuArray()
		{
			return m_MenuArray;
		}
		
		/// <summary>
		/// メニュー配置配列のセッター
		/// </summary>
		/// <returns></returns>
		public void SetMenuArray(MenuInfo[] array)
		{
			m_MenuArray = array;
		}

		/// <summary>
		/// ユーザ定義用のイベントを参照するためのプロパティ
		/// </summary>
		public EventCollection Events
		{
			get { return m_Events; }
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseView()
		{
			// no code
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public BaseView(EventCollection events)
		{
			// InitializeParameter is virtual and runs here before the subclass constructor body,
			// so an override can rely only on subclass state set by field initializers.
			m_Events = events;
			InitializeParameter();

			// 標準共通で使用するパラメータを規定します。
			m_ParamArray[ 0] = new ViewParamString(				 0,		0);
			m_ParamArray[ 1] = new ViewParamList(				 1,		0,	1);
			m_ParamArray[ 2] = new ViewParamString(				 2,		0);
			m_ParamArray[ 3] = new ViewParamList(				 3,		0,	1);
			m_ParamArray[ 4] = new ViewParamString(				 4,		0);
			m_ParamArray[ 5] = new ViewParamList(				 5,		2,	1);
			m_ParamArray[ 6] = new ViewParamString(				 6,		0);
			m_ParamArray[ 7] = new ViewParamString(				 7,		0);
			m_ParamArray[ 8] = new ViewParamList(				 8,		0,	1);
			m_ParamArray[ 9] = new ViewParamList(				 9,		0,	1);
			m_ParamArray[10] = new ViewParamEntryPresel(		 10,	11, 1L, PrefixDef.FLOATING, 4, 10, 1, 10);
			m_ParamArray[11] = new ViewParamNum(				 11);
			
			// パラメータに紐つけ通知デリゲータを登録します。
			m_ParamArray[0].AddAfterNotification(				 new AfterFuncDelegate(OnChangeTitleEntry));
			m_ParamArray[1].AddAfterNotification(				 new AfterFuncDelegate(OnChangeTitleSwitch));
		}

		/// <summary>
		/// プラットフォーム設定
		/// </summary>
		/// <param name="platform"></param>
		public virtual bool SetPlatform(Platform platform)
		{
			bool ret = true;
			// The platform is stored before InitializeMenu so that overrides can already read
			// SaPlatform.
			m_Platform = platform;

			// The override must have set, through SetMenuArray, an array of at least 12 entries,
			// because slots 0 to 11 are written next.
			InitializeMenu();

			// 標準共通で使用するメニューを格納します。
			m_MenuArray[0]							 = new MenuClose(			platform, m_ParamArray);
			m_MenuArray[1]							 = new MenuClearRemote(		platform, m_ParamArray);
			m_MenuArray[2]							 = new MenuSet(				platform, m_ParamArray);
			m_MenuArray[3]							 = new MenuEnd(				platform, m_ParamArray);
			m_MenuArray[4]							 = new MenuInitialize(		platform, m_ParamArray, m_Events);
			m_MenuArray[5]							 = new MenuSave1(			platform, m_ParamArray, m_Events);
			m_MenuArray[6]							 = new MenuSave2(			platform, m_ParamArray);
			m_MenuArray[7]							 = new MenuRecall1(			platform, m_ParamArray, m_Events);
			m_MenuArray[8]							 = new MenuRecall2(			platform, m_ParamArray, m_Events);
			m_MenuArray[9]							 = new MenuCal(				platform, m_ParamArray, m_Events);
			m_MenuArray[10]							 = new MenuPreselector(		platform, m_ParamArray, m_Events);
			// Slots 4, 5 and 7 are the ones later opened by the Preset, Save and Recall keys
			// through LoadPlatformMenu.
			m_MenuArray[11]							 = new MenuUnitCustom(		platform, m_ParamArray, "Frequency Units", "MHz");

			// Initialize runs last, once both the parameters and the menus exist.
			Initialize();

			// The base always returns true; overrides can report failure.
			return ret;
		}
		
		/// <summary>
		/// アプリケーション固有のパラメータ設定を行います
		/// </summary>
		protected virtual void InitializeParameter()
		{
			//処理はベースにはなし
		}
		
		/// <summary>
		/// アプリケーション固有のメニュー設定を行います
		/// </summary>
		protected virtual void InitializeMenu()
		{
			//処理はベースにはなし
		}

		/// <summary>
		/// アプリケーションアクティブ時にパラメータ整合性チェックと計算を行います
		/// </summary>
		protected virtual void Initialize()
		{

		}
		
		/// <summary>
		/// アクティブ時
		/// </summary>
		/// <returns></returns>
		public virtual bool Attach()
		{
			// Without a platform, Attach does nothing and still returns true.
			if (SaPlatform!=null)
			{
				SaPlatform.Activate();
			}
            return true;
		}
		
		/// <summary>
		/// 非アクティブ時
		/// </summary>
		/// <returns></returns>
		public virtual bool Remove()
		{
			return true;
		}

		/// <summary>
		/// オブジェクトを破棄します。
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{

		}
		
		// MessageInterface()で呼び出す場合は実際のMessageHandlerで処理する場合にはデリゲータ登録が必要
		private delegate bool ViewMessageHandler(ViewMsg msg);

		/// <summary>
		/// MessageHanlderをDelegate経由で呼び出し順立を整える
		/// </summary>
		/// <param name="msg">伝達メッセージ</param>
		/// <returns>成否</returns>
		public virtual bool MessageInfterface(ViewMsg msg)
		{
			bool ret = false;
			try
			{
				// SaPlatform is used like a Windows Forms control: once its handle exists, the
				// handler is posted with BeginInvoke to run later on the thread that owns it, and
				// true means only that it was queued, not what the handler returned. Before the
				// handle exists, the handler runs directly on the caller's thread.
				if (SaPlatform.IsHandleCreated)
				{
					object[] o = {msg};

					ViewMessageHandler hndl = new ViewMessageHandler(this.MessageHandler);
					SaPlatform.BeginInvoke(hndl, o);
					ret = true;
				}
				else
				{
					ret = MessageHandler(msg);
				}
			}
			catch (Exception e)
			{
				// Failures are logged and reported as false.
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, ToString(), "(MessageInfterface)"+e.Message);
			}
		
			return ret;
		}

		/// <summary>
		/// コントロール側から受けたメッセージの処理を行います。
		/// </summary>
		/// <param name="msg">メッセージ</param>
		public virtual bool MessageHandler(ViewMsg msg)
		{
			bool ret = true;

			try
			{
				//----------------------------
				// 各専有メッセージ呼出し
				//----------------------------
				if (msg != null)
				{
					switch(msg.SaViewMsgType)
					{
						// システムメッセージ
						case ViewMsgType.SYSTEM:
							// DOC_REQVAL carries the whole Doc parameter array; the entry's
							// current parameter is cleared before all values are replaced.
							if (msg.ID == (long)ViewMsgID.DOC_REQVAL)
							{
								SaPlatform.SaEntryInfo.SetCurrentParameter(null);
								ret = SetParamAll((ParamBaseDoc[]) msg.Obj);
							}
							else if (msg.ID == (long)ViewMsgID.VIEW_PARAMLIST)
							{
								// The SortedList's values are ViewMsg setup messages, applied as
								// one batch.
								ret = SetParamList((SortedList) msg.Obj);
							}
							else if (msg.ID == (long)ViewMsgID.CLOSE_DIALOG)
							{
								// Closes the dialog and returns to the platform's top menu.
								m_Platform.CloseDialog();
								m_Platform.LoadMenu(m_Platform.TopMenu);
                            }
                            else if (msg.ID == (long)ViewMsgID.VIEW_TITLE_RETURN)
                            {
                                // Re-sends the message as VIEW_TITLE_RETURN_1 through SendToView,
                                // so EnableSendWndStat is switched on only when that second
                                // message comes back through this handler, not on the first one.
                                ViewMsg vmsg = new ViewMsg();
                                vmsg.SaViewMsgType = ViewMsgType.SYSTEM;
                                vmsg.ID = (long)ViewMsgID.VIEW_TITLE_RETURN_1;
                                SaPlatform.SendToView(vmsg);
                            }
                            else if (msg.ID == (long)ViewMsgID.VIEW_TITLE_RETURN_1)
                            {
                                SaPlatform.SaWndStatMgr.EnableSendWndStat = true;
                            }
							break;
							
						//セットアップ
						case ViewMsgType.SETUP:
							// For SETUP, msg.ID is the parameter index and SetupTargetProperty
							// picks which property receives msg.Obj.
							ret = SetParamValue(msg.ID, msg.SetupTargetProperty, msg.Obj);
							break;
						
						//ハードキー
						case ViewMsgType.HARDKEY:
							// msg.ID is narrowed to int before the enum cast, so the key code has
							// to fit in an int.
							ret = PressHardkey((KeyType)(int)msg.ID);
							break;
						
						//エラー
						case ViewMsgType.ERROR:
							// ERROR and WARNING share SetErrorMessage; the flag tells the platform
							// which kind to record and show.
							SetErrorMessage(msg.Obj, true);
							break;

						//ウォーニング
						case ViewMsgType.WARNING:
							SetErrorMessage(msg.Obj, false);
							break;
							
						//確認メッセージ
						case ViewMsgType.CONFIRM:
							SetConfirmMessage(msg.Obj);
							break;
							
						//実行中メッセージ
						case ViewMsgType.DOING_MESSAGE:
							SetDoingMessage(msg.Obj);
							break;
					
						//指定時間実行中メッセージ
						case ViewMsgType.DOING_MESSAGE_TIME:
							SetDoingMessageTime(msg.Obj);
							break;
					
						//直近エラー表示
						case ViewMsgType.POP_LASTERROR:
							SaPlatform.DisplayLastMessage();
							break;
					
						//イベント用
						case ViewMsgType.MESSAGE:
							ret = SetEvents(msg.ID, msg.Obj);
							break;
					
						case ViewMsgType.BEEP:
							ret = OnBeep(msg);
							break;
							
						// VIEWSYNC signals the platform's remote view event; see OnViewSync.
						case ViewMsgType.VIEWSYNC:
							ret = OnViewSync(msg);
							break;
							
						default:
							break;
					}
				}
				else
				{
					// A null message returns false without touching the platform.
					ret = false;
				}
			}
			catch (Exception e)
			{
				ret = false;
				// Any exception thrown by a sub-handler ends up here, is logged under this view's
				// ToString name, and gives false.
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, ToString(), "(MessageHandler)"+e.Message);
			}
			return ret;
		}

		/// <summary>
		/// DocからのValue等のプロパティ値の格納を行います。
		/// </summary>
		/// <param name="ID">格納するパラメータID</param>
		/// <param name="target">格納するパラメータターゲット</param>
		/// <param name="obj">パラメータ対象の値</param>
		/// <returns>成否</returns>
		protected bool SetParamValue(long ID, TargetProperty target, object obj)
		{
			bool ret = true;
			int length = 0;
			// With no array, length stays 0 and every ID is out of range.
			if (m_ParamArray != null) length = m_ParamArray.Length;
			// IDs outside 0..Length-1 skip the switch entirely, and the method still returns true;
			// for example, ID 12 against a 12-slot array changes nothing.
			if (0 <= ID && ID < length)
			{
				try
				{
					// Each target casts the slot to the subclass that owns the property and
					// unboxes obj to an exact type. For example, MIN needs a ViewParamNum slot and
					// a boxed long; a boxed int there throws InvalidCastException.
					switch(target)
					{
						case TargetProperty.VALUE:
							m_ParamArray[ID].BaseValue = obj;
							break;
						case TargetProperty.DEFAULT:
							m_ParamArray[ID].BaseDefault = obj;
							break;
						case TargetProperty.MIN:
							((ViewParamNum)m_ParamArray[ID]).Min = (long)obj;
							break;
						case TargetProperty.MAX:
							((ViewParamNum)m_ParamArray[ID]).Max = (long)obj;
							break;
						case TargetProperty.TITLE:
							m_ParamArray[ID].strTitle = (string)obj;
							break;
						case TargetProperty.LIST:
							((ViewParamList)m_ParamArray[ID]).SetList((string[])obj);
							break;
						case TargetProperty.LIST_ID:
							((ViewParamListUnique)m_ParamArray[ID]).SetUniqueIdList((long[])obj);
							break;
						case TargetProperty.LIST_ITEM_ENABLE:
							((ViewParamListUnique)m_ParamArray[ID]).SetListItemEnable((bool[])obj);
							break;
						case TargetProperty.ENABLED:
							m_ParamArray[ID].Enabled = (bool)obj;
							break;
						case TargetProperty.UNIT:
							((ViewParamNum)m_ParamArray[ID]).Unit = (String)obj;
							break;
						case TargetProperty.RESOLUTION:
							((ViewParamNum)m_ParamArray[ID]).Resolution = (long)obj;
							break;
						case TargetProperty.PREFIX:
							((ViewParamDouble)m_ParamArray[ID]).paramPrefix = (PrefixDef)(int)obj;
							break;
						case TargetProperty.DIGIT:
							((ViewParamDouble)m_ParamArray[ID]).Digit = (int)obj;
							break;
						case TargetProperty.DISNABLESTRING:
							((ViewParamString)m_ParamArray[ID]).DisableLetters =  (string)obj;
							break;
						case TargetProperty.SAMESET:
							m_ParamArray[ID].SameSet = (bool)obj;
							break;
						case TargetProperty.ENCODERSTEP:
							((ViewParamNum)m_ParamArray[ID]).EncoderStep = (long)obj;
							break;
						case TargetProperty.UPDOWNSTEP:
							((ViewParamNum)m_ParamArray[ID]).UpDownStep = (long)obj;
							break;
						case TargetProperty.LEFTRIGHTSTEP:
							((ViewParamEntry)m_ParamArray[ID]).LeftRightStep = (long)obj;
							break;
						//分解能
						case TargetProperty.DOUBLEENCODERSTEP:
							((ViewParamThresholdLin)m_ParamArray[ID]).dEncStep = (double)obj;
							break;
						case TargetProperty.DOUBLEUPDOWNSTEP:
							((ViewParamThresholdLin)m_ParamArray[ID]).dUpDownStep = (double)obj;
							break;
						case TargetProperty.DOUBLELEFTRIGHTSTEP:
							((ViewParamThresholdLin)m_ParamArray[ID]).dLeftRightStep = (double)obj;
							break;
						//変換テーブル
						case TargetProperty.ARRAY:
							((ViewParamUnitConvert)m_ParamArray[ID]).SetArray((UnitArray)obj);
							break;
						// An unknown target is the only path in the switch that returns false.
						default:
							ret = false;
							break;
					}
				}
				catch(Exception e)
				{
					// PcSim.txtがある時のみ表示
					if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + @"\PcSim.txt"))
					{
						// A thrown cast is caught here. The ID, target and stack trace appear in a
						// message box only when PcSim.txt exists next to the executable; otherwise
						// nothing is shown and ret keeps its earlier value.
						MessageBox.Show("ID = " + ID.ToString() + "\n" +
							"TARGET = " + target.ToString() + "\n" + e.StackTrace);
					}
				}
			}
			
			return ret;
		}

		/// <summary>
		/// DocからのValue格納を行います。
		/// </summary>
		/// <param name="array">Docのパラメータ配列</param>
		/// <returns>成否</returns>
		protected bool SetParamAll(ParamBaseDoc[] array)
		{
			// Returns false only when either array is null.
			if (array == null || m_ParamArray == null) return false;
			// The loop bound comes from the View array, and array[i] is read at the same index, so
			// Doc and View parameters are matched by position.
			int length = m_ParamArray.Length;

			for (int i = 0; i < length; i++)
			{
				if (m_ParamArray[i] != null && array[i] != null)
				{
					// プロパティ設定中に値が更新されてしまうため、プロパティ設定完了するまでは値更新を禁止する
					m_ParamArray[i].EnableUpdateDisplayValue = false;

					// リスト系のみプロパティコピー関数をコールします
					switch (m_ParamArray[i].ParameterType)
					{
						// Dispatch is on ParameterType: lists go through the overridable
						// UpdateListParamProperty, and types not listed here get no property copy
						// but still receive their value in the second pass.
						case ParamType.TypeList:
							UpdateListParamProperty(m_ParamArray[i], array[i]);
							break;
						case ParamType.TypeString:
							((ViewParamString)m_ParamArray[i]).CopyPropertyFromDoc(array[i]);
							break;
						case ParamType.TypeDecimal:
						case ParamType.TypeDouble:
						case ParamType.TypeHexadecimal:
						case ParamType.TypeOctal:
						case ParamType.TypeBinary:						
							((ViewParamNum)m_ParamArray[i]).CopyPropertyFromDoc(array[i]);
							break;
					}
					// プロパティ設定完了なので、値更新を許可
					m_ParamArray[i].EnableUpdateDisplayValue = true;
				}
			}

			// The second pass assigns values only after every property is in place, so each value
			// is applied against the new properties rather than the old ones.
			for (int i = 0; i < length; i++)
			{
				// プロパティ設定を反映し終わったので、値をセットする
				if (m_ParamArray[i] != null && array[i] != null)
				{
					m_ParamArray[i].BaseValue = array[i].BaseValue;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// DocからのValue・Min・Max等のプロパティ値の格納を行います。
		/// </summary>
		/// <param name="paramList">格納パラメータ一覧</param>
		/// <returns>成否</returns>
		private bool SetParamList(SortedList paramList)
		{
			bool ret = true;
			// Iteration follows the SortedList key order, and the same order is used again in the
			// second pass.
			IDictionaryEnumerator enumuranator =  paramList.GetEnumerator();

			// まずは指定されたプロパティの値を、指定された値に設定します。
			// しかし、クエリ型の場合、プロパティを更新すると自動的に値も変更されてしまいます。
			// そのため、値が先に更新されないよう、値更新を禁止して、プロパティを設定します
			while (enumuranator.MoveNext())
			{
				ViewMsg msg = (ViewMsg)enumuranator.Value;
				ParamBaseView baseView = m_ParamArray[msg.ID];
				baseView.EnableUpdateDisplayValue = false;
				baseView.EnableDelegate = false;
				// A single failed write makes the whole batch return false, but the later entries
				// are still applied.
				if (!SetParamValue(msg.ID, msg.SetupTargetProperty, msg.Obj)) ret = false;
				baseView.EnableUpdateDisplayValue = true;
				baseView.EnableDelegate = true;
			}

			// 数値部・ボタン部の表示を更新し、after通知デリゲートを起動します
			long lastID = -1;
			// Reset restarts the same enumerator, so the second pass sees exactly the same
			// entries.
			enumuranator.Reset();
			while (enumuranator.MoveNext())
			{
				ViewMsg msg = (ViewMsg)enumuranator.Value;
				// Consecutive messages for one ID refresh the display and button once. For
				// example, IDs 3, 3, 5 refresh slot 3 once and slot 5 once; a repeat that is not
				// adjacent refreshes again.
				if (lastID != msg.ID)
				{
					ParamBaseView baseView = m_ParamArray[msg.ID];
					lastID = msg.ID;
					baseView.UpdateDisplayValue();
					baseView.UpdateButton();
				}

				// 通知デリゲータ呼出し
				if (msg.SetupTargetProperty == TargetProperty.VALUE || 
					((msg.Obj is UnitArray) && ((UnitArray)msg.Obj).ParamProperty == TargetProperty.VALUE))
				{
					// After-delegates fire for each VALUE message, including a UnitArray whose
					// ParamProperty is VALUE, so two VALUE messages for one ID fire them twice.
					m_ParamArray[msg.ID].DoAfterDelegates();
				}
			}
			
			return ret;
		}

		/// <summary>
		/// リストパラメータのプロパティ値の格納を行います。
		/// </summary>
		/// <param name="ViewParam">コントロール側でインスタンス生成されているViewパラメータ</param>
		/// <param name="DocParam">アプリ側で設定されているDocパラメータ</param>
		protected virtual void UpdateListParamProperty(ParamBaseView ViewParam, ParamBaseDoc DocParam)
		{
			// Dispatch uses the exact runtime type name, so a subclass of these types has a
			// different name, falls to default and gets nothing copied.
			string targetViewParamTypeStr = ViewParam.GetType().Name;

			switch (targetViewParamTypeStr)
			{
				// List系
				case ("ViewParamList"):
					((ViewParamList)ViewParam).CopyPropertyFromDoc(DocParam);
					break;
				//Entry系
				case ("ViewParamEntryNumList"):
					((ViewParamEntryNumList)ViewParam).CopyPropertyFromDoc(DocParam);
					break;
				// ViewParamEntryNumListValue is handled through the ViewParamEntryNumList cast, so
				// it has to be assignable to that type.
				case ("ViewParamEntryNumListValue"):
					((ViewParamEntryNumList)ViewParam).CopyPropertyFromDoc(DocParam);
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// イベント受信
		/// </summary>
		/// <param name="Id"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		protected virtual bool SetEvents(long Id, object obj)
		{
			bool ret = true;

			// Each sub-ID expects a specific boxed type in obj: an int for KEYDOWN and
			// DIALOGCLOSEKEYDOWN, a long for WHEEL, and a KeyEventArgs for KEYUP. Unboxing any
			// other type throws, and MessageHandler catches it.
			if (obj != null)
			{
				switch (Id)
				{
					case (long)ScpiEventSubId.KEYDOWN:
					{
						Keys key = (Keys)(int)obj;
						ret = KeyEventHandler(key);
					}
						break;
					case (long)ScpiEventSubId.KEYUP:
					{
						KeyEventArgs e = (KeyEventArgs)obj;
					}
						break;
					case (long)ScpiEventSubId.WHEEL:
					{
						long delta = (long)obj;
						ret = WheelEventHandler(delta);
					}
						break;
					case (long)ScpiEventSubId.DIALOGCLOSEKEYDOWN:
					{
						Keys key = (Keys)(int)obj;
						ret = CloseKeyEventHandler(key);
					}
						break;
	
					default:
						break;
				}
			}
			else
			{
				ret = false;	// objが存在しないのでエラー
			}

			return ret;
		}
		
		/// <summary>
		/// サブクラス側ではこちらを継承
		/// </summary>
		/// <param name="keys">キー成分</param>
		/// <returns>まだ判定の必要があるならfalseを返却する</returns>
		protected virtual bool KeyEventHandler(Keys key)
		{
			// The base returns true; the doc comment describes false as meaning further handling
			// is still needed.
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// ダイアログ共有キー
		/// </summary>
		/// <returns></returns>
		private bool CloseKeyEventHandler(Keys key)
		{
			// An open dialog takes the key first; only when there is none does an active entry
			// receive it.
			if (m_Platform.CurrentDialog != null)
			{
				((SaBaseDialog)m_Platform.CurrentDialog).KeyEvents(key);
			}
			else if (m_Platform.SaEntryInfo.Active == true)
			{
				((PlatformEntry)m_Platform.SaEntryInfo).KeyEvent(key, 0);
			}

			// Returns true whether or not anything took the key.
			return true;
		}
		
		/// <summary>
		/// サブクラス側ではこちらを継承
		/// </summary>
		/// <param name="delta"></param>
		/// <returns></returns>
		protected virtual bool WheelEventHandler(long delta)
		{
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// エラーメッセージの表示を行います
		/// </summary>
		/// <param name="Obj">表示するエラーメッセージ</param>
		/// <param name="bError"></param>
		private bool SetErrorMessage(object Obj, bool bError)
		{
			bool ret = true;
			if (Obj != null)
			{
				try
				{
					// Obj must be a MessageInfo. It is recorded as the last error before being
					// displayed, which is what lets POP_LASTERROR show it again.
					MessageInfo msg = (MessageInfo)Obj; 
					SaPlatform.SetLastError(msg, bError);
					SaPlatform.DisplayLastMessage(bError);
				}
				catch (Exception e)
				{
					SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, ToString(), "(SetErrorMessage)"+e.Message);
					ret = false;
				}
			}
			else
			{
				// A null Obj returns false and displays nothing.
				ret = false;
			}
			return ret;
		}
		
		/// <summary>
		/// 確認メッセージダイアログの表示を行います
		/// </summary>
		/// <param name="obj">表示する確認メッセージダイアログ</param>
		private bool SetConfirmMessage(object obj) 
		{
			bool ret = false;
			try
			{
				// Anything that is not a MessageBase is ignored and returns false.
				if (obj is MessageBase)
				{
					m_Platform.DisplayMessage((MessageBase)obj);
					ret = true;
				}
			}
			catch (Exception e)
			{
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, ToString(), "(SetConfirmMessage)"+e.Message);
			}
			
			return ret;
		}
		
		/// <summary>
		/// 実行中メッセージダイアログの表示を行います
		/// </summary>
		/// <param name="obj">表示する実行中メッセージダイアログ</param>
		private bool SetDoingMessage(object obj)
		{
			bool ret = false;
			try
			{
				if (obj is MessageInfo)
				{
					// The notice receives m_Events, which is null if the parameterless constructor
					// was used.
					m_Platform.DisplayMessage(new MsgNotice(m_Platform, m_Events, (MessageInfo)obj));
					ret = true;
				}
			}
			catch (Exception e)
			{
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, ToString(), "(SetDoingMessage)"+e.Message);
			}
			return ret;
		}
		
		/// <summary>
		/// 指定時間実行中メッセージダイアログの表示を行います
		/// </summary>
		/// <param name="obj">表示する実行中メッセージダイアログ</param>
		private bool SetDoingMessageTime(object obj) 
		{
			// Expects an ArrayList of exactly two items: a MessageInfo, then a boxed int. For
			// example, {info, 3000} shows a timed notice with 3000, while {info, 3000L} fails the
			// int test and returns false.
			if (obj is ArrayList && ((ArrayList)obj).Count == 2 && 
				((ArrayList)obj)[0] is MessageInfo && ((ArrayList)obj)[1] is int)
			{
				MessageInfo info = (MessageInfo)(((ArrayList)obj)[0]);
				int time = (int)(((ArrayList)obj)[1]);
				m_Platform.DisplayMessage(new MsgNotice(m_Platform, m_Events, info, time));
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// コントロール側で抑制が可能な標準機能のみをベースクラスで受け持つ
		/// </summary>
		/// <param name="id"></param>
		protected virtual bool PressHardkey(KeyType id)
		{
			// ダイアログクローズ
			if (m_Platform.CurrentMsg != null)
			{
				// Any open message is closed before the key is handled.
				m_Platform.CurrentMsg.Close();
			}
			if (m_Platform.CurrentDialog != null)
			{
				if (m_Platform.SaEntryInfo != null) 
				{
					// The entry is hidden around the dialog close and shown again afterwards; when
					// it is not in DispMode, its current parameter is also cleared.
					m_Platform.SaEntryInfo.Visible = false;	// 先に消すのはView側前提
					// The dialog closes only if CloseOnHardKey is set; otherwise it stays open,
					// and the key is still dispatched below.
					if (m_Platform.CloseOnHardKey)
					{
						m_Platform.CloseDialog();
					}
						if( m_Platform.SaEntryInfo.DispMode != true )
						{
							m_Platform.SaEntryInfo.SetCurrentParameter(null);
						}
					m_Platform.SaEntryInfo.Visible = true;	// 後で出すのはView側前提
				}
				else
				{
					if (m_Platform.CloseOnHardKey)
					{
						m_Platform.CloseDialog();
					}
				}
			}
			bool			ret = true;
			
			// Keys without a case leave ret as true.
			switch(id)
			{
				//ハードキー
				case KeyType.AUTOMEASURE:
					ret = OnAutoMeasureKeyDown();
					break;
				case KeyType.CENTER:
					ret = OnCenterKeyDown();
					break;
				case KeyType.SPAN:
					ret = OnSpanKeyDown();
					break;
				case KeyType.RES:
					ret = OnResKeyDown();
					break;
				case KeyType.LOG:
					ret = OnLogKeyDown();
					break;
				case KeyType.REF:
					ret = OnRefKeyDown();
					break;
				case KeyType.VBW:
					ret = OnVbwKeyDown();
					break;
				case KeyType.PEAKCENTER:
					ret = OnPeakCenterKeyDown();
					break;
				case KeyType.PEAKREFLVL:
					ret = OnPeakRefLvlKeyDown();
					break;
				case KeyType.MARKERSELECT:
					ret = OnMarkerSelectKeyDown();
					break;
				case KeyType.ZONEMARKER:
					ret = OnZoneMarkerKeyDown();
					break;
				case KeyType.PEAKSEARCH:
					ret = OnPeakSearchKeyDown();
					break;
				case KeyType.SINGLE:
					ret = OnSingleKeyDown();
					break;
				case KeyType.REPEAT:
					ret = OnRepeatKeyDown();
					break;
				case KeyType.STOP:
					ret = OnStopKeyDown();
					break;
				case KeyType.PRESET:
					ret = OnPresetKeyDown();
					break;
				case KeyType.LOCAL:
					ret = OnLocalKeyDown();
					break;
				case KeyType.SAVE:
					ret = OnSaveKeyDown();
					break;
				case KeyType.RECALL:
					ret = OnRecallKeyDown();
					break;
				default:
					break;
			}
			
			//Log出力
			SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.HardKey, (object)id, m_Platform.SaEntryInfo);
			return ret;
		}
		
		/// <summary>
		/// オートメジャーキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnAutoMeasureKeyDown()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// センターキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnCenterKeyDown()
		{	
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// Resキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnResKeyDown()
		{
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// Logキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnLogKeyDown()
		{
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// Refキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnRefKeyDown()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// VBWキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnVbwKeyDown()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// Peak Centerキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnPeakCenterKeyDown()
		{
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// Peak Ref Lvlキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnPeakRefLvlKeyDown()
		{
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// Marker Selectキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnMarkerSelectKeyDown()
		{
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// Zone Markerキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnZoneMarkerKeyDown()
		{
			bool ret = true;
			return ret;
		}
		
		
		/// <summary>
		/// Repeatキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnRepeatKeyDown()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// Stopキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnStopKeyDown()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// Presetキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnPresetKeyDown()
		{
			// Index 4 is the MenuInitialize slot filled in SetPlatform.
			LoadPlatformMenu(4);
			return true;
		}
		
		/// <summary>
		/// Saveキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnSaveKeyDown()
		{
			// Index 5 is the MenuSave1 slot filled in SetPlatform.
			LoadPlatformMenu(5);
			return true;
		}

		/// <summary>
		/// Recallキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnRecallKeyDown()
		{
			// Index 7 is the MenuRecall1 slot filled in SetPlatform.
			LoadPlatformMenu(7);
			return true;
		}
		
		/// <summary>
		/// プラットフォームメニューのLoad
		/// </summary>
		/// <param name="MenuID"></param>
		private void LoadPlatformMenu(long MenuID)
		{
			// Closes any dialog before loading the menu; this requires that SetPlatform has
			// already filled m_MenuArray.
			m_Platform.CloseDialog();
			m_Platform.LoadMenu(m_MenuArray[MenuID]);
		}

		/// <summary>
		/// Singleキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnSingleKeyDown()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// Spanキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnSpanKeyDown()
		{
			bool ret = true;
			return ret;
		}

		/// <summary>
		/// Peak Searchキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnPeakSearchKeyDown()
		{
			bool ret = true;
			return ret;
		}
		
		/// <summary>
		/// Localキー
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnLocalKeyDown()
		{
			// Without AppInfo nothing happens, not even logging.
			if( SaPlatform.AppInfo != null )
			{
				// A local request is sent only in PREREMOTE state: the CONFIG application asks the
				// manager through AppMgrInterface, and any other application sends a local command
				// for ALL.
				if(SaPlatform.AppMgrStat == AppMgrStatus.PREREMOTE)
				{
					if (SaPlatform.AppInfo.ShortName != "CONFIG")
					{
						SaPlatform.AppSend.SendCmdLocal("ALL");
					}
					else
					{
						SaPlatform.AppMgrInterface.SendReqLocalMode("CONFIG", "MGR");
					}
				}
				// Logged whenever AppInfo exists, whether or not a request was sent.
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.HardKeyAppMgr,"Local", null);
			}
			return true;
		}

		/// <summary>
		/// ビープ音処理
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		protected virtual bool OnBeep(ViewMsg msg)
		{
			bool ret = true;
			// A false from BuzzerCS makes the result false; the outcome is logged either way.
			if (!IFCommonWrapperPlatform.Instance().BuzzerCS(0, 1))
			{
				ret = false;
			}
			SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, "BaseView.OnBeep", "ret="+ret.ToString());
			return ret;
		}

		/// <summary>
		/// タイトル入力変更時、タイトル表示スイッチがOFFならタイトルを、ONなら空白を通知します
		/// </summary>
		/// <param name="ID"></param>
		/// <param name="newvalue"></param>
		protected virtual void OnChangeTitleEntry(long ID, object newvalue)
		{
			if (SaPlatform != null)
			{
				// The slot 1 value is unboxed as long, so it must hold a boxed long. A value of 0
				// raises the title text itself, and any other value raises a single space; for
				// example, title "ABC" with slot 1 = 0 shows "ABC", and with 1 shows " ".
				if ((long) GetParamArray()[1].BaseValue == 0 )
				{
					SaPlatform.RaiseAppliTitleChangeEvent((string) newvalue);
				}
				else
				{
					SaPlatform.RaiseAppliTitleChangeEvent((string) " ");
				}
			}
		}

		/// <summary>
		/// タイトル表示スイッチ変更時、現在のタイトルで表示を更新します
		/// </summary>
		/// <param name="ID"></param>
		/// <param name="newvalue"></param>
		protected virtual void OnChangeTitleSwitch(long ID, object newvalue)
		{
			// Re-applies the current title from slot 0, so a switch change follows the same rule
			// as a text change.
			OnChangeTitleEntry(0, GetParamArray()[0].BaseValue);
		}

		private bool OnViewSync(ViewMsg msg)
		{
			// Calls Set on the platform's m_RemoteViewEvent while holding a lock on that same
			// object.
			lock(SaPlatform.m_RemoteViewEvent)
			{
				SaPlatform.m_RemoteViewEvent.Set();
			}
			return true;
		}
		
		
		/// <summary>
		/// 下位ビュー表示前処理
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		public virtual bool BeforeProcessDialogKey(Keys keyData)
		{
			return true;
		}
		
		/// <summary>
		/// OnCmdLocal後のPostprocess処理
		/// </summary>
		public void OnCmdLocalPostProcess()
		{
			// The public entry point is not virtual; subclasses change its behavior by overriding
			// OnCmdLocalPostProcessImpl.
			OnCmdLocalPostProcessImpl();
		}

		/// <summary>
		/// OnCmdLocal後のPostprocess処理(実装)
		/// </summary>
		protected virtual void OnCmdLocalPostProcessImpl()
		{
			// The base behavior returns to the platform's top menu.
			m_Platform.LoadMenu(m_Platform.TopMenu);
		}
	}
}
