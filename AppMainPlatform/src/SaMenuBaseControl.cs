/*
 * Supplies a menu control base that holds a Platform reference and, during Initialize, attaches
 * the event collection's wheel handler to this control's MouseWheel event.
 */
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// メニューベースコントロールクラス
    /// </summary>
    public class SaMenuBaseControl : SaBaseControl
    {
        #region メンバ変数
        /// <summary>
        /// プラットフォームの実体
        /// </summary>
        private Platform m_Platform;

        #endregion
        #region プロパティ
        /// <summary>
        /// プラットフォーム(固有の項目)
        /// </summary>
        public Platform SaPlatform
        {
            get { return m_Platform; }
            set { m_Platform = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SaMenuBaseControl()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="events">イベントコレクション</param>
        /// <param name="platform">プラットフォーム(固有の項目)</param>
        public SaMenuBaseControl(EventCollection events, Platform platform)
            : base(events)
        {
            // Only this constructor sets the platform; the parameterless one leaves SaPlatform
            // null until it is assigned.
            m_Platform = platform;
        }
        #endregion

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize()
        {
            // With no event collection, no wheel handler is attached; each call to Initialize adds
            // another subscription.
            if (EventsCol != null)
            {
                //マウス ホイールイベント登録
                this.MouseWheel += EventsCol.WheelEvent;
            }
        }
    }
}
