/*
 * A WinForms user control that shows an optical amplifier multi-channel result as a table of 16
 * rows, with summary labels to the right and parameter captions above. The constructor builds the
 * designer labels. If the parameter library instance exists, it then sets the paint styles,
 * creates the pen and font, subscribes handlers to parameter change notifications and loads the
 * result through Setdatas. Setdatas takes the result from a shared result store, SetResult fills
 * the summary labels, and SetResultTable turns one page of detail entries into per-column string
 * arrays that OnPaint draws over a hand-drawn grid. The other handlers rebuild the Pin/Pout loss,
 * fitting/mask or noise position, and NF header texts from parameter values, so m_Result, the row
 * arrays and m_nfSelStr are the state shared between the update methods and OnPaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace OsaView
{
	/// <summary>
	/// OptAmpMultiTableDispCtrl.cs : OSAチャンネル光増幅器測定評価結果（テーブル）表示用クラス
	/// </summary>
	public class OptAmpMultiTableDispCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// SNRで使用するデータ種別
		/// </summary>
		private enum SNRDataEnum
		{
      SNR_L = 0,                        // Lレンジのデータを使用
      SNR_R = 1,                        // Rレンジのデータを使用
      SNR_A = 2                         // 自動レンジ判定でデータを使用
    }


    /// <summary>
    /// 文字列定数
    /// </summary>
    private const string strSASE = "S-ASE";
    /// <summary>
    /// Together with strSASE, these are the only two texts SetNFSelectText can put inside the
    /// "NF(...)" column header.
    /// </summary>
    private const string strTotal = "Total";


    #region <<<< プライベート メンバ変数 >>>>
    /// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
    private System.Windows.Forms.Label m_lblPeakCount;
    /// <summary>
    /// m_lblSliceLevelResult shows the slice level taken from the result, while m_PeakSliceLevel is
    /// bound in SetParameter to the slice level parameter itself.
    /// </summary>
    private System.Windows.Forms.Label m_lblSliceLevelResult;
    private ValueDispCtrl m_PeakSliceLevel;
    /// <summary>
    /// テーブルレイアウトデータ
    /// </summary>
    private static int TABLE_DATA_COUNT = 16;
    /// <summary>
    /// These layout values are static and not readonly, so every instance shares them. The control
    /// is 680 pixels wide, so the summary labels placed from x 568 sit to the right of the table
    /// frame.
    /// </summary>
    private static int BASE_LEFT = 4;
    private static int BASE_TOP = 28;
    /// <summary>
    /// 404 is the 36 pixel header band plus 16 rows of 23 pixels (36 + 368), so the last row line
    /// falls on the frame bottom.
    /// </summary>
    private static int BASE_HIGHT = 404;
    private static int BASE_WIDTH = 552;
    /// <summary>
    /// BASE_RIGHT is 556 and BASE_BOTTOM is 432. The column lefts from 50 to 480 must stay between
    /// BASE_LEFT and BASE_RIGHT.
    /// </summary>
    private static int BASE_RIGHT = BASE_LEFT + BASE_WIDTH;
    private static int BASE_BOTTOM = BASE_TOP + BASE_HIGHT;
    /// <summary>
    /// The header band is 36 pixels tall, so the row area starts at 64.
    /// </summary>
    private static int SECOND_TOP = BASE_TOP + 36;
    /// <summary>
    /// Each *_LEFT value is both the x of a vertical grid line and the origin for that column's
    /// header and cell text. The peak number column starts at BASE_LEFT instead.
    /// </summary>
    private static int SIGNAL_WL_LEFT = 50;
    private static int PIN_LEVEL_LEFT = 130;
    private static int POUT_LEVEL_LEFT = 200;
    private static int ASE_LEFT = 270;
    private static int RES_LEFT = 340;
    private static int SPACING_TOP = SECOND_TOP + 35;
    private static int GAIN_LEFT = 410;
    private static int NF_LEFT = 480;
    /// <summary>
    /// Row pitch in pixels, used both for the horizontal grid lines and for the text positions in
    /// OnPaint.
    /// </summary>
    private static int OFFSET = 23;
    /// <summary>
    /// Each array holds one string per visible row. Index i is the i-th row on screen, not the peak
    /// index. SetResultTable fills the arrays and OnPaint only reads them.
    /// </summary>
    private string[] m_peakNoStr = new string[TABLE_DATA_COUNT];
    private string[] m_waveLengthStr = new string[TABLE_DATA_COUNT];
    private string[] m_pinLvlStr = new string[TABLE_DATA_COUNT];
    private string[] m_poutLvlStr = new string[TABLE_DATA_COUNT];
    private string[] m_aseLvlStr = new string[TABLE_DATA_COUNT];
    private string[] m_resStr = new string[TABLE_DATA_COUNT];
    private string[] m_gainStr = new string[TABLE_DATA_COUNT];
    private string[] m_nfStr = new string[TABLE_DATA_COUNT];
    /// <summary>
    /// Starts empty, so the NF column header shows no caption until SetNFSelectText has run.
    /// </summary>
    private string m_nfSelStr = string.Empty;
    private System.Windows.Forms.Label m_PinPoutLoss;
    private System.Windows.Forms.Label lblPinPoutUnit;
    private System.Windows.Forms.Label lblPinPoutLoss;
    private System.Windows.Forms.Label lblFitMask;
    private System.Windows.Forms.Label m_FitMask;
    private System.Windows.Forms.Label lblFitMaskUnit;
    private System.Windows.Forms.Label lblActSLevel;
    private System.Windows.Forms.Label lblNFCal;
    private ValueDispCtrl m_NFCal;
    private System.Windows.Forms.Label lbldB;
    private System.Windows.Forms.Label lblSLevel;
    private System.Windows.Forms.Label lbldBm;
    private System.Windows.Forms.Label lblPeakCount;


    #endregion

    #region <<<< 表示データ格納配列 >>>>
    /// <summary>
    /// 測定結果
    /// </summary>
    protected OsaClassLibrary.ResultOptAmpMulti m_Result;
    /// <summary>
    /// パラメータライブラリ
    /// </summary>
    protected ViewParamLib m_ParamLib;
    /// <summary>
    /// Both are created only in SetParameter and released in Dispose.
    /// </summary>
    private System.Drawing.Pen m_pen;
    private System.Drawing.Font m_font;
    /// <summary>
    /// Bound to the method list parameter in SetParameter, and shown at the top left above the
    /// table.
    /// </summary>
    private OsaView.DispParts.MethodLabel m_Method;
    #endregion

    /// <summary>
    /// SetResult sets the gain slope and gain variation values from the result, with the same
    /// formatting arguments as the slice level.
    /// </summary>
    private System.Windows.Forms.Label lblGainSlope;
    private System.Windows.Forms.Label lblGainSlopeUnit;
    private System.Windows.Forms.Label m_lblGainSlope;
    private System.Windows.Forms.Label lblGainVari;
    private System.Windows.Forms.Label m_lblGainVari;
    private System.Windows.Forms.Label lblGainVariUnit;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public OptAmpMultiTableDispCtrl()
		{
			// Must run first, because SetParameter writes to the labels and ValueDispCtrl
			// instances created here.
			this.InitializeComponent();
      
      // SetPinPoutLossText and SetFittingMaskedSpanText return early when this is null.
      m_ParamLib = ViewParamLib.GetInstance();
      // Setup, including creating the pen and font, runs only when the parameter library instance
      // exists.
      if (m_ParamLib != null)
      {
        this.SetParameter();
      }
      
		}

    /// <summary>
		/// テーブル表示データの作成
		/// </summary>
    public virtual void Setdatas()
    {
      // Takes the current result from the shared store on every call. The table always shows the
      // latest stored result.
      m_Result = OptAmpMultiResultData.GetInstance().GetResultData();
      // SetResult reads m_Result, so the assignment above has to come before it.
      SetResult();
      // Refreshes the fitting / mask text together with the result, since it can depend on which
      // range data exists.
      SetFittingMaskedSpanText(0, null);
    }

    /// <summary>
    /// 後片付け
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The pen and font are owned by this control and are released only on an explicit dispose,
      // together with the designer components.
      if (disposing)
      {
        if (m_pen != null)
        {
          m_pen.Dispose();
        }
        if (m_font != null)
        {
          m_font.Dispose();
        }
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
		/// ゲインテーブル表示処理
		/// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      int i;
      int top = 0;
      int len = 0;
      int left = 0;

      // The base paint runs first, so the grid and text are drawn over the background.
      base.OnPaint(e);
      g.DrawRectangle(m_pen, BASE_LEFT, BASE_TOP, BASE_WIDTH, BASE_HIGHT);
      // The vertical lines run the full height through the header band, so they also separate the
      // header captions.
      g.DrawLine(m_pen, SIGNAL_WL_LEFT, BASE_TOP, SIGNAL_WL_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, PIN_LEVEL_LEFT, BASE_TOP, PIN_LEVEL_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, POUT_LEVEL_LEFT, BASE_TOP, POUT_LEVEL_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, ASE_LEFT, BASE_TOP, ASE_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, RES_LEFT, BASE_TOP, RES_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, GAIN_LEFT, BASE_TOP, GAIN_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, NF_LEFT, BASE_TOP, NF_LEFT, BASE_BOTTOM);
      // Header separator at y 64, across the full frame width.
      g.DrawLine(m_pen, BASE_LEFT, SECOND_TOP, BASE_RIGHT, SECOND_TOP);
      for (i = 0; i <= 14; i++)
      {
        // These 15 lines split the body into 16 rows of 23 pixels. The rows start at SECOND_TOP
        // (64) and end at 64 + 23 * 16 = 432, which is BASE_BOTTOM. Changing TABLE_DATA_COUNT,
        // OFFSET or BASE_HIGHT means changing this loop bound as well.
        top = SECOND_TOP + OFFSET * (i + 1);
        g.DrawLine(m_pen, BASE_LEFT, top, BASE_RIGHT, top);
      }
      // Captions are drawn in two lines, at y 31 and y 46. Nothing measures the text, so a changed
      // caption may need a new x offset to stay inside its column.
      g.DrawString("No.", m_font, Brushes.White, BASE_LEFT + 10, BASE_TOP + 10);
      g.DrawString("Wl", m_font, Brushes.White, SIGNAL_WL_LEFT + 30, BASE_TOP + 3);
      g.DrawString("(nm)", m_font, Brushes.White, SIGNAL_WL_LEFT + 25, BASE_TOP + 18);
      g.DrawString("Pin", m_font, Brushes.White, PIN_LEVEL_LEFT + 25, BASE_TOP + 3);
      g.DrawString("(dBm)", m_font, Brushes.White, PIN_LEVEL_LEFT + 15, BASE_TOP + 18);
      g.DrawString("Pout", m_font, Brushes.White, POUT_LEVEL_LEFT + 20, BASE_TOP + 3);
      g.DrawString("(dBm)", m_font, Brushes.White, POUT_LEVEL_LEFT + 15, BASE_TOP + 18);
      g.DrawString("ASE", m_font, Brushes.White, ASE_LEFT + 20, BASE_TOP + 3);
      g.DrawString("(dBm)", m_font, Brushes.White, ASE_LEFT + 15, BASE_TOP + 18);
      g.DrawString("Res", m_font, Brushes.White, RES_LEFT + 22, BASE_TOP + 3);
      g.DrawString("(nm)", m_font, Brushes.White, RES_LEFT + 20, BASE_TOP + 18);
      g.DrawString("Gain", m_font, Brushes.White, GAIN_LEFT + 17, BASE_TOP + 3);
      g.DrawString("(dB)", m_font, Brushes.White, GAIN_LEFT + 20, BASE_TOP + 18);
      // The NF header comes from m_nfSelStr, which SetNFSelectText writes as "NF(S-ASE)" or
      // "NF(Total)".
      g.DrawString(m_nfSelStr, m_font, Brushes.White, NF_LEFT + 4, BASE_TOP + 3);
      g.DrawString("(dB)", m_font, Brushes.White, NF_LEFT + 25, BASE_TOP + 18);


      // The rows come from the string arrays only. m_Result is not read here, so a repaint shows
      // whatever SetResultTable last stored.
      for (i = 0; i < TABLE_DATA_COUNT; i++)
      {
        // Text sits 5 pixels below each row line, so row 0 is drawn at 69.
        top = SECOND_TOP + OFFSET * i + 5;
        len = m_peakNoStr[i].Length;
        // Right-aligns the peak number by about 8 pixels per character. "5" starts at 30 and "12"
        // starts at 22.
        left = BASE_LEFT + 34 - len * 8;
        g.DrawString(m_peakNoStr[i], m_font, Brushes.White, left, top);
        // Each cell is drawn left-aligned a fixed 7 pixels past its column line. Values are
        // neither padded nor measured.
        g.DrawString(m_waveLengthStr[i], m_font, Brushes.White, SIGNAL_WL_LEFT + 7, top);
        g.DrawString(m_pinLvlStr[i], m_font, Brushes.White, PIN_LEVEL_LEFT + 7, top);
        g.DrawString(m_poutLvlStr[i], m_font, Brushes.White, POUT_LEVEL_LEFT + 7, top);
        g.DrawString(m_aseLvlStr[i], m_font, Brushes.White, ASE_LEFT + 7, top);
        g.DrawString(m_resStr[i], m_font, Brushes.White, RES_LEFT + 7, top);
        g.DrawString(m_gainStr[i], m_font, Brushes.White, GAIN_LEFT + 7, top);
        // The NF column uses a 12 pixel indent, where the other columns use 7.
        g.DrawString(m_nfStr[i], m_font, Brushes.White, NF_LEFT + 12, top);
      }
    }


    #region <<<< コンポーネント デザイナで生成されたコード >>>>

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
            this.lbldBm = new System.Windows.Forms.Label();
            this.lbldB = new System.Windows.Forms.Label();
            this.lblSLevel = new System.Windows.Forms.Label();
            this.m_lblPeakCount = new System.Windows.Forms.Label();
            this.m_PeakSliceLevel = new OsaView.ValueDispCtrl();
            this.m_lblSliceLevelResult = new System.Windows.Forms.Label();
            this.lblPeakCount = new System.Windows.Forms.Label();
            this.m_Method = new OsaView.DispParts.MethodLabel();
            this.m_PinPoutLoss = new System.Windows.Forms.Label();
            this.lblPinPoutUnit = new System.Windows.Forms.Label();
            this.lblPinPoutLoss = new System.Windows.Forms.Label();
            this.lblFitMask = new System.Windows.Forms.Label();
            this.m_FitMask = new System.Windows.Forms.Label();
            this.lblFitMaskUnit = new System.Windows.Forms.Label();
            this.lblActSLevel = new System.Windows.Forms.Label();
            this.lblNFCal = new System.Windows.Forms.Label();
            this.m_NFCal = new OsaView.ValueDispCtrl();
            this.lblGainSlope = new System.Windows.Forms.Label();
            this.lblGainSlopeUnit = new System.Windows.Forms.Label();
            this.m_lblGainSlope = new System.Windows.Forms.Label();
            this.lblGainVari = new System.Windows.Forms.Label();
            this.m_lblGainVari = new System.Windows.Forms.Label();
            this.lblGainVariUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbldBm
            // 
            this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldBm.ForeColor = System.Drawing.Color.White;
            this.lbldBm.Location = new System.Drawing.Point(636, 64);
            this.lbldBm.Name = "lbldBm";
            this.lbldBm.Size = new System.Drawing.Size(48, 16);
            this.lbldBm.TabIndex = 111;
            this.lbldBm.Text = " dBm )";
            this.lbldBm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbldB
            // 
            this.lbldB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldB.ForeColor = System.Drawing.Color.White;
            this.lbldB.Location = new System.Drawing.Point(636, 48);
            this.lbldB.Name = "lbldB";
            this.lbldB.Size = new System.Drawing.Size(32, 16);
            this.lbldB.TabIndex = 110;
            this.lbldB.Text = "dB";
            this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSLevel
            // 
            this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSLevel.ForeColor = System.Drawing.Color.White;
            this.lblSLevel.Location = new System.Drawing.Point(568, 32);
            this.lblSLevel.Name = "lblSLevel";
            this.lblSLevel.Size = new System.Drawing.Size(59, 16);
            this.lblSLevel.TabIndex = 109;
            this.lblSLevel.Text = "S.Level  ";
            this.lblSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblPeakCount
            // 
            this.m_lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPeakCount.ForeColor = System.Drawing.Color.White;
            this.m_lblPeakCount.Location = new System.Drawing.Point(640, 0);
            this.m_lblPeakCount.Name = "m_lblPeakCount";
            this.m_lblPeakCount.Size = new System.Drawing.Size(40, 16);
            this.m_lblPeakCount.TabIndex = 108;
            this.m_lblPeakCount.Text = "300";
            this.m_lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_PeakSliceLevel
            // 
            this.m_PeakSliceLevel.BackColor = System.Drawing.Color.Black;
            this.m_PeakSliceLevel.Location = new System.Drawing.Point(580, 48);
            this.m_PeakSliceLevel.Name = "m_PeakSliceLevel";
            this.m_PeakSliceLevel.Size = new System.Drawing.Size(52, 16);
            this.m_PeakSliceLevel.TabIndex = 107;
            // 
            // m_lblSliceLevelResult
            // 
            this.m_lblSliceLevelResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSliceLevelResult.ForeColor = System.Drawing.Color.White;
            this.m_lblSliceLevelResult.Location = new System.Drawing.Point(568, 64);
            this.m_lblSliceLevelResult.Name = "m_lblSliceLevelResult";
            this.m_lblSliceLevelResult.Size = new System.Drawing.Size(64, 16);
            this.m_lblSliceLevelResult.TabIndex = 106;
            this.m_lblSliceLevelResult.Text = "999.99";
            this.m_lblSliceLevelResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPeakCount
            // 
            this.lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeakCount.ForeColor = System.Drawing.Color.White;
            this.lblPeakCount.Location = new System.Drawing.Point(568, 0);
            this.lblPeakCount.Name = "lblPeakCount";
            this.lblPeakCount.Size = new System.Drawing.Size(80, 16);
            this.lblPeakCount.TabIndex = 178;
            this.lblPeakCount.Text = "Peak Count";
            this.lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_Method
            // 
            this.m_Method.BackColor = System.Drawing.Color.Black;
            this.m_Method.Location = new System.Drawing.Point(0, 0);
            this.m_Method.Name = "m_Method";
            this.m_Method.Size = new System.Drawing.Size(87, 16);
            this.m_Method.TabIndex = 190;
            // 
            // m_PinPoutLoss
            // 
            this.m_PinPoutLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PinPoutLoss.ForeColor = System.Drawing.Color.White;
            this.m_PinPoutLoss.Location = new System.Drawing.Point(196, 0);
            this.m_PinPoutLoss.Name = "m_PinPoutLoss";
            this.m_PinPoutLoss.Size = new System.Drawing.Size(100, 16);
            this.m_PinPoutLoss.TabIndex = 194;
            this.m_PinPoutLoss.Text = "- 99.99 / - 99.99";
            this.m_PinPoutLoss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPinPoutUnit
            // 
            this.lblPinPoutUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPinPoutUnit.ForeColor = System.Drawing.Color.White;
            this.lblPinPoutUnit.Location = new System.Drawing.Point(296, 0);
            this.lblPinPoutUnit.Name = "lblPinPoutUnit";
            this.lblPinPoutUnit.Size = new System.Drawing.Size(24, 16);
            this.lblPinPoutUnit.TabIndex = 195;
            this.lblPinPoutUnit.Text = "dB";
            this.lblPinPoutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPinPoutLoss
            // 
            this.lblPinPoutLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPinPoutLoss.ForeColor = System.Drawing.Color.White;
            this.lblPinPoutLoss.Location = new System.Drawing.Point(100, 0);
            this.lblPinPoutLoss.Name = "lblPinPoutLoss";
            this.lblPinPoutLoss.Size = new System.Drawing.Size(104, 16);
            this.lblPinPoutLoss.TabIndex = 196;
            this.lblPinPoutLoss.Text = "Pin / Pout Loss";
            this.lblPinPoutLoss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFitMask
            // 
            this.lblFitMask.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFitMask.ForeColor = System.Drawing.Color.White;
            this.lblFitMask.Location = new System.Drawing.Point(344, 0);
            this.lblFitMask.Name = "lblFitMask";
            this.lblFitMask.Size = new System.Drawing.Size(100, 16);
            this.lblFitMask.TabIndex = 191;
            this.lblFitMask.Text = "Fitting/Mask";
            this.lblFitMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_FitMask
            // 
            this.m_FitMask.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_FitMask.ForeColor = System.Drawing.Color.White;
            this.m_FitMask.Location = new System.Drawing.Point(436, 0);
            this.m_FitMask.Name = "m_FitMask";
            this.m_FitMask.Size = new System.Drawing.Size(100, 16);
            this.m_FitMask.TabIndex = 192;
            this.m_FitMask.Text = "9.99/9.99";
            this.m_FitMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFitMaskUnit
            // 
            this.lblFitMaskUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFitMaskUnit.ForeColor = System.Drawing.Color.White;
            this.lblFitMaskUnit.Location = new System.Drawing.Point(536, 0);
            this.lblFitMaskUnit.Name = "lblFitMaskUnit";
            this.lblFitMaskUnit.Size = new System.Drawing.Size(32, 16);
            this.lblFitMaskUnit.TabIndex = 193;
            this.lblFitMaskUnit.Text = "nm";
            this.lblFitMaskUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblActSLevel
            // 
            this.lblActSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActSLevel.ForeColor = System.Drawing.Color.White;
            this.lblActSLevel.Location = new System.Drawing.Point(568, 64);
            this.lblActSLevel.Name = "lblActSLevel";
            this.lblActSLevel.Size = new System.Drawing.Size(12, 16);
            this.lblActSLevel.TabIndex = 110;
            this.lblActSLevel.Text = "(";
            this.lblActSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNFCal
            // 
            this.lblNFCal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNFCal.ForeColor = System.Drawing.Color.White;
            this.lblNFCal.Location = new System.Drawing.Point(568, 84);
            this.lblNFCal.Name = "lblNFCal";
            this.lblNFCal.Size = new System.Drawing.Size(48, 16);
            this.lblNFCal.TabIndex = 204;
            this.lblNFCal.Text = "NF Cal";
            this.lblNFCal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_NFCal
            // 
            this.m_NFCal.BackColor = System.Drawing.Color.Black;
            this.m_NFCal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_NFCal.Location = new System.Drawing.Point(580, 104);
            this.m_NFCal.Name = "m_NFCal";
            this.m_NFCal.Size = new System.Drawing.Size(48, 16);
            this.m_NFCal.TabIndex = 203;
            // 
            // lblGainSlope
            // 
            this.lblGainSlope.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGainSlope.ForeColor = System.Drawing.Color.White;
            this.lblGainSlope.Location = new System.Drawing.Point(568, 124);
            this.lblGainSlope.Name = "lblGainSlope";
            this.lblGainSlope.Size = new System.Drawing.Size(76, 16);
            this.lblGainSlope.TabIndex = 205;
            this.lblGainSlope.Text = "Gain Slope";
            this.lblGainSlope.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGainSlopeUnit
            // 
            this.lblGainSlopeUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGainSlopeUnit.ForeColor = System.Drawing.Color.White;
            this.lblGainSlopeUnit.Location = new System.Drawing.Point(636, 144);
            this.lblGainSlopeUnit.Name = "lblGainSlopeUnit";
            this.lblGainSlopeUnit.Size = new System.Drawing.Size(48, 16);
            this.lblGainSlopeUnit.TabIndex = 207;
            this.lblGainSlopeUnit.Text = "dB/nm";
            this.lblGainSlopeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblGainSlope
            // 
            this.m_lblGainSlope.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblGainSlope.ForeColor = System.Drawing.Color.White;
            this.m_lblGainSlope.Location = new System.Drawing.Point(580, 144);
            this.m_lblGainSlope.Name = "m_lblGainSlope";
            this.m_lblGainSlope.Size = new System.Drawing.Size(52, 16);
            this.m_lblGainSlope.TabIndex = 206;
            this.m_lblGainSlope.Text = "999.99";
            this.m_lblGainSlope.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGainVari
            // 
            this.lblGainVari.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGainVari.ForeColor = System.Drawing.Color.White;
            this.lblGainVari.Location = new System.Drawing.Point(568, 164);
            this.lblGainVari.Name = "lblGainVari";
            this.lblGainVari.Size = new System.Drawing.Size(64, 16);
            this.lblGainVari.TabIndex = 208;
            this.lblGainVari.Text = "Gain Vari";
            this.lblGainVari.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblGainVari
            // 
            this.m_lblGainVari.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblGainVari.ForeColor = System.Drawing.Color.White;
            this.m_lblGainVari.Location = new System.Drawing.Point(580, 184);
            this.m_lblGainVari.Name = "m_lblGainVari";
            this.m_lblGainVari.Size = new System.Drawing.Size(52, 16);
            this.m_lblGainVari.TabIndex = 210;
            this.m_lblGainVari.Text = "999.99";
            this.m_lblGainVari.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGainVariUnit
            // 
            this.lblGainVariUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGainVariUnit.ForeColor = System.Drawing.Color.White;
            this.lblGainVariUnit.Location = new System.Drawing.Point(636, 184);
            this.lblGainVariUnit.Name = "lblGainVariUnit";
            this.lblGainVariUnit.Size = new System.Drawing.Size(24, 16);
            this.lblGainVariUnit.TabIndex = 209;
            this.lblGainVariUnit.Text = "dB";
            this.lblGainVariUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OptAmpMultiTableDispCtrl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblGainVari);
            this.Controls.Add(this.lblGainVariUnit);
            this.Controls.Add(this.lblGainVari);
            this.Controls.Add(this.lblGainSlopeUnit);
            this.Controls.Add(this.m_lblGainSlope);
            this.Controls.Add(this.lblGainSlope);
            this.Controls.Add(this.lblNFCal);
            this.Controls.Add(this.m_NFCal);
            this.Controls.Add(this.lblActSLevel);
            this.Controls.Add(this.m_PinPoutLoss);
            this.Controls.Add(this.lblPinPoutUnit);
            this.Controls.Add(this.lblPinPoutLoss);
            this.Controls.Add(this.lblFitMask);
            this.Controls.Add(this.m_FitMask);
            this.Controls.Add(this.lblFitMaskUnit);
            this.Controls.Add(this.m_Method);
            this.Controls.Add(this.lblPeakCount);
            this.Controls.Add(this.lbldBm);
            this.Controls.Add(this.lbldB);
            this.Controls.Add(this.lblSLevel);
            this.Controls.Add(this.m_lblPeakCount);
            this.Controls.Add(this.m_PeakSliceLevel);
            this.Controls.Add(this.m_lblSliceLevelResult);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "OptAmpMultiTableDispCtrl";
            this.Size = new System.Drawing.Size(680, 444);
            this.ResumeLayout(false);

    }
    #endregion


    #region <<<< プライベート メソッド >>>>

    /// <summary>
    /// パラメータライブラリ初期値設定
    /// </summary>
    private void SetParameter()
    {
      
      // Keeps the panel from taking keyboard focus.
      this.SetStyle(
          ControlStyles.Selectable
          , false);
      // All drawing happens in OnPaint through a double buffer, which avoids flicker when
      // Invalidate is called after each table refresh.
      this.SetStyle(
          ControlStyles.UserPaint |
          ControlStyles.AllPaintingInWmPaint |
          ControlStyles.DoubleBuffer
          , true);

      // The pen and font are created here and released in Dispose. OnPaint relies on both
      // existing.
      m_pen = new Pen(Color.White, 1);
      // Same face and size as the designer labels, so the drawn table matches the surrounding
      // text.
      m_font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

      // Each of these handlers rebuilds its label whenever one of the related parameters changes,
      // so the labels follow later edits without a call to Setdatas.
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetFittingMaskedSpanText));

      // The casts need these parameter ids to return objects of the cast types. A mismatch throws
      // InvalidCastException during construction.
      m_Method.SetParameter((AppMainPlatform.ViewParamList)
        m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_METHOD));

      m_PeakSliceLevel.ParameterSet((AppMainPlatform.ParamBaseView)
        m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_SLICE_LEVEL), false);
      m_PeakSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);

      // Pin loss and Pout loss share one handler that rereads both values, so a change to either
      // one refreshes the whole pair.
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_PIN_LOSS).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetPinPoutLossText));
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_POUT_LOSS).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetPinPoutLossText));

      // Seven parameter ids in this method feed SetFittingMaskedSpanText. The handler ignores its
      // arguments and rereads every value it needs, so the order of notifications does not matter.
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_FITTING_SPAN_MODE).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetFittingMaskedSpanText));
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_PIN).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetFittingMaskedSpanText));
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetFittingMaskedSpanText));
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetFittingMaskedSpanText));

      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_NOISE_POSITION_MODE).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetFittingMaskedSpanText));
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_NOISE_POSITION).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetFittingMaskedSpanText));

      // SetNFSelectText is the only handler here that uses newvalue. It does not call Invalidate,
      // so a new header appears only at the next repaint.
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_NF_SELECT).
       AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetNFSelectText));

      m_NFCal.ParameterSet((AppMainPlatform.ParamBaseView)
        m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_NF_CAL), false);
      m_PeakSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);

      // Changing the first display number scrolls the table by rebuilding the row strings from the
      // current result.
      m_ParamLib.GetParameter(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_PAGE_TOP_NO).
        AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(this.SetResultTable));

      // Fills the labels once at start, because the notifications fire only on later changes.
      SetPinPoutLossText(0, null);
      SetFittingMaskedSpanText(0, null);
      // The current value is passed here because the handler otherwise runs only on a change
      // notification. SetNFSelectText unboxes newvalue to long, so it must be given a boxed long
      // and never null.
      SetNFSelectText(0, m_ParamLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_NF_SELECT));

      // Runs last, so that the pen, font and subscriptions are in place before the result is
      // loaded.
      this.Setdatas();
    }


    /// <summary>
    /// 測定結果 表示
    /// </summary>
    private void SetResult()
    {
      // Summary values are set even while hidden. Only the row table is skipped when not visible.
      m_lblPeakCount.Text = OsaClassLibrary.MeasureResultBase.GetStringValue(m_Result.PeakCount, 0);
      // Uses the same helper and arguments as the gain slope and gain variation below, so the
      // three summary values share one format.
      m_lblSliceLevelResult.Text = OsaClassLibrary.MeasureResultBase.GetStringValue(m_Result.DoubleSliceLevel, 3, 2);
      m_lblGainSlope.Text = OsaClassLibrary.MeasureResultBase.GetStringValue(m_Result.DoubleGainSlope, 3, 2);
      m_lblGainVari.Text = OsaClassLibrary.MeasureResultBase.GetStringValue(m_Result.DoubleGainVari, 3, 2);
      // The dummy id and value match the notification delegate signature, so the same method also
      // serves FIRST_DISP_NO changes.
      this.SetResultTable(0, null);

    }

    /// <summary>
    /// Both arguments are ignored. The page start is always reread from the page top number
    /// parameter, so a direct call and a notification give the same table.
    /// </summary>
    private void SetResultTable(long id, object newvalue)
    {
      // While the control is hidden the row strings are left as they were, and no repaint is
      // requested.
      if (!this.Visible)
      {
        return;
      }

      // The display parameter is 1-based and the detail array is 0-based. A first display number
      // of 17 gives startNo 16, so the 16 rows show peaks 17 to 32.
      long startNo = m_ParamLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_PAGE_TOP_NO) - 1;
      // When PeakCount is zero, or startNo is already at or past it, every row is blanked.
      int count = m_Result.PeakCount;
      long no = 0;
      OsaClassLibrary.ResultOptAmpMultiDetail det = null;
      for (int i = 0; i < TABLE_DATA_COUNT; i++)
      {
        // Rows past PeakCount are blanked rather than left alone, so a shorter result does not
        // keep rows from the earlier one. With count 20 and startNo 16, rows 0 to 3 are filled and
        // rows 4 to 15 are emptied.
        if (startNo < count)
        {
          // Entries are read only while startNo is below PeakCount, so this depends on DetailOut
          // holding at least PeakCount entries.
          det = m_Result.DetailOut[startNo];
          no = startNo + 1;
          // The number shown is the 1-based peak number, so it stays correct after scrolling. With
          // startNo 16, row 0 shows "17".
          m_peakNoStr[i] = no.ToString("0");
          m_waveLengthStr[i] = OsaClassLibrary.MeasureResultBase.GetStringValue(det.DoubleWave, 4, 3);
          m_pinLvlStr[i] = OsaClassLibrary.MeasureResultBase.GetStringValue(det.DoublePinLevel, 2, 2);
          m_poutLvlStr[i] = OsaClassLibrary.MeasureResultBase.GetStringValue(det.DoublePoutLevel, 2, 2);
          m_aseLvlStr[i] = OsaClassLibrary.MeasureResultBase.GetStringValue(det.DoubleASELevelRes, 2, 2);
          // Each column passes its own formatting arguments: wavelength 4 and 3, resolution 1 and
          // 3, and the level, gain and NF columns 2 and 2.
          m_resStr[i] = OsaClassLibrary.MeasureResultBase.GetStringValue(det.DoubleRes, 1, 3);
          m_gainStr[i] = OsaClassLibrary.MeasureResultBase.GetStringValue(det.DoubleGain, 2, 2);
          m_nfStr[i] = OsaClassLibrary.MeasureResultBase.GetStringValue(det.DoubleNF, 2, 2);
        }
        else
        {
          m_peakNoStr[i] = string.Empty;
          m_waveLengthStr[i] = string.Empty;
          m_pinLvlStr[i] = string.Empty;
          m_poutLvlStr[i] = string.Empty;
          m_aseLvlStr[i] = string.Empty;
          m_resStr[i] = string.Empty;
          m_gainStr[i] = string.Empty;
          m_nfStr[i] = string.Empty;
        }

        // Advances once per row, whether the row was filled or blanked, so the rows always map to
        // consecutive peaks.
        startNo++;
      }

      // Queues a repaint, and OnPaint then draws the new strings. This is skipped along with the
      // rest while the control is hidden.
      this.Invalidate();
    }

    /// <summary>
    /// Pin/Poutの表示
    /// </summary>
    private void SetPinPoutLossText(long id, object newvalue)
    {
      if (m_ParamLib == null)
      {
        return;
      }

      // Pin and Pout are read from parameters, not from the result.
      m_PinPoutLoss.Text = string.Format("{0:# #0.00} / {1:# #0.00}"
        , m_ParamLib.GetParamDouble(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_PIN_LOSS)
        , m_ParamLib.GetParamDouble(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_POUT_LOSS));
    }


    /// <summary>
    /// Fitting / Maskの表示
    /// </summary>
    private void SetFittingMaskedSpanText(long id, object newvalue)
    {
      if (m_ParamLib == null)
      {
        return;
      }

      // All three modes are read up front, though each branch uses only one of them.
      long fitMode = m_ParamLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE);
      long maskMode = m_ParamLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_FITTING_SPAN_MODE);
      long modeR = m_ParamLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_NOISE_POSITION_MODE);

      // Fit mode 0 shows the noise position, driven by the R auto mode. Any other fit mode shows a
      // fitting / mask pair driven by the mask auto mode.
      if (fitMode == 0)
      {
        lblFitMask.Text = "Noise Position";

        switch (modeR)
        {
          // For an unknown auto mode the method returns after changing only the caption, so
          // m_FitMask keeps its earlier text and the unit label keeps its earlier visibility.
          default:
            return;

          // No number is shown in Center mode, so the nm unit label is hidden.
          case (long)OsaClassLibrary.AmpMultiPointMode.Center:
            lblFitMaskUnit.Visible = false;
            m_FitMask.Text = "Auto(Center)";
            break;

          case (long)OsaClassLibrary.AmpMultiPointMode.Res:
            Decimal res = 0.0M;
            string resTxt = string.Empty;
            // The same rangeMode value selects both the wave data checked below and the resolution
            // parameter read after it.
            long rangeMode = m_ParamLib.GetParamValue(OsaClassLibrary.ParamDef.IDP_LIST_OAMP_MULTI_PIN);
            // When range data is absent the resolution value and its unit are hidden, and only
            // "Auto(Res)" is shown.
            bool rangeOn = m_ParamLib.IsWaveDataExist((int)rangeMode);
            if (rangeOn)
            {
              // The parameter id is found by adding the range mode to a fixed base, so each range
              // reads its own resolution setting.
              long resMode = m_ParamLib.GetParamValue(179L + rangeMode);

              // For a resMode not listed here, res stays 0 and the text reads "Auto(Res) 0.00".
              switch (resMode)
              {
                // resMode 0 to 6 map to fixed values falling from 2.2 to 0.5. For example, resMode
                // 5 gives "Auto(Res) 0.53".
                case 0:
                  res = 2.2M;
                  break;
                case 1:
                  res = 1.3M;
                  break;
                case 2:
                  res = 0.8M;
                  break;
                case 3:
                  res = 0.65M;
                  break;
                case 4:
                  res = 0.6M;
                  break;
                case 5:
                  res = 0.53M;
                  break;
                case 6:
                  res = 0.5M;
                  break;
              }

              // "#0.00" always shows two decimals, so 2.2 shows as "2.20" and 0.65 as "0.65".
              resTxt = string.Format("Auto(Res) {0:#0.00}", res);

              lblFitMaskUnit.Visible = true;
            }
            else
            {
              // No number follows this text, so the unit is hidden to match.
              resTxt = "Auto(Res)";
              lblFitMaskUnit.Visible = false;
            }
            m_FitMask.Text = resTxt;
            break;

          // The manual noise position is formatted with "#0.00", so 1.5 shows as "1.50" next to
          // the visible nm unit.
          case (long)OsaClassLibrary.AmpMultiPointMode.Manual:
            lblFitMaskUnit.Visible = true;
            m_FitMask.Text = string.Format("{0:#0.00}", m_ParamLib.GetParamDouble(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_NOISE_POSITION));
            break;
        }
      }
      else
      {
        // Unlike the noise position branch, this branch always shows the unit and always writes
        // m_FitMask.
        lblFitMask.Text = "Fitting / Mask";
        lblFitMaskUnit.Visible = true;

        // In Center mode the left value is shown as "Auto", and only the right fitting value is
        // printed.
        switch (maskMode)
        {
          case (long)OsaClassLibrary.AmpMultiPointMode.Center:
            m_FitMask.Text = string.Format("Auto / {0:#0.00}"
              , m_ParamLib.GetParamDouble(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN));
            break;

          // Any mask mode other than Center, unknown values included, shows both spans. For
          // example, spans 3 and 0.4 give "3.00 / 0.40".
          default:
            m_FitMask.Text = string.Format("{0:#0.00} / {1:#0.00}"
              , m_ParamLib.GetParamDouble(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN)
              , m_ParamLib.GetParamDouble(OsaClassLibrary.ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN));
            break;
        }
      }
    }

    /// <summary>
    /// NFSelの表示
    /// </summary>
    private void SetNFSelectText(long id, object newvalue)
    {
      // newvalue must be a boxed long. A null or a boxed int throws here.
      long nfSel = (long)newvalue;
      string nfTxt = string.Empty;
      // Zero selects S-ASE. Every other value shows Total.
      if (nfSel == 0)
      {
        nfTxt = strSASE;
      }
      else
      {
        nfTxt = strTotal;
      }

      // Only the stored string changes here. For example, nfSel 2 gives "NF(Total)" once OnPaint
      // runs again.
      m_nfSelStr = string.Format("NF({0})", nfTxt);
    }


    #endregion
	}

}
