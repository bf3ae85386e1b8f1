/*
 * Holds the tick-mark settings for one graph axis and builds the table of tick entries that the
 * drawing code reads. The table is filled in one of two ways: SetScalePoint appends
 * caller-supplied entries one at a time into the array sized by the constructor, or AutoScaleSet
 * stores the tick count, unit, digits and label flag and then calls SetAutoPointInfo to rebuild
 * the table as evenly spaced entries. AutoSet records which way was used last; both fill paths set
 * it, and changing Enabled clears it. ScaleCnt is shared by both paths as the count of filled
 * entries.
 */
using System;
using System.Globalization;

namespace GraphLibrary
{
    /// <summary>
    /// 散布データ用目盛り情報クラス
    /// </summary>
    public class ManualScaleInfo
    {
        /// <summary>目盛り値</summary>
        private double m_Position = 0;

        /// <summary>目盛り表示用文字列</summary>
        private string m_strDiv = null;

        /// <summary>
        /// 目盛りの座標位置
        /// </summary>
        public double Position
        {
            get { return m_Position; }
            set { m_Position = (double)value; }
        }
        /// <summary>
        /// 目盛りの表示データ
        /// </summary>
        public string DivString
        {
            get { return m_strDiv; }
            set { m_strDiv = (string)value; }
        }
    }

    /// <summary>
    /// 目盛り情報クラス
    /// </summary>
    public class ScaleInfo
    {
        /// <summary>グラフ描画可否フラグ</summary>
        private bool m_Enabled = false;
		/// <summary>X軸フラグ</summary>
		private bool m_XAxis = true;
		/// <summary>自動生成フラグ</summary>
		private bool m_Auto = false;
        /// <summary>目盛り数</summary>
        private int m_DivCount = 10;
        /// <summary>少数点以下の表示衛数</summary>
        private int m_Digit = 0;
        /// <summary>数値文字列表示フラグ</summary>
        private bool m_Stringflg = false;
        /// <summary>単位を表す文字列</summary>
        private string m_Unit = "";
        /// <summary>目盛り1/10単位</summary>
        private int m_ScaleSize = 100;
        /// <summary>
        /// Tick table; entries past ScaleCnt may be null when it was filled through SetScalePoint.
        /// </summary>
        private PointInfo[] m_ScalePoints;
        /// <summary>目盛りの長さ</summary>
        private int m_ScaleLength = 0;
        /// <summary>
        /// Number of filled entries in m_ScalePoints, which is also the next index SetScalePoint
        /// writes to.
        /// </summary>
        int m_ScaleCnt = 0;

        /// <summary>
        /// 目盛りの表示有無が変更された場合のイベント
        /// </summary>
        public event ScaleEnableChangedEventHandler ScaleEnableChanged;

        #region Prperty

        /// <summary>
        /// 目盛りの表示可否プロパティ
        /// 設定が変更されると自動目盛りはFalseになる
        /// </summary>
        public bool Enabled
        {
            set
            {
                // Only a real change clears the automatic flag and raises ScaleEnableChanged;
                // setting the same value again does nothing.
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    m_Auto = false;
                    OnScaleEnableChanged(EventArgs.Empty);
                }
            }
            get { return m_Enabled; }
        }

        /// <summary>
        /// X軸かどうか　true:X軸 false:Y軸
        /// </summary>
        public bool XAxis
        {
            get { return m_XAxis; }
            set { m_XAxis = value; }
        }

		/// <summary>
		/// 目盛りの自動設定プロパティ
		/// 目盛りの表示位置、表示文字、表示数を自動で作成するかどうか
		/// Falseの場合にはデータ中の目盛り用の座標と値を設定する。
		/// </summary>
		public bool AutoSet
		{
			set { m_Auto = value; }
			get { return m_Auto; }
		}

        /// <summary>
        /// 目盛り数
        /// </summary>
        public int DivCount
        {
            set { m_DivCount = value; }
            get { return m_DivCount; }
        }

        /// <summary>
        /// 目盛りに表示するテキストの少数点以下の小数点
        /// </summary>
        public int Digit
        {
            set { m_Digit = value; }
            get { return m_Digit; }
        }

        /// <summary>
        /// 目盛りの単位文字列
        /// </summary>
        public string UnitString
        {
            set { m_Unit = value; }
            get { return m_Unit; }
        }

        /// <summary>
        /// 目盛りに表示するかどうか
        /// 自動設定のみ有効
        /// true：表示文字列氏表示
        /// false：目盛りバーのみ
        /// </summary>
        public bool Stringflg
        {
            set { m_Stringflg = value; }
            get { return m_Stringflg; }
        }

        /// <summary>
        /// 目盛りのバーの長さ
        /// </summary>
        public int ScaleLength
        {
            set { m_ScaleLength = value; }
            get { return m_ScaleLength; }
        }

        public int ScaleSize
        {
            set { m_ScaleSize = value; }
            get { return m_ScaleSize; }
        }

        public int ScaleCnt
        {
            set { m_ScaleCnt = value; }
            get { return m_ScaleCnt; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// 引数で目盛用クラスにPointInfoのMax数を割り当てる。
        /// </summary>
        public ScaleInfo(bool xAxis, int PntCnt)
        {
            // PntCnt fixes how many entries SetScalePoint can add; SetAutoPointInfo later replaces
            // this array with one of its own size.
            m_ScalePoints = new PointInfo[PntCnt];
            XAxis = xAxis;
        }
        #endregion

        #region Method

        /// <summary>
        /// 目盛りの表示テーブルを取得する
        /// </summary>
        /// <returns>目盛りの表示テーブル</returns>
        public PointInfo[] GetScalePoints()
        {
            return m_ScalePoints;
        }

        /// <summary>
        /// 目盛りの表示テーブルをへ登録する
        /// </summary>
        /// <param name="scalePoint">目盛りの表示テーブル</param>
        public void SetScalePoints(PointInfo[] scalePoint)
        {
            m_ScalePoints = scalePoint;
        }

        /// <summary>
        /// 目盛りの表示テーブルをへ登録する
        /// </summary>
        /// <param name="val">表示テーブルデータ</param>
        /// <param name="strDiv">表示テーブル文字列</param>
        public void SetScalePoint(double val,string strDiv)
        {
			AutoSet = false;
			// Once ScaleCnt reaches the array length, further entries are dropped without an
			// error, though AutoSet has already been cleared.
			if(ScaleCnt > m_ScalePoints.Length -1)
			{
				return;
			}
            m_ScalePoints[ScaleCnt] = new PointInfo();
            m_ScalePoints[ScaleCnt].ScaleValue = val;
            m_ScalePoints[ScaleCnt].DivString = strDiv;
            ScaleCnt ++;
        }

        /// <summary>
        /// 目盛りの自動設定を行う。
        /// </summary>
        /// <param name="divcount">目盛り数</param>
        /// <param name="unit">単位文字列</param>
        /// <param name="digit">少数点以下の衛数</param>
        /// <param name="flg">文字列表示有無</param>
        /// <param name="max">グラフ表示の最大値</param>
        /// <param name="min">グラフ表示の最小値</param>
        public void AutoScaleSet(int divcount, string unit, int digit, bool flg, double max, double min)
        {
			// AutoSet is set before the other properties, and SetAutoPointInfo rebuilds the table
			// from the values stored here.
			AutoSet = true;
            DivCount = divcount;
            UnitString = unit;
            Digit = digit;
            Stringflg = flg;
            SetAutoPointInfo(max, min);

        }

        /// <summary>
        /// 目盛りの表示テーブルを自動設定する
        /// </summary>
        /// <param name="max">グラフ表示の最大値</param>
        /// <param name="min">グラフ表示の最小値</param>
        public void SetAutoPointInfo(double max, double min)
        {
            int i;
			double dTmp;
            // Step between ticks as a percentage of the axis length, e.g. DivCount 4 gives 25.
            double flg = (double)100 / DivCount;
            string divstr = "0";
			// Step between tick labels in data units, e.g. max 100, min 0, DivCount 4 gives 25.
			dTmp = (max - min) / DivCount;
			double Tmp;
			double div = min;


            // Builds a format string with Digit zeros after the point, e.g. Digit 2 gives "0.00";
            // with Digit 0 it stays "0" and labels are rounded to whole numbers.
            if (Digit > 0)
            {
                // The '.' placeholder is rendered with the current culture's decimal mark when
                // the value is formatted.
                divstr += ".";
				for (i = 0; i < Digit; i ++)
				{
                    divstr += "0";
                }
            }

			// One more entry than divisions, so both ends of the axis get a tick: with DivCount 4
			// and max 100, min 0, the positions are 0, 25, 50, 75, 100 and, with Digit 1, the
			// labels are "0.0" to "100.0".
			int cnt = DivCount + 1;
			m_ScalePoints = new PointInfo[cnt];
			for (i = 0; i < cnt; i ++)
			{
                m_ScalePoints[i] = new PointInfo();
				// ScaleValue is a 0 to 100 percentage position, independent of max and min, which
				// only affect the label text.
				m_ScalePoints[i].ScaleValue = i * flg;
				// When Stringflg is false, DivString stays null and only the tick bar is drawn.
				if (Stringflg == true)
				{
					Tmp = div + (dTmp *i);
					m_ScalePoints[i].DivString = Tmp.ToString(divstr);
				}
			}
            // After the loop i equals cnt, so ScaleCnt covers every entry just built.
            ScaleCnt  = i;
        }

        #endregion

        #region Event Method

        /// <summary>
        /// 目盛り表示有無が変更された場合のイベントを発生させる。
        /// </summary>
        protected void RaiseScaleEnableChanged()
        {
            try
            {
                // Passes null as the sender. With no handler attached the invocation throws, and
                // the empty catch swallows that and any handler exception.
                this.ScaleEnableChanged(null, new EventArgs());
            }
            catch
            {

            }
        }

        /// <summary>
        /// 目盛り表示有無が変更された場合のイベントのオーバーライト用メソッド
        /// </summary>
        /// <param name="e">引数</param>
        public virtual void OnScaleEnableChanged(EventArgs e)
        {
            try
            {
                // Same swallowing as above; the Enabled setter calls this directly, so a failing
                // handler never stops the setting from taking effect.
                this.ScaleEnableChanged(this, e);
            }
            catch
            {

            }
        }
        #endregion
    }
}
