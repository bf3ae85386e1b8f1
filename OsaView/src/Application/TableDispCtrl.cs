/*
 * Shows WDM analysis results as a painted 16-row table, with child labels beside it for peak
 * count, slice level, gain variation, noise and signal detection settings, and the sweep range.
 * The constructor builds the child labels and then, if the ViewParamLib singleton exists,
 * SetParameter binds them to parameters, registers change callbacks and calls Setdatas. Setdatas
 * takes the current result from the WDMResultData singleton, fills the header labels and calls
 * SetResultTable. SetResultTable formats one page of peaks into the string arrays and invalidates
 * the control, and OnPaint then draws the grid and those strings. Later parameter changes re-run
 * only the matching callback, for example re-paging when the page top number changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppManager;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView.Application{
	/// <summary>
	/// WDM解析結果テーブル表示コントロールです。
	/// </summary>
	public class TableDispCtrl : System.Windows.Forms.UserControl{
		/// <summary>
		/// Rows per page. The row height is OFFSET (23), so 16 rows fill SECOND_TOP (64) to
		/// BASE_BOTTOM (432) exactly: 64 + 16 * 23 = 432.
		/// </summary>
		private static int TABLE_DATA_COUNT = 16;
		private static int BASE_LEFT = 4;
		private static int BASE_TOP = 28;
		private static int BASE_HIGHT = 404;
		private static int BASE_WIDTH = 552;
		private static int BASE_RIGHT = BASE_LEFT + BASE_WIDTH;
		private static int BASE_BOTTOM = BASE_TOP + BASE_HIGHT;
		private static int SECOND_TOP = BASE_TOP + 36;
		private static int SIGNAL_WL_LEFT = 52;
		private static int SIGNAL_FRQ_LEFT = 140;
		private static int LEVEL_LEFT = 228;
		private static int SNR_LEFT = 308;
		private static int SNR_LRA_LEFT = 380;
		/// <summary>
		/// Spacing grid lines start 35 px below the header (99), about half a row below the first
		/// peak row line (87). Each spacing cell therefore straddles the boundary between two
		/// adjacent peak rows.
		/// </summary>
		private static int SPACING_TOP = SECOND_TOP + 35;
		private static int SPACING_WL_LEFT = 414;
		private static int SPACING_FRQ_LEFT = 485;
		private static int OFFSET = 23;

		/// <summary>
		/// Maps the integer MainPeakWave of a result detail to the L/R/A marker strings in
		/// GetSNRString.
		/// </summary>
		private enum SNRDataEnum {
			SNR_L = 0
			, SNR_R
			, SNR_A
		}

		private string strSNR_L = "L";
		private string strSNR_R = "R";
		private string strSNR_A = "A";

		private System.Windows.Forms.Label m_lblPeakCount;
		private System.Windows.Forms.Label m_lblSliceLevelResult;
		private System.Windows.Forms.Label m_lblGainVari;
		private ValueDispCtrl m_PeakSliceLevel;
		private ValueDispCtrl m_lblCenter;
		private ValueDispCtrl m_lblSpan;
		private ValueDispCtrl m_lblStop;
		private ValueDispCtrl m_lblStart;

		/// <summary>
		/// Replaced on every Setdatas call and read by SetResult and SetResultTable.
		/// </summary>
		protected OsaClassLibrary.ResultWDM m_Result;
		protected ViewParamLib m_ParamLib;

		private DispValueDispCtrl m_lblDeltaRambda;
		private DisplayLabel m_lblDeltaRambdaUnit;
		private DisplayLabel m_lblDeltaRambdaSw;

		private System.Windows.Forms.Label Line;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;

		private System.Windows.Forms.Label lblBlack;
		private System.Windows.Forms.Label lbldB;
		private System.Windows.Forms.Label lblSLevel;
		private System.Windows.Forms.Label lblTest;

		private System.Windows.Forms.Label lblGainVari;
		private System.Windows.Forms.Label lblCenter;
		private System.Windows.Forms.Label lblSpan;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Label lblStop;
		
		private System.Windows.Forms.Label lbldBm;
		
		private System.Windows.Forms.Label lblPeakCount;

		private Pen m_pen;
		private Font m_font;

		/// <summary>
		/// Painted text, one array per column, indexed by row on the current page. SetResultTable
		/// writes every slot on each visible call, and OnPaint reads Length on each peak number, so
		/// the slots must be filled before the first paint.
		/// </summary>
		private string [] m_peakNoStr = new String[TABLE_DATA_COUNT];
		private string [] m_waveLengthStr = new String[TABLE_DATA_COUNT];
		private string [] m_frequencyStr = new String[TABLE_DATA_COUNT];
		private string [] m_levelStr = new String[TABLE_DATA_COUNT];
		private string [] m_snrStr = new String[TABLE_DATA_COUNT];
		private string [] m_snrLRAStr = new String[TABLE_DATA_COUNT];

		/// <summary>
		/// Spacing is measured between adjacent rows, so these hold one entry fewer; entry k
		/// belongs between rows k and k+1.
		/// </summary>
		private string [] m_spcWaveLengthStr = new String[TABLE_DATA_COUNT -1];
		private string [] m_spcFrequencyStr = new String[TABLE_DATA_COUNT -1];

		/// <summary>
		/// Stays SwOn until the first change notification from OnChangeDipResNormalize, and selects
		/// the SNR column heading in OnPaint.
		/// </summary>
		private OsaClassLibrary.OnOffSwitch m_dipResNormalizeSwitch = OsaClassLibrary.OnOffSwitch.SwOn;

		private DispValueDispCtrl m_FittingType;
		private DisplayLabel m_Fitting;
		private System.Windows.Forms.Label m_NoiseType;
		private DisplayLabel m_HideNoisePos;
		private System.Windows.Forms.Label lblNoiseType;
		private System.Windows.Forms.Label m_SignalLevel;
		private System.Windows.Forms.Label lblSignalLevel;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TableDispCtrl(){
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			// If the singleton is null, SetParameter is skipped, so the pen, font, bindings and
			// table strings are never set up.
			m_ParamLib = ViewParamLib.GetInstance();
			if (null != m_ParamLib)
				SetParameter();
		}

		/// <summary>
		/// Always re-reads the result from the singleton, so calling it again refreshes the labels
		/// and the current page.
		/// </summary>
		public virtual void Setdatas() {
			m_Result = WDMResultData.GetInstance().GetResultData();
			SetResult();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if(disposing){
				// The pen and font are created in SetParameter, so they stay null when the
				// parameter library was unavailable.
				if(m_pen != null)
					m_pen.Dispose();
				if (m_font != null)
					m_font.Dispose();
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
#region コード
	    /// <summary> 
	    ///  OnPaint
	    /// </summary>
	    protected override void OnPaint(PaintEventArgs e) {

			Graphics g = e.Graphics;
            int i;
			int Top = 0, Width = 0, Left = 0;
			string strdB;
			int dBLeft = 0;
			double SNR_ResolutionWave = 0;

			base.OnPaint(e);

			// Outer frame plus the full-height column dividers.
			g.DrawRectangle(m_pen, BASE_LEFT, BASE_TOP, BASE_WIDTH, BASE_HIGHT);
			g.DrawLine(m_pen, SIGNAL_WL_LEFT, BASE_TOP, SIGNAL_WL_LEFT, BASE_BOTTOM);
			g.DrawLine(m_pen, SIGNAL_FRQ_LEFT, BASE_TOP, SIGNAL_FRQ_LEFT, BASE_BOTTOM);
			g.DrawLine(m_pen, LEVEL_LEFT, BASE_TOP, LEVEL_LEFT, BASE_BOTTOM);
			g.DrawLine(m_pen, SNR_LEFT, BASE_TOP, SNR_LEFT, BASE_BOTTOM);
			g.DrawLine(m_pen, SPACING_WL_LEFT, BASE_TOP, SPACING_WL_LEFT, BASE_BOTTOM);
			g.DrawLine(m_pen, SPACING_FRQ_LEFT, BASE_TOP, SPACING_FRQ_LEFT, BASE_BOTTOM);
			// The divider between the SNR value and its L/R/A marker starts below the header,
			// because both share the one SNR heading.
			g.DrawLine(m_pen, SNR_LRA_LEFT, SECOND_TOP, SNR_LRA_LEFT, BASE_BOTTOM);
			g.DrawLine(m_pen, BASE_LEFT, SECOND_TOP, BASE_RIGHT, SECOND_TOP);

			// Fifteen row separators, from y = 87 to y = 409. They stop at the spacing columns,
			// which use their own offset lines.
			for (i=0; i <= TABLE_DATA_COUNT-2; i++) {
				Top = SECOND_TOP + OFFSET * (i + 1);
				g.DrawLine(m_pen, BASE_LEFT, Top, SPACING_WL_LEFT, Top);
			}
			// Fourteen spacing separators, from y = 99 to y = 398. This leaves 15 spacing cells:
			// the first 35 px high, 13 of 23 px, and the last 34 px.
			for (i=0; i <= TABLE_DATA_COUNT-3; i++) {
				Top = SPACING_TOP + OFFSET * i;
				g.DrawLine(m_pen, SPACING_WL_LEFT, Top, BASE_RIGHT, Top);
			}
			g.DrawString("No.", m_font, Brushes.White, BASE_LEFT + 12, BASE_TOP + 10);											
			g.DrawString("Signal", m_font, Brushes.White, SIGNAL_WL_LEFT + 24, BASE_TOP + 3);
			g.DrawString("Wl(nm)", m_font, Brushes.White, SIGNAL_WL_LEFT + 22, BASE_TOP + 18);
			g.DrawString("Signal", m_font, Brushes.White, SIGNAL_FRQ_LEFT + 24, BASE_TOP + 3);
			g.DrawString("Frq(THz)", m_font, Brushes.White, SIGNAL_FRQ_LEFT + 18, BASE_TOP + 18);
			g.DrawString("Level", m_font, Brushes.White, LEVEL_LEFT + 23, BASE_TOP + 3);
			g.DrawString("(dBm)", m_font, Brushes.White, LEVEL_LEFT + 22, BASE_TOP + 18);

			// With normalization off, the heading carries the noise bandwidth parameter, e.g. 0.1
			// gives "SNR(/0.1nm)" at an offset of 14. With it on, the shorter "SNR" is pushed to
			// an offset of 39 so it sits roughly centred.
			if(m_dipResNormalizeSwitch == OsaClassLibrary.OnOffSwitch.SwOff){
				SNR_ResolutionWave = m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_WDM_NOISE_BAND_WIDTH);
				strdB = string.Format("SNR(/{0:0.0}nm)", SNR_ResolutionWave);
				dBLeft = 14;
			}else{
				strdB = "SNR";
				dBLeft = 39;
			}
			g.DrawString(strdB, m_font, Brushes.White, SNR_LEFT + dBLeft, BASE_TOP + 3);
			g.DrawString("(dB)", m_font, Brushes.White, SNR_LEFT + 40, BASE_TOP + 18);
			g.DrawString("Spacing", m_font, Brushes.White, SPACING_WL_LEFT + 8, BASE_TOP + 3);
			g.DrawString("Wl(nm)", m_font, Brushes.White, SPACING_WL_LEFT + 12, BASE_TOP + 18);
			g.DrawString("Spacing", m_font, Brushes.White, SPACING_FRQ_LEFT + 8, BASE_TOP + 3);
			g.DrawString("Frq(GHz)", m_font, Brushes.White, SPACING_FRQ_LEFT + 8, BASE_TOP + 18);

			for (i=0; i<TABLE_DATA_COUNT; i++) {
				Top = SECOND_TOP + OFFSET * i + 5;
				// Right-aligns the peak number by its digit count: "7" is drawn at x = 32, "12" at
				// 24, and three or more digits at 16. Empty rows also take the 16 branch but draw
				// nothing.
				Width = m_peakNoStr[i].Length;
				if(Width == 1){
					Left = BASE_LEFT + 28;
				} else if (Width == 2){
					Left = BASE_LEFT + 20;
				} else {
					Left = BASE_LEFT + 12;
				}
				g.DrawString(m_peakNoStr[i], m_font, Brushes.White, Left, Top);	
				g.DrawString(m_waveLengthStr[i], m_font, Brushes.White, SIGNAL_WL_LEFT + 8, Top);
				g.DrawString(m_frequencyStr[i], m_font, Brushes.White, SIGNAL_FRQ_LEFT + 8, Top);
				g.DrawString(m_levelStr[i], m_font, Brushes.White, LEVEL_LEFT + 8, Top);
				g.DrawString(m_snrStr[i], m_font, Brushes.White, SNR_LEFT + 8, Top);
				g.DrawString(m_snrLRAStr[i], m_font, Brushes.White, SNR_LRA_LEFT + 11, Top);
			}

			for (i=0; i<TABLE_DATA_COUNT-1; i++) {
				// The first spacing cell is the taller one, so its text sits 15 px below the
				// header. Later cells start at SPACING_TOP, e.g. k = 1 is drawn at 99 + 5 = 104.
				if (i == 0)	{
					Top = SECOND_TOP + OFFSET * i + 15;
				}
				else {
					Top = SPACING_TOP + OFFSET * (i - 1) + 5;
				}
				g.DrawString(m_spcWaveLengthStr[i], m_font, Brushes.White, SPACING_WL_LEFT + 8, Top);
				g.DrawString(m_spcFrequencyStr[i], m_font, Brushes.White, SPACING_FRQ_LEFT + 8, Top);
			}

		}

        /// <summary>
        /// Creates and positions the child labels to the right of and above the painted table. The
        /// placeholder texts such as "300" and "999.99" are overwritten by SetResult.
        /// </summary>
        private void InitializeComponent() {
			this.lblBlack = new System.Windows.Forms.Label();
			this.lbldBm = new System.Windows.Forms.Label();
			this.lbldB = new System.Windows.Forms.Label();
			this.lblSLevel = new System.Windows.Forms.Label();
			this.m_lblPeakCount = new System.Windows.Forms.Label();
			this.m_PeakSliceLevel = new ValueDispCtrl();
			this.m_lblSliceLevelResult = new System.Windows.Forms.Label();
			this.lblTest = new System.Windows.Forms.Label();
			this.Line = new System.Windows.Forms.Label();
			this.lblGainVari = new System.Windows.Forms.Label();
			this.m_lblGainVari = new System.Windows.Forms.Label();
			this.lblNoiseType = new System.Windows.Forms.Label();
			this.m_lblCenter = new ValueDispCtrl();
			this.lblCenter = new System.Windows.Forms.Label();
			this.m_lblDeltaRambdaUnit = new AppMainPlatform.DisplayLabel();
			this.m_lblSpan = new ValueDispCtrl();
			this.lblSpan = new System.Windows.Forms.Label();
			this.m_lblStart = new ValueDispCtrl();
			this.lblStart = new System.Windows.Forms.Label();
			this.m_lblStop = new ValueDispCtrl();
			this.lblStop = new System.Windows.Forms.Label();
			this.m_lblDeltaRambda = new DispValueDispCtrl();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.m_lblDeltaRambdaSw = new AppMainPlatform.DisplayLabel();
			this.lblPeakCount = new System.Windows.Forms.Label();
			this.m_FittingType = new DispValueDispCtrl();
			this.m_Fitting = new AppMainPlatform.DisplayLabel();
			this.m_HideNoisePos = new AppMainPlatform.DisplayLabel();
			this.m_NoiseType = new System.Windows.Forms.Label();
			this.m_SignalLevel = new System.Windows.Forms.Label();
			this.lblSignalLevel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblBlack
			// 
			this.lblBlack.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBlack.ForeColor = System.Drawing.Color.White;
			this.lblBlack.Location = new System.Drawing.Point(660, 0);
			this.lblBlack.Name = "lblBlack";
			this.lblBlack.Size = new System.Drawing.Size(24, 16);
			this.lblBlack.TabIndex = 112;
			this.lblBlack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbldBm
			// 
			this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbldBm.ForeColor = System.Drawing.Color.White;
			this.lbldBm.Location = new System.Drawing.Point(488, 0);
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
			this.lbldB.Location = new System.Drawing.Point(406, 0);
			this.lbldB.Name = "lbldB";
			this.lbldB.Size = new System.Drawing.Size(32, 16);
			this.lbldB.TabIndex = 110;
			this.lbldB.Text = "dB (";
			this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSLevel
			// 
			this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSLevel.ForeColor = System.Drawing.Color.White;
			this.lblSLevel.Location = new System.Drawing.Point(314, 0);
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
			this.m_PeakSliceLevel.Location = new System.Drawing.Point(344, 0);
			this.m_PeakSliceLevel.Name = "m_PeakSliceLevel";
			this.m_PeakSliceLevel.Size = new System.Drawing.Size(64, 16);
			this.m_PeakSliceLevel.TabIndex = 107;
			// 
			// m_lblSliceLevelResult
			// 
			this.m_lblSliceLevelResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblSliceLevelResult.ForeColor = System.Drawing.Color.White;
			this.m_lblSliceLevelResult.Location = new System.Drawing.Point(427, 0);
			this.m_lblSliceLevelResult.Name = "m_lblSliceLevelResult";
			this.m_lblSliceLevelResult.Size = new System.Drawing.Size(64, 16);
			this.m_lblSliceLevelResult.TabIndex = 106;
			this.m_lblSliceLevelResult.Text = "999.99";
			this.m_lblSliceLevelResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTest
			// 
			this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTest.ForeColor = System.Drawing.Color.White;
			this.lblTest.Location = new System.Drawing.Point(16, 0);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(48, 16);
			this.lblTest.TabIndex = 105;
			this.lblTest.Text = "Table";
			// 
			// Line
			// 
			this.Line.BackColor = System.Drawing.Color.White;
			this.Line.Location = new System.Drawing.Point(0, 8);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(180, 1);
			this.Line.TabIndex = 104;
			this.Line.Text = "label1";
			// 
			// lblGainVari
			// 
			this.lblGainVari.Location = new System.Drawing.Point(568, 32);
			this.lblGainVari.Name = "lblGainVari";
			this.lblGainVari.Size = new System.Drawing.Size(64, 16);
			this.lblGainVari.TabIndex = 124;
			this.lblGainVari.Text = "Gain Vari";
			// 
			// m_lblGainVari
			// 
			this.m_lblGainVari.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblGainVari.ForeColor = System.Drawing.Color.White;
			this.m_lblGainVari.Location = new System.Drawing.Point(596, 52);
			this.m_lblGainVari.Name = "m_lblGainVari";
			this.m_lblGainVari.Size = new System.Drawing.Size(48, 16);
			this.m_lblGainVari.TabIndex = 125;
			this.m_lblGainVari.Text = "999.99";
			this.m_lblGainVari.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNoiseType
			// 
			this.lblNoiseType.Location = new System.Drawing.Point(568, 76);
			this.lblNoiseType.Name = "lblNoiseType";
			this.lblNoiseType.Size = new System.Drawing.Size(76, 16);
			this.lblNoiseType.TabIndex = 126;
			this.lblNoiseType.Text = "Noise";
			// 
			// m_lblCenter
			// 
			this.m_lblCenter.BackColor = System.Drawing.Color.Black;
			this.m_lblCenter.Location = new System.Drawing.Point(564, 184);
			this.m_lblCenter.Name = "m_lblCenter";
			this.m_lblCenter.Size = new System.Drawing.Size(80, 16);
			this.m_lblCenter.TabIndex = 129;
			// 
			// lblCenter
			// 
			this.lblCenter.Location = new System.Drawing.Point(568, 164);
			this.lblCenter.Name = "lblCenter";
			this.lblCenter.Size = new System.Drawing.Size(64, 16);
			this.lblCenter.TabIndex = 128;
			this.lblCenter.Text = "Center";
			// 
			// m_lblDeltaRambdaUnit
			// 
			this.m_lblDeltaRambdaUnit.Location = new System.Drawing.Point(648, 140);
			this.m_lblDeltaRambdaUnit.Name = "m_lblDeltaRambdaUnit";
			this.m_lblDeltaRambdaUnit.Size = new System.Drawing.Size(32, 16);
			this.m_lblDeltaRambdaUnit.TabIndex = 130;
			this.m_lblDeltaRambdaUnit.Text = "nm";
			// 
			// m_lblSpan
			// 
			this.m_lblSpan.BackColor = System.Drawing.Color.Black;
			this.m_lblSpan.Location = new System.Drawing.Point(564, 228);
			this.m_lblSpan.Name = "m_lblSpan";
			this.m_lblSpan.Size = new System.Drawing.Size(80, 16);
			this.m_lblSpan.TabIndex = 133;
			// 
			// lblSpan
			// 
			this.lblSpan.Location = new System.Drawing.Point(568, 208);
			this.lblSpan.Name = "lblSpan";
			this.lblSpan.Size = new System.Drawing.Size(64, 16);
			this.lblSpan.TabIndex = 132;
			this.lblSpan.Text = "Span";
			// 
			// m_lblStart
			// 
			this.m_lblStart.BackColor = System.Drawing.Color.Black;
			this.m_lblStart.Location = new System.Drawing.Point(564, 272);
			this.m_lblStart.Name = "m_lblStart";
			this.m_lblStart.Size = new System.Drawing.Size(80, 16);
			this.m_lblStart.TabIndex = 135;
			// 
			// lblStart
			// 
			this.lblStart.Location = new System.Drawing.Point(568, 252);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(64, 16);
			this.lblStart.TabIndex = 134;
			this.lblStart.Text = "Start";
			// 
			// m_lblStop
			// 
			this.m_lblStop.BackColor = System.Drawing.Color.Black;
			this.m_lblStop.Location = new System.Drawing.Point(564, 316);
			this.m_lblStop.Name = "m_lblStop";
			this.m_lblStop.Size = new System.Drawing.Size(80, 16);
			this.m_lblStop.TabIndex = 137;
			// 
			// lblStop
			// 
			this.lblStop.Location = new System.Drawing.Point(568, 296);
			this.lblStop.Name = "lblStop";
			this.lblStop.Size = new System.Drawing.Size(64, 16);
			this.lblStop.TabIndex = 136;
			this.lblStop.Text = "Stop";
			// 
			// m_lblDeltaRambda
			// 
			this.m_lblDeltaRambda.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_lblDeltaRambda.Location = new System.Drawing.Point(564, 140);
			this.m_lblDeltaRambda.Name = "m_lblDeltaRambda";
			this.m_lblDeltaRambda.Size = new System.Drawing.Size(80, 16);
			this.m_lblDeltaRambda.TabIndex = 170;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(648, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 16);
			this.label2.TabIndex = 171;
			this.label2.Text = "dB";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(648, 272);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 16);
			this.label3.TabIndex = 172;
			this.label3.Text = "nm";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(648, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 173;
			this.label4.Text = "nm";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(648, 228);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.TabIndex = 174;
			this.label5.Text = "nm";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(648, 316);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(32, 16);
			this.label6.TabIndex = 175;
			this.label6.Text = "nm";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(568, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 176;
			this.label7.Text = "Noise Position";
			// 
			// m_lblDeltaRambdaSw
			// 
			this.m_lblDeltaRambdaSw.Location = new System.Drawing.Point(612, 140);
			this.m_lblDeltaRambdaSw.Name = "m_lblDeltaRambdaSw";
			this.m_lblDeltaRambdaSw.Size = new System.Drawing.Size(56, 16);
			this.m_lblDeltaRambdaSw.TabIndex = 177;
			this.m_lblDeltaRambdaSw.Text = "Off";
			this.m_lblDeltaRambdaSw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			// m_FittingType
			// 
			this.m_FittingType.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_FittingType.Location = new System.Drawing.Point(564, 140);
			this.m_FittingType.Name = "m_FittingType";
			this.m_FittingType.Size = new System.Drawing.Size(108, 16);
			this.m_FittingType.TabIndex = 185;
			// 
			// m_Fitting
			// 
			this.m_Fitting.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_Fitting.ForeColor = System.Drawing.Color.White;
			this.m_Fitting.Location = new System.Drawing.Point(564, 120);
			this.m_Fitting.Name = "m_Fitting";
			this.m_Fitting.Size = new System.Drawing.Size(92, 16);
			this.m_Fitting.TabIndex = 186;
			this.m_Fitting.Text = "Fitting";
			this.m_Fitting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_HideNoisePos
			// 
			this.m_HideNoisePos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_HideNoisePos.ForeColor = System.Drawing.Color.White;
			this.m_HideNoisePos.Location = new System.Drawing.Point(564, 120);
			this.m_HideNoisePos.Name = "m_HideNoisePos";
			this.m_HideNoisePos.Size = new System.Drawing.Size(116, 36);
			this.m_HideNoisePos.TabIndex = 184;
			this.m_HideNoisePos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_NoiseType
			// 
			this.m_NoiseType.Location = new System.Drawing.Point(564, 96);
			this.m_NoiseType.Name = "m_NoiseType";
			this.m_NoiseType.Size = new System.Drawing.Size(108, 16);
			this.m_NoiseType.TabIndex = 187;
			this.m_NoiseType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_SignalLevel
			// 
			this.m_SignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_SignalLevel.ForeColor = System.Drawing.Color.White;
			this.m_SignalLevel.Location = new System.Drawing.Point(172, 0);
			this.m_SignalLevel.Name = "m_SignalLevel";
			this.m_SignalLevel.Size = new System.Drawing.Size(120, 16);
			this.m_SignalLevel.TabIndex = 189;
			this.m_SignalLevel.Text = "Point";
			this.m_SignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSignalLevel
			// 
			this.lblSignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSignalLevel.ForeColor = System.Drawing.Color.White;
			this.lblSignalLevel.Location = new System.Drawing.Point(84, 0);
			this.lblSignalLevel.Name = "lblSignalLevel";
			this.lblSignalLevel.Size = new System.Drawing.Size(88, 16);
			this.lblSignalLevel.TabIndex = 188;
			this.lblSignalLevel.Text = "Signal Level";
			this.lblSignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TableDispCtrl
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.m_SignalLevel);
			this.Controls.Add(this.lblSignalLevel);
			this.Controls.Add(this.m_NoiseType);
			this.Controls.Add(this.m_FittingType);
			this.Controls.Add(this.m_Fitting);
			this.Controls.Add(this.m_HideNoisePos);
			this.Controls.Add(this.lblPeakCount);
			this.Controls.Add(this.m_lblDeltaRambdaSw);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_lblDeltaRambda);
			this.Controls.Add(this.m_lblStop);
			this.Controls.Add(this.lblStop);
			this.Controls.Add(this.m_lblStart);
			this.Controls.Add(this.lblStart);
			this.Controls.Add(this.m_lblSpan);
			this.Controls.Add(this.lblSpan);
			this.Controls.Add(this.m_lblDeltaRambdaUnit);
			this.Controls.Add(this.m_lblCenter);
			this.Controls.Add(this.lblCenter);
			this.Controls.Add(this.lblNoiseType);
			this.Controls.Add(this.m_lblGainVari);
			this.Controls.Add(this.lblGainVari);
			this.Controls.Add(this.lbldBm);
			this.Controls.Add(this.lbldB);
			this.Controls.Add(this.lblSLevel);
			this.Controls.Add(this.m_lblPeakCount);
			this.Controls.Add(this.m_PeakSliceLevel);
			this.Controls.Add(this.m_lblSliceLevelResult);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.lblBlack);
			this.Controls.Add(this.Line);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "TableDispCtrl";
			this.Size = new System.Drawing.Size(680, 444);
			this.ResumeLayout(false);

		}
        #endregion
        /// <summary>
		/// 初期処理
		/// </summary>
		private void SetParameter(){
			// Turns on user painting with double buffering so that OnPaint draws the grid itself,
			// and keeps the control out of focus.
			SetStyle(ControlStyles.Selectable,false);
			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);

			// Pen and font must exist before Setdatas at the end of this method, because
			// SetResultTable invalidates and a paint uses them.
			m_pen = new Pen(Color.White, 1);
			m_font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

			m_PeakSliceLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PEAK_SLICE_LEVEL), false);
			m_PeakSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);

			m_lblCenter.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH), false);
			m_lblSpan.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH), false);
			m_lblStart.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_START_WAVELENGTH), false);
			m_lblStop.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH), false);

			// Δλを表示
			m_lblDeltaRambdaUnit.ParameterSet(LabelType.Visible, 0, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH));
			// m_lblDeltaRambdaUnit and m_lblDeltaRambdaSw are bound to the same switch parameter
			// with the values 0 and 1 respectively.
			m_lblDeltaRambda.ParameterSet( m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH),0,
				m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_DELTA_LAMBDA), false);
			m_lblDeltaRambdaSw.ParameterSet(LabelType.Visible, 1, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH));

			// A new page top number re-runs SetResultTable, which re-pages the table without
			// reloading the result.
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PAGE_TOP_NO).AddAfterNotification(new AfterFuncDelegate(SetResultTable));

			m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH).AddAfterNotification(new AfterFuncDelegate(OnChangeWavelength));
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH).AddAfterNotification(new AfterFuncDelegate(OnChangeWavelength));
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_MARKER_VALUE_UNIT).AddAfterNotification(new AfterFuncDelegate(OnChangeWavelength));
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DIP_RES_NORMALIZE).AddAfterNotification(new AfterFuncDelegate(OnChangeDipResNormalize));

			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE ).AddAfterNotification(new AfterFuncDelegate(SetSignalLevelString));
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW ).AddAfterNotification(new AfterFuncDelegate(SetSignalLevelString));
			// Callbacks fire only on change, so the text is filled once here for the initial
			// state.
			SetSignalLevelString(0, null);


			// フィッティングON/OFF
			m_Fitting.ParameterSet(LabelType.Visible, 1,
				 (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE));
			m_FittingType.ParameterSet(
				 m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE), 1,
				 m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FITTING_CURVE), false);
			m_HideNoisePos.ParameterSet(LabelType.Visible, 1,
				 (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE));

			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE).AddAfterNotification(new AfterFuncDelegate(SetNoiseType));
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DIP_TYPE).AddAfterNotification(new AfterFuncDelegate(SetNoiseType));
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_AREA_TYPE).AddAfterNotification(new AfterFuncDelegate(SetNoiseType));

			// Same reason as above: fills the noise type text once before any change notification
			// arrives.
			SetNoiseType(0, null);
			
            Setdatas();
		}

        /// <summary>
        /// ノイズタイプ表示設定
        /// </summary>
        private void SetNoiseType(long id,object newvalue) {
			string strPoint	= string.Empty;

			// A noise detection type of 0 shows the dip type, e.g. "Point(xxx)". Any other value
			// shows the area type, and "User Specify" is shortened to "User" to fit the label.
			if (0L == m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE)){
				strPoint = m_ParamLib.GetParamString(ParamDef.IDP_LIST_WDM_DIP_TYPE);
				m_NoiseType.Text = string.Format("Point({0})", strPoint);
			}else{
				strPoint = m_ParamLib.GetParamString(ParamDef.IDP_LIST_WDM_AREA_TYPE);
				if(strPoint == "User Specify")	strPoint = "User";
				m_NoiseType.Text = string.Format("Area({0})", strPoint);
			}
		}

		/// <summary>
		/// 演算結果の表示
		/// </summary>
		private void SetResult() {
			// ピーク本数
			m_lblPeakCount.Text	= OsaClassLibrary.MeasureResultBase.GetStringValue(m_Result.PeakCount, 0);
			// スライスレベル
			m_lblSliceLevelResult.Text = OsaClassLibrary.MeasureResultBase.GetStringValue(m_Result.DoubleSliceLevel, 3, 2);
			// 総合ゲインバリ
			m_lblGainVari.Text = OsaClassLibrary.MeasureResultBase.GetStringValue(m_Result.DoubleGainVal, 3, 2);

			// The page contents depend on m_Result, so the table is rebuilt after every new
			// result.
			SetResultTable(0,null);
		}

		/// <summary>
		/// 演算結果テーブルの表示
		/// </summary>
		private void SetResultTable(long id,object newvalue) {
			// While hidden, the arrays keep the previous page, and the new page top is applied
			// only on the next call made while the control is visible.
			if(this.Visible == false) return;
			// The parameter is 1-based and is converted here to a 0-based Detail index. For
			// example, with page top 17 and 20 peaks, rows 0 to 3 show peaks 17 to 20 and rows 4
			// to 15 are blank.
			long numberView = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_WDM_PAGE_TOP_NO)-1;
			long resolutionWide	= m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_DIP_RES_NORMALIZE);
			int peakcount = m_Result.PeakCount;
			long no;
			double freqT1=0.0, freqG1, freqG2, spcFreq;
			double wave1, wave2;
			OsaClassLibrary.ResultWDMDetail detail;
			
			int i;
			for(i = 0; i < TABLE_DATA_COUNT; i++) {
				if(numberView < peakcount) {
					detail = m_Result.Detail[numberView];
					no	   = numberView+1;
					m_peakNoStr[i]		= no.ToString("0");
					m_waveLengthStr[i]	= OsaClassLibrary.MeasureResultBase.GetStringValue(detail.DoubleWave, 4, 3);
					m_frequencyStr[i]	= OsaClassLibrary.MeasureResultBase.GetStringValue(m_ParamLib.ConvertWlToFreqT(detail.DoubleWave), 3, 4);
					m_levelStr[i]		= OsaClassLibrary.MeasureResultBase.GetStringValue(detail.DoubleLevel,3,2);
					m_snrStr[i]			= OsaClassLibrary.MeasureResultBase.GetStringValue(detail.DoubleSNR,3, 2);
					m_snrLRAStr[i]		= GetSNRString(detail.MainPeakWave);
					// Spacing needs the previous row's peak, so row 0 gets none, even when the
					// previous page holds a peak before it. The result is stored at i-1, between
					// rows i-1 and i.
					if (i != 0){
						// numberView is advanced once per row, so numberView-1 is the peak shown
						// on the row above.
						wave1 = m_Result.Detail[numberView-1].DoubleWave;
						wave2 = detail.DoubleWave;
						freqG1 = m_ParamLib.ConvertWlToFreqG(wave1);
						freqG2 = m_ParamLib.ConvertWlToFreqG(wave2);
						spcFreq  = m_ParamLib.GetFreqDiff(freqG1,freqG2,1);
						m_spcWaveLengthStr[i-1]	= OsaClassLibrary.MeasureResultBase.GetStringValue(wave2-wave1, 2, 3);
						m_spcFrequencyStr[i-1]	= OsaClassLibrary.MeasureResultBase.GetStringValue(spcFreq, 4, 1);
					}
				}else{
					m_peakNoStr[i]		= String.Empty;
					m_waveLengthStr[i]	= String.Empty;
					m_frequencyStr[i]	= String.Empty;
					m_levelStr[i]		= String.Empty;
					m_snrStr[i]			= String.Empty;
					m_snrLRAStr[i]		= String.Empty;
					// Clears the spacing cell above a blank row as well, so no stale spacing
					// remains after the last peak.
					if (i != 0)	{
						m_spcWaveLengthStr[i-1]	= String.Empty;
						m_spcFrequencyStr[i-1]	= String.Empty;
					}
				}
				numberView++;
			}

			// Requests a repaint, and OnPaint draws the arrays filled above.
			this.Invalidate();
		}

		/// <summary>
		/// 信号レベル表示
		/// </summary>
		private void SetSignalLevelString(long id,object newvalue) {
			long type	= m_ParamLib.GetParamValue( ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE ) ;
			double wave = m_ParamLib.GetParamDouble( ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW ) ;

			m_SignalLevel.Text = m_ParamLib.GetParamString( ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE ) ;
			// Type 1 appends the bandwidth with two decimals, e.g. 0.2 gives " ( 0.20nm )". Other
			// types show only the type string.
			if( type == 1L ){
				m_SignalLevel.Text += string.Format( " ( {0:0.00}nm )", wave ) ;
			}
		}

		/// <summary>
		/// SNR_L_M_Rの文字列を取得
		/// </summary>
		/// <param name="val">比較文字</param>
		private string GetSNRString(int val) {
			// Any value outside 0 to 2 falls through the switch and keeps "*".
			string strValue = "*";
			long noiseType = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE) ;

			switch ((SNRDataEnum)val) {
			case SNRDataEnum.SNR_L:
				strValue = strSNR_L;
				break;
			case SNRDataEnum.SNR_R:
				strValue = strSNR_R;
				break;
			case SNRDataEnum.SNR_A:
				strValue = strSNR_A;
				break;
			default:
				break;
			}
			// Area noise detection (type 1) blanks the marker whatever the value.
			if (noiseType == 1)		// ノイズ位置がエリア指定の場合は表示しない
				strValue = "";

			return strValue;
		}

		/// <summary>
		/// 波長表示変更時の処理
		/// </summary>
		private void OnChangeWavelength(long id,object newvalue) {
			long systemMode;
			AppMainPlatform.ParamBaseView viewParam;
			long freq;
			long width;

			// Start and stop are always rebound to the graph start and stop parameters, whatever
			// the marker unit.
			m_lblStart.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH), false);
			m_lblStop.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH), false);
			systemMode = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT);
			if(systemMode == 0){		
				m_lblCenter.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH), false);
				m_lblSpan.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH), false);
			} else {
				// For a marker unit other than 0, center and span are shown through temporary
				// parameter objects built from the marker A and B values. The integer division by
				// 10 drops the last digit, e.g. 1550005 becomes 155000.
				freq = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ);	
				viewParam = new OSAEntryParam((long)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH ,(long)OSA_Menu.MENU_END , (long)1 , PrefixDef.FLOATING ,2 , (long)1 ,(long)1,  (long)1);
				viewParam.ParameterSetNumVal("Center",false,135000,60000,175000,(long)100,"nm");
				viewParam.BaseValue = freq / 10;
				m_lblCenter.ParameterSet(viewParam,false);

				width = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ);
				viewParam = new OSAEntryParam((long)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH ,(long)OSA_Menu.MENU_END , (long)10 , PrefixDef.FLOATING,1, (long)10,(long)10,  (long)10);
				viewParam.ParameterSetNumVal("Span",false,50000,0,120000,(long)100,"nm");
				viewParam.BaseValue = width / 10;
				m_lblSpan.ParameterSet(viewParam ,false);
			}
		}

		/// <summary>
		/// SNRの正規化波長表示切替えパラメータ属性の変更時の処理
		/// </summary>
		private void OnChangeDipResNormalize(long id,object newvalue){
			// The boxed value is unboxed as long, so the notification must pass a long. 0 selects
			// the bandwidth heading in OnPaint, and the new heading appears at the next paint,
			// because nothing is invalidated here.
			if((long)newvalue == 0){
				m_dipResNormalizeSwitch = OsaClassLibrary.OnOffSwitch.SwOff;
			}else{
				m_dipResNormalizeSwitch = OsaClassLibrary.OnOffSwitch.SwOn;
			}
		}
	}
}
