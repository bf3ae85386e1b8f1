/*
 * Keeps a fixed table of sixteen menu entries, each created in the constructor, and lets callers
 * read or change an entry's visibility, enabled state, menu text, argument string and error
 * message by index. Every indexed getter and setter first passes the index through
 * CheckIndexRange. Out-of-range setters do nothing, and out-of-range getters return a default
 * (false, an empty string or a fresh entry) instead of throwing. The first eight slots can also be
 * reached through named properties with fixed indexes, and the whole array is exposed directly, so
 * all of these paths act on the same array.
 */
namespace AppMainPlatform
{
    /// <summary>
    /// AppFormMain.cs内でのメニュー デモ・起動・停止をサポートするPRGのメニュー情報セット
    /// </summary>
    public class AppSyncMenuInfoSet
    {
        /// <summary>
        /// Size of the table. The array is created once at this length and never resized, so Count
        /// and every range check follow from it.
        /// </summary>
        private const int MENU_INFO_NUM  = 16;

        /// <summary>
        /// Reports the array length, which stays 16 because this class assigns the field only at
        /// its declaration.
        /// </summary>
        public int Count
        {
            get { return m_AppSyncMenuInfo.Length; }
        }

        /// <summary>
        /// Returns the internal array itself rather than a copy, so writes to its elements skip the
        /// range checks and land directly in this set.
        /// </summary>
        public AppSyncMenuInfo[] MenuInfoArray {
            get { return m_AppSyncMenuInfo; }
        }

        /// <summary>
        /// MenuInfo1 to MenuInfo8 map to slots 0 to 7 without a range check. Slots 8 to 15 can be
        /// reached only through the indexed methods or MenuInfoArray.
        /// </summary>
        public AppSyncMenuInfo MenuInfo1
        {
            get { return m_AppSyncMenuInfo[0]; }
            set { m_AppSyncMenuInfo[0] = value; }
        }
        public AppSyncMenuInfo MenuInfo2
        {
            get { return m_AppSyncMenuInfo[1]; }
            set { m_AppSyncMenuInfo[1] = value; }
        }
        public AppSyncMenuInfo MenuInfo3
        {
            get { return m_AppSyncMenuInfo[2]; }
            set { m_AppSyncMenuInfo[2] = value; }
        }
        public AppSyncMenuInfo MenuInfo4
        {
            get { return m_AppSyncMenuInfo[3]; }
            set { m_AppSyncMenuInfo[3] = value; }
        }
        public AppSyncMenuInfo MenuInfo5
        {
            get { return m_AppSyncMenuInfo[4]; }
            set { m_AppSyncMenuInfo[4] = value; }
        }
        public AppSyncMenuInfo MenuInfo6
        {
            get { return m_AppSyncMenuInfo[5]; }
            set { m_AppSyncMenuInfo[5] = value; }
        }
        public AppSyncMenuInfo MenuInfo7
        {
            get { return m_AppSyncMenuInfo[6]; }
            set { m_AppSyncMenuInfo[6] = value; }
        }
        public AppSyncMenuInfo MenuInfo8
        {
            get { return m_AppSyncMenuInfo[7]; }
            set { m_AppSyncMenuInfo[7] = value; }
        }

        /// <summary>
        /// メニュー情報配列
        /// </summary>
        private AppSyncMenuInfo[] m_AppSyncMenuInfo = new AppSyncMenuInfo[MENU_INFO_NUM];

        #region 公開メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AppSyncMenuInfoSet()
        {
            // Fills every slot so that setters such as SetVisible can write the fields of any
            // in-range entry right after construction.
            for (int i = 0; i < m_AppSyncMenuInfo.Length; i++)
            {
                m_AppSyncMenuInfo[i] = new AppSyncMenuInfo();
            }
        }

        /// <summary>
        /// メニュー情報を設定する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        /// <param name="MenuInfo">設定メニュー情報</param>
        public void SetMenuInfo(long lIndex,AppSyncMenuInfo MenuInfo)
        {
            // An out-of-range index such as 16 or -1 is ignored silently and the table is left
            // unchanged.
            if(CheckIndexRange(lIndex))
            {
                m_AppSyncMenuInfo[lIndex] = MenuInfo;
            }
        }

        /// <summary>
        /// メニュー情報を取得する
        /// </summary>
        /// <param name="lIndex">取得するメニュー情報配列要素番号</param>
        public AppSyncMenuInfo GetMenuInfo(long lIndex)
        {
            // Fallback result for out-of-range indexes. It is never stored in the array, so
            // changes made to it do not reach the table.
            AppSyncMenuInfo ret = new AppSyncMenuInfo();
            if (CheckIndexRange(lIndex))
            {
                ret = m_AppSyncMenuInfo[lIndex];
            }
            return ret;
        }

        /// <summary>
        /// メニュー表示の可否を設定する
        /// (このメニューが表示可能か否かではなく、ユーザー設定によるもの)
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        /// <param name="bVisible">表示の可否</param>
        public void SetVisible(long lIndex,bool bVisible)
        {
            // The flag is written into the stored entry in place, so later calls to GetVisible
            // with the same index see it.
            if (CheckIndexRange(lIndex))
            {
                m_AppSyncMenuInfo[lIndex].Visible = bVisible;
            }
        }
        
        /// <summary>
        /// メニュー表示の可否を取得する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        public bool GetVisible(long lIndex)
        {
            // Out-of-range indexes report false, so a caller cannot tell a bad index from an entry
            // marked not visible.
            bool ret = false;
            if (CheckIndexRange(lIndex))
            {
                ret = m_AppSyncMenuInfo[lIndex].Visible;
            }
            return ret;
        }

        /// <summary>
        /// メニュー選択の可否を設定する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        /// <param name="bEnable">選択の可否</param>
        public void SetEnable(long lIndex, bool bEnable)
        {
            if (CheckIndexRange(lIndex))
            {
                m_AppSyncMenuInfo[lIndex].Enable = bEnable;
            }
        }

        /// <summary>
        /// メニュー選択の可否を取得する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        public bool GetEnable(long lIndex)
        {
            // As with GetVisible, a bad index and a disabled entry both yield false.
            bool ret = false;
            if (CheckIndexRange(lIndex))
            {
                ret = m_AppSyncMenuInfo[lIndex].Enable;
            }
            return ret;
        }

        /// <summary>
        /// メニュー文字列を設定する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        /// <param name="sStrMenu">メニュー文字列</param>
        public void SetStrMenu(long lIndex, string sStrMenu)
        {
            if (CheckIndexRange(lIndex))
            {
                m_AppSyncMenuInfo[lIndex].StrMenu = sStrMenu;
            }
        }

        /// <summary>
        /// メニュー文字列を取得する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        public string GetStrMenu(long lIndex)
        {
            // An empty string is returned for an out-of-range index. An in-range entry returns
            // whatever text it holds.
            string ret = "";
            if (CheckIndexRange(lIndex))
            {
                ret = m_AppSyncMenuInfo[lIndex].StrMenu;
            }
            return ret;
        }

        /// <summary>
        /// メニューの引数指定文字列を設定する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        /// <param name="sStrArgument">メニューの引数指定文字列</param>
        public void SetStrArgument(long lIndex, string sStrArgument)
        {
            if (CheckIndexRange(lIndex))
            {
                m_AppSyncMenuInfo[lIndex].StrArgument = sStrArgument;
            }
        }

        /// <summary>
        /// メニューの引数指定文字列を取得する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        public string GetStrArgument(long lIndex)
        {
            // Same fallback as GetStrMenu: an empty string when the index is outside 0 to 15.
            string ret = "";
            if (CheckIndexRange(lIndex))
            {
                ret = m_AppSyncMenuInfo[lIndex].StrArgument;
            }
            return ret;
        }

        /// <summary>
        /// メニュー文字列エラーメッセージを設定する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        /// <param name="sStrErrorMessage">メニューの文字列エラーメッセージ</param>
        public void SetStrErrorMessage(long lIndex, string sStrErrorMessage)
        {
            if (CheckIndexRange(lIndex))
            {
                m_AppSyncMenuInfo[lIndex].StrErrorMessage = sStrErrorMessage;
            }
        }

        /// <summary>
        /// メニュー文字列エラーメッセージを取得する
        /// </summary>
        /// <param name="lIndex">設定するメニュー情報配列要素番号</param>
        public string GetStrErrorMessage(long lIndex)
        {
            string ret = "";
            if (CheckIndexRange(lIndex))
            {
                ret = m_AppSyncMenuInfo[lIndex].StrErrorMessage;
            }
            return ret;
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// 配列添字がインデックスの範囲内にあるかをチェックする
        /// </summary>
        private bool CheckIndexRange(long lIndex)
        {
            bool ret = false;
            // Accepts 0 through Length - 1: with 16 slots, 0 and 15 pass while -1 and 16 fail. The
            // index is a long, which C# accepts for array access, so callers need no narrowing
            // cast after this check.
            if( (0<=lIndex) && (lIndex<m_AppSyncMenuInfo.Length))
            {
                ret = true;
            }
            return ret;
        }
        #endregion
    }
}
