using System;
using System.Drawing;

namespace GraphLibrary
{
	/// <summary>
	/// 波形データ
	/// </summary>
	public class WaveInfo : MarshalByRefObject, IDisposable
	{
		public IntPtr HpenWave;

		/// <summary>グラフ描画座標テーブル</summary>
		public PInvoke.POINT[] m_GraphData;

		/// <summary>グラフデータ属性</summary>
		public uint GraphKind;

		/// <summary>グラフデータ描画開始部分</summary>
		public int StartPoint;

		/// <summary>グラフデータ描画終了部分</summary>
		public int StopPoint;

		/// <summary>グラフデータ数</summary>
		public int GraphDataCount;

		/// <summary>X軸データ</summary>
		public double[] m_XDatas;

		/// <summary>Y軸データ</summary>
		public double[] m_YDatas;

		/// <summary>データバッファからの抜き出し開始座標</summary>
		public int StartBuf;

		/// <summary>データバッファからの抜き出し終了座標</summary>
		public int StopBuf;

		/// <summary>表示フラグ</summary>
		public int Enabled;

		private System.Drawing.Color m_Color = System.Drawing.Color.FromArgb(255, 255, 127);
		/// <summary>描画線の色</summary>
		public Color Color
		{
			// Setting the color deletes the old pen and makes a new one right away.
			set { m_Color = value; OnChangePen();}
			get { return m_Color; }
		}
		private int m_GraphWidth = 1;
		/// <summary>描画線幅</summary>
		public int GraphWidth
		{
			set { m_GraphWidth = value; OnChangePen();}
			get { return m_GraphWidth; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cnt">表示座標数</param>
		public WaveInfo(int cnt)
		{
			m_GraphData = new PInvoke.POINT[cnt];
			m_XDatas = new double[cnt];
			m_YDatas = new double[cnt];
			this.HpenWave = IntPtr.Zero;
			// At this point GraphKind is still 0 and the pen uses the default color and width 1.
			this.HpenWave = GraphLibrary.Win32ApiWrapper.CreateDrawPen(Color, GraphWidth, GraphKind);
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~WaveInfo()
		{
			// When the finalizer runs, Dispose deletes the GDI pen.
			this.Dispose();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 終了処理
		/// PInvoke::DeleteObjectを呼び出し描画用ペンを解放する
		/// </summary>
		public void Terminate()
		{
			this.Dispose();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 描画用ペンを解放する
		/// </summary>
		public void Dispose()
		{
			// Zeroing the handle after deletion makes repeated Dispose calls harmless.
			if (HpenWave !=  (IntPtr)0)
			{
				PInvoke.DeleteObject(HpenWave);
				HpenWave = IntPtr.Zero;
			}
		}

		/// <summary>
		/// X軸データを取得する
		/// </summary>
		/// <returns>X軸データ配列</returns>
		public double[] GetXDatas()
		{
			return m_XDatas;
		}

		/// <summary>
		/// X軸データを設定する
		/// </summary>
		/// <param name="xdata">X軸データ配列</param>
		public void SetXDatas(double[] xdata)
		{
			m_XDatas = xdata;
		}

		/// <summary>
		/// Y軸データを取得する
		/// </summary>
		/// <returns>Y軸データ配列</returns>
		public double[] GetYDatas()
		{
			return m_YDatas;
		}
		/// <summary>
		/// Y軸データを設定する
		/// </summary>
		/// <param name="ydata">Y軸データ配列</param>
		public void SetYDatas(double[] ydata)
		{
			m_YDatas = ydata;
		}

		/// <summary>
		/// 描画座標計算テーブルを返却する
		/// </summary>
		/// <returns>描画座標計算テーブル</returns>
		public PInvoke.POINT[] GetGraphData()
		{
			return m_GraphData;
		}

		/// <summary>
		/// 描画座標計算テーブルを設定する
		/// </summary>
		/// <param name="graphdata">描画座標計算テーブル</param>
		public void SetGraphData(PInvoke.POINT[] graphdata)
		{
			m_GraphData = graphdata;
		}

		/// <summary>
		/// 描画用ペンを更新する
		/// </summary>
		private  void OnChangePen()
		{
			// The pen is rebuilt on every Color or GraphWidth change; a change to GraphKind alone
			// has no effect until one of those is set.
			if (HpenWave !=  (IntPtr)0)
			{
				PInvoke.DeleteObject(HpenWave);
			}
			this.HpenWave = GraphLibrary.Win32ApiWrapper.CreateDrawPen(Color, GraphWidth, GraphKind);
		}
	}
}
