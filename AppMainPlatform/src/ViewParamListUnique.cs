/*
 * Extends a list parameter with an array of IDs and an array of per-item enable flags, both
 * parallel to the display list by index. ParameterSetListUnique copies all three arrays before
 * delegating to the base. The public Set methods replace one array and raise its change event.
 * UpdateDisplayValueImpl maps the current Value to display text by finding Value among the unique
 * IDs and taking the list string at the same index, so Value holds an ID rather than a list
 * position.
 */
using ScpiIFCWrapper;
using System;

namespace AppMainPlatform
{
    //List型で重複したUniqueなIDを必要とする場合の実装

    //データベース上又はSCPIメッセージ上最終的に必要なIDが欲しい場合に使用する
    //例 パスの切替(m_PathID->カプラIDなど)を行いながら 実際のOutputID又はInputIDを利用したい場合
    //パスの切り替わりが発生すると切り替わったパスで利用できるリストに更新したい
    public class ViewParamListUnique : ViewParamList
    {
        /// <summary>
        /// Entry i is the ID that stands for display item i. Null is allowed and leaves the display
        /// text empty.
        /// </summary>
        private long[] m_nUniqueID;

        /// <summary>
        /// ユニークIDデータの変更通知マルチキャストデリゲート
        /// </summary>
        public event UniqueIDChangedEventHandler UniqueIDChanged;

        /// <summary>
        /// 選択可能／不可能リストデータの変更通知マルチキャストデリゲート
        /// </summary>
        public event ListItemEnableChangedEventHandler ListItemEnableChanged;

        private bool[] m_bListItemEnable;

        public ViewParamListUnique(long Id, long menu)
            : base(Id, menu, 1)
        {
            ParameterType = ParamType.TypeList;
        }

        public override void ParameterSetListUnique(string title, bool sameset, long defval, string[] list, long[] uniqueID, bool[] enable)
        {
            // Opens the range to the full long span, so any ID stored in Value lies inside it.
            Min = long.MinValue;
            Max = long.MaxValue;

            this.CopyList(list);

            // Each array is copied into a new one, so later changes to the caller's arrays do not
            // reach this object.
            this.CopyUniqueIdList(uniqueID);

            this.CopyListItemEnable(enable);

            base.ParameterSetListUnique(title, sameset, defval, list, uniqueID, enable);
        }

        /// <summary>
        /// ユニークIDリストの値を設定
        /// このメソッドでのみユニークIDリストの値は変更する
        /// </summary>
        /// <param name="list"></param>
        public void SetUniqueIdList(long[] list)
        {
            CopyUniqueIdList(list);

            // Subscribers receive the stored copy, not the caller's array.
            RaiseUniqueIDChanged(this.m_nUniqueID);
        }

        /// <summary>
        /// ユニークIDリストの値を返す
        /// </summary>
        /// <returns></returns>
        public long[] GetUniqueIdList()
        {
            // Returns the stored array itself, so editing its elements changes the IDs without
            // raising UniqueIDChanged.
            return this.m_nUniqueID;
        }

        /// <summary>
        /// ユニークIDリストの値をコピーする
        /// </summary>
        /// <param name="list"></param>
        public void CopyUniqueIdList(long[] list)
        {
            // A null list clears the IDs; UpdateDisplayValueImpl then throws inside its try block,
            // logs the exception and leaves DisplayParam empty.
            if (list == null)
            { 
                m_nUniqueID = null;
                return ;
            }

            int size = list.Length;
            m_nUniqueID = new long[size];

            for (int i = 0; i < size; i++)
            {
                this.m_nUniqueID[i] = list[i];
            }
        }

        /// <summary>
        /// 選択可能／不可能リストの値を設定
        /// このメソッドでのみ選択可能／不可能リストの値は変更する
        /// </summary>
        /// <param name="list"></param>
        public void SetListItemEnable(bool[] list)
        {
            CopyListItemEnable(list);

            RaiseListItemEnableChanged(this.m_bListItemEnable);
        }

        /// <summary>
        /// 選択可能／不可能リストの値を返す
        /// </summary>
        /// <returns></returns>
        public bool[] GetListItemEnable()
        {
            return this.m_bListItemEnable;
        }

        /// <summary>
        /// 選択可能／不可能リストの値をコピーする
        /// </summary>
        /// <param name="list"></param>
        public void CopyListItemEnable(bool[] list)
        {
            if (list == null)
            {
                this.m_bListItemEnable = null;
                return;
            }

            int size = list.Length;

            this.m_bListItemEnable = new bool[size];
            for (int i = 0; i < size; i++)
            {
                this.m_bListItemEnable[i] = list[i];
            }
        }

        protected override void UpdateDisplayValueImpl()
        {
            DisplayParam = "";

            try
            {
                // Scans every ID without stopping at a match, so with duplicate IDs the last
                // matching item's text wins, and with no match the text stays empty. Example: IDs
                // {10, 20, 30} and Value 20 display list item 1.
                for (int i = 0; i < this.m_nUniqueID.Length; i++)
                {
                    //Displayの選択文字列検索
                    if (Value == this.m_nUniqueID[i])
                    {
                        // Needs the display list to be at least as long as the ID array; a shorter
                        // list throws, the exception is logged below, and any text set before the
                        // throw is kept.
                        DisplayParam = this.GetList()[i];
                    }
                }
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), "UpdateDisplayValueImpl -> " + e.Message);
            }
        }

        protected void RaiseUniqueIDChanged(long[] newList)
        {
            try
            {
                // Exceptions from a handler are caught and logged rather than passed to the caller
                // of SetUniqueIdList; handlers after the failing one in the invocation list are
                // not called.
                if (this.UniqueIDChanged != null)
                {
                    this.UniqueIDChanged(this, newList);
                }
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), "RaiseUniqueIDChanged -> " + e.Message);
            }

        }

        protected void RaiseListItemEnableChanged(bool[] newList)
        {
            try
            {
                // Same handling as RaiseUniqueIDChanged: exceptions from a handler are logged, not
                // rethrown.
                if (this.ListItemEnableChanged != null)
                {
                    this.ListItemEnableChanged(this, newList);
                }
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), "RaiseListItemEnableChanged -> " + e.Message);
            }
        }

        public delegate void UniqueIDChangedEventHandler(object sender, long[] newList);
        public delegate void ListItemEnableChangedEventHandler(object sender, bool[] newList);
    }
}
