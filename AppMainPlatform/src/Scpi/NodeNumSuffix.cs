/*
 * Keeps the set of numeric suffixes a node header will accept, in one of two modes that exclude
 * each other: a list of exact suffix strings built by Add, or a range 0..max set once by
 * SetArbitarySuffix. The single ArrayList serves both modes, and in range mode its only element is
 * the maximum stored as a string. Compare, GetSuffix and Count all branch on m_isArbitary. An
 * optional default suffix recorded by Add is exposed through DefaultSuffix.
 */
using System;
using System.Collections;


namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// NodeNumチェック用のクラスです　[LOGGER保護対象可]
    /// </summary>
    public class NodeNumSuffix
    {
        /// <summary>
        /// 入力できるSuffixを管理する配列です
        /// </summary>
        private System.Collections.ArrayList m_suffixAry;
        /// <summary>
        /// 入力できるSuffixは任意の番号(0～Max)を管理するフラグです
        /// </summary>
        private bool m_isArbitary;
        /// <summary>
        /// 指定の無い場合に補完するSuffix
        /// </summary>
        private string     m_defaultSuffix = string.Empty;
        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public NodeNumSuffix()
        {
            m_suffixAry = new System.Collections.ArrayList();
            m_isArbitary = false;
        }
        /// <summary>
        /// 有効なSuffixを設定します
        /// </summary>
        /// <param name="suffix">有効な番号</param>
        /// <param name="isDefault">省略値にできる番号であればtrue</param>
        /// <returns>成功の可否 ※強制的に任意の番号でMaxが255のSuffixが指定されている場合はAdd不可</returns>
        public bool Add(string suffix, bool isDefault)
        {
            // Range mode and list mode exclude each other: once SetArbitarySuffix has run, no
            // explicit suffix can be added.
            if (m_isArbitary)
            {
                return false;
            }
            try
            {
                // The text is only checked here as a non-negative integer; the original string,
                // not the parsed number, is what gets stored, so "01" and "1" become different
                // entries.
                if (0 > int.Parse(suffix))
                {
                    return false;
                }
            }
            catch (System.FormatException)
            {
                return false;
            }
            if (isDefault)
            {
                // The first default also falls through to be appended to the list below, which is
                // why a repeat of the same default can return early without touching the list.
                if (m_defaultSuffix.Length != 0)
                {
                    if (m_defaultSuffix != suffix)
                    {
                        return false; // 二つ以上のDefault指定は不可
                    }
                    return true; // 既にDefaultのため追加は不要
                }
                m_defaultSuffix = suffix;
            }
            // Compare runs in list mode here, so this is an exact string match, and a duplicate
            // suffix returns true without a second entry.
            if (!Compare(suffix))
            {
                m_suffixAry.Add(suffix);
            }
            return true;
        }
        /// <summary>
        /// 指定番号以下のSuffix全ての入力を可とします
        /// </summary>
        /// <param name="maxValue">入力を可とする番号の最大値</param>
        /// <returns>可とするビットパターンに変化有無</returns>
        public bool SetArbitarySuffix(int maxValue)
        {
            // Range mode can only be entered from a fresh object: any earlier successful Add or a
            // previous call blocks it.
            if (m_suffixAry.Count != 0)
            {
                return false;
            }
            if (m_isArbitary)
            {
                return false;
            }
            if (0 > maxValue)
            {
                return false;
            }
            // Example: SetArbitarySuffix(8) stores "8", and Compare then accepts "0" through "8".
            m_suffixAry.Add(maxValue.ToString());
            m_isArbitary = true;
            return true;
        }
        /// <summary>
        /// すでにSetAcceptableSuffixで指定された設定値を比較します
        /// </summary>
        /// <param name="suffix">Suffixを求めたい値</param>
        /// <returns>設定済みの値であればtrue</returns>
        public bool Compare(string suffix)
        {
            if (m_isArbitary)
            {
                try
                {
                    int checkNum = int.Parse(suffix);
                    // Bounds are inclusive: with max 8, "8" passes while "9" and "-1" fail, and
                    // text that is not an integer fails through the FormatException handler.
                    if (0 > checkNum || checkNum > int.Parse((string)m_suffixAry[0]))
                    {
                        return false;
                    }
                }
                catch (System.FormatException)
                {
                    return false;
                }
            }
            else
            {
                // List mode compares strings exactly, so "01" does not match a stored "1".
                if (!m_suffixAry.Contains(suffix))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 指定したインデックスのSuffixを返します　任意の番号もSuffixに集約して返します
        /// </summary>
        /// <param name="index">テーブル配列上でSuffixの何番目を求めたい</param>
        /// <returns>指定したインデックスのSuffix</returns>
        public string GetSuffix(int index)
        {
            if (0 > index)
            {
                return string.Empty;
            }
            if (m_isArbitary) // 任意の番号は1つのSuffixに集約
            {
                // In range mode the index itself is the suffix: with max 8, GetSuffix(3) returns
                // "3" and GetSuffix(9) returns empty.
                if (index > int.Parse((string)m_suffixAry[0]))
                {
                    return string.Empty;
                }
                return index.ToString();
            }
            if (index >= m_suffixAry.Count)
            {
                return string.Empty;
            }
            return (string)m_suffixAry[index];
        }
        /// <summary>
        /// デフォルトで補完するSuffixを返します　プロパティ
        /// </summary>
        public string DefaultSuffix
        {
            get
            {
                return m_defaultSuffix;
            }
        }
        /// <summary>
        /// 登録済みのSuffixの数を返します
        /// </summary>
        public int Count
        {
            get
            {
                // Range mode reports 1 even though GetSuffix answers every index from 0 to max, so
                // a loop from 0 to Count-1 visits only suffix "0" in that mode.
                if (m_isArbitary) // 任意の番号は1つのSuffixに集約
                {
                    return 1;
                }
                return m_suffixAry.Count;
            }
        }
    }
}
