/*
 * Shows the optical amplifier test parameters held in the ViewParamLib singleton and writes edits
 * back to it. The constructor builds the controls, lists the numeric entries in m_numtbl, then
 * SetParameter binds each control to its library parameter. It shows, hides or disables fields
 * according to the stored measurement method. NF Select decides whether the two O.BPF entries can
 * be edited, both at load and on every change. Set runs ValidateInputData, then SendDatas commits
 * the enabled controls, then the dialog closes; Cancel closes without calling SendDatas.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using AppMainPlatform.CustomGUI;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// OPT+EDFA、EDFA測定条件設定ダイアログ
	/// </summary>
	public class OptAmpDialog : SaBaseDialog
	{
		#region プライベートフィールド

		/// <summary>
		/// The hardware Set key also reaches m_BtnSet_Click, through OnDialogFunctionButton7_Down,
		/// so both paths run the same validation and commit.
		/// </summary>
		private FocusOut m_BtnSet;
		private FocusOut m_btnCancel;
		/// <summary>
		/// The designer gives every numeric entry the range 0 to 100 with no decimal places, before
		/// SetParameter assigns its Parameter.
		/// </summary>
		private OSACustomNumUpDown m_numMaskedSpan;
		private OSACustomNumUpDown m_numFittingSpan;
		private OSACustomNumUpDown m_numPinLoss;
		private OSACustomNumUpDown m_numPoutLoss;
		private OSACustomNumUpDown m_numNfCal;
		/// <summary>
		/// The two O.BPF entries are enabled only while NF Select is not 0.
		/// </summary>
		private OSACustomNumUpDown m_numObpflvl;
		private OSACustomNumUpDown m_numOBPFBw;
		/// <summary>
		/// Pol Loss is shown and bound only for Polarization_Nulling; for any other method it is
		/// disabled and never bound.
		/// </summary>
		private OSACustomNumUpDown m_numPolLoss;
		/// <summary>
		/// A SetValue of 0 here disables the O.BPF entries; any other value enables them.
		/// </summary>
		private OSACustomRadioCtrl m_rdoNfSelect;
		/// <summary>
		/// ASE Fitting is shown only for methods other than Pulse_Method and WDM_Measure, together
		/// with the two span entries.
		/// </summary>
		private OSACustomRadioCtrl m_rdoASEFitting;
		/// <summary>
		/// OSACustomNumUpDown配列
		/// </summary>
		private OSACustomNumUpDown[] m_numtbl;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region フィールドラベル
		/// <summary>
		/// The span labels and their nm unit labels start hidden and are shown only with their
		/// entries.
		/// </summary>
		private System.Windows.Forms.Label lblFittingSpan;
		private System.Windows.Forms.Label lblMaskedSpan;
		private System.Windows.Forms.Label lblPinLoss;
		private System.Windows.Forms.Label lblPoutLoss;
		private System.Windows.Forms.Label lblNfCal;
		private System.Windows.Forms.Label lblObpfLvl;
		private System.Windows.Forms.Label lblOBRPBW;
		/// <summary>
		/// lblUninm1 and lblUnirnm2 are the nm units beside Fitting Span and Masked Span;
		/// lblUnitdB4 is the unit beside Pol Loss.
		/// </summary>
		private System.Windows.Forms.Label lblUninm1;
		private System.Windows.Forms.Label lblUnirnm2;
		private System.Windows.Forms.Label lblUnitdB1;
		private System.Windows.Forms.Label lblUnitdB2;
		private System.Windows.Forms.Label lblUnitdB3;
		private System.Windows.Forms.Label lblUnitdB4;
		private System.Windows.Forms.Label lblPolLoss;
		private System.Windows.Forms.Label lblUnitnm3;
		#endregion

		#region コンストラクター

		/// <summary>
		/// OptAmpDialogのインスタンスを初期化します。デフォルトコンストラクタです。
		/// </summary>
		/// <remarks>コンストラクタの引数に渡すSaBaseEvents, SaBasePlatform, MenuInfoインスタンスは共通データとして扱われます。従って呼び出し側でデータを変更すると、呼び出し元のデータにも影響してしまいます。</remarks>
		/// <param name="events">OSAViewで構築したイベントの集まりです。</param>
		/// <param name="platform">SpecAgentで管理する基本情報です。</param>
		/// <param name="menu">メニュー情報です。</param>
		public OptAmpDialog(EventCollection events, Platform platform, MenuInfo menu) : base(events, platform, menu)
		{
			// タイトル表示文字列
			this.TitleString = "Optical Amp Test Parameter";

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// SendDatas commits entries in this order. A new numeric field has to be listed here,
			// or its value is never stored.
			m_numtbl = new OSACustomNumUpDown[]{
												   m_numMaskedSpan,
												   m_numFittingSpan, 
												   m_numPinLoss, 
												   m_numPoutLoss, 
												   m_numNfCal, 
												   m_numObpflvl, 
												   m_numOBPFBw,
												   m_numPolLoss
											   };

			// パラメータ値設定
			SetParameter();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// 使用中のリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region コンポーネント デザイナ で生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_BtnSet = new FocusOut();
			this.m_btnCancel = new FocusOut();
			this.m_numMaskedSpan = new OsaClassLibrary.OSACustomNumUpDown();
			this.lblFittingSpan = new System.Windows.Forms.Label();
			this.lblMaskedSpan = new System.Windows.Forms.Label();
			this.lblPinLoss = new System.Windows.Forms.Label();
			this.lblPoutLoss = new System.Windows.Forms.Label();
			this.lblNfCal = new System.Windows.Forms.Label();
			this.lblObpfLvl = new System.Windows.Forms.Label();
			this.lblOBRPBW = new System.Windows.Forms.Label();
			this.m_numFittingSpan = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numPinLoss = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numPoutLoss = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numNfCal = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numObpflvl = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numOBPFBw = new OsaClassLibrary.OSACustomNumUpDown();
			this.lblUninm1 = new System.Windows.Forms.Label();
			this.lblUnirnm2 = new System.Windows.Forms.Label();
			this.lblUnitdB1 = new System.Windows.Forms.Label();
			this.lblUnitdB2 = new System.Windows.Forms.Label();
			this.lblUnitdB3 = new System.Windows.Forms.Label();
			this.lblUnitnm3 = new System.Windows.Forms.Label();
			this.lblUnitdB4 = new System.Windows.Forms.Label();
			this.m_numPolLoss = new OsaClassLibrary.OSACustomNumUpDown();
			this.lblPolLoss = new System.Windows.Forms.Label();
			this.m_rdoNfSelect = new OSACustomRadioCtrl();
			this.m_rdoASEFitting = new OSACustomRadioCtrl();
			this.SuspendLayout();
			// 
			// ctrlIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// m_BtnSet
			// 
			this.m_BtnSet.BackColor = System.Drawing.Color.Silver;
			this.m_BtnSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_BtnSet.Location = new System.Drawing.Point(112, 408);
			this.m_BtnSet.Name = "m_BtnSet";
			this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
			this.m_BtnSet.TabIndex = 10;
			this.m_BtnSet.Text = "Set";
			this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.BackColor = System.Drawing.Color.Silver;
			this.m_btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnCancel.Location = new System.Drawing.Point(216, 408);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(88, 28);
			this.m_btnCancel.TabIndex = 11;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_numMaskedSpan
			// 
			this.m_numMaskedSpan.BackColor = System.Drawing.Color.Black;
			this.m_numMaskedSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numMaskedSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numMaskedSpan.CurrentText = "0";
			this.m_numMaskedSpan.CurrentValue = new System.Decimal(new int[] {
																				 0,
																				 0,
																				 0,
																				 0});
			this.m_numMaskedSpan.DecimalPlaces = 0;
			this.m_numMaskedSpan.DisplaySpinButton = true;
			this.m_numMaskedSpan.EncoderStepValue = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			this.m_numMaskedSpan.EventsCol = null;
			this.m_numMaskedSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numMaskedSpan.Hexadecimal = false;
			this.m_numMaskedSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numMaskedSpan.Increment = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.m_numMaskedSpan.Location = new System.Drawing.Point(128, 176);
			this.m_numMaskedSpan.MaximumStringsLength = ((int)(-1));
			this.m_numMaskedSpan.MaximumValue = new System.Decimal(new int[] {
																				 100,
																				 0,
																				 0,
																				 0});
			this.m_numMaskedSpan.MinimumValue = new System.Decimal(new int[] {
																				 0,
																				 0,
																				 0,
																				 0});
			this.m_numMaskedSpan.Name = "m_numMaskedSpan";
			this.m_numMaskedSpan.Parameter = null;
			this.m_numMaskedSpan.RangeRevision = true;
			this.m_numMaskedSpan.SaPlatform = null;
			this.m_numMaskedSpan.Size = new System.Drawing.Size(112, 23);
			this.m_numMaskedSpan.StepKeyStepValue = new System.Decimal(new int[] {
																					 10,
																					 0,
																					 0,
																					 0});
			this.m_numMaskedSpan.TabIndex = 3;
			this.m_numMaskedSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numMaskedSpan.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numMaskedSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numMaskedSpan.ThousandsSeparator = false;
			this.m_numMaskedSpan.Visible = false;
			// 
			// lblFittingSpan
			// 
			this.lblFittingSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFittingSpan.ForeColor = System.Drawing.Color.White;
			this.lblFittingSpan.Location = new System.Drawing.Point(24, 144);
			this.lblFittingSpan.Name = "lblFittingSpan";
			this.lblFittingSpan.Size = new System.Drawing.Size(104, 24);
			this.lblFittingSpan.TabIndex = 24;
			this.lblFittingSpan.Text = "Fitting Span";
			this.lblFittingSpan.Visible = false;
			// 
			// lblMaskedSpan
			// 
			this.lblMaskedSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMaskedSpan.ForeColor = System.Drawing.Color.White;
			this.lblMaskedSpan.Location = new System.Drawing.Point(24, 176);
			this.lblMaskedSpan.Name = "lblMaskedSpan";
			this.lblMaskedSpan.Size = new System.Drawing.Size(104, 24);
			this.lblMaskedSpan.TabIndex = 25;
			this.lblMaskedSpan.Text = "Masked Span";
			this.lblMaskedSpan.Visible = false;
			// 
			// lblPinLoss
			// 
			this.lblPinLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPinLoss.ForeColor = System.Drawing.Color.White;
			this.lblPinLoss.Location = new System.Drawing.Point(24, 208);
			this.lblPinLoss.Name = "lblPinLoss";
			this.lblPinLoss.Size = new System.Drawing.Size(104, 24);
			this.lblPinLoss.TabIndex = 26;
			this.lblPinLoss.Text = "Pin Loss";
			// 
			// lblPoutLoss
			// 
			this.lblPoutLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPoutLoss.ForeColor = System.Drawing.Color.White;
			this.lblPoutLoss.Location = new System.Drawing.Point(24, 240);
			this.lblPoutLoss.Name = "lblPoutLoss";
			this.lblPoutLoss.Size = new System.Drawing.Size(104, 24);
			this.lblPoutLoss.TabIndex = 27;
			this.lblPoutLoss.Text = "Pout Loss";
			// 
			// lblNfCal
			// 
			this.lblNfCal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNfCal.ForeColor = System.Drawing.Color.White;
			this.lblNfCal.Location = new System.Drawing.Point(24, 272);
			this.lblNfCal.Name = "lblNfCal";
			this.lblNfCal.Size = new System.Drawing.Size(104, 24);
			this.lblNfCal.TabIndex = 28;
			this.lblNfCal.Text = "NF Cal";
			// 
			// lblObpfLvl
			// 
			this.lblObpfLvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblObpfLvl.ForeColor = System.Drawing.Color.White;
			this.lblObpfLvl.Location = new System.Drawing.Point(24, 304);
			this.lblObpfLvl.Name = "lblObpfLvl";
			this.lblObpfLvl.Size = new System.Drawing.Size(104, 24);
			this.lblObpfLvl.TabIndex = 29;
			this.lblObpfLvl.Text = "O.BPF Lvl Cal";
			// 
			// lblOBRPBW
			// 
			this.lblOBRPBW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOBRPBW.ForeColor = System.Drawing.Color.White;
			this.lblOBRPBW.Location = new System.Drawing.Point(24, 336);
			this.lblOBRPBW.Name = "lblOBRPBW";
			this.lblOBRPBW.Size = new System.Drawing.Size(104, 24);
			this.lblOBRPBW.TabIndex = 30;
			this.lblOBRPBW.Text = "O.BPF BW";
			// 
			// m_numFittingSpan
			// 
			this.m_numFittingSpan.BackColor = System.Drawing.Color.Black;
			this.m_numFittingSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numFittingSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numFittingSpan.CurrentText = "0";
			this.m_numFittingSpan.CurrentValue = new System.Decimal(new int[] {
																				  0,
																				  0,
																				  0,
																				  0});
			this.m_numFittingSpan.DecimalPlaces = 0;
			this.m_numFittingSpan.DisplaySpinButton = true;
			this.m_numFittingSpan.EncoderStepValue = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  0});
			this.m_numFittingSpan.EventsCol = null;
			this.m_numFittingSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numFittingSpan.Hexadecimal = false;
			this.m_numFittingSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numFittingSpan.Increment = new System.Decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.m_numFittingSpan.Location = new System.Drawing.Point(128, 144);
			this.m_numFittingSpan.MaximumStringsLength = ((int)(-1));
			this.m_numFittingSpan.MaximumValue = new System.Decimal(new int[] {
																				  100,
																				  0,
																				  0,
																				  0});
			this.m_numFittingSpan.MinimumValue = new System.Decimal(new int[] {
																				  0,
																				  0,
																				  0,
																				  0});
			this.m_numFittingSpan.Name = "m_numFittingSpan";
			this.m_numFittingSpan.Parameter = null;
			this.m_numFittingSpan.RangeRevision = true;
			this.m_numFittingSpan.SaPlatform = null;
			this.m_numFittingSpan.Size = new System.Drawing.Size(112, 23);
			this.m_numFittingSpan.StepKeyStepValue = new System.Decimal(new int[] {
																					  10,
																					  0,
																					  0,
																					  0});
			this.m_numFittingSpan.TabIndex = 2;
			this.m_numFittingSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numFittingSpan.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numFittingSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numFittingSpan.ThousandsSeparator = false;
			this.m_numFittingSpan.Visible = false;
			// 
			// m_numPinLoss
			// 
			this.m_numPinLoss.BackColor = System.Drawing.Color.Black;
			this.m_numPinLoss.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numPinLoss.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numPinLoss.CurrentText = "0";
			this.m_numPinLoss.CurrentValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.m_numPinLoss.DecimalPlaces = 0;
			this.m_numPinLoss.DisplaySpinButton = true;
			this.m_numPinLoss.EncoderStepValue = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  0});
			this.m_numPinLoss.EventsCol = null;
			this.m_numPinLoss.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numPinLoss.Hexadecimal = false;
			this.m_numPinLoss.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numPinLoss.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.m_numPinLoss.Location = new System.Drawing.Point(128, 208);
			this.m_numPinLoss.MaximumStringsLength = ((int)(-1));
			this.m_numPinLoss.MaximumValue = new System.Decimal(new int[] {
																			  100,
																			  0,
																			  0,
																			  0});
			this.m_numPinLoss.MinimumValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.m_numPinLoss.Name = "m_numPinLoss";
			this.m_numPinLoss.Parameter = null;
			this.m_numPinLoss.RangeRevision = true;
			this.m_numPinLoss.SaPlatform = null;
			this.m_numPinLoss.Size = new System.Drawing.Size(112, 23);
			this.m_numPinLoss.StepKeyStepValue = new System.Decimal(new int[] {
																				  10,
																				  0,
																				  0,
																				  0});
			this.m_numPinLoss.TabIndex = 4;
			this.m_numPinLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numPinLoss.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numPinLoss.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numPinLoss.ThousandsSeparator = false;
			// 
			// m_numPoutLoss
			// 
			this.m_numPoutLoss.BackColor = System.Drawing.Color.Black;
			this.m_numPoutLoss.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numPoutLoss.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numPoutLoss.CurrentText = "0";
			this.m_numPoutLoss.CurrentValue = new System.Decimal(new int[] {
																			   0,
																			   0,
																			   0,
																			   0});
			this.m_numPoutLoss.DecimalPlaces = 0;
			this.m_numPoutLoss.DisplaySpinButton = true;
			this.m_numPoutLoss.EncoderStepValue = new System.Decimal(new int[] {
																				   1,
																				   0,
																				   0,
																				   0});
			this.m_numPoutLoss.EventsCol = null;
			this.m_numPoutLoss.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numPoutLoss.Hexadecimal = false;
			this.m_numPoutLoss.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numPoutLoss.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.m_numPoutLoss.Location = new System.Drawing.Point(128, 240);
			this.m_numPoutLoss.MaximumStringsLength = ((int)(-1));
			this.m_numPoutLoss.MaximumValue = new System.Decimal(new int[] {
																			   100,
																			   0,
																			   0,
																			   0});
			this.m_numPoutLoss.MinimumValue = new System.Decimal(new int[] {
																			   0,
																			   0,
																			   0,
																			   0});
			this.m_numPoutLoss.Name = "m_numPoutLoss";
			this.m_numPoutLoss.Parameter = null;
			this.m_numPoutLoss.RangeRevision = true;
			this.m_numPoutLoss.SaPlatform = null;
			this.m_numPoutLoss.Size = new System.Drawing.Size(112, 23);
			this.m_numPoutLoss.StepKeyStepValue = new System.Decimal(new int[] {
																				   10,
																				   0,
																				   0,
																				   0});
			this.m_numPoutLoss.TabIndex = 5;
			this.m_numPoutLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numPoutLoss.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numPoutLoss.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numPoutLoss.ThousandsSeparator = false;
			// 
			// m_numNfCal
			// 
			this.m_numNfCal.BackColor = System.Drawing.Color.Black;
			this.m_numNfCal.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numNfCal.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numNfCal.CurrentText = "0";
			this.m_numNfCal.CurrentValue = new System.Decimal(new int[] {
																			0,
																			0,
																			0,
																			0});
			this.m_numNfCal.DecimalPlaces = 0;
			this.m_numNfCal.DisplaySpinButton = true;
			this.m_numNfCal.EncoderStepValue = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.m_numNfCal.EventsCol = null;
			this.m_numNfCal.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numNfCal.Hexadecimal = false;
			this.m_numNfCal.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numNfCal.Increment = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			this.m_numNfCal.Location = new System.Drawing.Point(128, 272);
			this.m_numNfCal.MaximumStringsLength = ((int)(-1));
			this.m_numNfCal.MaximumValue = new System.Decimal(new int[] {
																			100,
																			0,
																			0,
																			0});
			this.m_numNfCal.MinimumValue = new System.Decimal(new int[] {
																			0,
																			0,
																			0,
																			0});
			this.m_numNfCal.Name = "m_numNfCal";
			this.m_numNfCal.Parameter = null;
			this.m_numNfCal.RangeRevision = true;
			this.m_numNfCal.SaPlatform = null;
			this.m_numNfCal.Size = new System.Drawing.Size(112, 23);
			this.m_numNfCal.StepKeyStepValue = new System.Decimal(new int[] {
																				10,
																				0,
																				0,
																				0});
			this.m_numNfCal.TabIndex = 6;
			this.m_numNfCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numNfCal.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numNfCal.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numNfCal.ThousandsSeparator = false;
			// 
			// m_numObpflvl
			// 
			this.m_numObpflvl.BackColor = System.Drawing.Color.Black;
			this.m_numObpflvl.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numObpflvl.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numObpflvl.CurrentText = "0";
			this.m_numObpflvl.CurrentValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.m_numObpflvl.DecimalPlaces = 0;
			this.m_numObpflvl.DisplaySpinButton = true;
			this.m_numObpflvl.EncoderStepValue = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  0});
			this.m_numObpflvl.EventsCol = null;
			this.m_numObpflvl.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numObpflvl.Hexadecimal = false;
			this.m_numObpflvl.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numObpflvl.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.m_numObpflvl.Location = new System.Drawing.Point(128, 304);
			this.m_numObpflvl.MaximumStringsLength = ((int)(-1));
			this.m_numObpflvl.MaximumValue = new System.Decimal(new int[] {
																			  100,
																			  0,
																			  0,
																			  0});
			this.m_numObpflvl.MinimumValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.m_numObpflvl.Name = "m_numObpflvl";
			this.m_numObpflvl.Parameter = null;
			this.m_numObpflvl.RangeRevision = true;
			this.m_numObpflvl.SaPlatform = null;
			this.m_numObpflvl.Size = new System.Drawing.Size(112, 23);
			this.m_numObpflvl.StepKeyStepValue = new System.Decimal(new int[] {
																				  10,
																				  0,
																				  0,
																				  0});
			this.m_numObpflvl.TabIndex = 7;
			this.m_numObpflvl.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numObpflvl.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numObpflvl.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numObpflvl.ThousandsSeparator = false;
			// 
			// m_numOBPFBw
			// 
			this.m_numOBPFBw.BackColor = System.Drawing.Color.Black;
			this.m_numOBPFBw.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numOBPFBw.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numOBPFBw.CurrentText = "0";
			this.m_numOBPFBw.CurrentValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.m_numOBPFBw.DecimalPlaces = 0;
			this.m_numOBPFBw.DisplaySpinButton = true;
			this.m_numOBPFBw.EncoderStepValue = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.m_numOBPFBw.EventsCol = null;
			this.m_numOBPFBw.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numOBPFBw.Hexadecimal = false;
			this.m_numOBPFBw.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numOBPFBw.Increment = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.m_numOBPFBw.Location = new System.Drawing.Point(128, 336);
			this.m_numOBPFBw.MaximumStringsLength = ((int)(-1));
			this.m_numOBPFBw.MaximumValue = new System.Decimal(new int[] {
																			 100,
																			 0,
																			 0,
																			 0});
			this.m_numOBPFBw.MinimumValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.m_numOBPFBw.Name = "m_numOBPFBw";
			this.m_numOBPFBw.Parameter = null;
			this.m_numOBPFBw.RangeRevision = true;
			this.m_numOBPFBw.SaPlatform = null;
			this.m_numOBPFBw.Size = new System.Drawing.Size(112, 23);
			this.m_numOBPFBw.StepKeyStepValue = new System.Decimal(new int[] {
																				 10,
																				 0,
																				 0,
																				 0});
			this.m_numOBPFBw.TabIndex = 8;
			this.m_numOBPFBw.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numOBPFBw.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numOBPFBw.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numOBPFBw.ThousandsSeparator = false;
			// 
			// lblUninm1
			// 
			this.lblUninm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUninm1.ForeColor = System.Drawing.Color.White;
			this.lblUninm1.Location = new System.Drawing.Point(248, 152);
			this.lblUninm1.Name = "lblUninm1";
			this.lblUninm1.Size = new System.Drawing.Size(32, 16);
			this.lblUninm1.TabIndex = 37;
			this.lblUninm1.Text = "nm";
			this.lblUninm1.Visible = false;
			// 
			// lblUnirnm2
			// 
			this.lblUnirnm2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnirnm2.ForeColor = System.Drawing.Color.White;
			this.lblUnirnm2.Location = new System.Drawing.Point(248, 184);
			this.lblUnirnm2.Name = "lblUnirnm2";
			this.lblUnirnm2.Size = new System.Drawing.Size(32, 16);
			this.lblUnirnm2.TabIndex = 38;
			this.lblUnirnm2.Text = "nm";
			this.lblUnirnm2.Visible = false;
			// 
			// lblUnitdB1
			// 
			this.lblUnitdB1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnitdB1.ForeColor = System.Drawing.Color.White;
			this.lblUnitdB1.Location = new System.Drawing.Point(248, 216);
			this.lblUnitdB1.Name = "lblUnitdB1";
			this.lblUnitdB1.Size = new System.Drawing.Size(32, 16);
			this.lblUnitdB1.TabIndex = 39;
			this.lblUnitdB1.Text = "dB";
			// 
			// lblUnitdB2
			// 
			this.lblUnitdB2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnitdB2.ForeColor = System.Drawing.Color.White;
			this.lblUnitdB2.Location = new System.Drawing.Point(248, 248);
			this.lblUnitdB2.Name = "lblUnitdB2";
			this.lblUnitdB2.Size = new System.Drawing.Size(32, 16);
			this.lblUnitdB2.TabIndex = 40;
			this.lblUnitdB2.Text = "dB";
			// 
			// lblUnitdB3
			// 
			this.lblUnitdB3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnitdB3.ForeColor = System.Drawing.Color.White;
			this.lblUnitdB3.Location = new System.Drawing.Point(248, 312);
			this.lblUnitdB3.Name = "lblUnitdB3";
			this.lblUnitdB3.Size = new System.Drawing.Size(24, 16);
			this.lblUnitdB3.TabIndex = 41;
			this.lblUnitdB3.Text = "dB";
			// 
			// lblUnitnm3
			// 
			this.lblUnitnm3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnitnm3.ForeColor = System.Drawing.Color.White;
			this.lblUnitnm3.Location = new System.Drawing.Point(248, 344);
			this.lblUnitnm3.Name = "lblUnitnm3";
			this.lblUnitnm3.Size = new System.Drawing.Size(32, 16);
			this.lblUnitnm3.TabIndex = 42;
			this.lblUnitnm3.Text = "nm";
			// 
			// lblUnitdB4
			// 
			this.lblUnitdB4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnitdB4.ForeColor = System.Drawing.Color.White;
			this.lblUnitdB4.Location = new System.Drawing.Point(248, 376);
			this.lblUnitdB4.Name = "lblUnitdB4";
			this.lblUnitdB4.Size = new System.Drawing.Size(24, 16);
			this.lblUnitdB4.TabIndex = 45;
			this.lblUnitdB4.Text = "dB";
			this.lblUnitdB4.Visible = false;
			// 
			// m_numPolLoss
			// 
			this.m_numPolLoss.BackColor = System.Drawing.Color.Black;
			this.m_numPolLoss.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numPolLoss.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numPolLoss.CurrentText = "0";
			this.m_numPolLoss.CurrentValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.m_numPolLoss.DecimalPlaces = 0;
			this.m_numPolLoss.DisplaySpinButton = true;
			this.m_numPolLoss.EncoderStepValue = new System.Decimal(new int[] {
																				  1,
																				  0,
																				  0,
																				  0});
			this.m_numPolLoss.EventsCol = null;
			this.m_numPolLoss.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_numPolLoss.Hexadecimal = false;
			this.m_numPolLoss.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numPolLoss.Increment = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.m_numPolLoss.Location = new System.Drawing.Point(128, 368);
			this.m_numPolLoss.MaximumStringsLength = ((int)(-1));
			this.m_numPolLoss.MaximumValue = new System.Decimal(new int[] {
																			  100,
																			  0,
																			  0,
																			  0});
			this.m_numPolLoss.MinimumValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.m_numPolLoss.Name = "m_numPolLoss";
			this.m_numPolLoss.Parameter = null;
			this.m_numPolLoss.RangeRevision = true;
			this.m_numPolLoss.SaPlatform = null;
			this.m_numPolLoss.Size = new System.Drawing.Size(112, 23);
			this.m_numPolLoss.StepKeyStepValue = new System.Decimal(new int[] {
																				  10,
																				  0,
																				  0,
																				  0});
			this.m_numPolLoss.TabIndex = 9;
			this.m_numPolLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numPolLoss.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numPolLoss.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numPolLoss.ThousandsSeparator = false;
			this.m_numPolLoss.Visible = false;
			// 
			// lblPolLoss
			// 
			this.lblPolLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPolLoss.ForeColor = System.Drawing.Color.White;
			this.lblPolLoss.Location = new System.Drawing.Point(24, 368);
			this.lblPolLoss.Name = "lblPolLoss";
			this.lblPolLoss.Size = new System.Drawing.Size(104, 24);
			this.lblPolLoss.TabIndex = 43;
			this.lblPolLoss.Text = "Pol Loss";
			this.lblPolLoss.Visible = false;
			// 
			// m_rdoNfSelect
			// 
			this.m_rdoNfSelect.BackColor = System.Drawing.Color.Black;
			this.m_rdoNfSelect.ButtonWidth = 80;
			this.m_rdoNfSelect.EventsCol = null;
			this.m_rdoNfSelect.ForeColor = System.Drawing.Color.White;
			this.m_rdoNfSelect.Location = new System.Drawing.Point(16, 32);
			this.m_rdoNfSelect.Name = "m_rdoNfSelect";
			this.m_rdoNfSelect.SetValue = ((long)(0));
			this.m_rdoNfSelect.Size = new System.Drawing.Size(240, 48);
			this.m_rdoNfSelect.TabIndex = 0;
			this.m_rdoNfSelect.Visible = false;
			// 
			// m_rdoASEFitting
			// 
			this.m_rdoASEFitting.BackColor = System.Drawing.Color.Black;
			this.m_rdoASEFitting.ButtonWidth = 80;
			this.m_rdoASEFitting.EventsCol = null;
			this.m_rdoASEFitting.ForeColor = System.Drawing.Color.White;
			this.m_rdoASEFitting.Location = new System.Drawing.Point(16, 80);
			this.m_rdoASEFitting.Name = "m_rdoASEFitting";
			this.m_rdoASEFitting.SetValue = ((long)(0));
			this.m_rdoASEFitting.Size = new System.Drawing.Size(240, 48);
			this.m_rdoASEFitting.TabIndex = 1;
			this.m_rdoASEFitting.Visible = false;
			// 
			// OptAmpDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(320, 448);
			this.Controls.Add(this.m_rdoASEFitting);
			this.Controls.Add(this.m_rdoNfSelect);
			this.Controls.Add(this.lblUnitdB4);
			this.Controls.Add(this.m_numPolLoss);
			this.Controls.Add(this.lblPolLoss);
			this.Controls.Add(this.lblUnitnm3);
			this.Controls.Add(this.lblUnitdB3);
			this.Controls.Add(this.lblUnitdB2);
			this.Controls.Add(this.lblUnitdB1);
			this.Controls.Add(this.lblUnirnm2);
			this.Controls.Add(this.lblUninm1);
			this.Controls.Add(this.m_numOBPFBw);
			this.Controls.Add(this.m_numObpflvl);
			this.Controls.Add(this.m_numNfCal);
			this.Controls.Add(this.m_numPoutLoss);
			this.Controls.Add(this.m_numPinLoss);
			this.Controls.Add(this.m_numFittingSpan);
			this.Controls.Add(this.lblOBRPBW);
			this.Controls.Add(this.lblObpfLvl);
			this.Controls.Add(this.lblNfCal);
			this.Controls.Add(this.lblPoutLoss);
			this.Controls.Add(this.lblPinLoss);
			this.Controls.Add(this.lblMaskedSpan);
			this.Controls.Add(this.lblFittingSpan);
			this.Controls.Add(this.m_numMaskedSpan);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_BtnSet);
			this.Name = "OptAmpDialog";
			this.Controls.SetChildIndex(this.m_BtnSet, 0);
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_btnCancel, 0);
			this.Controls.SetChildIndex(this.m_numMaskedSpan, 0);
			this.Controls.SetChildIndex(this.lblFittingSpan, 0);
			this.Controls.SetChildIndex(this.lblMaskedSpan, 0);
			this.Controls.SetChildIndex(this.lblPinLoss, 0);
			this.Controls.SetChildIndex(this.lblPoutLoss, 0);
			this.Controls.SetChildIndex(this.lblNfCal, 0);
			this.Controls.SetChildIndex(this.lblObpfLvl, 0);
			this.Controls.SetChildIndex(this.lblOBRPBW, 0);
			this.Controls.SetChildIndex(this.m_numFittingSpan, 0);
			this.Controls.SetChildIndex(this.m_numPinLoss, 0);
			this.Controls.SetChildIndex(this.m_numPoutLoss, 0);
			this.Controls.SetChildIndex(this.m_numNfCal, 0);
			this.Controls.SetChildIndex(this.m_numObpflvl, 0);
			this.Controls.SetChildIndex(this.m_numOBPFBw, 0);
			this.Controls.SetChildIndex(this.lblUninm1, 0);
			this.Controls.SetChildIndex(this.lblUnirnm2, 0);
			this.Controls.SetChildIndex(this.lblUnitdB1, 0);
			this.Controls.SetChildIndex(this.lblUnitdB2, 0);
			this.Controls.SetChildIndex(this.lblUnitdB3, 0);
			this.Controls.SetChildIndex(this.lblUnitnm3, 0);
			this.Controls.SetChildIndex(this.lblPolLoss, 0);
			this.Controls.SetChildIndex(this.m_numPolLoss, 0);
			this.Controls.SetChildIndex(this.lblUnitdB4, 0);
			this.Controls.SetChildIndex(this.m_rdoNfSelect, 0);
			this.Controls.SetChildIndex(this.m_rdoASEFitting, 0);
			this.ResumeLayout(false);

		}
		#endregion

		#region プライベートメソッド
		
		/// <summary>
		/// データをLibraryから取得し画面に反映
		/// </summary>
		private void SetParameter()
		{
			// The method is read only here, from the constructor, so the layout does not follow a
			// method change made while the dialog is open.
			ViewParamLib paramLib = ViewParamLib.GetInstance();

			// 測定タイプの取得
			long measType = paramLib.GetParamValue(ParamDef.IDP_LIST_OAMP_METHOD);

			// NF Select
			m_rdoNfSelect.SetParameter(SaPlatform, paramLib.GetParameter(ParamDef.IDP_LIST_OAMP_NF_SELECT));
			// The handler is attached only after SetParameter, so loading the stored value does
			// not go through it.
			m_rdoNfSelect.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoNFSelect_SelectButtonChanged);
			// NF Select is bound and shown for every method.
			m_rdoNfSelect.Visible = true;

			// EDFA/DFBの場合は、ASE Filtering,Fitting Span,Masked Spanは描画しない
			if(measType != (int)AmpMethList.Pulse_Method &&
				measType != (int)AmpMethList.WDM_Measure)
			{
				// ASE Filtering
				m_rdoASEFitting.SetParameter(SaPlatform, paramLib.GetParameter(ParamDef.IDP_LIST_OAMP_ASE_FITTING));
				m_rdoASEFitting.Visible = true;

				// Fitting Span
				m_numFittingSpan.SaPlatform = SaPlatform;
				m_numFittingSpan.EventsCol = SaEvents;
				// The cast throws InvalidCastException if the library returns a parameter that is
				// not a ViewParamNum.
				m_numFittingSpan.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_FITTING_SPAN);
				m_numFittingSpan.Visible = true;
				lblFittingSpan.Visible = true;
				lblUninm1.Visible = true;

				// Masked Span
				m_numMaskedSpan.SaPlatform = SaPlatform;
				m_numMaskedSpan.EventsCol = SaEvents;
				m_numMaskedSpan.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_MASKED_SPAN);
				m_numMaskedSpan.Visible = true;
				lblMaskedSpan.Visible = true;
				lblUnirnm2.Visible = true;
			}
			else	// EDFAの場合,ASE Filtering,Fitting Span,Masked SpanはDisableにする
			{
				// These controls keep their hidden designer state. Disabling them makes SendDatas
				// skip the ASE radio and, through m_numtbl, both span entries. Their Parameter is
				// never assigned on this path.
				m_rdoASEFitting.Enabled = false;
				m_numFittingSpan.Enabled = false;
				m_numMaskedSpan.Enabled = false;
			}

			// Pin Loss
			m_numPinLoss.SaPlatform = SaPlatform;
			// Pin Loss, Pout Loss, NF Cal and both O.BPF entries are bound for every method.
			m_numPinLoss.EventsCol = SaEvents;
			m_numPinLoss.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_PIN_LOSS);

			// Pout Loss
			m_numPoutLoss.SaPlatform = SaPlatform;
			m_numPoutLoss.EventsCol = SaEvents;
			m_numPoutLoss.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_POUT_LOSS);

			// Nf Cal
			m_numNfCal.SaPlatform = SaPlatform;
			m_numNfCal.EventsCol = SaEvents;
			m_numNfCal.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_NF_CAL);

			// O.BPF Lvl Cal
			m_numObpflvl.SaPlatform = SaPlatform;
			m_numObpflvl.EventsCol = SaEvents;
			m_numObpflvl.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_OPTICAL_BPF_LEVEL_CAL);

			// O.BPF BW
			m_numOBPFBw.SaPlatform = SaPlatform;
			m_numOBPFBw.EventsCol = SaEvents;
			m_numOBPFBw.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_OPTICAL_BPF_BAND_WIDTH);

			// OPT+EDFAの場合のみ、Pol Lossを描画
			if(measType == (int)AmpMethList.Polarization_Nulling)
			{
				// Pol Loss
				m_numPolLoss.SaPlatform = SaPlatform;
				m_numPolLoss.EventsCol = SaEvents;
				m_numPolLoss.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_OAMP_POL_LOSS);
				m_numPolLoss.Visible = true;
				lblPolLoss.Visible = true;
				lblUnitdB4.Visible = true;
			}
			else
			{
				// Disabled rather than only hidden, so SendDatas does not write Pol Loss outside
				// OPT+EDFA analysis.
				m_numPolLoss.Enabled = false;
			}
	
			// UI有効無効制御
			m_rdoNFSelect_SelectButtonChanged(null, null);
		}
		#endregion

		#region 入力デバイス関連イベント

		/// <summary>
		/// Enterキー押下イベントハンドラです。
		/// </summary>
		public override void OnDialogFunctionButton5_Down()
		{
			// 基本処理
			base.OnDialogFunctionButton5_Down();

			// {Enter}キー押下
			System.Windows.Forms.SendKeys.SendWait("{ENTER}");
		}

		/// <summary>
		/// Setキー押下イベントハンドラです。
		/// </summary>
		public override void OnDialogFunctionButton7_Down()
		{
			// 基本処理
			base.OnDialogFunctionButton7_Down();

			// Setボタンクリック
			m_BtnSet_Click(null, null);
		}

		/// <summary>
		/// Setupキー押下確定イベントハンドラです。
		/// </summary>
		public override void OnDialogFunctionButton8_Down()
		{
			// 基本処理
			base.OnDialogFunctionButton8_Down();
		}

		#endregion		

		#region コントロール イベント ハンドラ


		/// <summary>
		/// Setボタン　クリックイベントです。
		/// </summary>
		private void m_BtnSet_Click(object sender, System.EventArgs e)
		{
			// 入力チェック
			if(ValidateInputData() == false)
			{
				// The dialog stays open and nothing is stored. The field that failed already has
				// focus.
				return;
			}
			
			// データ送信
			SendDatas();

			// ダイアログを閉じる
			Close();
		}

		/// <summary>
		/// Cancelボタン　クリックイベントです。
		/// </summary>
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// ダイアログを閉じる
			Close();
		}

		/// <summary>
		/// NF Selectコントロール　値変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_rdoNFSelect_SelectButtonChanged(object sender, EventArgs e)
		{
			// NF Selectを参照し、入力可/不可を決定する
			if(m_rdoNfSelect.SetValue == 0)
			{
				// 入力不可
				m_numObpflvl.Enabled = false;
				// For example, with SetValue 0 both entries are disabled. ValidateInputData then
				// skips them and SendDatas leaves their library values unchanged.
				m_numOBPFBw.Enabled = false;
			}
			else
			{
				// 入力可
				m_numObpflvl.Enabled = true;
				m_numOBPFBw.Enabled = true;
			}
		}

		/// <summary>
		/// 表示データを送信し、メインデータの格納All領域を更新させる
		/// </summary>
		private void SendDatas()
		{
			ViewParamLib paramLib = ViewParamLib.GetInstance();

			// 測定タイプの取得
			long measType = paramLib.GetParamValue(ParamDef.IDP_LIST_OAMP_METHOD);

			// NF Select
			m_rdoNfSelect.ParamValDecide();

			// ASE Filtering
			if(m_rdoASEFitting.Enabled == true)
			{
				// ASE Fitting is committed only for the methods under which SetParameter bound it.
				m_rdoASEFitting.ParamValDecide();
			}

			// Only enabled controls are committed. Fields disabled for this measurement type or NF
			// mode keep their stored library value.
			for(int i = 0; i < m_numtbl.Length; i++)
			{
				// 有効時のみ
				if(m_numtbl[i].Enabled == true)
				{
					// 編集確定処理
					if(m_numtbl[i].CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
					{
						// An entry still in direct-input mode holds typed text that has not been
						// accepted. OnInputAccept takes that text first, so ParamValDecide stores
						// the typed value.
						m_numtbl[i].OnInputAccept();
					}
					// 値格納
					m_numtbl[i].ParamValDecide();
				}
			}
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns>true:正常 / false:異常</returns>
		private bool ValidateInputData()
		{
			// 文字列を正規化
			m_numFittingSpan.CurrentText = SpecialConvert(m_numFittingSpan.CurrentText);
			// Normalising must come before IsTryInputAccept and decimal.Parse below, so incomplete
			// text such as "-" reaches them as "0".
			m_numMaskedSpan.CurrentText = SpecialConvert(m_numMaskedSpan.CurrentText);

			// Fitting span and masked span are accepted before the comparison. Each
			// check focuses the first failing field and stops, so the later fields are not checked
			// on this pass.
			if(m_numFittingSpan.IsTryInputAccept() == false)
			{
				// The spans are checked whatever their Enabled state, unlike the O.BPF and Pol
				// Loss entries further down.
				m_numFittingSpan.Focus();
				return false;
			}

			if(m_numMaskedSpan.IsTryInputAccept() == false)
			{
				m_numMaskedSpan.Focus();
				return false;
			}

			// Both texts were normalised by SpecialConvert first, so a bare "-" or decimal
			// separator parses as 0, and both were accepted above, so they parse as decimals.
			decimal numFittingSpan = decimal.Parse(m_numFittingSpan.CurrentText);
			// decimal.Parse uses the current culture, as the separator check in SpecialConvert
			// does.
			decimal numMaskedSpan = decimal.Parse(m_numMaskedSpan.CurrentText);
			// Masked span may not exceed fitting span. The masked value is clamped down to the
			// fitting value, then the check fails so the user sees the change and presses Set
			// again.
			if(numFittingSpan < numMaskedSpan)
			{
				// For example, with fitting 20 and masked 30, masked becomes 20 and Set fails. On
				// the next press, 20 < 20 is false and validation goes on.
				m_numMaskedSpan.CurrentValue = numFittingSpan;
				// Marked NORMAL so the clamped value counts as unedited. SendDatas then stores it
				// without calling OnInputAccept.
				m_numMaskedSpan.setCurrentStatus(AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.NORMALINPUTMODE);
				// Focus moves to the clamped field so the new value is the one the user sees.
				m_numMaskedSpan.Focus();
				return false;
			}

			if(m_numMaskedSpan.IsTryInputAccept() == false)
			{
				m_numMaskedSpan.Focus();
				return false;
			}

			// Pin Loss, Pout Loss and NF Cal are never disabled, so they are checked without an
			// Enabled test.
			if(m_numPinLoss.IsTryInputAccept() == false)
			{
				m_numPinLoss.Focus();
				return false;
			}

			if(m_numPoutLoss.IsTryInputAccept() == false)
			{
				m_numPoutLoss.Focus();
				return false;
			}

			// NF Calの入力チェック
			if(m_numNfCal.IsTryInputAccept() == false)
			{
				m_numNfCal.Focus();
				return false;
			}

			// O.BPF Lvl Calの入力チェック
			if(m_numObpflvl.Enabled == true)
			{
				// This check runs only when NF Select has enabled the field, which matches what
				// SendDatas will commit.
				if(m_numObpflvl.IsTryInputAccept() == false)
				{
					m_numObpflvl.Focus();
					return false;
				}
			}

			// O.BPF BWの入力チェック
			if(m_numOBPFBw.Enabled == true)
			{
				if(m_numOBPFBw.IsTryInputAccept() == false)
				{
					m_numOBPFBw.Focus();
					return false;
				}
			}

			// Pol Lossの入力チェック
			if(m_numPolLoss.Enabled == true)
			{
				// Disabled outside Polarization_Nulling, so its unbound control is not checked for
				// other methods.
				if(m_numPolLoss.IsTryInputAccept() == false)
				{
					m_numPolLoss.Focus();
					return false;
				}
			}
			// Reached only when every checked entry accepted its text and masked span is not
			// greater than fitting span.
			return true;

		}

		/// <summary>
		/// Min≦ x ≦Maxの特殊変換
		/// </summary>
		/// <param name="szInput"></param>
		/// <returns></returns>
		private string SpecialConvert(string szInput)
		{
			// Maps an incomplete number ("-", the culture's decimal separator, or "-" followed by
			// it) to "0". Any other text is returned unchanged, e.g. "-." becomes "0" and "-3"
			// stays "-3".
			string output = szInput;

			// x=-の場合 or x==.の場合
			if( szInput.CompareTo("-") == 0 || 
				szInput.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 || 
				szInput.CompareTo("-"+SaCurrentCulture.NumberDecimalSeparator()) == 0)
			{
				// Only whole-string matches are replaced. "-.5" matches none of the three forms
				// and is returned unchanged.
				output = "0";
			}
			// The separator comes from SaCurrentCulture, so with a comma culture "," becomes "0"
			// while "." is returned unchanged.
			return output;
		}

		#endregion




	}
}
