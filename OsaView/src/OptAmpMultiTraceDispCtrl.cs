/*
 * Shows a summary of a multi-trace optical amplifier analysis above four rows of per-peak detail.
 * The constructor builds the designer layout. When the parameter library singleton exists,
 * SetParameter then copies the four row controls into m_PeakDatas, subscribes handlers to
 * parameter-change notifications and fills the text once. Setdatas fetches the latest result into
 * m_Result and SetResult writes the summary labels. SetResult then calls SetResultTable, which
 * pages the rows from the selected peak number. The setting captions are rebuilt from values read
 * fresh from the parameter library, while the table reads only the shared m_Result, so Setdatas
 * has to run before any table redraw.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;
using AppManagerPlatform;
using OsaClassLibrary;
using OsaView.DispParts;

namespace OsaView
{
	//-----------------------------------------------------------------------------
	//		ランキングピークデータ詳細データ表示コントロールクラス
	//-----------------------------------------------------------------------------
	public class OptAmpMultiTraceDispCtrl : System.Windows.Forms.UserControl
	{
		#region 定数
		/// <summary>ページ当たりのデータ数</summary>
		private const int DATA_PER_PAGE = 4;

		/// <summary>NoiseBW表示時のS-ase表示名</summary>
		private const string strSASE = "S-ASE";
		/// <summary>NoiseBW表示時のTotal表示名</summary>
		private const string strTotal = "Total";
		#endregion

		#region メンバ
		/// <summary>解析結果</summary>
		protected ResultOptAmpMulti m_Result;

		/// <summary>表示パラメータライブラリ</summary>
		protected ViewParamLib m_ParamLib;

		/// <summary>ピークデータ表示ウインドウ配列</summary>
		private OptAmpMultiTraceData[] m_PeakDatas = new OptAmpMultiTraceData[DATA_PER_PAGE];

		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Labels prefixed m_ hold values rewritten at run time. The lbl labels are fixed captions,
		/// except lblFitMask, lblFitMaskUnit and lblTitleNF, whose text or visibility the handlers
		/// change.
		/// </summary>
		private System.Windows.Forms.Label lblTitleNo;
		private System.Windows.Forms.Label lblTitleWl;
		private System.Windows.Forms.Label lblTitlePin;
		private System.Windows.Forms.Label lblPinPoutLoss;
		private System.Windows.Forms.Label lblTitlePout;
		private System.Windows.Forms.Label lblTitleASE;
		private System.Windows.Forms.Label m_PinPoutLoss;
		private System.Windows.Forms.Label lblPinPoutUnit;
		private System.Windows.Forms.Label lblFitMask;
		private System.Windows.Forms.Label m_FitMask;
		private System.Windows.Forms.Label lblTitleRes;
		private System.Windows.Forms.Label lblTitleGain;
		private System.Windows.Forms.Label lblTitleNF;
		private System.Windows.Forms.Label lblNFCal;
		/// <summary>
		/// m_NFCal and m_PeakSliceLevel are not written here directly; SetParameter binds each one
		/// to a library parameter through ParameterSet.
		/// </summary>
		private ValueDispCtrl m_NFCal;
		/// <summary>
		/// The four rows sit 16 pixels apart starting at y = 48, and SetParameter stores them in
		/// m_PeakDatas in this top-to-bottom order.
		/// </summary>
		private OsaView.OptAmpMultiTraceData optAmpMultiTraceData1;
		private OptAmpMultiTraceData optAmpMultiTraceData2;
		private OsaView.OptAmpMultiTraceData optAmpMultiTraceData3;
		private OsaView.OptAmpMultiTraceData optAmpMultiTraceData4;
		private OsaView.DispParts.MethodLabel m_Method;
		private System.Windows.Forms.Label lblFitMaskUnit;
		private Label lblSLevel;
		private ValueDispCtrl m_PeakSliceLevel;
		private Label lbldBm;
		private Label lbldB;
		private Label m_lblSliceLevelResult;
		private Label lblPeakCount;
		private Label m_lblPeakCount;
		private Label lblGainSlopeUnit;
		private Label m_lblGainSlope;
		private Label lblGainVari;
		private Label m_lblGainVari;
		private Label lblGainVariUnit;
		private Label lblGainSlope;
		#endregion

		//-------------------------------------------------------------------------
		//		<<<	 コンストラクタ・デストラクタ	>>>
		//-------------------------------------------------------------------------
		#region コンストラクタ
		/// <summary>
		///  コンストラクタ
		/// </summary>
		public OptAmpMultiTraceDispCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// When no parameter library is available, the control keeps its designer placeholder
			// text and no notifications are hooked up.
			m_ParamLib = ViewParamLib.GetInstance();
			if(m_ParamLib != null)
			{
				SetParameter();
			}
		}
		#endregion 

		//-------------------------------------------------------------------------
		/// <summary>
		///  使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when Dispose is called from code, so the components container is
			// released only then and not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs in both cases and releases the control itself along with the
			// child controls added to Controls.
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitleNo = new System.Windows.Forms.Label();
			this.lblTitleWl = new System.Windows.Forms.Label();
			this.lblTitlePin = new System.Windows.Forms.Label();
			this.lblTitleRes = new System.Windows.Forms.Label();
			this.lblTitlePout = new System.Windows.Forms.Label();
			this.lblTitleGain = new System.Windows.Forms.Label();
			this.lblTitleASE = new System.Windows.Forms.Label();
			this.lblTitleNF = new System.Windows.Forms.Label();
			this.lblPinPoutLoss = new System.Windows.Forms.Label();
			this.m_Method = new OsaView.DispParts.MethodLabel();
			this.m_PinPoutLoss = new System.Windows.Forms.Label();
			this.lblPinPoutUnit = new System.Windows.Forms.Label();
			this.lblFitMask = new System.Windows.Forms.Label();
			this.m_FitMask = new System.Windows.Forms.Label();
			this.lblNFCal = new System.Windows.Forms.Label();
			this.m_NFCal = new ValueDispCtrl();
			this.optAmpMultiTraceData1 = new OsaView.OptAmpMultiTraceData();
			this.optAmpMultiTraceData2 = new OsaView.OptAmpMultiTraceData();
			this.optAmpMultiTraceData3 = new OsaView.OptAmpMultiTraceData();
			this.optAmpMultiTraceData4 = new OsaView.OptAmpMultiTraceData();
			this.lblFitMaskUnit = new System.Windows.Forms.Label();
			this.lblSLevel = new System.Windows.Forms.Label();
			this.m_PeakSliceLevel = new ValueDispCtrl();
			this.lbldBm = new System.Windows.Forms.Label();
			this.lbldB = new System.Windows.Forms.Label();
			this.m_lblSliceLevelResult = new System.Windows.Forms.Label();
			this.lblPeakCount = new System.Windows.Forms.Label();
			this.m_lblPeakCount = new System.Windows.Forms.Label();
			this.lblGainSlope = new System.Windows.Forms.Label();
			this.lblGainSlopeUnit = new System.Windows.Forms.Label();
			this.m_lblGainSlope = new System.Windows.Forms.Label();
			this.lblGainVari = new System.Windows.Forms.Label();
			this.m_lblGainVari = new System.Windows.Forms.Label();
			this.lblGainVariUnit = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitleNo
			// 
			this.lblTitleNo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitleNo.ForeColor = System.Drawing.Color.White;
			this.lblTitleNo.Location = new System.Drawing.Point(8, 32);
			this.lblTitleNo.Name = "lblTitleNo";
			this.lblTitleNo.Size = new System.Drawing.Size(27, 16);
			this.lblTitleNo.TabIndex = 88;
			this.lblTitleNo.Text = "No.";
			this.lblTitleNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitleWl
			// 
			this.lblTitleWl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitleWl.ForeColor = System.Drawing.Color.White;
			this.lblTitleWl.Location = new System.Drawing.Point(64, 32);
			this.lblTitleWl.Name = "lblTitleWl";
			this.lblTitleWl.Size = new System.Drawing.Size(56, 16);
			this.lblTitleWl.TabIndex = 88;
			this.lblTitleWl.Text = "Wl(nm)";
			this.lblTitleWl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitlePin
			// 
			this.lblTitlePin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitlePin.ForeColor = System.Drawing.Color.White;
			this.lblTitlePin.Location = new System.Drawing.Point(156, 32);
			this.lblTitlePin.Name = "lblTitlePin";
			this.lblTitlePin.Size = new System.Drawing.Size(64, 16);
			this.lblTitlePin.TabIndex = 88;
			this.lblTitlePin.Text = "Pin(dBm)";
			this.lblTitlePin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitleRes
			// 
			this.lblTitleRes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitleRes.ForeColor = System.Drawing.Color.White;
			this.lblTitleRes.Location = new System.Drawing.Point(416, 32);
			this.lblTitleRes.Name = "lblTitleRes";
			this.lblTitleRes.Size = new System.Drawing.Size(64, 16);
			this.lblTitleRes.TabIndex = 88;
			this.lblTitleRes.Text = "Res(nm)";
			this.lblTitleRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitlePout
			// 
			this.lblTitlePout.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitlePout.ForeColor = System.Drawing.Color.White;
			this.lblTitlePout.Location = new System.Drawing.Point(240, 32);
			this.lblTitlePout.Name = "lblTitlePout";
			this.lblTitlePout.Size = new System.Drawing.Size(80, 16);
			this.lblTitlePout.TabIndex = 88;
			this.lblTitlePout.Text = "Pout(dBm)";
			this.lblTitlePout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitleGain
			// 
			this.lblTitleGain.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitleGain.ForeColor = System.Drawing.Color.White;
			this.lblTitleGain.Location = new System.Drawing.Point(500, 32);
			this.lblTitleGain.Name = "lblTitleGain";
			this.lblTitleGain.Size = new System.Drawing.Size(64, 16);
			this.lblTitleGain.TabIndex = 88;
			this.lblTitleGain.Text = "Gain(dB)";
			this.lblTitleGain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitleASE
			// 
			this.lblTitleASE.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitleASE.ForeColor = System.Drawing.Color.White;
			this.lblTitleASE.Location = new System.Drawing.Point(328, 32);
			this.lblTitleASE.Name = "lblTitleASE";
			this.lblTitleASE.Size = new System.Drawing.Size(78, 16);
			this.lblTitleASE.TabIndex = 88;
			this.lblTitleASE.Text = "ASE(dBm)";
			this.lblTitleASE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitleNF
			// 
			this.lblTitleNF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitleNF.ForeColor = System.Drawing.Color.White;
			this.lblTitleNF.Location = new System.Drawing.Point(576, 32);
			this.lblTitleNF.Name = "lblTitleNF";
			this.lblTitleNF.Size = new System.Drawing.Size(104, 16);
			this.lblTitleNF.TabIndex = 88;
			this.lblTitleNF.Text = "NF(S-ASE)(dB)";
			this.lblTitleNF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPinPoutLoss
			// 
			this.lblPinPoutLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPinPoutLoss.ForeColor = System.Drawing.Color.White;
			this.lblPinPoutLoss.Location = new System.Drawing.Point(100, 0);
			this.lblPinPoutLoss.Name = "lblPinPoutLoss";
			this.lblPinPoutLoss.Size = new System.Drawing.Size(104, 16);
			this.lblPinPoutLoss.TabIndex = 104;
			this.lblPinPoutLoss.Text = "Pin / Pout Loss";
			this.lblPinPoutLoss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_Method
			// 
			this.m_Method.BackColor = System.Drawing.Color.Black;
			this.m_Method.Location = new System.Drawing.Point(0, 0);
			this.m_Method.Name = "m_Method";
			this.m_Method.Size = new System.Drawing.Size(87, 16);
			this.m_Method.TabIndex = 128;
			// 
			// m_PinPoutLoss
			// 
			this.m_PinPoutLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_PinPoutLoss.ForeColor = System.Drawing.Color.White;
			this.m_PinPoutLoss.Location = new System.Drawing.Point(196, 0);
			this.m_PinPoutLoss.Name = "m_PinPoutLoss";
			this.m_PinPoutLoss.Size = new System.Drawing.Size(100, 16);
			this.m_PinPoutLoss.TabIndex = 104;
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
			this.lblPinPoutUnit.TabIndex = 104;
			this.lblPinPoutUnit.Text = "dB";
			this.lblPinPoutUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFitMask
			// 
			this.lblFitMask.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFitMask.ForeColor = System.Drawing.Color.White;
			this.lblFitMask.Location = new System.Drawing.Point(344, 0);
			this.lblFitMask.Name = "lblFitMask";
			this.lblFitMask.Size = new System.Drawing.Size(100, 16);
			this.lblFitMask.TabIndex = 104;
			this.lblFitMask.Text = "Fitting / Mask";
			this.lblFitMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_FitMask
			// 
			this.m_FitMask.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_FitMask.ForeColor = System.Drawing.Color.White;
			this.m_FitMask.Location = new System.Drawing.Point(436, 0);
			this.m_FitMask.Name = "m_FitMask";
			this.m_FitMask.Size = new System.Drawing.Size(100, 16);
			this.m_FitMask.TabIndex = 104;
			this.m_FitMask.Text = "9.99 / 9.99";
			this.m_FitMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNFCal
			// 
			this.lblNFCal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNFCal.ForeColor = System.Drawing.Color.White;
			this.lblNFCal.Location = new System.Drawing.Point(248, 16);
			this.lblNFCal.Name = "lblNFCal";
			this.lblNFCal.Size = new System.Drawing.Size(48, 16);
			this.lblNFCal.TabIndex = 104;
			this.lblNFCal.Text = "NF Cal";
			this.lblNFCal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_NFCal
			// 
			this.m_NFCal.BackColor = System.Drawing.Color.Black;
			this.m_NFCal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_NFCal.Location = new System.Drawing.Point(300, 16);
			this.m_NFCal.Name = "m_NFCal";
			this.m_NFCal.Size = new System.Drawing.Size(48, 16);
			this.m_NFCal.TabIndex = 82;
			// 
			// optAmpMultiTraceData1
			// 
			this.optAmpMultiTraceData1.BackColor = System.Drawing.Color.Black;
			this.optAmpMultiTraceData1.Location = new System.Drawing.Point(0, 48);
			this.optAmpMultiTraceData1.Name = "optAmpMultiTraceData1";
			this.optAmpMultiTraceData1.Size = new System.Drawing.Size(680, 16);
			this.optAmpMultiTraceData1.TabIndex = 129;
			// 
			// optAmpMultiTraceData2
			// 
			this.optAmpMultiTraceData2.BackColor = System.Drawing.Color.Black;
			this.optAmpMultiTraceData2.Location = new System.Drawing.Point(0, 64);
			this.optAmpMultiTraceData2.Name = "optAmpMultiTraceData2";
			this.optAmpMultiTraceData2.Size = new System.Drawing.Size(680, 16);
			this.optAmpMultiTraceData2.TabIndex = 130;
			// 
			// optAmpMultiTraceData3
			// 
			this.optAmpMultiTraceData3.BackColor = System.Drawing.Color.Black;
			this.optAmpMultiTraceData3.Location = new System.Drawing.Point(0, 80);
			this.optAmpMultiTraceData3.Name = "optAmpMultiTraceData3";
			this.optAmpMultiTraceData3.Size = new System.Drawing.Size(680, 16);
			this.optAmpMultiTraceData3.TabIndex = 131;
			// 
			// optAmpMultiTraceData4
			// 
			this.optAmpMultiTraceData4.BackColor = System.Drawing.Color.Black;
			this.optAmpMultiTraceData4.Location = new System.Drawing.Point(0, 96);
			this.optAmpMultiTraceData4.Name = "optAmpMultiTraceData4";
			this.optAmpMultiTraceData4.Size = new System.Drawing.Size(680, 16);
			this.optAmpMultiTraceData4.TabIndex = 132;
			// 
			// lblFitMaskUnit
			// 
			this.lblFitMaskUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFitMaskUnit.ForeColor = System.Drawing.Color.White;
			this.lblFitMaskUnit.Location = new System.Drawing.Point(536, 0);
			this.lblFitMaskUnit.Name = "lblFitMaskUnit";
			this.lblFitMaskUnit.Size = new System.Drawing.Size(32, 16);
			this.lblFitMaskUnit.TabIndex = 104;
			this.lblFitMaskUnit.Text = "nm";
			this.lblFitMaskUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSLevel
			// 
			this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSLevel.ForeColor = System.Drawing.Color.White;
			this.lblSLevel.Location = new System.Drawing.Point(8, 16);
			this.lblSLevel.Name = "lblSLevel";
			this.lblSLevel.Size = new System.Drawing.Size(54, 16);
			this.lblSLevel.TabIndex = 135;
			this.lblSLevel.Text = "S.Level  ";
			this.lblSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_PeakSliceLevel
			// 
			this.m_PeakSliceLevel.BackColor = System.Drawing.Color.Black;
			this.m_PeakSliceLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_PeakSliceLevel.Location = new System.Drawing.Point(36, 16);
			this.m_PeakSliceLevel.Name = "m_PeakSliceLevel";
			this.m_PeakSliceLevel.Size = new System.Drawing.Size(64, 16);
			this.m_PeakSliceLevel.TabIndex = 134;
			// 
			// lbldBm
			// 
			this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbldBm.ForeColor = System.Drawing.Color.White;
			this.lbldBm.Location = new System.Drawing.Point(196, 16);
			this.lbldBm.Name = "lbldBm";
			this.lbldBm.Size = new System.Drawing.Size(52, 16);
			this.lbldBm.TabIndex = 137;
			this.lbldBm.Text = " dBm )";
			this.lbldBm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbldB
			// 
			this.lbldB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbldB.ForeColor = System.Drawing.Color.White;
			this.lbldB.Location = new System.Drawing.Point(100, 16);
			this.lbldB.Name = "lbldB";
			this.lbldB.Size = new System.Drawing.Size(32, 16);
			this.lbldB.TabIndex = 136;
			this.lbldB.Text = "dB (";
			this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblSliceLevelResult
			// 
			this.m_lblSliceLevelResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblSliceLevelResult.ForeColor = System.Drawing.Color.White;
			this.m_lblSliceLevelResult.Location = new System.Drawing.Point(128, 16);
			this.m_lblSliceLevelResult.Name = "m_lblSliceLevelResult";
			this.m_lblSliceLevelResult.Size = new System.Drawing.Size(68, 16);
			this.m_lblSliceLevelResult.TabIndex = 133;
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
			this.lblPeakCount.TabIndex = 139;
			this.lblPeakCount.Text = "Peak Count";
			this.lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblPeakCount
			// 
			this.m_lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblPeakCount.ForeColor = System.Drawing.Color.White;
			this.m_lblPeakCount.Location = new System.Drawing.Point(640, 0);
			this.m_lblPeakCount.Name = "m_lblPeakCount";
			this.m_lblPeakCount.Size = new System.Drawing.Size(40, 16);
			this.m_lblPeakCount.TabIndex = 138;
			this.m_lblPeakCount.Text = "300";
			this.m_lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGainSlope
			// 
			this.lblGainSlope.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGainSlope.ForeColor = System.Drawing.Color.White;
			this.lblGainSlope.Location = new System.Drawing.Point(360, 16);
			this.lblGainSlope.Name = "lblGainSlope";
			this.lblGainSlope.Size = new System.Drawing.Size(76, 16);
			this.lblGainSlope.TabIndex = 104;
			this.lblGainSlope.Text = "Gain Slope";
			this.lblGainSlope.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblGainSlopeUnit
			// 
			this.lblGainSlopeUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGainSlopeUnit.ForeColor = System.Drawing.Color.White;
			this.lblGainSlopeUnit.Location = new System.Drawing.Point(488, 16);
			this.lblGainSlopeUnit.Name = "lblGainSlopeUnit";
			this.lblGainSlopeUnit.Size = new System.Drawing.Size(48, 16);
			this.lblGainSlopeUnit.TabIndex = 137;
			this.lblGainSlopeUnit.Text = "dB/nm";
			this.lblGainSlopeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblGainSlope
			// 
			this.m_lblGainSlope.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblGainSlope.ForeColor = System.Drawing.Color.White;
			this.m_lblGainSlope.Location = new System.Drawing.Point(436, 16);
			this.m_lblGainSlope.Name = "m_lblGainSlope";
			this.m_lblGainSlope.Size = new System.Drawing.Size(52, 16);
			this.m_lblGainSlope.TabIndex = 133;
			this.m_lblGainSlope.Text = "999.99";
			this.m_lblGainSlope.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGainVari
			// 
			this.lblGainVari.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGainVari.ForeColor = System.Drawing.Color.White;
			this.lblGainVari.Location = new System.Drawing.Point(540, 16);
			this.lblGainVari.Name = "lblGainVari";
			this.lblGainVari.Size = new System.Drawing.Size(64, 16);
			this.lblGainVari.TabIndex = 104;
			this.lblGainVari.Text = "Gain Vari";
			this.lblGainVari.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblGainVari
			// 
			this.m_lblGainVari.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblGainVari.ForeColor = System.Drawing.Color.White;
			this.m_lblGainVari.Location = new System.Drawing.Point(604, 16);
			this.m_lblGainVari.Name = "m_lblGainVari";
			this.m_lblGainVari.Size = new System.Drawing.Size(52, 16);
			this.m_lblGainVari.TabIndex = 133;
			this.m_lblGainVari.Text = "999.99";
			this.m_lblGainVari.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGainVariUnit
			// 
			this.lblGainVariUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGainVariUnit.ForeColor = System.Drawing.Color.White;
			this.lblGainVariUnit.Location = new System.Drawing.Point(656, 16);
			this.lblGainVariUnit.Name = "lblGainVariUnit";
			this.lblGainVariUnit.Size = new System.Drawing.Size(24, 16);
			this.lblGainVariUnit.TabIndex = 104;
			this.lblGainVariUnit.Text = "dB";
			this.lblGainVariUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OptAmpMultiTraceDispCtrl
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.lblPeakCount);
			this.Controls.Add(this.m_lblPeakCount);
			this.Controls.Add(this.m_PinPoutLoss);
			this.Controls.Add(this.lblSLevel);
			this.Controls.Add(this.m_PeakSliceLevel);
			this.Controls.Add(this.lbldBm);
			this.Controls.Add(this.lbldB);
			this.Controls.Add(this.m_lblSliceLevelResult);
			this.Controls.Add(this.optAmpMultiTraceData4);
			this.Controls.Add(this.optAmpMultiTraceData3);
			this.Controls.Add(this.optAmpMultiTraceData2);
			this.Controls.Add(this.optAmpMultiTraceData1);
			this.Controls.Add(this.lblPinPoutUnit);
			this.Controls.Add(this.m_Method);
			this.Controls.Add(this.lblPinPoutLoss);
			this.Controls.Add(this.lblTitleNo);
			this.Controls.Add(this.lblTitleWl);
			this.Controls.Add(this.lblTitlePin);
			this.Controls.Add(this.lblTitleRes);
			this.Controls.Add(this.lblTitlePout);
			this.Controls.Add(this.lblTitleGain);
			this.Controls.Add(this.lblTitleASE);
			this.Controls.Add(this.lblTitleNF);
			this.Controls.Add(this.lblFitMask);
			this.Controls.Add(this.m_FitMask);
			this.Controls.Add(this.lblNFCal);
			this.Controls.Add(this.m_NFCal);
			this.Controls.Add(this.lblFitMaskUnit);
			this.Controls.Add(this.lblGainSlope);
			this.Controls.Add(this.lblGainSlopeUnit);
			this.Controls.Add(this.m_lblGainSlope);
			this.Controls.Add(this.lblGainVari);
			this.Controls.Add(this.m_lblGainVari);
			this.Controls.Add(this.lblGainVariUnit);
			this.Name = "OptAmpMultiTraceDispCtrl";
			this.Size = new System.Drawing.Size(680, 112);
			this.ResumeLayout(false);

		}
		#endregion

		//-------------------------------------------------------------------------
		//		<<<	 メソッド	>>>
		//-------------------------------------------------------------------------
		#region コントロールの初期設定
		/// <summary>
		/// コントロールパラメータの初期設定
		/// </summary>
		protected void SetParameter()
		{
			// ピークデータ表示ウィンドウ配列
			m_PeakDatas[0]    = optAmpMultiTraceData1;
			// The array order sets the on-screen order, so index 0 must stay the top row.
			m_PeakDatas[1]    = optAmpMultiTraceData2;
			m_PeakDatas[2]    = optAmpMultiTraceData3;
			m_PeakDatas[3]    = optAmpMultiTraceData4;

			// Each handler rereads every value it needs from the parameter library, so the same
			// handler can serve several parameters and ignores the id and new value it is given.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE).AddAfterNotification(new AfterFuncDelegate(SetFittingMaskedSpanText));
			// The method label is handed the method list parameter through an explicit cast, which
			// throws if the library returns a parameter of another type.
			m_Method.SetParameter((ViewParamList)m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_METHOD));
			m_PeakSliceLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_SLICE_LEVEL), false);
			m_PeakSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);

			// Pin and Pout loss share one handler because one label shows both values, so a change
			// to either rewrites the whole "a / b" text.
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_PIN_LOSS).AddAfterNotification(new AfterFuncDelegate(SetPinPoutLossText));
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_POUT_LOSS).AddAfterNotification(new AfterFuncDelegate(SetPinPoutLossText));
			// The fitting/mask text depends on detection type, span mode, wave kind, both spans,
			// noise position mode and noise position, so a change to any of them reruns the same
			// handler.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_SPAN_MODE).AddAfterNotification(new AfterFuncDelegate(SetFittingMaskedSpanText));
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_PIN) .AddAfterNotification(new AfterFuncDelegate(SetFittingMaskedSpanText));
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN)         .AddAfterNotification(new AfterFuncDelegate(SetFittingMaskedSpanText));
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN)        .AddAfterNotification(new AfterFuncDelegate(SetFittingMaskedSpanText));
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_NOISE_POSITION_MODE)    .AddAfterNotification(new AfterFuncDelegate(SetFittingMaskedSpanText));
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_NOISE_POSITION)   .AddAfterNotification(new AfterFuncDelegate(SetFittingMaskedSpanText));
			// The NF selection handler takes its choice from the value passed with the
			// notification instead of rereading the library.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_NF_SELECT)        .AddAfterNotification(new AfterFuncDelegate(SetNFSelectText));
			m_NFCal.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_NF_CAL), false);
			m_PeakSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);

			// Changing the selected peak only redraws the four rows; the summary values above them
			// are not refreshed here.
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_PAGE_TOP_NO).AddAfterNotification(new AfterFuncDelegate(SetResultTable));

			// 結果データ表示
			SetPinPoutLossText( 0, null );
			SetFittingMaskedSpanText( 0, null );
			// The current NF selection is read and passed in as the new value, since this handler
			// works from its argument rather than from the library.
			SetNFSelectText( 0, m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_NF_SELECT) );
			// Setdatas must run after m_PeakDatas is filled, because SetResultTable indexes the
			// row array.
			Setdatas();

		}

		#endregion

		#region データのセット処理
		/// <summary>
		/// データの表示処理
		/// </summary>
		public virtual void Setdatas()
		{
			// 結果データを取得
			m_Result  = OptAmpMultiResultData.GetInstance().GetResultData();

			// 結果値表示
			SetResult();
			// Fitting/Mask
			SetFittingMaskedSpanText(0, null);
		}

		/// <summary>
		/// 結果データ表示
		/// </summary>
		protected virtual void SetResult()
		{
			// Slice level, gain slope and gain variation show two decimals and the peak count
			// shows none.
			m_lblSliceLevelResult.Text			= MeasureResultBase.GetStringValue(m_Result.DoubleSliceLevel	, 3, 2);
			m_lblPeakCount.Text					= MeasureResultBase.GetStringValue(m_Result.PeakCount			, 3, 0);
			m_lblGainSlope.Text					= MeasureResultBase.GetStringValue(m_Result.DoubleGainSlope		, 3, 2);
			m_lblGainVari.Text					= MeasureResultBase.GetStringValue(m_Result.DoubleGainVari		, 3, 2);

			// The table is rebuilt from the newly fetched result with the current selection, so a
			// new result with fewer peaks hides the unused rows.
			SetResultTable( 0, null );
		}


		/// <summary>
		/// Pin/PoutLossSettingの文字列変更
		/// </summary>
		/// <param name="id"></param>
		/// <param name="newvalue"></param>
		private void SetPinPoutLossText(long id, object newvalue)
		{
			// With no library the label keeps its designer placeholder text.
			if(m_ParamLib == null)	return;

			// The custom format puts a space between the sign and the digits, so -5.5 shows as "-
			// 5.50", matching the layout of the designer placeholder text.
			m_PinPoutLoss.Text	= string.Format("{0:# #0.00} / {1:# #0.00}",
												m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_PIN_LOSS),
												m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_POUT_LOSS));
		}


		/// <summary>
		/// Fitting/Mask設定の文字列変更
		/// </summary>
		/// <param name="id"></param>
		/// <param name="newvalue"></param>
		private void SetFittingMaskedSpanText(long id, object newvalue)
		{
			if(m_ParamLib == null)	return;

			// iMode picks between the two display forms. iFitSpanType holds the noise position
			// mode and is used only when iMode is 0, while iSpanSet holds the fitting span mode
			// and is used only otherwise.
			long	iMode		= m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE);
			long	iFitSpanType= m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_NOISE_POSITION_MODE);
			long	iSpanSet	= m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_SPAN_MODE);

			// A mode of 0 shows the noise position setting and any other mode shows the fitting
			// and mask spans, so the same label pair is reused with different captions.
			if(iMode == 0)
			{
				lblFitMask.Text	= "Noise Position";
				// A noise position mode other than 0, 1 or 2 changes only the caption and leaves
				// the value text and unit visibility as an earlier call set them.
				switch(iFitSpanType)
				{
				case 0: // Wavelength Center
					// The unit is hidden because the text is not a number.
					lblFitMaskUnit.Visible	= false;
					m_FitMask.Text			= "Auto(Center)";
					break;
				case 1: // Resolution Width
					{
						long	iWaveKind	= m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_PIN);
						// Without wave data there is no resolution to show, so the text falls back
						// to "Auto(Res)" and the nm unit is hidden.
						bool	bValid		= m_ParamLib.IsWaveDataExist((int)iWaveKind);
						bool	bFlag;
						string	strText=string.Empty;
						if(bValid)
						{
							// The parameter id is found by adding the wave kind to a base id, so
							// this read depends on the per-trace resolution ids being numbered in
							// the same order as the wave kinds.
							long	iRes	= m_ParamLib.GetParamValue(179L + iWaveKind);
							// An index outside 0 to 6 keeps this starting value of 0.1.
							decimal	dRes=0.1M;
							// Example: an index of 3 gives 0.65 and the text "Auto(Res) 0.65", and
							// an index of 0 gives 2.2, shown as "Auto(Res) 2.20" because the
							// format keeps two decimals.
							switch(iRes)
							{
							case 0:	dRes	= 2.2M;		break;
							case 1: dRes	= 1.3M;		break;
							case 2: dRes	= 0.8M;		break;
							case 3: dRes	= 0.65M;	break;
							case 4: dRes	= 0.6M;		break;
							case 5: dRes	= 0.53M;	break;
							case 6: dRes	= 0.5M;		break;
							}
							strText	= string.Format("Auto(Res) {0:#0.00}", dRes);
							bFlag	= true;
						}
						else
						{
							strText	= "Auto(Res)";	bFlag	= false;
						}
						// The unit is shown only when a resolution number follows the text.
						lblFitMaskUnit.Visible	= bFlag;
						m_FitMask.Text			= strText;
						break;
					}
				case 2: // Wavelength Width
					lblFitMaskUnit.Visible	= true;
					// The "#0.00" format keeps at least one integer digit, so a width of 0.4 shows
					// as "0.40".
					m_FitMask.Text			= string.Format("{0:#0.00}", m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_NOISE_POSITION));
					break;
				}
			}
			else
			{
				lblFitMask.Text			= "Fitting / Mask";
				// The unit stays visible in both sub-cases because each shows at least one span
				// number.
				lblFitMaskUnit.Visible	= true;
				// In Auto only the mask span is a number and the fitting span is shown as "Auto".
				if(iSpanSet == 0)	// Auto
				{
					// Example: a masked span of 0.4 shows "Auto / 0.40".
					m_FitMask.Text	= string.Format("Auto / {0:#0.00}", m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN));
				}
				else				// Manual
				{
					// Example: a fitting span of 3 and a masked span of 0.4 show "3.00 / 0.40".
					m_FitMask.Text	= string.Format("{0:#0.00} / {1:#0.00}",
												m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN),
												m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN));
				}
			}
		}

		// Noise BW表示(Noise BW or Total)の文字列変更
		private void SetNFSelectText(long id, object newvalue)
		{
			// The value is unboxed before the null library check, so callers must pass a boxed
			// long; passing null here throws.
			long	iValue = (long)newvalue;

			string	txtTemp=string.Empty;

			if(m_ParamLib == null)	return;

			// A value of 0 selects the S-ASE caption and any other value selects Total.
			if(iValue == 0)		txtTemp		= strSASE;
			else				txtTemp		= strTotal;

			// Example: a value of 1 gives the caption "NF(Total)(dB)" and a value of 0 gives
			// "NF(S-ASE)(dB)".
			lblTitleNF.Text		= string.Format("NF({0})(dB)", txtTemp);
		}

		/// <summary>
		/// 表示すピークデータの選択処理により表示データ切り替え
		/// </summary>
		protected virtual void SetResultTable(long id, object newvalue)
		{
			// The selection comes from the library, but the peaks come from m_Result, which only
			// Setdatas refreshes; a page change therefore shows the last fetched result.
			long	lSelect				= m_ParamLib.GetParamValue(ParamDef.IDP_NUM_OAMP_MULTI_PAGE_TOP_NO);
			// The selected peak number is 1-based and the result array is 0-based, so subtracting
			// one makes the top row show the selected peak. A selection of 5 fills rows with
			// DetailOut[4] to DetailOut[7], labelled 5 to 8.
			long	lDispPageDataIndex	= (lSelect-1);
			long	i;

			// The loop runs once per row, so each of the four rows is either filled or hidden on
			// every call and no row keeps stale content visible.
			for(i=0; i<DATA_PER_PAGE; i++)
			{
				// Rows past the last peak are hidden rather than cleared, so with 6 peaks and
				// selection 5 only the first two rows show.
				if(lDispPageDataIndex < m_Result.PeakCount)
				{
					// The row number passed in is the 1-based peak number, not the row position on
					// the page.
					m_PeakDatas[i].SetResult(lDispPageDataIndex+1, m_Result.DetailOut[lDispPageDataIndex]);
					// Visible is set again because an earlier call with fewer peaks or a later
					// selection may have hidden this row.
					m_PeakDatas[i].Visible = true;
				}
				else
				{
					m_PeakDatas[i].Visible = false;
				}
				// The index moves on with each row whether or not it was shown, so once it reaches
				// PeakCount every remaining row is hidden.
				lDispPageDataIndex++;
			}
		}
		#endregion
	}
}
