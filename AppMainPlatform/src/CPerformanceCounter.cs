/*
 * Records elapsed-time samples in a fixed ring of 5000 slots and writes them to a text file.
 * StartTimer stores a reference time, each RecordTimeStartToNow call saves the time since that
 * reference with a label, and LogOut writes the samples oldest first. StartTimer must run before
 * the first record, otherwise the difference is taken from zero.
 */
using System;
using System.Text;

namespace AppMainPlatform
{
    public sealed class CPerformanceCounter
    {
        /// <summary>
        /// データテーブルの最大数
        /// </summary>
        private const int MAX_TABLE_NUM = 5000;

        /// <summary>
        /// スタートのタイマー時刻
        /// </summary>
        private long m_StartTime;

        /// <summary>
        /// データテーブルの現在のポジイジョン
        /// </summary>
        private int m_Count;

        /// <summary>
        /// 自クラスメンバ
        /// </summary>
        private static CPerformanceCounter m_Instance;

        #region ｼﾝｸﾞﾙﾄﾝﾊﾟﾀｰﾝ
        /// <summary>
        /// シングルトンパターンのコンストラクタ
        /// </summary>
        /// <returns></returns>
        public static CPerformanceCounter Instance()
        {
            // Creates the single shared instance on the first call; every later call returns that
            // same object, so all callers share one ring and one reference time.
            if (m_Instance == null)
            {
                // ｲﾝｽﾀﾝｽの作成 
                m_Instance = new CPerformanceCounter();
            }

            return m_Instance;
        }
        #endregion ｼﾝｸﾞﾙﾄﾝﾊﾟﾀｰﾝ

        /// <summary>
        /// デバッグ時のカウンター配列
        /// </summary>
        private long[] m_TimeArray = new long[MAX_TABLE_NUM];

        /// <summary>
        /// 処理名のログ文字列
        /// </summary>
        private string[] m_BufArray = new string[MAX_TABLE_NUM];

        #region ｺﾝｽﾄﾗｸﾀ

        /// <summary>
        /// コンストラクタ (ﾌﾟﾗｲﾍﾞｰ)
        /// <para>外部からｲﾝｽﾀﾝｽ化防止のため、privateで宣言する。</para>
        /// <para>ﾌﾟﾛﾊﾟﾃｨで外部公開するときは小文字始まりで名前を変更する必要がある(Windows設計要件 9.2)</para>
        /// </summary>
        private CPerformanceCounter()
        {
            m_TimeArray.Initialize();
            m_BufArray.Initialize();
        }
        #endregion ｺﾝｽﾄﾗｸﾀ

        /// <summary>
        /// 計測開始
        /// </summary>
        public void StartTimer()
        {
            m_StartTime = TraceTime.Now();
        }

        /// <summary>
        /// 計測終了
        /// </summary>
        /// <param name="strBuf">名前</param>
        public void RecordTimeStartToNow(string strBuf)
        {
            // The slot at m_Count is overwritten even if it holds an older sample, so after 5000
            // records the oldest entries are lost.
            m_TimeArray[m_Count] = TraceTime.Now() - m_StartTime;
            m_BufArray[m_Count] = strBuf;

            m_Count++;
            // Wraps the write position back to 0, so m_Count stays within 0..4999 and also points
            // at the oldest slot once the ring is full.
            if (MAX_TABLE_NUM <= m_Count)
            {
                m_Count = 0;
            }
        }

        /// <summary>
        /// ファイルへの出力
        /// </summary>
        /// <param name="szFileName">出力にテキスト</param>
        public void LogOut(String szFileName)
        {
            // Opens the file in overwrite mode, so each call replaces the previous log.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(szFileName, false, System.Text.Encoding.Default);

            // Writes from m_Count to the end first, then from 0 to m_Count-1, which gives
            // oldest-to-newest order once the ring has wrapped. Slots that were never written
            // print as a blank label with 0.000.
            for (int i = m_Count; i < MAX_TABLE_NUM; i++)
            {
                // Each line is the label, a comma, and the value times 0.001 with three decimals,
                // so 12345 prints as 12.345.
                sw.WriteLine(m_BufArray[i] + "," +(m_TimeArray[i] * 0.001).ToString("0.000"));
            }

            for (int i = 0; i < m_Count; i++)
            {
                sw.WriteLine(m_BufArray[i] + "," + (m_TimeArray[i] * 0.001).ToString("0.000"));
            }

            sw.Close();
        }
    }
}
