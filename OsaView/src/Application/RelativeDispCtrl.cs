/*
 * Shows one page of detected peaks as five RelativeData rows, with spacing labels between adjacent
 * rows, the peak count, the computed slice level, the reference and slice-level parameter fields
 * and a signal-level caption. The constructor gets the ViewParamLib instance and, if there is one,
 * SetParameter wires the row and spacing arrays, binds the parameter fields, registers callbacks
 * and calls Setdatas. Setdatas loads the current ResultWDM into m_Result. SetResultTable then
 * fills the rows from the page-top parameter, each one measured against the reference peak.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppIF;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView.Application
{
	/// <summary>
	/// RelativeDispCtrl の概要の説明です。
	/// </summary>
	public class RelativeDispCtrl : System.Windows.Forms.UserControl
	{
		private RelativeData relativeData1;
		private RelativeData relativeData2;
		private RelativeData relativeData3;
		private RelativeData relativeData4;
		private RelativeData relativeData5;
		/// <summary>
		/// Rows in screen order, top to bottom at y 32 to 96; SetResultTable's loop counter is the
		/// on-screen row, so SetParameter must fill this array in that order.
		/// </summary>
		RelativeData[]				m_RelativeDatas = new RelativeData[ 5 ];
		private System.Windows.Forms.Label			m_lblSpacing1;
		private System.Windows.Forms.Label			m_lblSpacing2;
		private System.Windows.Forms.Label			m_lblSpacing3;
		private System.Windows.Forms.Label			m_lblSpacing4;
		/// <summary>
		/// Four labels for five rows: element i holds the gap between rows i and i+1, placed at y
		/// 40 to 88, halfway between those rows.
		/// </summary>
		Label[]										m_lblSpacings = new Label[ 4 ];
		private System.Windows.Forms.Label			m_lblPeakCount;
		private System.Windows.Forms.Label			m_lblSliceLevelResult;
		private ValueDispCtrl						m_PeakSliceLevel;
		private ValueDispCtrl						m_lblRef;
		private System.Windows.Forms.Label lblTest;
		private System.Windows.Forms.Label Line;
		private System.Windows.Forms.Label lblBlack;
		private System.Windows.Forms.Label lbldB;
		private System.Windows.Forms.Label lblSLevel;
		private System.Windows.Forms.Label lblRef;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Last result loaded by Setdatas; parameter callbacks redraw from it without reading a
		/// newer result, so a reference or page change is shown against this stored data.
		/// </summary>
		protected ResultWDM				m_Result;
		protected ViewParamLib			m_ParamLib;
		private System.Windows.Forms.Label lblPeakCount;
		private System.Windows.Forms.Label lbldBm;
		private System.Windows.Forms.Label lblSignalLevel;
		private System.Windows.Forms.Label m_SignalLevel;
		private System.ComponentModel.Container components;

		public RelativeDispCtrl()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			m_ParamLib = ViewParamLib.GetInstance();
			// Without a parameter library nothing is wired: the arrays stay empty, no callbacks
			// are registered and no result is loaded, so the controls keep their designer texts.
			if( m_ParamLib != null )
			{
				SetParameter();
			}
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTest = new System.Windows.Forms.Label();
			this.Line = new System.Windows.Forms.Label();
			this.relativeData1 = new OsaView.Application.RelativeData();
			this.relativeData2 = new OsaView.Application.RelativeData();
			this.relativeData3 = new OsaView.Application.RelativeData();
			this.relativeData4 = new OsaView.Application.RelativeData();
			this.relativeData5 = new OsaView.Application.RelativeData();
			this.lblBlack = new System.Windows.Forms.Label();
			this.lbldBm = new System.Windows.Forms.Label();
			this.lbldB = new System.Windows.Forms.Label();
			this.lblSLevel = new System.Windows.Forms.Label();
			this.m_lblPeakCount = new System.Windows.Forms.Label();
			this.m_PeakSliceLevel = new ValueDispCtrl();
			this.m_lblSliceLevelResult = new System.Windows.Forms.Label();
			this.lblRef = new System.Windows.Forms.Label();
			this.m_lblRef = new ValueDispCtrl();
			this.lblTitle = new System.Windows.Forms.Label();
			this.m_lblSpacing1 = new System.Windows.Forms.Label();
			this.m_lblSpacing2 = new System.Windows.Forms.Label();
			this.m_lblSpacing3 = new System.Windows.Forms.Label();
			this.m_lblSpacing4 = new System.Windows.Forms.Label();
			this.lblPeakCount = new System.Windows.Forms.Label();
			this.lblSignalLevel = new System.Windows.Forms.Label();
			this.m_SignalLevel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTest
			// 
			this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblTest.ForeColor = System.Drawing.Color.White;
			this.lblTest.Location = new System.Drawing.Point(8, 0);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(56, 16);
			this.lblTest.TabIndex = 83;
			this.lblTest.Text = "Relative";
			// 
			// Line
			// 
			this.Line.BackColor = System.Drawing.Color.White;
			this.Line.Location = new System.Drawing.Point(0, 8);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(100, 1);
			this.Line.TabIndex = 82;
			this.Line.Text = "Relative";
			// 
			// relativeData1
			// 
			this.relativeData1.BackColor = System.Drawing.Color.Black;
			this.relativeData1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.relativeData1.Location = new System.Drawing.Point(0, 32);
			this.relativeData1.Name = "relativeData1";
			this.relativeData1.Size = new System.Drawing.Size(544, 16);
			this.relativeData1.TabIndex = 84;
			// 
			// relativeData2
			// 
			this.relativeData2.BackColor = System.Drawing.Color.Black;
			this.relativeData2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.relativeData2.Location = new System.Drawing.Point(0, 48);
			this.relativeData2.Name = "relativeData2";
			this.relativeData2.Size = new System.Drawing.Size(544, 16);
			this.relativeData2.TabIndex = 85;
			// 
			// relativeData3
			// 
			this.relativeData3.BackColor = System.Drawing.Color.Black;
			this.relativeData3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.relativeData3.Location = new System.Drawing.Point(0, 64);
			this.relativeData3.Name = "relativeData3";
			this.relativeData3.Size = new System.Drawing.Size(544, 16);
			this.relativeData3.TabIndex = 86;
			// 
			// relativeData4
			// 
			this.relativeData4.BackColor = System.Drawing.Color.Black;
			this.relativeData4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.relativeData4.Location = new System.Drawing.Point(0, 80);
			this.relativeData4.Name = "relativeData4";
			this.relativeData4.Size = new System.Drawing.Size(544, 16);
			this.relativeData4.TabIndex = 87;
			// 
			// relativeData5
			// 
			this.relativeData5.BackColor = System.Drawing.Color.Black;
			this.relativeData5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.relativeData5.Location = new System.Drawing.Point(0, 96);
			this.relativeData5.Name = "relativeData5";
			this.relativeData5.Size = new System.Drawing.Size(544, 16);
			this.relativeData5.TabIndex = 88;
			// 
			// lblBlack
			// 
			this.lblBlack.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblBlack.ForeColor = System.Drawing.Color.White;
			this.lblBlack.Location = new System.Drawing.Point(232, 0);
			this.lblBlack.Name = "lblBlack";
			this.lblBlack.Size = new System.Drawing.Size(480, 16);
			this.lblBlack.TabIndex = 110;
			this.lblBlack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbldBm
			// 
			this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lbldBm.ForeColor = System.Drawing.Color.White;
			this.lbldBm.Location = new System.Drawing.Point(523, 0);
			this.lbldBm.Name = "lbldBm";
			this.lbldBm.Size = new System.Drawing.Size(48, 16);
			this.lbldBm.TabIndex = 109;
			this.lbldBm.Text = " dBm )";
			this.lbldBm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbldB
			// 
			this.lbldB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lbldB.ForeColor = System.Drawing.Color.White;
			this.lbldB.Location = new System.Drawing.Point(441, 0);
			this.lbldB.Name = "lbldB";
			this.lbldB.Size = new System.Drawing.Size(32, 16);
			this.lbldB.TabIndex = 108;
			this.lbldB.Text = "dB (";
			this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSLevel
			// 
			this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblSLevel.ForeColor = System.Drawing.Color.White;
			this.lblSLevel.Location = new System.Drawing.Point(353, 0);
			this.lblSLevel.Name = "lblSLevel";
			this.lblSLevel.Size = new System.Drawing.Size(59, 16);
			this.lblSLevel.TabIndex = 107;
			this.lblSLevel.Text = "S.Level  ";
			this.lblSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblPeakCount
			// 
			this.m_lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_lblPeakCount.ForeColor = System.Drawing.Color.White;
			this.m_lblPeakCount.Location = new System.Drawing.Point(640, 0);
			this.m_lblPeakCount.Name = "m_lblPeakCount";
			this.m_lblPeakCount.Size = new System.Drawing.Size(40, 16);
			this.m_lblPeakCount.TabIndex = 106;
			this.m_lblPeakCount.Text = "999";
			this.m_lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_PeakSliceLevel
			// 
			this.m_PeakSliceLevel.BackColor = System.Drawing.Color.Black;
			this.m_PeakSliceLevel.Location = new System.Drawing.Point(378, 0);
			this.m_PeakSliceLevel.Name = "m_PeakSliceLevel";
			this.m_PeakSliceLevel.Size = new System.Drawing.Size(64, 16);
			this.m_PeakSliceLevel.TabIndex = 105;
			// 
			// m_lblSliceLevelResult
			// 
			this.m_lblSliceLevelResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_lblSliceLevelResult.ForeColor = System.Drawing.Color.White;
			this.m_lblSliceLevelResult.Location = new System.Drawing.Point(462, 0);
			this.m_lblSliceLevelResult.Name = "m_lblSliceLevelResult";
			this.m_lblSliceLevelResult.Size = new System.Drawing.Size(64, 16);
			this.m_lblSliceLevelResult.TabIndex = 104;
			this.m_lblSliceLevelResult.Text = "999.99";
			this.m_lblSliceLevelResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRef
			// 
			this.lblRef.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblRef.ForeColor = System.Drawing.Color.White;
			this.lblRef.Location = new System.Drawing.Point(280, 0);
			this.lblRef.Name = "lblRef";
			this.lblRef.Size = new System.Drawing.Size(32, 16);
			this.lblRef.TabIndex = 111;
			this.lblRef.Text = "Ref";
			this.lblRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_lblRef
			// 
			this.m_lblRef.BackColor = System.Drawing.Color.Black;
			this.m_lblRef.Location = new System.Drawing.Point(295, 0);
			this.m_lblRef.Name = "m_lblRef";
			this.m_lblRef.Size = new System.Drawing.Size(40, 16);
			this.m_lblRef.TabIndex = 112;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(0, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(576, 16);
			this.lblTitle.TabIndex = 113;
			this.lblTitle.Text = "    No.                 Wl(nm)          Spacing(nm)      Wl-Ref(nm)      Level(dBm)     Level-Ref(dB)";
			// 
			// m_lblSpacing1
			// 
			this.m_lblSpacing1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_lblSpacing1.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing1.Location = new System.Drawing.Point(184, 40);
			this.m_lblSpacing1.Name = "m_lblSpacing1";
			this.m_lblSpacing1.Size = new System.Drawing.Size(72, 16);
			this.m_lblSpacing1.TabIndex = 114;
			this.m_lblSpacing1.Text = "9 999.999";
			this.m_lblSpacing1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSpacing2
			// 
			this.m_lblSpacing2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_lblSpacing2.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing2.Location = new System.Drawing.Point(184, 56);
			this.m_lblSpacing2.Name = "m_lblSpacing2";
			this.m_lblSpacing2.Size = new System.Drawing.Size(72, 16);
			this.m_lblSpacing2.TabIndex = 115;
			this.m_lblSpacing2.Text = "9 999.999";
			this.m_lblSpacing2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSpacing3
			// 
			this.m_lblSpacing3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_lblSpacing3.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing3.Location = new System.Drawing.Point(184, 72);
			this.m_lblSpacing3.Name = "m_lblSpacing3";
			this.m_lblSpacing3.Size = new System.Drawing.Size(72, 16);
			this.m_lblSpacing3.TabIndex = 116;
			this.m_lblSpacing3.Text = "9 999.999";
			this.m_lblSpacing3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSpacing4
			// 
			this.m_lblSpacing4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_lblSpacing4.ForeColor = System.Drawing.Color.White;
			this.m_lblSpacing4.Location = new System.Drawing.Point(184, 88);
			this.m_lblSpacing4.Name = "m_lblSpacing4";
			this.m_lblSpacing4.Size = new System.Drawing.Size(72, 16);
			this.m_lblSpacing4.TabIndex = 117;
			this.m_lblSpacing4.Text = "9 999.999";
			this.m_lblSpacing4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPeakCount
			// 
			this.lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblPeakCount.ForeColor = System.Drawing.Color.White;
			this.lblPeakCount.Location = new System.Drawing.Point(568, 0);
			this.lblPeakCount.Name = "lblPeakCount";
			this.lblPeakCount.Size = new System.Drawing.Size(80, 16);
			this.lblPeakCount.TabIndex = 118;
			this.lblPeakCount.Text = "Peak Count";
			this.lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSignalLevel
			// 
			this.lblSignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblSignalLevel.ForeColor = System.Drawing.Color.White;
			this.lblSignalLevel.Location = new System.Drawing.Point(69, 0);
			this.lblSignalLevel.Name = "lblSignalLevel";
			this.lblSignalLevel.Size = new System.Drawing.Size(88, 16);
			this.lblSignalLevel.TabIndex = 120;
			this.lblSignalLevel.Text = "Signal Level";
			this.lblSignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_SignalLevel
			// 
			this.m_SignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.m_SignalLevel.ForeColor = System.Drawing.Color.White;
			this.m_SignalLevel.Location = new System.Drawing.Point(157, 0);
			this.m_SignalLevel.Name = "m_SignalLevel";
			this.m_SignalLevel.Size = new System.Drawing.Size(120, 16);
			this.m_SignalLevel.TabIndex = 125;
			this.m_SignalLevel.Text = "Point";
			this.m_SignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RelativeDispCtrl
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.lblPeakCount);
			this.Controls.Add(this.m_lblPeakCount);
			this.Controls.Add(this.m_SignalLevel);
			this.Controls.Add(this.lblSignalLevel);
			this.Controls.Add(this.lblRef);
			this.Controls.Add(this.m_lblSpacing4);
			this.Controls.Add(this.m_lblSpacing3);
			this.Controls.Add(this.m_lblSpacing2);
			this.Controls.Add(this.m_lblSpacing1);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.m_lblRef);
			this.Controls.Add(this.lbldBm);
			this.Controls.Add(this.lbldB);
			this.Controls.Add(this.lblSLevel);
			this.Controls.Add(this.m_PeakSliceLevel);
			this.Controls.Add(this.m_lblSliceLevelResult);
			this.Controls.Add(this.relativeData5);
			this.Controls.Add(this.relativeData4);
			this.Controls.Add(this.relativeData3);
			this.Controls.Add(this.relativeData2);
			this.Controls.Add(this.relativeData1);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.lblBlack);
			this.Controls.Add(this.Line);
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "RelativeDispCtrl";
			this.Size = new System.Drawing.Size(680, 112);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Links the designer labels to the index arrays, binds the parameter displays and
		/// registers for change notifications; Setdatas runs last because it indexes the arrays
		/// filled here.
		/// </summary>
		private void SetParameter()
		{
			// リレイティブ表示コントロール
			m_RelativeDatas[ 0 ] = relativeData1;
			m_RelativeDatas[ 1 ] = relativeData2;
			m_RelativeDatas[ 2 ] = relativeData3;
			m_RelativeDatas[ 3 ] = relativeData4;
			m_RelativeDatas[ 4 ] = relativeData5;

			m_lblSpacings[ 0 ] = m_lblSpacing1;
			m_lblSpacings[ 1 ] = m_lblSpacing2;
			m_lblSpacings[ 2 ] = m_lblSpacing3;
			m_lblSpacings[ 3 ] = m_lblSpacing4;

			m_PeakSliceLevel.ParameterSet( m_ParamLib.GetParameter( ParamDef.IDP_NUM_WDM_PEAK_SLICE_LEVEL ), false );
			m_PeakSliceLevel.SetValueTextAlign( ContentAlignment.MiddleRight );

			m_lblRef.ParameterSet( m_ParamLib.GetParameter( ParamDef.IDP_NUM_WDM_REF_NO ), false );
			m_lblRef.SetValueTextAlign( ContentAlignment.MiddleRight );

			// A change of reference peak or page rebuilds only the table; peak count and slice
			// level stay as last read.
			m_ParamLib.GetParameter( ParamDef.IDP_NUM_WDM_REF_NO ).AddAfterNotification( new AfterFuncDelegate( this.SetResultTable ) );
			m_ParamLib.GetParameter( ParamDef.IDP_NUM_WDM_PAGE_TOP_NO ).AddAfterNotification( new AfterFuncDelegate( this.SetResultTable ) );

			// Ch.49-54 add FromHere 2005.12.21
			m_ParamLib.GetParameter( ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE ).AddAfterNotification( new AfterFuncDelegate( this.SetSignalLevelString ) );
			// Both the mode and the bandwidth trigger the caption rebuild, since either one
			// changes the text.
			m_ParamLib.GetParameter( ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW ).AddAfterNotification( new AfterFuncDelegate( this.SetSignalLevelString ) );
			// Called once directly so the signal-level text is right before the first notification
			// arrives.
			SetSignalLevelString( 0, null );
			// add ToHere 2005.12.21
							
			Setdatas();
		}

		public virtual void Setdatas()
		{
			// Re-reads the current result before drawing; a subclass that overrides this must
			// still set m_Result, since SetResultTable reads it.
			m_Result = WDMResultData.GetInstance().GetResultData();
			// m_Result must be non-null here, since SetResult reads its PeakCount and SliceLevel
			// at once.
			SetResult();
		}

		private void SetResult()
		{	
			m_lblPeakCount.Text = MeasureResultBase.GetStringValue( m_Result.PeakCount, 3, 0 );

			m_lblSliceLevelResult.Text = MeasureResultBase.GetStringValue( m_Result.DoubleSliceLevel, 3, 2 );

			// SetResultTable ignores id and newvalue, so this direct call draws the table exactly
			// as a parameter notification would.
			SetResultTable( 0, null );
		}

		/// <summary>
		/// Rows per page; must equal the length of m_RelativeDatas (5), and one less than it must
		/// equal the length of m_lblSpacings (4).
		/// </summary>
		enum RelativeDataEnum { count = 5 };
		private void SetResultTable( long id, object newvalue )
		{
			long Count;
			
			// Both parameters are 1-based, so subtracting one gives indexes into Detail. The
			// reference index is not checked against PeakCount.
			long ParamRef = m_ParamLib.GetParamValue( ParamDef.IDP_NUM_WDM_REF_NO ) - 1;
			// ParamRef is used as the Detail index for every visible row, so it must lie within
			// Detail whenever PeakCount is greater than ParamPage.
			long ParamPage = m_ParamLib.GetParamValue( ParamDef.IDP_NUM_WDM_PAGE_TOP_NO ) - 1;
			// Each page holds five rows. Example: page 3 shows peaks 3 to 7, since ParamPage is 2
			// and rows 0 to 4 map to Detail[2] to Detail[6].
			for( Count = 0; Count < (long)RelativeDataEnum.count; Count++ )
			{
				// Rows past the last detected peak are hidden, so a short last page shows fewer
				// rows.
				if( ParamPage + Count < m_Result.PeakCount )
				{
					//引数にindexを渡していたが、基準点を変更するとき問題になるので、ここで計算した値をわたすように修正。
					m_RelativeDatas[ Count ].SetResult( ParamPage + Count + 1 , m_Result.Detail[ ParamPage + Count ], m_Result.Detail[ ParamRef ] );
					m_RelativeDatas[ Count ].Visible = true;		

					// Spacing N sits between rows N and N+1, so row 0 has no spacing label;
					// m_lblSpacings[Count - 1] belongs to this row and the one above.
					if( Count != 0 )
					{
						// The raw Wave field is checked for int.MinValue before the DoubleWave
						// values are subtracted.
						if ((m_Result.Detail[ParamPage + Count].Wave != int.MinValue) && 
							(m_Result.Detail[ParamPage + Count - 1].Wave != int.MinValue) )
						{
						// Spacing is the later peak's wavelength minus the earlier one's; for
						// example 1550.120 after 1549.320 gives 0.800. Only one precision argument
						// is passed here, unlike the row cells.
						m_lblSpacings[ Count - 1 ].Text = MeasureResultBase.GetStringValue( m_Result.Detail[ ParamPage + Count ].DoubleWave - m_Result.Detail[ ParamPage + Count - 1 ].DoubleWave, 3 );
						}
						else
						{
							// A missing wavelength on either side passes int.MinValue, so the
							// label shows the int.MinValue text instead of a gap.
							m_lblSpacings[ Count - 1 ].Text = MeasureResultBase.GetStringValue( int.MinValue, 3 );
						}
						// Visibility is set on every pass because an earlier, shorter page may
						// have hidden this label.
						m_lblSpacings[ Count - 1 ].Visible = true;
					}
				}
				else
				{
					// Rows are hidden, not cleared, so they keep the last page's text until shown
					// again.
					m_RelativeDatas[ Count ].Visible = false;
					// The spacing leading up to a hidden row is hidden too, so no gap is shown
					// after the last peak.
					if( Count != 0 )
					{
						m_lblSpacings[ Count - 1 ].Visible = false;
					}
				}
			}
		}


				// Ch.49-54 add FromHere 2005.12.20
		void SetSignalLevelString( long id, object newvalue )
		{
			// 信号処理方式の取得
			long	sig_chng = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE); 
			// 分解能
			double	res_nm= m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW); 
			
			// The caption is rebuilt from the parameter's current display string each time, so a
			// suffix from an earlier mode does not remain.
			m_SignalLevel.Text = m_ParamLib.GetParamString(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE);

			// Mode 1 adds the resolution in nm to the mode name, for example " ( 0.10nm )".
			if (sig_chng == 1)
			{
				// res_nm is read on every call but used only in mode 1; the other modes show the
				// mode name alone.
				m_SignalLevel.Text += string.Format(" ( {0:0.00}nm )", res_nm);
			}
			
		}
		// Ch.49-54 add ToHere 2005.12.20
	}
}
