/*
 * Shows a WDM filter result page: a header strip with settings and totals, a column title line,
 * and up to five result rows with the channel spacing between rows. The constructor builds the
 * controls and, only when the parameter library singleton exists, calls SetParameter to fill the
 * row and spacing arrays, subscribe to parameter changes and load results. Changes to unit,
 * measurement item or cut levels redraw the header, and changes to measurement item or page top
 * number redraw the rows. SetResultTable reads m_Result and both arrays, so Setdatas must run
 * after the arrays are filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using OsaClassLibrary;
using ClassLibraryCs;
using AppMainPlatform;

namespace OsaView.Application
{
	/// <summary>
	/// Result table of the WDM filter measurement.
	/// </summary>
	public class WDMFltTraceTableDispCtrl : UserControl
	{
		#region Member valiable

		private WDMFltTraceTableData tableData1;
		private WDMFltTraceTableData tableData2;
		private WDMFltTraceTableData tableData3;
		private WDMFltTraceTableData tableData4;
		private WDMFltTraceTableData tableData5;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Label m_lblSpacing1;
		private Label m_lblSpacing2;
		private Label m_lblSpacing3;
		private Label m_lblSpacing4;
		private Label m_lblPeakCount;
		private Label lblTest;
		private Label Line;
		private Label lblBlack;

		private Label lblSLevel;
		private ValueDispCtrl m_lblSliceLevel;
		private ValueDispCtrl m_lblRippleSpan;
		private ValueDispCtrl m_lblPassBand;
		private Label m_lblTotalPower;
		private Label m_lblChDetectionType;
		private Label m_lblPassBandUnit;
		private Label lblTitle1_1;
		private Label lblTitle1_2;
		private Label lblPeakCount;
		private Label lbldBm;
		private Label lblSignalLevel;
		private Label label3;
		private Label lblSLevelUnit;
		private Label lblPassBand;
		private Label lblRippleSpan;
		private Label lblRippleSpanUnit;
		private Label lblTitle2_1;
		private Label lblTitle2_2;
		
		protected ResultWDM m_Result;
		
		/// <summary>
		/// Rows in display order, indexed by the loop counter in SetResultTable; the length comes
		/// from the enum's count of 5.
		/// </summary>
		private WDMFltTraceTableData[] m_WDMFltTraceTableDatas = new WDMFltTraceTableData[(int)WDMFltTraceTableDataEnum.count];
		/// <summary>
		/// One label fewer than rows: the spacing between rows i-1 and i is written to label i-1,
		/// so the first row on a page has none.
		/// </summary>
		private Label[] m_lblSpacings = new Label[(int)WDMFltTraceTableDataEnum.count - 1];
		
		protected ViewParamLib m_ParamLib;

		/// <summary>
		/// Holds only the row count used to size the arrays and bound the table loop.
		/// </summary>
		private enum WDMFltTraceTableDataEnum
		{
			count = 5,
		}

		#endregion

		#region Constructor

        public WDMFltTraceTableDispCtrl()
		{
			InitializeComponent();

			// When no instance is returned, nothing is subscribed or loaded and the controls keep
			// their designer text.
			m_ParamLib = ViewParamLib.GetInstance();
			if (m_ParamLib != null)
			{
				SetParameter();
			}			
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTest = new System.Windows.Forms.Label();
			this.Line = new System.Windows.Forms.Label();
			this.tableData1 = new WDMFltTraceTableData();
			this.tableData2 = new WDMFltTraceTableData();
			this.tableData3 = new WDMFltTraceTableData();
			this.tableData4 = new WDMFltTraceTableData();
			this.tableData5 = new WDMFltTraceTableData();
			this.lblBlack = new System.Windows.Forms.Label();
			this.lbldBm = new System.Windows.Forms.Label();
			this.lblSLevelUnit = new System.Windows.Forms.Label();
			this.lblSLevel = new System.Windows.Forms.Label();
			this.m_lblPeakCount = new System.Windows.Forms.Label();
			this.m_lblSliceLevel = new ValueDispCtrl();
			this.m_lblTotalPower = new System.Windows.Forms.Label();
			this.lblPassBand = new System.Windows.Forms.Label();
			this.lblTitle1_1 = new System.Windows.Forms.Label();
			this.m_lblSpacing1 = new System.Windows.Forms.Label();
			this.m_lblSpacing2 = new System.Windows.Forms.Label();
			this.m_lblSpacing3 = new System.Windows.Forms.Label();
			this.m_lblSpacing4 = new System.Windows.Forms.Label();
			this.lblPeakCount = new System.Windows.Forms.Label();
			this.lblSignalLevel = new System.Windows.Forms.Label();
			this.m_lblChDetectionType = new System.Windows.Forms.Label();
			this.m_lblPassBandUnit = new System.Windows.Forms.Label();
			this.m_lblPassBand = new ValueDispCtrl();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTitle1_2 = new System.Windows.Forms.Label();
			this.lblRippleSpan = new System.Windows.Forms.Label();
			this.lblRippleSpanUnit = new System.Windows.Forms.Label();
			this.m_lblRippleSpan = new ValueDispCtrl();
			this.lblTitle2_1 = new System.Windows.Forms.Label();
			this.lblTitle2_2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTest
			// 
			this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTest.ForeColor = System.Drawing.Color.White;
			this.lblTest.Location = new System.Drawing.Point(8, 0);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(80, 16);
			this.lblTest.TabIndex = 83;
			this.lblTest.Text = "WDM Filter";
			// 
			// Line
			// 
			this.Line.BackColor = System.Drawing.Color.White;
			this.Line.Location = new System.Drawing.Point(0, 8);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(150, 1);
			this.Line.TabIndex = 82;
			this.Line.Text = "Relative";
			// 
			// tableData1
			// 
			this.tableData1.BackColor = System.Drawing.Color.Black;
			this.tableData1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableData1.Location = new System.Drawing.Point(0, 32);
			this.tableData1.Name = "tableData1";
			this.tableData1.Size = new System.Drawing.Size(672, 16);
			this.tableData1.TabIndex = 84;
			// 
			// tableData2
			// 
			this.tableData2.BackColor = System.Drawing.Color.Black;
			this.tableData2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableData2.Location = new System.Drawing.Point(0, 48);
			this.tableData2.Name = "tableData2";
			this.tableData2.Size = new System.Drawing.Size(672, 16);
			this.tableData2.TabIndex = 85;
			// 
			// tableData3
			// 
			this.tableData3.BackColor = System.Drawing.Color.Black;
			this.tableData3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableData3.Location = new System.Drawing.Point(0, 64);
			this.tableData3.Name = "tableData3";
			this.tableData3.Size = new System.Drawing.Size(672, 16);
			this.tableData3.TabIndex = 86;
			// 
			// tableData4
			// 
			this.tableData4.BackColor = System.Drawing.Color.Black;
			this.tableData4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableData4.Location = new System.Drawing.Point(0, 80);
			this.tableData4.Name = "tableData4";
			this.tableData4.Size = new System.Drawing.Size(672, 16);
			this.tableData4.TabIndex = 87;
			// 
			// tableData5
			// 
			this.tableData5.BackColor = System.Drawing.Color.Black;
			this.tableData5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableData5.Location = new System.Drawing.Point(0, 96);
			this.tableData5.Name = "tableData5";
			this.tableData5.Size = new System.Drawing.Size(672, 16);
			this.tableData5.TabIndex = 88;
			// 
			// lblBlack
			// 
			this.lblBlack.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBlack.ForeColor = System.Drawing.Color.White;
			this.lblBlack.Location = new System.Drawing.Point(232, 0);
			this.lblBlack.Name = "lblBlack";
			this.lblBlack.Size = new System.Drawing.Size(480, 16);
			this.lblBlack.TabIndex = 110;
			this.lblBlack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbldBm
			// 
			this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbldBm.ForeColor = System.Drawing.Color.White;
			this.lbldBm.Location = new System.Drawing.Point(544, 0);
			this.lbldBm.Name = "lbldBm";
			this.lbldBm.Size = new System.Drawing.Size(40, 16);
			this.lbldBm.TabIndex = 109;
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
			this.lblSLevelUnit.TabIndex = 108;
			this.lblSLevelUnit.Text = "dB";
			this.lblSLevelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSLevel
			// 
			this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSLevel.ForeColor = System.Drawing.Color.White;
			this.lblSLevel.Location = new System.Drawing.Point(352, 0);
			this.lblSLevel.Name = "lblSLevel";
			this.lblSLevel.Size = new System.Drawing.Size(40, 16);
			this.lblSLevel.TabIndex = 107;
			this.lblSLevel.Text = "S.Lvl  ";
			this.lblSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblPeakCount
			// 
			this.m_lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblPeakCount.ForeColor = System.Drawing.Color.White;
			this.m_lblPeakCount.Location = new System.Drawing.Point(640, 0);
			this.m_lblPeakCount.Name = "m_lblPeakCount";
			this.m_lblPeakCount.Size = new System.Drawing.Size(40, 16);
			this.m_lblPeakCount.TabIndex = 106;
			this.m_lblPeakCount.Text = "999";
			this.m_lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSliceLevel
			// 
			this.m_lblSliceLevel.BackColor = System.Drawing.Color.Black;
			this.m_lblSliceLevel.Location = new System.Drawing.Point(360, 0);
			this.m_lblSliceLevel.Name = "m_lblSliceLevel";
			this.m_lblSliceLevel.Size = new System.Drawing.Size(64, 16);
			this.m_lblSliceLevel.TabIndex = 105;
			// 
			// m_lblTotalPower
			// 
			this.m_lblTotalPower.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblTotalPower.ForeColor = System.Drawing.Color.White;
			this.m_lblTotalPower.Location = new System.Drawing.Point(480, 0);
			this.m_lblTotalPower.Name = "m_lblTotalPower";
			this.m_lblTotalPower.Size = new System.Drawing.Size(64, 16);
			this.m_lblTotalPower.TabIndex = 104;
			this.m_lblTotalPower.Text = "999.99";
			this.m_lblTotalPower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPassBand
			// 
			this.lblPassBand.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPassBand.ForeColor = System.Drawing.Color.White;
			this.lblPassBand.Location = new System.Drawing.Point(197, 0);
			this.lblPassBand.Name = "lblPassBand";
			this.lblPassBand.Size = new System.Drawing.Size(56, 16);
			this.lblPassBand.TabIndex = 111;
			this.lblPassBand.Text = "P.Band";
			this.lblPassBand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitle1_1
			// 
			this.lblTitle1_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle1_1.ForeColor = System.Drawing.Color.White;
			this.lblTitle1_1.Location = new System.Drawing.Point(0, 16);
			this.lblTitle1_1.Name = "lblTitle1_1";
			this.lblTitle1_1.Size = new System.Drawing.Size(680, 16);
			this.lblTitle1_1.TabIndex = 113;
			this.lblTitle1_1.Text = "    No.    CH Wl(nm)      Spacing(nm)         PK Wl(nm)        CH Lvl(dBm" +
    ")      99.9dB BW(nm)   99.9dB BW(nm)";
			// 
			// m_lblSpacing1
			// 
			this.m_lblSpacing1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblSpacing1.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing1.Location = new System.Drawing.Point(144, 40);
			this.m_lblSpacing1.Name = "m_lblSpacing1";
			this.m_lblSpacing1.Size = new System.Drawing.Size(80, 16);
			this.m_lblSpacing1.TabIndex = 114;
			this.m_lblSpacing1.Text = "9 999.999 9";
			this.m_lblSpacing1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSpacing2
			// 
			this.m_lblSpacing2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblSpacing2.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing2.Location = new System.Drawing.Point(144, 56);
			this.m_lblSpacing2.Name = "m_lblSpacing2";
			this.m_lblSpacing2.Size = new System.Drawing.Size(80, 16);
			this.m_lblSpacing2.TabIndex = 115;
			this.m_lblSpacing2.Text = "9 999.999 9";
			this.m_lblSpacing2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSpacing3
			// 
			this.m_lblSpacing3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblSpacing3.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing3.Location = new System.Drawing.Point(144, 72);
			this.m_lblSpacing3.Name = "m_lblSpacing3";
			this.m_lblSpacing3.Size = new System.Drawing.Size(80, 16);
			this.m_lblSpacing3.TabIndex = 116;
			this.m_lblSpacing3.Text = "9 999.999 9";
			this.m_lblSpacing3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSpacing4
			// 
			this.m_lblSpacing4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblSpacing4.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing4.Location = new System.Drawing.Point(144, 88);
			this.m_lblSpacing4.Name = "m_lblSpacing4";
			this.m_lblSpacing4.Size = new System.Drawing.Size(80, 16);
			this.m_lblSpacing4.TabIndex = 117;
			this.m_lblSpacing4.Text = "9 999.999 9";
			this.m_lblSpacing4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPeakCount
			// 
			this.lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPeakCount.ForeColor = System.Drawing.Color.White;
			this.lblPeakCount.Location = new System.Drawing.Point(592, 0);
			this.lblPeakCount.Name = "lblPeakCount";
			this.lblPeakCount.Size = new System.Drawing.Size(56, 16);
			this.lblPeakCount.TabIndex = 118;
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
			this.lblSignalLevel.TabIndex = 120;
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
			this.m_lblChDetectionType.TabIndex = 125;
			this.m_lblChDetectionType.Text = "Thr";
			this.m_lblChDetectionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblPassBandUnit
			// 
			this.m_lblPassBandUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblPassBandUnit.ForeColor = System.Drawing.Color.White;
			this.m_lblPassBandUnit.Location = new System.Drawing.Point(304, 0);
			this.m_lblPassBandUnit.Name = "m_lblPassBandUnit";
			this.m_lblPassBandUnit.Size = new System.Drawing.Size(32, 16);
			this.m_lblPassBandUnit.TabIndex = 127;
			this.m_lblPassBandUnit.Text = "nm";
			this.m_lblPassBandUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblPassBand
			// 
			this.m_lblPassBand.BackColor = System.Drawing.Color.Black;
			this.m_lblPassBand.Location = new System.Drawing.Point(232, 0);
			this.m_lblPassBand.Name = "m_lblPassBand";
			this.m_lblPassBand.Size = new System.Drawing.Size(64, 16);
			this.m_lblPassBand.TabIndex = 126;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(464, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(33, 16);
			this.label3.TabIndex = 128;
			this.label3.Text = "Pwr";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitle1_2
			// 
			this.lblTitle1_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle1_2.ForeColor = System.Drawing.Color.White;
			this.lblTitle1_2.Location = new System.Drawing.Point(0, 16);
			this.lblTitle1_2.Name = "lblTitle1_2";
			this.lblTitle1_2.Size = new System.Drawing.Size(680, 16);
			this.lblTitle1_2.TabIndex = 129;
			this.lblTitle1_2.Text = "    No.    CH Wl(nm)      Spacing(nm)        PK Lvl(dBm)          Ripple" +
    "(dB)     99.9dB Wl(nm)     99.9dB Wl(nm)";
			this.lblTitle1_2.Visible = false;
			// 
			// lblRippleSpan
			// 
			this.lblRippleSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRippleSpan.ForeColor = System.Drawing.Color.White;
			this.lblRippleSpan.Location = new System.Drawing.Point(245, 0);
			this.lblRippleSpan.Name = "lblRippleSpan";
			this.lblRippleSpan.Size = new System.Drawing.Size(88, 16);
			this.lblRippleSpan.TabIndex = 132;
			this.lblRippleSpan.Text = "Ripple Span";
			this.lblRippleSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblRippleSpan.Visible = false;
			// 
			// lblRippleSpanUnit
			// 
			this.lblRippleSpanUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRippleSpanUnit.ForeColor = System.Drawing.Color.White;
			this.lblRippleSpanUnit.Location = new System.Drawing.Point(376, 0);
			this.lblRippleSpanUnit.Name = "lblRippleSpanUnit";
			this.lblRippleSpanUnit.Size = new System.Drawing.Size(32, 16);
			this.lblRippleSpanUnit.TabIndex = 134;
			this.lblRippleSpanUnit.Text = "nm";
			this.lblRippleSpanUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblRippleSpanUnit.Visible = false;
			// 
			// m_lblRippleSpan
			// 
			this.m_lblRippleSpan.BackColor = System.Drawing.Color.Black;
			this.m_lblRippleSpan.Location = new System.Drawing.Point(312, 0);
			this.m_lblRippleSpan.Name = "m_lblRippleSpan";
			this.m_lblRippleSpan.Size = new System.Drawing.Size(64, 16);
			this.m_lblRippleSpan.TabIndex = 133;
			this.m_lblRippleSpan.Visible = false;
			// 
			// lblTitle2_1
			// 
			this.lblTitle2_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle2_1.ForeColor = System.Drawing.Color.White;
			this.lblTitle2_1.Location = new System.Drawing.Point(0, 16);
			this.lblTitle2_1.Name = "lblTitle2_1";
			this.lblTitle2_1.Size = new System.Drawing.Size(680, 16);
			this.lblTitle2_1.TabIndex = 135;
			this.lblTitle2_1.Text = "    No.   CH Freq(THz)   Spacing(GHz)     PK Freq(THz)       CH Lvl(dBm" +
    ")    99.9dB BW(GHz)  99.9dB BW(GHz)";
			// 
			// lblTitle2_2
			// 
			this.lblTitle2_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle2_2.ForeColor = System.Drawing.Color.White;
			this.lblTitle2_2.Location = new System.Drawing.Point(0, 16);
			this.lblTitle2_2.Name = "lblTitle2_2";
			this.lblTitle2_2.Size = new System.Drawing.Size(680, 16);
			this.lblTitle2_2.TabIndex = 136;
			this.lblTitle2_2.Text = "    No.   CH Freq(THz)   Spacing(GHz)       PK Lvl(dBm)          Ripple(d" +
    "B)    99.9dB Wl(THz)    99.9dB Wl(THz)";
			this.lblTitle2_2.Visible = false;
			// 
			// WDMFltTraceTableDispCtrl
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.lblTitle1_1);
			this.Controls.Add(this.lblTitle1_2);
			this.Controls.Add(this.lblTitle2_1);
			this.Controls.Add(this.lblTitle2_2);
			this.Controls.Add(this.lblRippleSpan);
			this.Controls.Add(this.lblRippleSpanUnit);
			this.Controls.Add(this.m_lblRippleSpan);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblSLevel);
			this.Controls.Add(this.lblPassBand);
			this.Controls.Add(this.m_lblPassBandUnit);
			this.Controls.Add(this.m_lblPassBand);
			this.Controls.Add(this.lblPeakCount);
			this.Controls.Add(this.m_lblPeakCount);
			this.Controls.Add(this.m_lblChDetectionType);
			this.Controls.Add(this.lblSignalLevel);
			this.Controls.Add(this.m_lblSpacing4);
			this.Controls.Add(this.m_lblSpacing3);
			this.Controls.Add(this.m_lblSpacing2);
			this.Controls.Add(this.m_lblSpacing1);
			this.Controls.Add(this.lbldBm);
			this.Controls.Add(this.lblSLevelUnit);
			this.Controls.Add(this.m_lblSliceLevel);
			this.Controls.Add(this.m_lblTotalPower);
			this.Controls.Add(this.tableData5);
			this.Controls.Add(this.tableData4);
			this.Controls.Add(this.tableData3);
			this.Controls.Add(this.tableData2);
			this.Controls.Add(this.tableData1);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.lblBlack);
			this.Controls.Add(this.Line);
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "WDMFltTraceTableDispCtrl";
			this.Size = new System.Drawing.Size(680, 112);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		///  Corresponding with the object for POST parameter number. 
		/// The object of a pointer array ensures. 
		/// </summary>
		private void SetParameter()
		{
			// Filled only here, which is why SetResultTable depends on SetParameter having run.
			m_WDMFltTraceTableDatas[0] = tableData1;
			m_WDMFltTraceTableDatas[1] = tableData2;
			m_WDMFltTraceTableDatas[2] = tableData3;
			m_WDMFltTraceTableDatas[3] = tableData4;
			m_WDMFltTraceTableDatas[4] = tableData5;

			m_lblSpacings[0] = m_lblSpacing1;
			m_lblSpacings[1] = m_lblSpacing2;
			m_lblSpacings[2] = m_lblSpacing3;
			m_lblSpacings[3] = m_lblSpacing4;
			
			// Each of these changes rebuilds the title text; the direct call below sets the
			// initial header with dummy arguments.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL	).AddAfterNotification(HeaderSetup);
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_MEAS_ITEM	  ).AddAfterNotification(HeaderSetup);
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_A).AddAfterNotification(HeaderSetup);
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_B).AddAfterNotification(HeaderSetup);
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_A		).AddAfterNotification(HeaderSetup);
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_B	).AddAfterNotification(HeaderSetup);
			HeaderSetup( 0, null );

			// Subscribed and then called once so the label matches the current setting before any
			// change arrives.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_CHANNEL_DETECTION_TYPE).AddAfterNotification(SetChennelDetectionType);
			SetChennelDetectionType(0, null);

			m_lblSliceLevel.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_SLICE_LEVEL),false);
			m_lblSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);
			
			m_lblPassBand.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_PASS_BAND_SPAN),false);
			m_lblPassBand.SetValueTextAlign(ContentAlignment.MiddleRight);

			m_lblRippleSpan.ParameterSet((ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_RIPPLE_SPAN),false);

			// The measurement item also drives HeaderSetup, so a change to it runs both handlers.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_MEAS_ITEM).AddAfterNotification(SetResultTable);
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_CHANNEL_PAGE_TOP_NO).AddAfterNotification(SetResultTable);
			
			// Runs last because it reaches SetResultTable, which indexes the arrays filled above.
			Setdatas();
		}
		#region Parameter notification

		/// <summary>
		/// Maps values 0, 1 and 2 to a short label; any other value leaves the previous text, which
		/// starts as the designer's "Thr".
		/// </summary>
		private void SetChennelDetectionType(long id, object newvalue)
		{
			long paramValue = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_CHANNEL_DETECTION_TYPE);
			switch (paramValue)
			{
				case 0: m_lblChDetectionType.Text = "Peak";	break;
				case 1:	m_lblChDetectionType.Text = "Thr";	break;	
				case 2: m_lblChDetectionType.Text = "RMS";  break;
				default:
					// no operation
					break;
			}
		}
		
		#endregion

		#region Local function

		/// <summary>
		/// Gets the measurement result and displays it.
		/// </summary>
		public virtual void Setdatas()
		{
			// Cached so later page or item changes redraw from this copy without fetching again.
			m_Result = WDMFltResultData.GetInstance().GetResultData();

			SetResult();
		}
		/// <summary>
		/// Set the measurement result.
		///Peak number, total power display.
		/// </summary>
		private void SetResult()
		{

			// Peak number display
			m_lblPeakCount.Text = MeasureResultBase.GetStringValue(m_Result.PeakCount, 3, 0);
			// Total power display
			m_lblTotalPower.Text = MeasureResultBase.GetStringValue(m_Result.DblTotalPower, 3, 2);

			// Result table specified display
			SetResultTable(0, null);
		}
		/// <summary>
		///Results the point, to set the display on the table.  
		/// 1 page worth of value.
		/// The parameter of a page number, a maximum of five 1 page display.
		/// only the real peak, draw the display of the spacing.
		/// unmeasured. not displayed
		/// </summary>
		private void SetResultTable(long id, object newvalue)
		{
			// While hidden, nothing is redrawn; the rows stay as they were until the next call
			// made while visible.
			if (!this.Visible)
			{
				return;
			}
			
			long i;
			
			long displayType = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_MEAS_ITEM);
			// The page top number is 1-based and becomes a 0-based index into FltDetail: top 6
			// gives index 5, so rows show entries 5 to 9 numbered 6 to 10.
			long pageStartNum = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_WDM_FLT_CHANNEL_PAGE_TOP_NO) - 1;
			
			int mode = (int)m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL);
			
			HeaderSetup(0, null);

			// Holds the previous row's channel value in the current unit, used for the next row's
			// spacing.
			double prev = 0;
			for (i=0; i<(int)WDMFltTraceTableDataEnum.count; i++)
			{
				// Rows past the last peak are hidden, so a page with 3 peaks left shows 3 rows.
				if (pageStartNum < m_Result.PeakCount)
				{
					SetMeasurItemDisplay(displayType);

					// Passes the 1-based channel number shown in the No. column.
					m_WDMFltTraceTableDatas[i].SetResult(pageStartNum+1, displayType, m_Result.FltDetail[pageStartNum]);
					m_WDMFltTraceTableDatas[i].Visible = true;	

					// Row 0 has no previous row on the page, so only rows 1 to 4 get a spacing.
					if ((i != 0) && (m_Result.FltDetail[pageStartNum] != null))
					{
						// int.MinValue marks an unmeasured wavelength; if either neighbour has it,
						// the int.MinValue placeholder is shown instead of a difference.
						if ((m_Result.FltDetail[pageStartNum].DblCHWl != int.MinValue) && (m_Result.FltDetail[pageStartNum - 1].DblCHWl != int.MinValue))
						{
							if (mode == (int)WDMFltUnitHMeasVal.nm)
							{
								// Wavelength spacing is current minus previous, e.g. 1550.918 −
								// 1550.116 gives 0.802 with 3 decimals.
								m_lblSpacings[i - 1].Text = MeasureResultBase.GetStringValue(m_Result.FltDetail[pageStartNum].DblCHWl - prev, 3);
							}
							else				
							{
								// In frequency mode the order flips to previous minus current,
								// since the converted value falls as wavelength rises; e.g. 193.1
								// then 193.0 gives 0.1, with 4 decimals.
								double freq = m_ParamLib.ConvertWlToFreqG(m_Result.FltDetail[pageStartNum].DblCHWl);
								m_lblSpacings[i - 1].Text = MeasureResultBase.GetStringValue(prev - freq, 4);
							}
						}
						else
						{
							m_lblSpacings[i-1].Text = MeasureResultBase.GetStringValue(int.MinValue, 3);
						}
						m_lblSpacings[i - 1].Visible = true;
					}
					// to set the value.
					if (mode == (int)WDMFltUnitHMeasVal.nm)
					{
						// Updated for every shown row, unmeasured ones included; the check above
						// keeps a marker value out of the next spacing.
						prev = m_Result.FltDetail[pageStartNum].DblCHWl;
					}
					else
					{
						prev = m_ParamLib.ConvertWlToFreqG(m_Result.FltDetail[pageStartNum].DblCHWl);
					}

				}
				else
				{
					// A hidden row also hides the spacing label that belongs to it.
					m_WDMFltTraceTableDatas[i].Visible = false;
					if (i != 0)
					{
						m_lblSpacings[i - 1].Visible = false;
					}	
				}
				
				// Advanced for every row, shown or not, so the index tracks the row position.
				pageStartNum++;
			}
		}
		/// <summary>
		/// Measurement results, "ripple value" becomes the display of the table.
		/// Switch the title method according to "ripple valued", parameter.
		/// To remove the value, if it is said "ripple value", not the display of
		///  power, flat "values", not display.
		/// </summary>
		private void SetMeasurItemDisplay(long measItem)
		{
			// Exactly one of the four title labels stays visible, chosen by horizontal unit and by
			// whether the item is channel.
			int mode = (int)m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL);
			// True selects the channel layout (pass band and slice level shown); false selects the
			// ripple layout (ripple span shown).
			bool theFlag = (measItem == (long)WDMFltDisplayType.CHANNEL);
			if (mode == (int)WDMFltUnitHMeasVal.nm)
			{
				lblTitle1_1.Visible = theFlag;
				lblTitle1_2.Visible = !theFlag;
				lblTitle2_1.Visible = false;
				lblTitle2_2.Visible = false;
			}
			else
			{
				lblTitle2_1.Visible = theFlag;
				lblTitle2_2.Visible = !theFlag;				
				lblTitle1_1.Visible = false;
				lblTitle1_2.Visible = false;
			}

			lblPassBand.Visible = theFlag;
			// In BW analysis the label reads "BW" and its value and unit are always hidden; the
			// label itself still follows theFlag.
			if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_BW_ANAL_TYPE) == (long)WDMFltBWAnalysisType.BW)
			{
				lblPassBand.Text = "BW";
				m_lblPassBand.Visible = false;
				m_lblPassBandUnit.Visible= false;
			}else
			{
				lblPassBand.Text = "P.Band";
				m_lblPassBand.Visible = theFlag;
				m_lblPassBandUnit.Visible = theFlag;

			}

			lblSLevel.Visible = theFlag;
			m_lblSliceLevel.Visible = theFlag;
			lblSLevelUnit.Visible = theFlag;
			lblRippleSpan.Visible = !theFlag;
			lblRippleSpanUnit.Visible = !theFlag;
			m_lblRippleSpan.Visible = !theFlag; 
		}
		/// <summary>
		/// Table header set.
        /// according to the parameters, to switch the measurement role "channel" or "ripple".
        /// This title, is 2 lines of categories, labels, to switch the display of visible.
             /// </summary>
		private void HeaderSetup(long id, object newvalue)
		{
			// Visibility is delegated to SetMeasurItemDisplay; this method then rewrites the
			// visible title's text with the current cut levels.
			int mode = (int)m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL);

			long displayType = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_MEAS_ITEM);
			SetMeasurItemDisplay(displayType);
			
			long traceType = m_ParamLib.GetValueTraceType(TraceIndex.Active);
			// For a Calculate trace the total power group is hidden and the level columns below
			// change from dBm to dB.
			if (traceType == (int)TraceTypeList.Calculate)
			{
				label3.Visible = false;
				m_lblTotalPower.Visible = false;
				lbldBm.Visible = false;
			}
			else
			{
				label3.Visible = true;
				m_lblTotalPower.Visible = true;
				lbldBm.Visible = true;
			}
		
			// 0 selects the channel title built from the threshold cut levels; other values use
			// the pass-band cut levels.
			if (displayType == 0)
			{
				// Channel
				string wlStr =NumberOfDigits(((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_A)).DisplayValue); 
				string skStr =NumberOfDigits(((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_B)).DisplayValue); 
				
				if( mode == (int)WDMFltUnitHMeasVal.nm )
				{
					string str1 = "    No.    CH Wl(nm)      Spacing(nm)         PK Wl(nm)          CH Lvl(dBm)    ";
					if (traceType == (int)TraceTypeList.Calculate)
					{
						str1=str1.Replace("CH Lvl(dBm)","  CH Lvl(dB)");
					}
					string str2 = "dB BW(nm)   ";
					string str3 = "dB BW(nm)";

					// The title is joined as prefix, padded level A, column text, padded level B,
					// suffix; a level shown as "3.0" becomes " 3.0dB BW(nm)".
					lblTitle1_1.Text = str1 + wlStr + str2 + skStr + str3;
				}
				else
				{
					string str1 = "    No.   CH Freq(THz)   Spacing(GHz)       PK Freq(THz)      CH Lvl(dBm)   ";
					if (traceType == (int)TraceTypeList.Calculate)
					{
						str1=str1.Replace("CH Lvl(dBm)","  CH Lvl(dB)");
					}
					string str2 = "dB BW(GHz)  ";
					string str3 = "dB BW(GHz)";

					lblTitle2_1.Text = str1 + wlStr + str2 + skStr + str3;
				}
				
			}
			else
			{
				// ripple
				string wlStr =NumberOfDigits(((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_A)).DisplayValue); 
				string skStr =NumberOfDigits(((ViewParamNum)m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_B)).DisplayValue); 
				if(mode == (int)WDMFltUnitHMeasVal.nm)
				{
					string str1 = "    No.    CH Wl(nm)      Spacing(nm)        PK Lvl(dBm)          Ripple(dB)     ";
					if (traceType == (int)TraceTypeList.Calculate)
					{
						str1=str1.Replace("PK Lvl(dBm)"," PK Lvl(dB)");
					}
					string str2 = "dB Wl(nm)      ";
					string str3 = "dB Wl(nm)";
					// Same joining as the channel title, but with the wavelength column texts of
					// the ripple layout.
					lblTitle1_2.Text = str1 + wlStr + str2 + skStr + str3;
				}
				else
				{
					string str1 = "    No.   CH Freq(THz)   Spacing(GHz)       PK Lvl(dBm)          Ripple(dB)    ";
					if (traceType == (int)TraceTypeList.Calculate)
					{
						str1=str1.Replace("PK Lvl(dBm)"," PK Lvl(dB)");
					}
					string str2 = "dB Wl(THz)     ";
					string str3 = "dB Wl(THz)";
					lblTitle2_2.Text = str1 + wlStr + str2 + skStr + str3;
				}
			}

		}
		
		/// <summary>
		/// Left-pads with spaces to at least 4 characters so the title columns stay aligned: "3"
		/// gives "   3", while "20.00" is returned unchanged.
		/// </summary>
		private string NumberOfDigits(string numStr)
		{
			string strReturn;
			if (numStr.Length < 4)
			{
				strReturn = "    ".Substring(0, 4 - numStr.Length) + numStr;
			}
			else
			{
				strReturn = numStr;
			}

			return strReturn;
		}

		#endregion
	}
}
