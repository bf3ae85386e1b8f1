namespace AppMainPlatform
{
    /// <summary>
    /// Remote menu with no buttons of its own, rooted at the top of the tree.
    /// </summary>
    public class MenuClearRemote : MenuInfo
    {
        private ParamBaseView[] m_paramArray;


        public MenuClearRemote(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.m_paramArray = paramArray;

            // Initialize Menu properties.
            this.menuTitle = "Remote";
            this.PageNo = 1;
            this.PageMax = 1;
            this.TreeTopMenuID = (long)SaState.SaStateRoot;
            this.BackMenu = null;
            this.NextMenu = null;

            // Top and back buttons are hidden, so the menu cannot be left from its own panel.
            this.HideTopButton = true;
            this.HideBackButton = true;
        }

        /// <summary>
        /// Initialize of menu.
        /// @~Japanese
        /// @brief メニューの初期化設定
        /// @~English
        /// @brief Initialize of menu.
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return None
        /// </summary>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

        }
    }
}
