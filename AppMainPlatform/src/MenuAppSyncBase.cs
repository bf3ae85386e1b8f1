using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// Base for menus that mirror another application's buttons; keeps up to 16 button slots while
    /// only slots 0 to 7 map onto panel buttons.
    /// </summary>
    public class MenuAppSyncBase : MenuInfo
    {
        protected const int BUTTON_MAX_NUM = 16;

        /// <summary>
        /// Each slot is filled by Initialize; until then every element is null.
        /// </summary>
        private ButtonInfo[] m_ButtonInfo = new ButtonInfo[BUTTON_MAX_NUM];
        private string[] m_StrArgument = new string[BUTTON_MAX_NUM];
        private System.Collections.ArrayList m_TargetAppSyncStatusList = new System.Collections.ArrayList();
        private ParamBaseView[] m_ParamArray;
        private MenuInfo[] m_MenuArray;
        private MenuInfo m_NextMenuOnNextPageEnabled;
        private MenuInfo m_NextMenuOnNextPageDisabled;

        /// <summary>
        /// ParamBaseView型配列
        /// @~Japanese
        /// @brief パラメータ配列
        /// @~English
        /// @brief Parameter array
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ParamBaseView[] ParamArray
        {
            get
            {
                return m_ParamArray;
            }
        }

        /// <summary>
        /// MenuInfo型配列
        /// @~Japanese
        /// @brief メニュー配列
        /// @~English
        /// @brief menu array
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public MenuInfo[] MenuArray
        {
            get
            {
                return m_MenuArray;
            }
        }


        /// <summary>
        /// ButtonInfo型配列
        /// @~Japanese
        /// @brief ButtonInfo配列
        /// @~English
        /// @brief ButtonInfo array
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo[] ButtonInfoArray
        {
            get
            {
                return this.m_ButtonInfo;
            }
        }

        /// <summary>
        /// ButtonInfo型第1要素
        /// @~Japanese
        /// @brief ButtonInfo第1要素
        /// @~English
        /// @brief ButtonInfo 1st element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo1
        {
            get
            {
                return this.m_ButtonInfo[0];
            }
            set
            {
                this.m_ButtonInfo[0] = value;
            }
        }

        /// <summary>
        /// ButtonInfo型第2要素
        /// @~Japanese
        /// @brief ButtonInfo第2要素
        /// @~English
        /// @brief ButtonInfo 2nd element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo2
        {
            get
            {
                return this.m_ButtonInfo[1];
            }
            set
            {
                this.m_ButtonInfo[1] = value;
            }
        }

        /// <summary>
        /// ButtonInfo型第3要素
        /// @~Japanese
        /// @brief ButtonInfo第3要素
        /// @~English
        /// @brief ButtonInfo 3rd element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo3
        {
            get
            {
                return this.m_ButtonInfo[2];
            }
            set
            {
                this.m_ButtonInfo[2] = value;
            }
        }

        /// <summary>
        /// ButtonInfo型第4要素
        /// @~Japanese
        /// @brief ButtonInfo第4要素
        /// @~English
        /// @brief ButtonInfo 4th element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo4
        {
            get
            {
                return this.m_ButtonInfo[3];
            }
            set
            {
                this.m_ButtonInfo[3] = value;
            }
        }

        /// <summary>
        /// ButtonInfo型第5要素
        /// @~Japanese
        /// @brief ButtonInfo第5要素
        /// @~English
        /// @brief ButtonInfo 5th element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo5
        {
            get
            {
                return this.m_ButtonInfo[4];
            }
            set
            {
                this.m_ButtonInfo[4] = value;
            }
        }

        /// <summary>
        /// ButtonInfo型第6要素
        /// @~Japanese
        /// @brief ButtonInfo第6要素
        /// @~English
        /// @brief ButtonInfo 6th Element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo6
        {
            get
            {
                return this.m_ButtonInfo[5];
            }
            set
            {
                this.m_ButtonInfo[5] = value;
            }
        }

        /// <summary>
        /// ButtonInfo型第7要素
        /// @~Japanese
        /// @brief ButtonInfo第7要素
        /// @~English
        /// @brief ButtonInfo 7th element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo7
        {
            get
            {
                return this.m_ButtonInfo[6];
            }
            set
            {
                this.m_ButtonInfo[6] = value;
            }
        }

        /// <summary>
        /// ButtonInfo型第8要素
        /// @~Japanese
        /// @brief ButtonInfo第8要素
        /// @~English
        /// @brief ButtonInfo 8th element
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public ButtonInfo ButtonInfo8
        {
            get
            {
                return this.m_ButtonInfo[7];
            }
            set
            {
                this.m_ButtonInfo[7] = value;
            }
        }

        /// <summary>
        /// String型配列
        /// @~Japanese
        /// @brief タイトル配列
        /// @~English
        /// @brief title array
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string[] StrArgumentArray
        {
            get
            {
                return this.m_StrArgument;
            }
        }

        /// <summary>
        /// String型タイトル第1要素
        /// @~Japanese
        /// @brief タイトル第1要素
        /// @~English
        /// @brief 1st element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument1
        {
            get
            {
                return this.m_StrArgument[0];
            }
            set
            {
                this.m_StrArgument[0] = value;
            }
        }

        /// <summary>
        /// String型タイトル第2要素
        /// @~Japanese
        /// @brief タイトル第2要素
        /// @~English
        /// @brief 2nd element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument2
        {
            get
            {
                return this.m_StrArgument[1];
            }
            set
            {
                this.m_StrArgument[1] = value;
            }
        }

        /// <summary>
        /// String型タイトル第3要素
        /// @~Japanese
        /// @brief タイトル第3要素
        /// @~English
        /// @brief 3rd element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument3
        {
            get
            {
                return this.m_StrArgument[2];
            }
            set
            {
                this.m_StrArgument[2] = value;
            }
        }

        /// <summary>
        /// String型タイトル第4要素
        /// @~Japanese
        /// @brief タイトル第4要素
        /// @~English
        /// @brief 4th element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument4
        {
            get
            {
                return this.m_StrArgument[3];
            }
            set
            {
                this.m_StrArgument[3] = value;
            }
        }

        /// <summary>
        /// String型タイトル第5要素
        /// @~Japanese
        /// @brief タイトル第5要素
        /// @~English
        /// @brief 5th element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument5
        {
            get
            {
                return this.m_StrArgument[4];
            }
            set
            {
                this.m_StrArgument[4] = value;
            }
        }

        /// <summary>
        /// String型タイトル第6要素
        /// @~Japanese
        /// @brief タイトル第6要素
        /// @~English
        /// @brief 6th element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument6
        {
            get
            {
                return this.m_StrArgument[5];
            }
            set
            {
                this.m_StrArgument[5] = value;
            }
        }

        /// <summary>
        /// String型タイトル第7要素
        /// @~Japanese
        /// @brief タイトル第7要素
        /// @~English
        /// @brief 7th element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument7
        {
            get
            {
                return this.m_StrArgument[6];
            }
            set
            {
                this.m_StrArgument[6] = value;
            }
        }

        /// <summary>
        /// String型タイトル第8要素
        /// @~Japanese
        /// @brief タイトル第8要素
        /// @~English
        /// @brief 8th element title
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public string StrArgument8
        {
            get
            {
                return this.m_StrArgument[7];
            }
            set
            {
                this.m_StrArgument[7] = value;
            }
        }

        /// <summary>
        /// ArrayList型ターゲットアプリケーション同期対象メニューのステータス情報
        /// @~Japanese
        /// @brief ターゲットアプリケーション同期対象メニューのステータス情報
        /// @~English
        /// @brief Status information of target application synchronization target menu
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public System.Collections.ArrayList TargetAppSyncStatusList
        {
            get
            {
                return m_TargetAppSyncStatusList;
            }
            set
            {
                this.m_TargetAppSyncStatusList = value;
            }
        }

        /// <summary>
        /// Next menu to move on next page enable
        /// @~Japanese
        /// @brief 次ページ時遷移メニュー
        /// @~English
        /// @brief Next menu to move on next page enable
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public MenuInfo NextMenuOnNextPageEnabled
        {
            get
            {
                return this.m_NextMenuOnNextPageEnabled;
            }
            set
            {
                this.m_NextMenuOnNextPageEnabled = value;
            }
        }

        /// <summary>
        /// Next menu to move on next page disable
        /// @~Japanese
        /// @brief 次ページ時遷移メニュー
        /// @~English
        /// @brief Next menu to use on next page disable
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public MenuInfo NextMenuOnNextPageDisabled
        {
            get
            {
                return this.m_NextMenuOnNextPageDisabled;
            }
            set
            {
                this.m_NextMenuOnNextPageDisabled = value;
            }
        }

        /// <summary>
        /// MenuBaseクラス継承関係のコンストラクタ
        /// @~Japanese
        /// @brief MenuBaseクラス継承関係のコンストラクタ
        /// @~English
        /// @brief Inheritance constructor
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        protected MenuAppSyncBase( Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.m_ParamArray = paramArray;
        }

        /// <summary>
        /// 初期化処理
        /// @~Japanese
        /// @brief 初期化処理
        /// @~English
        /// @brief Initialization
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return Void
        /// </summary>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            //メニュー配列情報取得
            this.m_MenuArray = menuArray;

            // Fills all 16 slots with blank execute buttons so the per-index setters never meet a
            // null slot.
            for (int i = 0; i < BUTTON_MAX_NUM; i++)
            {
                this.m_ButtonInfo[i] = new ButtonInfo("", ButtonType.BUTTON_TYPE_EXECUTE);
            }
        }
		
        /// <summary>
		/// ButtonInfo属性初期化
        /// @~Japanese
        /// @brief ButtonInfo属性初期化
        /// @~English
        /// @brief ButtonInfo property initialization
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return Void
        /// </summary>
        public void InitializeButtonInfo(int nIndex)
        {
            // Clears the panel button first, then resets the stored slot. The slot must already
            // exist, so Initialize has to have run.
            SetButtonProperty(nIndex, null);

            this.m_ButtonInfo[nIndex].ButtonText = "";
            this.m_ButtonInfo[nIndex].SaButtonType = ButtonType.BUTTON_TYPE_EXECUTE;
            this.m_ButtonInfo[nIndex].NextMenu = null;
            this.m_ButtonInfo[nIndex].AddImage = null;
            this.m_ButtonInfo[nIndex].AddImageRect = new Rectangle(0, 0, 0, 0);
			this.m_ButtonInfo[nIndex].ErrorMessage = "";
        }

        /// <summary>
		/// 全てのButtonInfo属性初期化
        /// @~Japanese
        /// @brief 全てのButtonInfo属性初期化
        /// @~English
        /// @brief ButtonInfo property all initialization
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return Void
        /// </summary>
        public void InitializeAllButtonInfo()
        {
            for (int i = 0; i < BUTTON_MAX_NUM; i++)
            {
                // Covers all 16 slots; indexes 8 to 15 change only the stored slot, as
                // SetButtonProperty ignores them.
                InitializeButtonInfo(i);
            }
        }

		/// <summary>
        /// ButtonInfo属性設定
		/// @~Japanese
        /// @brief ButtonInfo属性設定
        /// @~English
        /// @brief Set ButtonInfo property
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return Void
        /// </summary>
        public void SetButtonProperty(int nIndex, ButtonInfo button)
        {
            // Only 0 to 7 map to Button1 to Button8; any other index does nothing. The button is
            // assigned only when it is a different instance.
            switch (nIndex)
            {
                case 0:
                    if (this.Button1 != button)
                    {
                        this.Button1 = button;
                    }
                    break;
                case 1:
                    if (this.Button2 != button)
                    {
                        this.Button2 = button;
                    }
                    break;
                case 2:
                    if (this.Button3 != button)
                    {
                        this.Button3 = button;
                    }
                    break;
                case 3:
                    if (this.Button4 != button)
                    {
                        this.Button4 = button;
                    }
                    break;
                case 4:
                    if (this.Button5 != button)
                    {
                        this.Button5 = button;
                    }
                    break;
                case 5:
                    if (this.Button6 != button)
                    {
                        this.Button6 = button;
                    }
                    break;
                case 6:
                    if (this.Button7 != button)
                    {
                        this.Button7 = button;
                    }
                    break;
                case 7:
                    if (this.Button8 != button)
                    {
                        this.Button8 = button;
                    }
                    break;
            }

        }

        /// <summary>
        /// ページ数取得
        /// @~Japanese
        /// @brief ページ数取得
        /// @~English
        /// @brief Get maximum page number
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return Void
        /// </summary>
        public int GetPageMax(System.Collections.ArrayList AppSyncMenuInfo)
        {
            // Counts leading enabled pages and stops at the first disabled one. Example: enabled,
            // enabled, disabled, enabled gives 2.
            int nPageMax = 0;

            for (int i = 0; i < AppSyncMenuInfo.Count; i++)
            {
                if (IsMenuInfoEnabled(AppSyncMenuInfo, i) == false)
                {
                    break;
                }
                nPageMax++;
            }
            return nPageMax;
        }


        /// <summary>
        /// AppSyncMenuInfo情報から有効/無効チェック
        /// @~Japanese
        /// @brief AppSyncMenuInfo情報から有効無効チェック
        /// @~English
        /// @brief Check enabled/disabled from AppSyncMenuInfo information
        /// @~
        /// @n
        /// @~Japanese
        /// @return なし
        /// @~English
        /// @return Void
        /// </summary>
        public bool IsMenuInfoEnabled(System.Collections.ArrayList AppSyncMenuInfo, int nMenuIndex)
        {
            // A page is enabled when it is an AppSyncMenuInfoSet with at least one visible button;
            // an index past the end, another type or no visible buttons give false.
            bool bEnable = false;

            if (nMenuIndex < AppSyncMenuInfo.Count && AppSyncMenuInfo[nMenuIndex] is AppSyncMenuInfoSet)
            {
                AppSyncMenuInfoSet MenuInfo = (AppSyncMenuInfoSet)AppSyncMenuInfo[nMenuIndex];

                for (int nButtonIndex = 0; nButtonIndex < MenuInfo.Count; nButtonIndex++)
                {
                    if (MenuInfo.GetVisible(nButtonIndex) == true)
                    {
                        bEnable = true;
                        break;
                    }
                }
            }

            return bEnable;
        }

        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();

            // Each function key runs the base handler first and then passes a zero-based index,
            // key 1 giving 0 and key 8 giving 7.
            OnFunctionButton_n_Down(0);
        }

        public override void OnFunctionButton2_Down()
        {
            base.OnFunctionButton2_Down();

            OnFunctionButton_n_Down(1);
        }

        public override void OnFunctionButton3_Down()
        {
            base.OnFunctionButton3_Down();

            OnFunctionButton_n_Down(2);
        }

        public override void OnFunctionButton4_Down()
        {
            base.OnFunctionButton4_Down();

            OnFunctionButton_n_Down(3);
        }

        public override void OnFunctionButton5_Down()
        {
            base.OnFunctionButton5_Down();

            OnFunctionButton_n_Down(4);
        }

        public override void OnFunctionButton6_Down()
        {
            base.OnFunctionButton6_Down();

            OnFunctionButton_n_Down(5);
        }

        public override void OnFunctionButton7_Down()
        {
            base.OnFunctionButton7_Down();

            OnFunctionButton_n_Down(6);
        }

        public override void OnFunctionButton8_Down()
        {
            base.OnFunctionButton8_Down();

            OnFunctionButton_n_Down(7);
        }

        /// <summary>
        /// Does nothing here; subclasses override it to act on the pressed slot.
        /// </summary>
        protected virtual void OnFunctionButton_n_Down(long lIndex)
        {
        }

    }
}
