/*
 * Base user control for the SA application screens, with a black background. When it is built with
 * an EventCollection, Initialize attaches that collection's key-down and mouse-wheel handlers, and
 * Dispose detaches them. Dialog keys are passed to the collection's delegate before normal
 * processing, and exceptions from it are logged. Derived screens override the close-check methods,
 * which return true here, and the eight function-button handlers, which OnCtrlFuncButton selects
 * by number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace AppMainPlatform
{
    /// <summary>
    /// SAアプリケーションのベースコンポーネント
    /// </summary>
    public class SaBaseControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// イベント情報
        /// </summary>
        private EventCollection m_Events;

        // 必要なデザイン変数です。
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// イベント情報
        /// </summary>
        public EventCollection EventsCol
        {
            get
            {
                return m_Events;
            }
            // Replacing the collection does not move handlers already attached; Dispose detaches
            // the handlers of whichever collection is current at that time.
            set
            {
                m_Events = value;   
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
		public SaBaseControl()
        {
            // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="events">イベント情報</param>
        public SaBaseControl(EventCollection events)
        {
            // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
            InitializeComponent();

            // Assigned before Initialize, because Initialize reads it to attach the handlers; the
            // default constructor sets nothing and attaches no handlers.
            m_Events = events; 
            
            // Initialize is virtual and called from the constructor, so a derived override runs
            // before the derived class's own constructor body and field setup in that body.
            Initialize();
        }

        /// <summary>
        /// 初期化関数
        /// </summary>
        protected virtual void Initialize()
        {
           
            // With no collection the control works without the shared key and wheel handling.
            if (m_Events != null)
            {   
                //KeyDownイベントをフォームにセット
                this.KeyDown += m_Events.KeyEvent;

                //マウスホイールイベントをフォームをセット
                this.MouseWheel += m_Events.WheelEvent;
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void Terminate()
        {
            //アプリケーションのリソースをすべて破棄
            this.Dispose();
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="disposing">アンマネージリソースが破棄されていないかどうか</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the disposing check, so this happens on every call to
            // Dispose; removing a handler that is not attached has no effect, so repeated Dispose
            // calls are harmless here.
            if ((m_Events != null) &&
                (m_Events.KeyEvent != null))
            {
                //キーダウンイベントをフォームから削除
                this.KeyDown -= m_Events.KeyEvent;
            }

            if ((m_Events != null) &&
                (m_Events.WheelEvent != null))
            {
                //マウスホイールイベントをフォームから削除
                this.MouseWheel -= m_Events.WheelEvent;
            }

            // The component container is released only on an explicit Dispose, not on the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    //アンマネージリソースが破棄されていなかったら、明に破棄する
                    components.Dispose();
                }
            }

            // The base call comes last so the control is still whole while its handlers are
            // detached above.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The body is empty, but C# still runs the base class finalizer after it.
        /// </summary>
        ~SaBaseControl()
        {

        }

        //! IsDialogKey及びProcessDialogKeyを拡張する。
        /*! Overrided from Control.
         * \param keyData 押下したキー情報
         * \return 所望の値
         */
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Called for dialog keys such as Tab and arrows before the control's own handling; an
            // exception from the delegate is logged and swallowed so key processing continues.
            try
            {
                if ((m_Events != null) &&
                    (m_Events.DialogKeyDelegate != null))
                {
                    m_Events.DialogKeyDelegate(keyData);
                }
            }
            catch (Exception e)
            {
                // this.ToString() names the control in the log entry alongside the exception
                // message.
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "ProcessDialogKey -> " + e.Message);
            }

            // The base result is returned no matter what the delegate did, so the delegate cannot
            // mark the key as handled.
            return base.ProcessDialogKey(keyData);
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです - このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "SaBaseControl";
        }
        #endregion

        /// <summary>
        /// クローズ可能かどうかを返す　（TransitOkStatuがOkの場合だけ使用）
        /// </summary>
        /// <returns>クローズしていいかどうか</returns>
		public virtual System.Boolean IsCloseOk()
        {
            // Derived screens override this to refuse closing; the base always allows it.
            return true;
        }

        /// <summary>
        /// クローズ可能な状態かどうかを返す
        /// </summary>
        /// <returns>クローズ可能な状態かどうか</returns>
        public virtual System.Boolean CloseOkStatus()
        {
            //クローズ可能であると返す
            return true;
        }

        /// <summary>
        /// ファンクションボタンが押下された場合の処理関数
        /// </summary>
        /// <param name="sender">イベント発生クラス</param>
        /// <param name="eventarg">イベント引数</param>
        /// <param name="key">どのファンクションボタンが押下されたか</param>
        public virtual void OnCtrlFuncButton(System.Object sender, System.EventArgs eventarg, int key)
        {
            // Maps the button number to its handler, e.g. key 3 runs OnCtrlFunctionButton3_Down;
            // numbers outside 1–8 do nothing, and sender and eventarg are not passed on.
            switch (key)
            {
                case (1): OnCtrlFunctionButton1_Down(); break;
                case (2): OnCtrlFunctionButton2_Down(); break;
                case (3): OnCtrlFunctionButton3_Down(); break;
                case (4): OnCtrlFunctionButton4_Down(); break;
                case (5): OnCtrlFunctionButton5_Down(); break;
                case (6): OnCtrlFunctionButton6_Down(); break;
                case (7): OnCtrlFunctionButton7_Down(); break;
                case (8): OnCtrlFunctionButton8_Down(); break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ファンクションボタンの1が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton1_Down() { }

        /// <summary>
        /// ファンクションボタンの2が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton2_Down() { }

        /// <summary>
        /// ファンクションボタンの3が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton3_Down() { }

        /// <summary>
        /// ファンクションボタンの4が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton4_Down() { }

        /// <summary>
        /// ファンクションボタンの5が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton5_Down() { }

        /// <summary>
        /// ファンクションボタンの6が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton6_Down() { }

        /// <summary>
        /// ファンクションボタンの7が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton7_Down() { }

        /// <summary>
        /// ファンクションボタンの8が押下された
        /// </summary>
        public virtual void OnCtrlFunctionButton8_Down() { }


    }
}
