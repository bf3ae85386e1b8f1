/*
 * Connects the configuration screen to the platform's view framework by building the view's
 * parameter and menu tables, linking them together, creating the MainDisp window and routing view
 * messages to open, close or preset it. InitializeMenu reads the parameter array, so it needs
 * InitializeParameter to have run first. Attach and the message handlers use the MainDisp created
 * in Initialize. Initialize also primes the shared ErrorMessageShow instance with this view's
 * platform and events.
 */
using AppMainPlatform;
using ConfigLib;
using System.Windows.Forms;
using ConfigXmlClass;

namespace ConfigView
{
    public class ConfigurationView : BaseView
    {
        /// <summary>
        /// 配置面情報
        /// </summary>
        private MainDisp m_MainDisp;
        /// <summary>
        /// メッセージ表示クラス
        /// </summary>
        private ErrorMessageShow m_ErrMsgShow;

        public MainDisp MainDispDlg
        {
            get
            {
                return m_MainDisp;
            }
            set
            {
                m_MainDisp = value;
            }
        }

        /// <summary>
        /// ConfigurantionViewコンストラクタ
        /// <param name="events">イベント配列クラス</param>
        /// <returns>なし</returns>
        /// </summary>
        public ConfigurationView(EventCollection events) : base(events) 
        {
        }

        /// <summary>
        /// View毎の動作パラメータの定義作成
        /// </summary>
        protected override void InitializeParameter()
        {
            // ArrayDef.CreateViewParameter produces the array through its out argument, and
            // SetParamArray stores it so later GetParamArray calls return it.
            ParamBaseView[] paramTemp = this.GetParamArray();
            //パラメータインスタンスの定義
            ArrayDef.CreateViewParameter(out paramTemp);
            this.SetParamArray(paramTemp);
        }

        /// <summary>
        /// メニューの定義作成
        /// </summary>
        protected override void InitializeMenu()
        {
            //メニュー定義インスタンスの定義
            MenuInfo[] menuTemp = this.GetMenuArray();
            // Menus are built from the parameter array stored by InitializeParameter, and they are
            // stored before the base menu setup runs.
            ArrayDef.CreateMenu(out menuTemp, SaPlatform, this.GetParamArray(), Events);
            this.SetMenuArray(menuTemp);

            //基本メニューの初期化            
            base.InitializeMenu();            
        }

        /// <summary>
        /// 動作パラメータ、メニュー配列をlongはそのままにポインタにおきかえる
        /// 各クラス独自の初期化を行う
        /// <returns>なし</returns>
        /// </summary>
        protected override void Initialize()
        {
            //Menuポインタ代入
            MenuInfo[] menuArray = (MenuInfo[])this.GetMenuArray();
            // Each non-null menu entry receives the whole menu array so it can refer to its
            // sibling entries; null slots are skipped.
            if (menuArray != null)
            {
                //Menuの関連づけ
                for (int c = 0; c < menuArray.Length; c++)
                {
                    if (menuArray[c] != null)
                    {
                        //関連づけ
                        menuArray[c].Initialize(menuArray);
                    }
                }
            }
            ParamBaseView[] paramBaseData = this.GetParamArray();
            // Walks every parameter slot up to SaViewParam.EndOfEnum and attaches menus by MenuId.
            // A value of -2 takes a table of menus through ViewParamUnitConvert, -1 takes none,
            // and any other id below 40 takes that single menu entry.
            for (long c = 0; c < (int)AppConfig.SaViewParam.EndOfEnum; c++)
            {
                if (paramBaseData[c] != null)
                {
                    //機能名を参照するためのポインタ追加
                    if (paramBaseData[c].MenuId == -2)
                    {
                        long[] menuIdArray = ((ViewParamUnitConvert)paramBaseData[c]).MenuIDArray;
                        // The table has Param.Max + 1 slots, so a Max of 3 gives slots 0 to 3.
                        // Slot i holds the menu for menuIdArray[i], and ids of 40 or more leave
                        // their slot null.
                        MenuInfo[] mi = new MenuInfo[paramBaseData[c].Param.Max + 1];
                        MenuInfo[] menuData = (MenuInfo[])this.GetMenuArray();
                        for (int i = 0; i < menuIdArray.Length; i++)
                        {
                            if (menuIdArray[i] < 40)
                            {
                                mi[i] = menuData[menuIdArray[i]];
                            }
                        }
                        ((ViewParamUnitConvert)paramBaseData[c]).MenuArray = mi;
                    }
                    else if (paramBaseData[c].MenuId != -1 && paramBaseData[c].MenuId < 40)
                    {
                        paramBaseData[c].paramMenu = this.GetMenuArray()[paramBaseData[c].MenuId];
                    } 
                }
            }
            //ステータス初期化用に0にて初期化する
            bool[] enableArray = new bool[(int)AppConfig.MenuEnumIndex.KeyCount];
            this.SaPlatform.ContextMenuEnableDefault = enableArray;

            // MainDisp is built only after the menu links above are in place, because it receives
            // the linked parameter array.
            m_MainDisp = new MainDisp(this.Events, this.SaPlatform, paramBaseData);

            m_ErrMsgShow = ErrorMessageShow.Instance();
            m_ErrMsgShow.SetInit(this.SaPlatform, this.Events);

            m_MainDisp.SetAfterDelegate();
        }
        /// <summary>
        /// Viewの関連づけ
        /// <returns>成否</returns>
        /// </summary>
        public override bool Attach()
        {
            bool retVal = true;

            this.SaPlatform.SaEntryInfo.Visible = true;
            //パラメータ情報の受取
            ParamBaseView[] paramBaseData = this.GetParamArray();

            //最後の処理
            m_MainDisp.Show();
            // MainDisp is shown while the base class attaches the view and is hidden straight
            // after, so the base result is returned with the window invisible.
            retVal = base.Attach();
            m_MainDisp.Hide();      // 起動時はVisibleをFalseに変更
            return retVal;
        }

        public override bool MessageHandler(ViewMsg msg)
        {
            // The base handler runs first, and its result is returned unless a case below
            // overwrites it. ERROR, WARNING and MESSAGE messages and unlisted ids therefore pass
            // the base result through.
            bool res = base.MessageHandler(msg);
            switch (msg.SaViewMsgType)
            {
                case ViewMsgType.SYNC:
                    // For SYNC messages, the open dialog is updated before the id is examined, but
                    // only if it is an SaBaseDialog.
                    if (base.SaPlatform.CurrentDialog != null)
                    {
                        (base.SaPlatform.CurrentDialog as SaBaseDialog)?.Update(msg);
                    }
                    switch (msg.ID)
                    {
                        // These ids are reported as handled without any action in this view.
                        case (long)ViewMsgId.PowerOffConfirm:
                        case (long)ViewMsgId.remote_Local_Changed:
                        case (long)ViewMsgId.MenuReset:
                        case (long)ViewMsgId.OfficeConnectConfirm:
                        case (long)ViewMsgId.OfficeConnectConfirmAfterUnloadMacro:
                            res = true;
                            break;
                        case (long)ViewMsgId.ConfigWindowOpen:
                            {
                                res = ConfigWindowOpen(msg.Obj);
                            }
                            break;
                        case (long)ViewMsgId.ConfigWindowClose:
                            res = ConfigWindowClose();
                            break;
                    }
                    break;
                case ViewMsgType.DATA:
                    switch (msg.ID)
                    {
                        case (long)ViewMsgId.PresetMainDisp:
                            res = this.ConfigPresetMainDisp();
                            break;
                        default:
                            break;
                    }
                    break;
                case ViewMsgType.ERROR:
                    break;
                case ViewMsgType.WARNING:
                    break;
                case ViewMsgType.MESSAGE:
                    break;
            }
            
            return (res);
        }


        #region メッセージハンドラ
        /// <summary>
        /// コンフィグ表示エントリー画成表示
        /// <param name="obj">TabInfomation</param>
        /// <returns>true </returns>
        /// </summary>
        public bool ConfigWindowOpen(object obj)
        {
            this.SaPlatform.Visible = true;
            m_MainDisp.Visible = true;
            // On Windows showing a window raises it over the application's; under X without a
            // window manager a window shown again keeps its old place in the stack.
            this.SaPlatform.BringToFront();
            m_MainDisp.BringToFront();
            // On Windows the shown window is activated, which reports ACT to AppMgr (AppMgr waits
            // for it: WAIT_ACT); under X without a window manager no activation comes. The report
            // waits for AppMgr's switch, which needs this (AppMgr's) UI thread: it goes beside it.
            new System.Threading.Thread(() => this.SaPlatform.SaWndStatMgr.SendAppActived()) { IsBackground = true }.Start();
            // Returns at once, while the activation report runs on a background thread that does
            // not keep the process alive on exit.
            return true;
        }

        /// <summary>
        /// 配置面画面表示
        /// <returns>true </returns>
        /// </summary>
        private bool ConfigPresetMainDisp()
        {
            // Presetting is delegated entirely to MainDisp, and the message is always reported as
            // handled.
            m_MainDisp.FormPreset();
            return true;
        }
        /// <summary>
        /// コンフィグ表示エントリー画成非表示
        /// <returns>true </returns>
        /// </summary>
        public bool ConfigWindowClose()
        {
            //ダイアログ閉じる&通常モード時に閉じるボタン押下時以外
            if (this.SaPlatform.CurrentMsg != null)
            {
                // An open message box is closed before the open dialog; each is checked for null
                // because either may be absent.
                this.SaPlatform.CurrentMsg.Close();
            }
            if (this.SaPlatform.CurrentDialog != null)
            {
                this.SaPlatform.CurrentDialog.Close();
            }
            // RemoteからLocalに切り替わった場合、SleepメニューとRestartメニューが表示されてしまうので、それを防ぐ
            if (this.SaPlatform.RemoteLocalStatus == RemoteLocalType.Local)
            {
                // In Local mode the logout entry, picked by MenuEnumIndex.LogoutMenu, is loaded
                // again.
                this.SaPlatform.LoadMenu(GetMenuArray()[(int)AppConfig.MenuEnumIndex.LogoutMenu]);
            }
            //表示を消す
            m_MainDisp.Hide();

            // MainDisp is hidden before the platform window, and the method always reports the
            // message as handled.
            this.SaPlatform.Hide();
            return true;
        }
        #endregion //メッセージハンドラ

        private delegate void DialogRefreshHandler();
    }
}
