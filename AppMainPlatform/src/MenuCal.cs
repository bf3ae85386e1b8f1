namespace AppMainPlatform
{
    /// <summary>
    /// Calibration menu with three placeholder buttons and a Close button on key 8.
    /// </summary>
    public class MenuCal : MenuInfo
    {
        private EventCollection m_Event;

        public MenuCal(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            this.m_Event = events;

            // Initialize Menu properties.
            this.menuTitle = "Calibration";
            this.PageNo = 1;
            this.PageMax = 1;
            // Ties the menu to the main tree and leaves no back or next menu, so leaving it goes
            // through Close.
            this.TreeTopMenuID = (long)SaState.SaStateMain;
            this.BackMenu = null;
            this.NextMenu = null;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            //Menu Button Initialize.
            this.Button1 = new ButtonInfo("Cal 1", ButtonType.BUTTON_TYPE_NON);
            this.Button2 = new ButtonInfo("Cal 2", ButtonType.BUTTON_TYPE_NON);
            this.Button3 = new ButtonInfo("Cal 3", ButtonType.BUTTON_TYPE_NON);
            this.Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
        }

        /// <summary>
        /// Event occur by pressing of Function Button1.
        /// @~Japanese
        /// @brief 機能ボタン1がプレス時に発生するイベント
        /// @~English
        /// @brief Event occur by pressing of Function Button1.
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return None
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
        }

        /// <summary>
        /// Event occur by pressing of Function Button2.
        /// @~Japanese
        /// @brief 機能ボタン2がプレス時に発生するイベント
        /// @~English
        /// @brief Event occur by pressing of Function Button2.
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return None
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
        }

        /// <summary>
        /// Event occur by pressing of Function Button3.
        /// @~Japanese
        /// @brief 機能ボタン3がプレス時に発生するイベント
        /// @~English
        /// @brief Event occur by pressing of Function Button3.
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return None
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
        }

        /// <summary>
        /// Event occur by pressing of Function Button8.
        /// @~Japanese
        /// @brief 機能ボタン8がプレス時に発生するイベント
        /// @~English
        /// @brief Event occur by pressing of Function Button8.
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return None
        /// </summary>
        public override void OnFunctionButton8_Down()
        {
            // Close goes back to the last application menu instead of calling the base handler.
            this.SaPlatform.LoadLastAppMenu();
        }
    }
}
