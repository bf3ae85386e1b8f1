/*
 * Shows WDM filter measurement results as a hand-drawn 16-row table, with labels along the top and
 * right edge for the analysis settings. The constructor gets the shared parameter library, and
 * SetParameter creates the pen and font, subscribes to parameter change notifications and loads
 * the first result through Setdatas. Setdatas fetches the shared result. SetResult then updates
 * the top labels, mode fields and header strings before SetResultTable formats each row into
 * parallel string arrays and calls Invalidate. OnPaint draws the grid and only those cached
 * strings, so every visible change has to pass through these arrays and the mode fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView.Application
{
	/// <summary>
	/// WDMフィルタ測定結果の表示コントロールです。
	/// </summary>
	public class WDMFltTableDispCtrl : System.Windows.Forms.UserControl
	{
    /// <summary>
    /// Number of rows on one page of the table. Each per-row string array has this length, except
    /// the spacing array, which has one entry fewer.
    /// </summary>
    private static int TABLE_DATA_COUNT = 16;
    /// <summary>
    /// Pixel geometry of the table frame. With left 4, top 28, width 552 and height 404, the right
    /// edge is 556 and the bottom is 432.
    /// </summary>
    private static int BASE_LEFT = 4; 
    private static int BASE_TOP = 28;
    private static int BASE_HIGHT = 404;
    private static int BASE_WIDTH = 552;
    private static int BASE_RIGHT = BASE_LEFT + BASE_WIDTH;
    private static int BASE_BOTTOM = BASE_TOP + BASE_HIGHT;

    /// <summary>
    /// The header band is 36 px tall, so the first data row starts at y=64.
    /// </summary>
    private static int SECOND_TOP = BASE_TOP + 36;
    private static int CH_WL_LEFT = 52;

    /// <summary>
    /// 64+35 gives 99, which is where the first spacing-column separator is drawn.
    /// </summary>
    private static int SPACING_TOP = SECOND_TOP + 35;
    private static int SPACING_LEFT = 140;

    /// <summary>
    /// Left edges of the four columns whose content depends on the detection mode. Each of the
    /// first three is 88 px wide, and the last runs 81 px to the frame edge at 556.
    /// </summary>
    private static int PK_LEFT = 211;
    private static int CHLV_RIP_LEFT = 299;
    private static int XDB_MDB_LEFT = 387;
    private static int YDB_NDB_LEFT = 475;

    /// <summary>
    /// Height of one data row in pixels, used for both the row lines and the text positions.
    /// </summary>
    private static int OFFSET = 23;


    /// <summary>
    /// Cell text for each visible row, indexed by screen row rather than result index.
    /// SetResultTable writes these arrays and OnPaint reads them. The spacing array holds 15
    /// entries because a spacing lies between two adjacent rows.
    /// </summary>
    private string[] m_NoStr = new string[TABLE_DATA_COUNT];
    private string[] m_ChWlStr = new string[TABLE_DATA_COUNT];
    private string[] m_SpacingStr = new string[TABLE_DATA_COUNT - 1];
    private string[] m_PkWlStr = new string[TABLE_DATA_COUNT];
    private string[] m_PkLvlStr = new string[TABLE_DATA_COUNT];
    private string[] m_ChLvlStr = new string[TABLE_DATA_COUNT];
    private string[] m_RippleStr = new string[TABLE_DATA_COUNT];
    private string[] m_XdBBwStr = new string[TABLE_DATA_COUNT];
    private string[] m_MdBWlStr = new string[TABLE_DATA_COUNT];
    private string[] m_YdBBwStr = new string[TABLE_DATA_COUNT];
    private string[] m_NdBWlStr = new string[TABLE_DATA_COUNT];

    private System.Windows.Forms.Label m_lblChDetectionType;
    private System.Windows.Forms.Label m_lblPassBandUnit;
    private System.Windows.Forms.Label m_lblTotalPower;
    private System.Windows.Forms.Label m_lblPeakCount;
    private ValueDispCtrl m_lblPassBand;
    private ValueDispCtrl m_lblRippleSpan;
    private ValueDispCtrl m_lblSliceLevel;
    private ValueDispCtrl m_lblCenter;
    private ValueDispCtrl m_lblSpan;
    private ValueDispCtrl m_lblStop;
    private ValueDispCtrl m_lblStart;
    private System.Windows.Forms.Label Line;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label lblTest;
    private System.Windows.Forms.Label lblSignalLevel;
    private System.Windows.Forms.Label lblPassBand;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblRippleSpan;
    private System.Windows.Forms.Label lblRippleSpanUnit;
    private System.Windows.Forms.Label lblSLevel;
    private System.Windows.Forms.Label lblSLevelUnit;
    private System.Windows.Forms.Label lblCenter;
    private System.Windows.Forms.Label lblSpan;
    private System.Windows.Forms.Label lblStart;
    private System.Windows.Forms.Label lblStop;
    private System.Windows.Forms.Label lbldBm;
    private Label lblPeakCount;

    /// <summary>
    /// The most recent result fetched by Setdatas. SetResult and SetResultTable read it, including
    /// when a page change notification arrives.
    /// </summary>
    protected ResultWDM m_Result;
		protected ViewParamLib		m_ParamLib;

    /// <summary>
    /// Created in SetParameter, used by every OnPaint call and released in Dispose.
    /// </summary>
    private Pen m_pen;
    private Font m_font;

    /// <summary>
    /// Copy of the channel detection type parameter, set by OnChangeMeasItemNo. OnPaint compares it
    /// with Peak to choose which column set to draw.
    /// </summary>
    private long m_MeasItemNo;
    /// <summary>
    /// Active trace type, set by OnChangeActiveTraceType. OnPaint uses it to choose between dB and
    /// dBm unit text in the level column headers.
    /// </summary>
    private long m_TraceType;

    /// <summary>
    /// Header text for the two rightmost columns, built as the parameter's display value plus "dB".
    /// The BW pair is drawn in peak mode and the threshold pair otherwise.
    /// </summary>
    private string m_BwPassBandCutLvAStr;
    private string m_BwPassBandCutLvBStr;
    private string m_ThresholdCutLvAStr;
    private string m_ThresholdCutLvBStr;

		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The designer controls must exist before SetParameter, because SetParameter binds and
		/// configures them.
		/// </summary>
		public WDMFltTableDispCtrl()
		{

			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			m_ParamLib		= ViewParamLib.GetInstance();

			// When no library instance is returned, no styles, pen, font, subscriptions or data
			// are set up.
			if(m_ParamLib != null )
			{
        SetParameter();
			}
		}

    /// <summary>
    /// This is the only method that replaces m_Result. Page change notifications only re-slice the
    /// result already stored.
    /// </summary>
    public virtual void Setdatas()
    {
      // The result is taken from the shared result instance each time, so calling this again picks
      // up the latest measurement.
      m_Result = WDMFltResultData.GetInstance().GetResultData();

      SetResult();
    }


		/// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
        // The pen and font are created only in SetParameter, so they are checked before disposing.
        if (m_pen != null)
        {
          m_pen.Dispose();
        }
        if (m_font != null)
        {
          m_font.Dispose();
        }
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

    /// <summary>
    /// コントロールの描画
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics g = e.Graphics;

      //罫線の描画
      int i;
      int iTop = 0;
      int iLeft = 0;
      int len = 0;

      // The frame and text are drawn after the base paint, so they appear on top of the
      // background.
      base.OnPaint(e);

      // Outer frame of the table, header band included.
      g.DrawRectangle(m_pen, BASE_LEFT, BASE_TOP, BASE_WIDTH, BASE_HIGHT);

      // The six column dividers run the full height, through the header band.
      g.DrawLine(m_pen, CH_WL_LEFT, BASE_TOP, CH_WL_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, SPACING_LEFT, BASE_TOP, SPACING_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, PK_LEFT, BASE_TOP, PK_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, CHLV_RIP_LEFT, BASE_TOP, CHLV_RIP_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, XDB_MDB_LEFT, BASE_TOP, XDB_MDB_LEFT, BASE_BOTTOM);
      g.DrawLine(m_pen, YDB_NDB_LEFT, BASE_TOP, YDB_NDB_LEFT, BASE_BOTTOM);

      // Divider between the header band and the first data row.
      g.DrawLine(m_pen, BASE_LEFT, SECOND_TOP, BASE_RIGHT, SECOND_TOP);

      // Fifteen separators split the 16 rows of 23 px. 64+23*16=432 equals BASE_BOTTOM, so the
      // last row closes on the frame. These lines skip the spacing column.
      for (i = 0; i <= 14; i++)
      {
        // i=0 gives y=87 and i=14 gives y=409.
        iTop = SECOND_TOP + ( OFFSET * (i+1) );
        // Each row line is drawn as two segments, left and right of the spacing column, leaving a
        // gap from x=140 to x=211.
        g.DrawLine(m_pen, BASE_LEFT, iTop, SPACING_LEFT, iTop);
        g.DrawLine(m_pen, PK_LEFT, iTop, BASE_RIGHT, iTop);
      }

      // Spacing-column separators start at SPACING_TOP (99), half a row lower than the row lines.
      // Each spacing cell therefore straddles the two channels it compares.
      for (i = 0; i <= 13; i++)
      {
        // Fourteen separators at y=99 to y=398 split the column into 15 cells. The first cell runs
        // from 64 to 99 and the last from 398 to 432.
        iTop = SPACING_TOP + ( OFFSET * i );
        g.DrawLine(m_pen, SPACING_LEFT, iTop, PK_LEFT, iTop);
      }

      // Column headers are drawn in the 36 px band. Two-line headers use y offsets of 3 and 18
      // from the frame top.
      g.DrawString("No.", m_font, Brushes.White, BASE_LEFT + 12, BASE_TOP + 10);

      g.DrawString("CH Wl", m_font, Brushes.White, CH_WL_LEFT + 24, BASE_TOP + 3);
      g.DrawString("(nm)", m_font, Brushes.White, CH_WL_LEFT + 30, BASE_TOP + 18);

      g.DrawString("Spacing", m_font, Brushes.White, SPACING_LEFT + 8, BASE_TOP + 3);
      g.DrawString("(nm)", m_font, Brushes.White, SPACING_LEFT + 22, BASE_TOP + 18);

      // Header text and the columns drawn depend on the measure item. Peak mode shows the peak
      // wavelength, channel level and two bandwidths. Otherwise the columns are peak level, ripple
      // and two wavelengths.
      if (m_MeasItemNo == (long)WDMFltChDetectionType.Peak)
      {
        g.DrawString("PK Wl", m_font, Brushes.White, PK_LEFT + 23, BASE_TOP + 3);
        g.DrawString("(nm)", m_font, Brushes.White, PK_LEFT + 30, BASE_TOP + 18);

        g.DrawString("CH Lvl", m_font, Brushes.White, CHLV_RIP_LEFT + 23, BASE_TOP + 3);

        // In linear trace mode the level unit reads dB instead of dBm.
        if (m_TraceType != (long)TraceTypeList.Calculate)
        { 
          g.DrawString("(dBm)", m_font, Brushes.White, CHLV_RIP_LEFT + 26, BASE_TOP + 18);
        }
        else
        {
          g.DrawString("(dB)", m_font, Brushes.White, CHLV_RIP_LEFT + 31, BASE_TOP + 18);
        }

        g.DrawString(m_BwPassBandCutLvAStr, m_font, Brushes.White, XDB_MDB_LEFT + 20, BASE_TOP + 3);
        g.DrawString("BW(nm)", m_font, Brushes.White, XDB_MDB_LEFT + 21, BASE_TOP + 18);

        g.DrawString(m_BwPassBandCutLvBStr, m_font, Brushes.White, YDB_NDB_LEFT + 20, BASE_TOP + 3);
        g.DrawString("BW(nm)", m_font, Brushes.White, YDB_NDB_LEFT + 18, BASE_TOP + 18);
      }
      else
      {
        g.DrawString("PK Lvl", m_font, Brushes.White, PK_LEFT + 23, BASE_TOP + 3);

        if (m_TraceType != (long)TraceTypeList.Calculate)
        {
          g.DrawString("(dBm)", m_font, Brushes.White, PK_LEFT + 26, BASE_TOP + 18);
        }
        else
        {
          g.DrawString("(dB)", m_font, Brushes.White, PK_LEFT + 31, BASE_TOP + 18);
        }

        g.DrawString("Ripple", m_font, Brushes.White, CHLV_RIP_LEFT + 23, BASE_TOP + 3);
        g.DrawString("(dB)", m_font, Brushes.White, CHLV_RIP_LEFT + 31, BASE_TOP + 18);
        
        g.DrawString(m_ThresholdCutLvAStr, m_font, Brushes.White, XDB_MDB_LEFT + 20, BASE_TOP + 3);
        g.DrawString("Wl(nm)", m_font, Brushes.White, XDB_MDB_LEFT + 23, BASE_TOP + 18);

        g.DrawString(m_ThresholdCutLvBStr, m_font, Brushes.White, YDB_NDB_LEFT + 20, BASE_TOP + 3);
        g.DrawString("Wl(nm)", m_font, Brushes.White, YDB_NDB_LEFT + 20, BASE_TOP + 18);
      }

      // Each row's text is drawn from the cached strings. Blank rows draw empty strings.
      for (i = 0; i < TABLE_DATA_COUNT; i++)
      {
        // The +5 lowers the text inside each 23 px row.
        iTop = SECOND_TOP + (OFFSET * i) + 5;
        len = m_NoStr[i].Length;
        // The number is shifted right when it has fewer digits, so one- and two-digit numbers line
        // up at their right edge.
        if (len == 1)
        {
          // A one-digit number starts at x=32, a two-digit number at x=24, and anything longer,
          // including an empty string, at x=16.
          iLeft = BASE_LEFT + 28;
        }
        else if (len == 2)
        {
          iLeft = BASE_LEFT + 20;
        }
        else
        {
          iLeft = BASE_LEFT + 12;
        }
        g.DrawString(m_NoStr[i], m_font, Brushes.White, iLeft, iTop);
        // The No. and CH Wl columns are drawn in both modes. Only the four right-hand columns
        // change with the mode.
        g.DrawString(m_ChWlStr[i], m_font, Brushes.White, CH_WL_LEFT + 8, iTop);

        if (m_MeasItemNo == (long)WDMFltChDetectionType.Peak)
        {
          g.DrawString(m_PkWlStr[i], m_font, Brushes.White, PK_LEFT + 8, iTop);
          // Level strings are inset 20 px while wavelength and bandwidth strings are inset 8 px.
          g.DrawString(m_ChLvlStr[i], m_font, Brushes.White, CHLV_RIP_LEFT + 20, iTop);
          g.DrawString(m_XdBBwStr[i], m_font, Brushes.White, XDB_MDB_LEFT + 8, iTop);
          g.DrawString(m_YdBBwStr[i], m_font, Brushes.White, YDB_NDB_LEFT + 8, iTop);
        }
        else
        {
          g.DrawString(m_PkLvlStr[i], m_font, Brushes.White, PK_LEFT + 20, iTop);
          g.DrawString(m_RippleStr[i], m_font, Brushes.White, CHLV_RIP_LEFT + 20, iTop);
          g.DrawString(m_MdBWlStr[i], m_font, Brushes.White, XDB_MDB_LEFT + 8, iTop);
          g.DrawString(m_NdBWlStr[i], m_font, Brushes.White, YDB_NDB_LEFT + 8, iTop);
        }
      }

      // Spacing text is placed halfway between two channel rows. Channel rows start at y=69, 92
      // and 115. Spacing 0 goes at 64+15=79, and spacing 1 goes at 99+5=104, between 92 and 115.
      for (i = 0; i < TABLE_DATA_COUNT - 1; i++)
      {
        if (i == 0)
        {
          iTop = SECOND_TOP + (OFFSET * i) + 15;
        }
        else
        {
          // For i=2 this gives 99+23+5=127, which lies between row 2 at y=115 and row 3 at y=138.
          iTop = SPACING_TOP + (OFFSET * (i - 1)) + 5;
        }

        g.DrawString(m_SpacingStr[i], m_font, Brushes.White, SPACING_LEFT + 8, iTop);
      }
    }

    #region コンポーネント デザイナで生成されたコード
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.lbldBm = new System.Windows.Forms.Label();
        this.lblSLevelUnit = new System.Windows.Forms.Label();
        this.m_lblPeakCount = new System.Windows.Forms.Label();
        this.lblTest = new System.Windows.Forms.Label();
        this.Line = new System.Windows.Forms.Label();
        this.m_lblCenter = new ValueDispCtrl();
        this.lblCenter = new System.Windows.Forms.Label();
        this.m_lblSpan = new ValueDispCtrl();
        this.lblSpan = new System.Windows.Forms.Label();
        this.m_lblStart = new ValueDispCtrl();
        this.lblStart = new System.Windows.Forms.Label();
        this.m_lblStop = new ValueDispCtrl();
        this.lblStop = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.lblPeakCount = new System.Windows.Forms.Label();
        this.lblSignalLevel = new System.Windows.Forms.Label();
        this.m_lblChDetectionType = new System.Windows.Forms.Label();
        this.lblPassBand = new System.Windows.Forms.Label();
        this.m_lblTotalPower = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.m_lblSliceLevel = new ValueDispCtrl();
        this.lblRippleSpanUnit = new System.Windows.Forms.Label();
        this.lblSLevel = new System.Windows.Forms.Label();
        this.m_lblRippleSpan = new ValueDispCtrl();
        this.lblRippleSpan = new System.Windows.Forms.Label();
        this.m_lblPassBandUnit = new System.Windows.Forms.Label();
        this.m_lblPassBand = new ValueDispCtrl();
        this.SuspendLayout();
        // 
        // lbldBm
        // 
        this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbldBm.ForeColor = System.Drawing.Color.White;
        this.lbldBm.Location = new System.Drawing.Point(544, 0);
        this.lbldBm.Name = "lbldBm";
        this.lbldBm.Size = new System.Drawing.Size(40, 16);
        this.lbldBm.TabIndex = 111;
        this.lbldBm.Text = "dBm";
        this.lbldBm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblSLevelUnit
        // 
        this.lblSLevelUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblSLevelUnit.ForeColor = System.Drawing.Color.White;
        this.lblSLevelUnit.Location = new System.Drawing.Point(424, 0);
        this.lblSLevelUnit.Name = "lblSLevelUnit";
        this.lblSLevelUnit.Size = new System.Drawing.Size(24, 16);
        this.lblSLevelUnit.TabIndex = 110;
        this.lblSLevelUnit.Text = "dB";
        this.lblSLevelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
        // lblTest
        // 
        this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblTest.ForeColor = System.Drawing.Color.White;
        this.lblTest.Location = new System.Drawing.Point(8, 0);
        this.lblTest.Name = "lblTest";
        this.lblTest.Size = new System.Drawing.Size(80, 16);
        this.lblTest.TabIndex = 105;
        this.lblTest.Text = "WDM Filter";
        // 
        // Line
        // 
        this.Line.BackColor = System.Drawing.Color.White;
        this.Line.Location = new System.Drawing.Point(0, 8);
        this.Line.Name = "Line";
        this.Line.Size = new System.Drawing.Size(150, 1);
        this.Line.TabIndex = 104;
        this.Line.Text = "label1";
        // 
        // m_lblCenter
        // 
        this.m_lblCenter.BackColor = System.Drawing.Color.Black;
        this.m_lblCenter.Location = new System.Drawing.Point(564, 56);
        this.m_lblCenter.Name = "m_lblCenter";
        this.m_lblCenter.Size = new System.Drawing.Size(80, 16);
        this.m_lblCenter.TabIndex = 129;
        // 
        // lblCenter
        // 
        this.lblCenter.Location = new System.Drawing.Point(568, 36);
        this.lblCenter.Name = "lblCenter";
        this.lblCenter.Size = new System.Drawing.Size(64, 16);
        this.lblCenter.TabIndex = 128;
        this.lblCenter.Text = "Center";
        // 
        // m_lblSpan
        // 
        this.m_lblSpan.BackColor = System.Drawing.Color.Black;
        this.m_lblSpan.Location = new System.Drawing.Point(564, 100);
        this.m_lblSpan.Name = "m_lblSpan";
        this.m_lblSpan.Size = new System.Drawing.Size(80, 16);
        this.m_lblSpan.TabIndex = 133;
        // 
        // lblSpan
        // 
        this.lblSpan.Location = new System.Drawing.Point(568, 80);
        this.lblSpan.Name = "lblSpan";
        this.lblSpan.Size = new System.Drawing.Size(64, 16);
        this.lblSpan.TabIndex = 132;
        this.lblSpan.Text = "Span";
        // 
        // m_lblStart
        // 
        this.m_lblStart.BackColor = System.Drawing.Color.Black;
        this.m_lblStart.Location = new System.Drawing.Point(564, 144);
        this.m_lblStart.Name = "m_lblStart";
        this.m_lblStart.Size = new System.Drawing.Size(80, 16);
        this.m_lblStart.TabIndex = 135;
        // 
        // lblStart
        // 
        this.lblStart.Location = new System.Drawing.Point(568, 124);
        this.lblStart.Name = "lblStart";
        this.lblStart.Size = new System.Drawing.Size(64, 16);
        this.lblStart.TabIndex = 134;
        this.lblStart.Text = "Start";
        // 
        // m_lblStop
        // 
        this.m_lblStop.BackColor = System.Drawing.Color.Black;
        this.m_lblStop.Location = new System.Drawing.Point(564, 188);
        this.m_lblStop.Name = "m_lblStop";
        this.m_lblStop.Size = new System.Drawing.Size(80, 16);
        this.m_lblStop.TabIndex = 137;
        // 
        // lblStop
        // 
        this.lblStop.Location = new System.Drawing.Point(568, 168);
        this.lblStop.Name = "lblStop";
        this.lblStop.Size = new System.Drawing.Size(64, 16);
        this.lblStop.TabIndex = 136;
        this.lblStop.Text = "Stop";
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(648, 144);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(32, 16);
        this.label3.TabIndex = 172;
        this.label3.Text = "nm";
        // 
        // label4
        // 
        this.label4.Location = new System.Drawing.Point(648, 56);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(32, 16);
        this.label4.TabIndex = 173;
        this.label4.Text = "nm";
        // 
        // label5
        // 
        this.label5.Location = new System.Drawing.Point(648, 100);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(32, 16);
        this.label5.TabIndex = 174;
        this.label5.Text = "nm";
        // 
        // label6
        // 
        this.label6.Location = new System.Drawing.Point(648, 188);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(32, 16);
        this.label6.TabIndex = 175;
        this.label6.Text = "nm";
        // 
        // lblPeakCount
        // 
        this.lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPeakCount.ForeColor = System.Drawing.Color.White;
        this.lblPeakCount.Location = new System.Drawing.Point(592, 0);
        this.lblPeakCount.Name = "lblPeakCount";
        this.lblPeakCount.Size = new System.Drawing.Size(56, 16);
        this.lblPeakCount.TabIndex = 178;
        this.lblPeakCount.Text = "PK Cnt";
        this.lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblSignalLevel
        // 
        this.lblSignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblSignalLevel.ForeColor = System.Drawing.Color.White;
        this.lblSignalLevel.Location = new System.Drawing.Point(104, 0);
        this.lblSignalLevel.Name = "lblSignalLevel";
        this.lblSignalLevel.Size = new System.Drawing.Size(24, 16);
        this.lblSignalLevel.TabIndex = 188;
        this.lblSignalLevel.Text = "CH";
        this.lblSignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_lblChDetectionType
        // 
        this.m_lblChDetectionType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_lblChDetectionType.ForeColor = System.Drawing.Color.White;
        this.m_lblChDetectionType.Location = new System.Drawing.Point(136, 0);
        this.m_lblChDetectionType.Name = "m_lblChDetectionType";
        this.m_lblChDetectionType.Size = new System.Drawing.Size(40, 16);
        this.m_lblChDetectionType.TabIndex = 190;
        this.m_lblChDetectionType.Text = "Thr";
        this.m_lblChDetectionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblPassBand
        // 
        this.lblPassBand.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPassBand.ForeColor = System.Drawing.Color.White;
        this.lblPassBand.Location = new System.Drawing.Point(197, 0);
        this.lblPassBand.Name = "lblPassBand";
        this.lblPassBand.Size = new System.Drawing.Size(56, 16);
        this.lblPassBand.TabIndex = 191;
        this.lblPassBand.Text = "P.Band";
        this.lblPassBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_lblTotalPower
        // 
        this.m_lblTotalPower.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_lblTotalPower.ForeColor = System.Drawing.Color.White;
        this.m_lblTotalPower.Location = new System.Drawing.Point(480, 0);
        this.m_lblTotalPower.Name = "m_lblTotalPower";
        this.m_lblTotalPower.Size = new System.Drawing.Size(64, 16);
        this.m_lblTotalPower.TabIndex = 192;
        this.m_lblTotalPower.Text = "999.99";
        this.m_lblTotalPower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label1
        // 
        this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.ForeColor = System.Drawing.Color.White;
        this.label1.Location = new System.Drawing.Point(464, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(33, 16);
        this.label1.TabIndex = 193;
        this.label1.Text = "Pwr";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_lblSliceLevel
        // 
        this.m_lblSliceLevel.BackColor = System.Drawing.Color.Black;
        this.m_lblSliceLevel.Location = new System.Drawing.Point(360, 0);
        this.m_lblSliceLevel.Name = "m_lblSliceLevel";
        this.m_lblSliceLevel.Size = new System.Drawing.Size(64, 16);
        this.m_lblSliceLevel.TabIndex = 194;
        // 
        // lblRippleSpanUnit
        // 
        this.lblRippleSpanUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblRippleSpanUnit.ForeColor = System.Drawing.Color.White;
        this.lblRippleSpanUnit.Location = new System.Drawing.Point(376, 0);
        this.lblRippleSpanUnit.Name = "lblRippleSpanUnit";
        this.lblRippleSpanUnit.Size = new System.Drawing.Size(32, 16);
        this.lblRippleSpanUnit.TabIndex = 195;
        this.lblRippleSpanUnit.Text = "nm";
        this.lblRippleSpanUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblRippleSpanUnit.Visible = false;
        // 
        // lblSLevel
        // 
        this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblSLevel.ForeColor = System.Drawing.Color.White;
        this.lblSLevel.Location = new System.Drawing.Point(352, 0);
        this.lblSLevel.Name = "lblSLevel";
        this.lblSLevel.Size = new System.Drawing.Size(40, 16);
        this.lblSLevel.TabIndex = 196;
        this.lblSLevel.Text = "S.Lvl  ";
        this.lblSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_lblRippleSpan
        // 
        this.m_lblRippleSpan.BackColor = System.Drawing.Color.Black;
        this.m_lblRippleSpan.Location = new System.Drawing.Point(312, 0);
        this.m_lblRippleSpan.Name = "m_lblRippleSpan";
        this.m_lblRippleSpan.Size = new System.Drawing.Size(64, 16);
        this.m_lblRippleSpan.TabIndex = 197;
        this.m_lblRippleSpan.Visible = false;
        // 
        // lblRippleSpan
        // 
        this.lblRippleSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblRippleSpan.ForeColor = System.Drawing.Color.White;
        this.lblRippleSpan.Location = new System.Drawing.Point(245, 0);
        this.lblRippleSpan.Name = "lblRippleSpan";
        this.lblRippleSpan.Size = new System.Drawing.Size(88, 16);
        this.lblRippleSpan.TabIndex = 198;
        this.lblRippleSpan.Text = "Ripple Span";
        this.lblRippleSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblRippleSpan.Visible = false;
        // 
        // m_lblPassBandUnit
        // 
        this.m_lblPassBandUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_lblPassBandUnit.ForeColor = System.Drawing.Color.White;
        this.m_lblPassBandUnit.Location = new System.Drawing.Point(304, 0);
        this.m_lblPassBandUnit.Name = "m_lblPassBandUnit";
        this.m_lblPassBandUnit.Size = new System.Drawing.Size(32, 16);
        this.m_lblPassBandUnit.TabIndex = 199;
        this.m_lblPassBandUnit.Text = "nm";
        this.m_lblPassBandUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_lblPassBand
        // 
        this.m_lblPassBand.BackColor = System.Drawing.Color.Black;
        this.m_lblPassBand.Location = new System.Drawing.Point(232, 0);
        this.m_lblPassBand.Name = "m_lblPassBand";
        this.m_lblPassBand.Size = new System.Drawing.Size(64, 16);
        this.m_lblPassBand.TabIndex = 200;
        // 
        // WDMFltTableDispCtrl
        // 
        this.BackColor = System.Drawing.Color.Black;
        this.Controls.Add(this.lblPassBand);
        this.Controls.Add(this.m_lblPassBand);
        this.Controls.Add(this.m_lblPassBandUnit);
        this.Controls.Add(this.lblRippleSpan);
        this.Controls.Add(this.lblRippleSpanUnit);
        this.Controls.Add(this.m_lblRippleSpan);
        this.Controls.Add(this.lblSLevel);
        this.Controls.Add(this.m_lblSliceLevel);
        this.Controls.Add(this.lblSLevelUnit);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.m_lblTotalPower);
        this.Controls.Add(this.m_lblChDetectionType);
        this.Controls.Add(this.lblSignalLevel);
        this.Controls.Add(this.lblPeakCount);
        this.Controls.Add(this.m_lblPeakCount);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.m_lblStop);
        this.Controls.Add(this.lblStop);
        this.Controls.Add(this.m_lblStart);
        this.Controls.Add(this.lblStart);
        this.Controls.Add(this.m_lblSpan);
        this.Controls.Add(this.lblSpan);
        this.Controls.Add(this.m_lblCenter);
        this.Controls.Add(this.lblCenter);
        this.Controls.Add(this.lbldBm);
        this.Controls.Add(this.lblTest);
        this.Controls.Add(this.Line);
        this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ForeColor = System.Drawing.Color.White;
        this.Name = "WDMFltTableDispCtrl";
        this.Size = new System.Drawing.Size(680, 444);
        this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// コントロールの初期化
    /// </summary>
    private void SetParameter()
    {
      //コントロールの設定
      SetStyle(ControlStyles.Selectable, false);

      // Double buffering with all painting in WM_PAINT avoids flicker when Invalidate repaints the
      // full grid.
      SetStyle(ControlStyles.UserPaint |
               ControlStyles.DoubleBuffer |
               ControlStyles.AllPaintingInWmPaint, true);

      // The pen is 1 px wide and white, for drawing lines on the black background.
      m_pen = new Pen(Color.White, 1.0F);
      m_font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);

      //ChannelDetectType変化
      m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_CHANNEL_DETECTION_TYPE).AddAfterNotification(OnChangeChannelDetectType);
      // Called once by hand so the label matches the current value before any change notification
      // arrives.
      OnChangeChannelDetectType (0, null);

      // Each value control is bound to one parameter and shows that parameter's value.
      m_lblPassBand.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_PASS_BAND_SPAN), false);
      m_lblPassBand.SetValueTextAlign(ContentAlignment.MiddleRight);

      m_lblRippleSpan.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_RIPPLE_SPAN), false);

      m_lblSliceLevel.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_SLICE_LEVEL), false);
      m_lblSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);

      // Center, span, start and stop are first bound to the condition parameters.
      // OnChangeWavelength rebinds them when the graph range or horizontal unit changes.
      m_lblCenter.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH), false);
      m_lblSpan.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH), false);

      m_lblStart.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_START_WAVELENGTH), false);
      m_lblStop.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH), false);

      // All three parameters share one handler, and it re-reads every value it needs regardless of
      // which one changed.
      m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH).AddAfterNotification(OnChangeWavelength);
      m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH).AddAfterNotification(OnChangeWavelength);
      m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL).AddAfterNotification(OnChangeWavelength);

      // A page change re-slices the stored result and repaints. It does not fetch a new result.
      m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_CHANNEL_PAGE_TOP_NO).AddAfterNotification(SetResultTable);

      // This runs last, after the pen, font and value controls are set up, because SetResult and
      // the Invalidate call depend on them.
      Setdatas();
    }

    /// <summary>
    /// The order matters. m_MeasItemNo, m_TraceType and the cut-level header strings are read by
    /// OnPaint, so they are set before SetResultTable triggers a repaint.
    /// </summary>
    private void SetResult()
    {
      //ピーク数
      m_lblPeakCount.Text = MeasureResultBase.GetStringValue(m_Result.PeakCount, 0);

      //TotalPower
      m_lblTotalPower.Text = MeasureResultBase.GetStringValue(m_Result.DblTotalPower, 3, 2);

      //MeasItemNo変化
      OnChangeMeasItemNo(0,null);

      //TraceType変化
      OnChangeActiveTraceType (0,null);


      // The header strings are rebuilt on every result update, so the headers follow the current
      // cut-level settings.
      OnChangeBwPassBandCutLvA(0,null);
      OnChangeBwPassBandCutLvB(0,null);
      OnChangeThresholdCutLvA(0,null);
      OnChangeThresholdCutLvB(0,null);


      //テーブルのデータ設定
      SetResultTable(0,null);
    }

    /// <summary>
    /// The (id, newvalue) signature matches the notification callback, but both arguments are
    /// ignored. The page start is read from the parameter library, so calling with (0, null) works
    /// the same way.
    /// </summary>
    private void SetResultTable(long id,object newvalue)
    {
      // While the control is hidden the strings are left as they are and nothing is repainted. The
      // table is refreshed only when this is called again while the control is visible.
      if (!Visible)
        return;

      // The selection parameter is one-based, so subtracting 1 gives the result index shown in the
      // first row. For example, a selection of 3 makes the rows show results 2 to 17 by index,
      // labelled No. 3 to 18.
      long SelectedFLTNo = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_WDM_FLT_CHANNEL_PAGE_TOP_NO) - 1;
      // Rows are filled while the running index stays below this count. For example, with 20 peaks
      // and a page start of 11, rows 0 to 9 show results 10 to 19 and rows 10 to 15 are blank.
      int PeakCount = (int)m_Result.PeakCount;
      long Num = 0;
      double d1 = 0;
      double d2 = 0;
      ResultWDMFLTDetail fltDetail = null;

      for (int i = 0; i < TABLE_DATA_COUNT; i++)
      {
        // Rows past the last detected peak get empty strings, so stale values from an earlier
        // result are never drawn. With PeakCount zero, every row is blank.
        if (SelectedFLTNo < PeakCount) 
        {
          // The running index is one past the previous row's index, so for a row other than the
          // first, index-1 is always a valid result.
          fltDetail = (ResultWDMFLTDetail)m_Result.FltDetail[SelectedFLTNo];
          Num = SelectedFLTNo + 1;
          m_NoStr[i] = Num.ToString("0");
          // All wavelength and bandwidth values are formatted with arguments (4, 3), and all
          // levels and ripple with (3, 2).
          m_ChWlStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblCHWl, 4, 3);

          // Spacing belongs between two rows, so row i stores the spacing to the row above it in
          // slot i-1. The first row has no upper neighbour, which is why there are only 15 spacing
          // slots for 16 rows.
          if (i != 0)
          {
            // The previous result's channel wavelength is read directly from the results. The
            // spacing is therefore correct even though the previous row's string has already been
            // formatted.
            d1 = m_Result.FltDetail[SelectedFLTNo-1].DblCHWl;
            d2 = fltDetail.DblCHWl;
            // For example, d1=1549.32 and d2=1550.12 give a spacing of 0.80 before formatting. The
            // value is negative if the results are not in ascending wavelength order.
            m_SpacingStr[i-1] =  MeasureResultBase.GetStringValue(d2-d1, 2, 3);
          }

          m_PkWlStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblPKWl, 4, 3);
          m_PkLvlStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblPKLvl, 3, 2);
          m_ChLvlStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblCHLvl, 3, 2);
          m_RippleStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblRipple, 3, 2);
          m_XdBBwStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblXdBBW, 4, 3);
          m_MdBWlStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblMdBWl, 4, 3);
          m_YdBBwStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblYdBBW, 4, 3);
          m_NdBWlStr[i] = MeasureResultBase.GetStringValue(fltDetail.DblNdBWl, 4, 3);
        }
        else
        {
          // Every cell of a blank row is overwritten, so switching modes never reveals values left
          // over from an earlier result.
          m_NoStr[i] = String.Empty;
          m_ChWlStr[i] = String.Empty;

          if (i != 0)
          {
            m_SpacingStr[i-1] = String.Empty;
          }

          m_PkWlStr[i] = String.Empty;
          m_PkLvlStr[i] = String.Empty;
          m_ChLvlStr[i] = String.Empty;
          m_RippleStr[i] = String.Empty;
          m_XdBBwStr[i] = String.Empty;
          m_MdBWlStr[i] = String.Empty;
          m_YdBBwStr[i] = String.Empty;
          m_NdBWlStr[i] = String.Empty;
        }

        // The result index moves forward by one per row, so the 16 rows show consecutive results
        // starting at the selection.
        SelectedFLTNo++;
      }

      // OnPaint draws only from the cached strings, so a repaint is needed for the new values to
      // appear.
      Invalidate();
    }

    /// <summary>
    ///  ChannelDetectType設定
    /// </summary>
    /// 
    private void OnChangeChannelDetectType(long id, object newvalue)
    {
      // The current parameter value is read instead of newvalue, so the method can also be called
      // directly with (0, null).
      switch ((int)m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_CHANNEL_DETECTION_TYPE))
      {
        case (int)WDMFltChDetectionType.Peak:
          m_lblChDetectionType.Text = "Peak";
          break;
        case (int)WDMFltChDetectionType.Threshold:
          m_lblChDetectionType.Text = "Thr";
          break;
        case (int)WDMFltChDetectionType.RMS:
          m_lblChDetectionType.Text = "RMS";
          break;
        // An unrecognised type leaves the previous label text unchanged.
        default:
          break;
      }

    }

    /// <summary>
    ///  Wavelength設定
    /// </summary>
    /// 
    private void OnChangeWavelength(long id, object newvalue)
    {
      // Start and stop are rebound to the graph range parameters whenever any of the three
      // subscribed parameters changes.
      m_lblStart.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH), false);
      m_lblStop.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH), false);

      // When the condition is 0, the shared center and span parameters are shown directly.
      // Otherwise a local parameter is built from the wave center and span values.
      if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL) == 0)
      {
        m_lblCenter.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH), false);
        m_lblSpan.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH), false);
      }
      else
      {
        // In this branch the center value comes from marker A's stored value.
        long ldVal = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ);
        // A new parameter object is built on each call and carries the center wavelength id.
        // ParameterSetNumVal then gives it the name "Center", a range of 60000 to 175000, the
        // number 100 and the unit "nm".
        ParamBaseView cvpBase = new OSAEntryParam((long)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH,
                                                  111L,
                                                  1L,
                                                  PrefixDef.FLOATING,
                                                  2,
                                                  1L,
                                                  1L,
                                                  1L);
        cvpBase.ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");

        // The stored value is divided by 10 before it is assigned to the display parameter.
        // Integer division drops the last digit.
        cvpBase.BaseValue = (object)(ldVal/10L);
        m_lblCenter.ParameterSet(cvpBase, false);

        ldVal = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ);
        // A second new parameter object is built for the span, named "Span", with a range of 0 to
        // 120000 and its value taken from marker B.
        ParamBaseView cvpBase1 = new OSAEntryParam((long)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH,
                                                   111L,
                                                   10L,
                                                   PrefixDef.FLOATING,
                                                   1,
                                                   10L,
                                                   10L,
                                                   10L);

        cvpBase1.ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");

        // For example, a stored value of 12345 becomes 1234.
        cvpBase1.BaseValue = (object)(ldVal/10L);
        m_lblSpan.ParameterSet(cvpBase1, false);
      }
    }

    /// <summary>
    ///  MeasItemNo に感応する表示の設定
    /// </summary>
    private void OnChangeMeasItemNo(long id, object newvalue)
    {
      // The BW-analysis branch below can hide the pass-band value even when wFlg is true, so the
      // label and the value are not always visible together.
      bool wFlg = false;

      // MeasItemNo
      m_MeasItemNo = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_CHANNEL_DETECTION_TYPE);

      // wFlg is true for every measure item except the peak WDM filter.
      wFlg = ((m_MeasItemNo == (long)WDMFltChDetectionType.Peak) ? false : true);

      // The pass-band label is hidden in peak mode and shown otherwise. In BW mode its text is
      // changed to "BW".
      lblPassBand.Visible = wFlg;

      // In BW pass-band search, only the "BW" label is shown and the pass-band value and its unit
      // stay hidden. In other search types they follow wFlg.
      if ((int)m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_BW_ANAL_TYPE) == (int)WDMFltBWAnalysisType.BW)
      {
        lblPassBand.Text = "BW";
        m_lblPassBand.Visible = false;
        m_lblPassBandUnit.Visible = false;
      }
      else
      {
        lblPassBand.Text = "P.Band";
        m_lblPassBand.Visible = wFlg;
        m_lblPassBandUnit.Visible = wFlg;
      }

      // Ripple-span items are shown only in peak mode, and the slice-level items only outside it.
      lblRippleSpan.Visible = !wFlg;
      lblRippleSpanUnit.Visible = !wFlg;
      m_lblRippleSpan.Visible = !wFlg;

      lblSLevel.Visible = wFlg;
      m_lblSliceLevel.Visible = wFlg;
      lblSLevelUnit.Visible = wFlg;
    }

    /// <summary>
    /// The active trace type is read directly, so the arguments are ignored and the method runs
    /// correctly when called with (0, null).
    /// </summary>
    private void OnChangeActiveTraceType(long id,object newvalue)
    {
      m_TraceType = m_ParamLib.GetValueTraceType(TraceIndex.Active);

      // Total power and its dBm unit are hidden for a linear trace.
      if( m_TraceType == (long)TraceTypeList.Calculate )
      {
        // The label, the value and the unit are hidden or shown together, so no stray unit remains
        // without its value.
        label1.Visible = false;
        m_lblTotalPower.Visible = false;
        lbldBm.Visible = false;
      }
      else
      {
        label1.Visible = true;
        m_lblTotalPower.Visible = true;
        lbldBm.Visible = true;
      }
    }

    /// <summary>
    /// Each of these four handlers has the same shape: read the display text, pad it, then append
    /// "dB". SetResult calls all four on every result update.
    /// </summary>
    private void OnChangeBwPassBandCutLvA(long id,object newvalue)
    {
      // The cast to ViewParamNum relies on this parameter being numeric, because its DisplayValue
      // text is used as is.
      m_BwPassBandCutLvAStr = ((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_A)).DisplayValue;
      PlusSpaceStr(ref m_BwPassBandCutLvAStr);
      m_BwPassBandCutLvAStr += "dB";
    }

    private void OnChangeBwPassBandCutLvB(long id,object newvalue)
    {
      m_BwPassBandCutLvBStr = ((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_B)).DisplayValue;
      PlusSpaceStr(ref m_BwPassBandCutLvBStr);
      m_BwPassBandCutLvBStr += "dB";
    }

    private void OnChangeThresholdCutLvA(long id,object newvalue)
    {
      m_ThresholdCutLvAStr = ((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_A)).DisplayValue;
      PlusSpaceStr(ref m_ThresholdCutLvAStr);
      m_ThresholdCutLvAStr += "dB";
    }

    private void OnChangeThresholdCutLvB(long id,object newvalue)
    {
      m_ThresholdCutLvBStr = ((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_B)).DisplayValue;
      PlusSpaceStr(ref m_ThresholdCutLvBStr);
      m_ThresholdCutLvBStr += "dB";
    }

    /// <summary>
    /// A value shorter than 4 characters gets one leading space so the header text lines up. For
    /// example, "3.0" becomes " 3.0" and then " 3.0dB" after the caller appends the unit.
    /// </summary>
    private void PlusSpaceStr(ref string TargetStr)
    {
      // A string of 4 or more characters is unchanged. For example, "10.0" stays "10.0" and
      // becomes "10.0dB".
      if(TargetStr.Length < 4)
        TargetStr = " " + TargetStr;
    }
  }
}
