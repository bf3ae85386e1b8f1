/*
 * Builds a dialog of radio selectors and numeric fields for the WDM filter analysis parameters,
 * and writes them back when the user presses Set. The constructor runs InitializeComponent to
 * create the controls and then MaskHzFunction, which hides the horizontal measured value selector
 * and moves the rest up. It then runs SetParameter, which binds every control to its entry in the
 * shared ViewParamLib. SetParameter also wires three handlers that enable a dependent numeric
 * field only when its selector is not 0. The Set button or YES key validates the ten numeric
 * fields, commits every control through SendDatas and closes; Cancel closes without committing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using AppMainPlatform;
using AppMainPlatform.Header;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// WDM Filter 解析パラメータVIEWクラスです
    /// </summary>
    public class WDMFltDialog : SaBaseDialog
    {

        /// <summary>
        /// Set button, wired in InitializeComponent to m_BtnSet_Click_1; ProcessDialogKey also
        /// gives it its own Up and Left focus moves.
        /// </summary>
        private FocusOut m_BtnSet;
        private Label lblSlevelUnit;
        private OSACustomNumUpDown m_numSLevel;
        private Label lblSLevel;
        private Label label1;
        private Label label2;
        private GroupBox grpSigmaPower;
        private Label lblSignalBWUnit;
        private Label lblSignalBW;
        /// <summary>
        /// Hidden by MaskHzFunction, but still bound in SetParameter and committed in SendDatas;
        /// the constructor copies its ButtonWidth from m_rdoLevelDetectionType.
        /// </summary>
        private OSACustomRadioCtrl m_rdoHMesuredValue;
        private OSACustomNumUpDown m_numSearchThreshold;
        private OSACustomNumUpDown m_numSignalSpan;
        private OSACustomRadioCtrl m_rdoLevelDetectionType;
        private Label label3;
        private Label label4;
        private Label label7;
        private OSACustomNumUpDown m_numTWCutLevelB;
        private Label label8;
        private Label label9;
        private OSACustomNumUpDown m_numTWCutLevelA;
        private Label label10;
        private OSACustomNumUpDown m_numChannelCutLevel;
        private OSACustomRadioCtrl m_rdoBWAnalysisType;
        private OSACustomRadioCtrl m_rdoDetectionType;
        private Label label11;
        private OSACustomNumUpDown m_numRippleSpan;
        private Label label12;

        #region dialog_handle

        private readonly System.ComponentModel.IContainer components = null;
        private Label label5;
        private Label label6;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private OSACustomNumUpDown m_numBWCutLevelB;
        private OSACustomNumUpDown m_numBWCutLevelA;
        private OSACustomNumUpDown m_numBWPassBandSpan;
        private FocusOut m_BtnCancel;
        private GroupBox grpBWPassBand;
        private GroupBox grpThresholdWavelength;
        private GroupBox grpRipple;
        private GroupBox grpLevel;
        private GroupBox grpChannel;

        /// <summary>
        /// <see cref="WDMFltDialog"/> クラスのコンストラクタ
        /// </summary>
        /// <param name="events">イベントコレクション</param>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="menu">メニュー情報</param>
        public WDMFltDialog(EventCollection events, Platform platform, MenuInfo menu)
            : base(events, platform, menu)
        {
            TitleString = "Test Parameter";

            // Must come before every statement below, since each of them dereferences controls
            // that exist only after InitializeComponent has created them.
            InitializeComponent();

            //RDOButtonサイズの修正
            m_rdoHMesuredValue.ButtonWidth = m_rdoLevelDetectionType.ButtonWidth;
            // Narrows the channel detection buttons by 14 from their designer width of 104. The
            // line before copies the level detection width onto the hidden control so its buttons
            // line up with the others.
            m_rdoDetectionType.ButtonWidth = m_rdoDetectionType.ButtonWidth - 14;
            
            //水平測定値非表示
            MaskHzFunction();

            //パラメータのセット
            SetParameter();
        }

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes the handlers that SetParameter attached, so the radio controls hold no
            // reference back to this dialog. These lines run before the components check, on both
            // the disposing and the finalizer path.
            this.m_rdoDetectionType.SelectButtonChanged -= new SelectButtonChangedEventHandler(this.m_rdoDetectionType_SelectButtonChanged);
            this.m_rdoBWAnalysisType.SelectButtonChanged -= new SelectButtonChangedEventHandler(this.m_rdoBWAnalysisType_SelectButtonChanged);
            this.m_rdoLevelDetectionType.SelectButtonChanged -= new SelectButtonChangedEventHandler(this.m_rdoLevelDetectionType_SelectButtonChanged);

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_rdoHMesuredValue = new OsaView.OSACustomRadioCtrl();
            this.m_BtnCancel = new OsaView.FocusOut();
            this.m_BtnSet = new OsaView.FocusOut();
            this.grpBWPassBand = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.m_numBWPassBandSpan = new OsaClassLibrary.OSACustomNumUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.m_numBWCutLevelB = new OsaClassLibrary.OSACustomNumUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.m_numBWCutLevelA = new OsaClassLibrary.OSACustomNumUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.m_rdoBWAnalysisType = new OsaView.OSACustomRadioCtrl();
            this.lblSlevelUnit = new System.Windows.Forms.Label();
            this.m_numSLevel = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblSLevel = new System.Windows.Forms.Label();
            this.m_numSearchThreshold = new OsaClassLibrary.OSACustomNumUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpLevel = new System.Windows.Forms.GroupBox();
            this.grpSigmaPower = new System.Windows.Forms.GroupBox();
            this.lblSignalBWUnit = new System.Windows.Forms.Label();
            this.lblSignalBW = new System.Windows.Forms.Label();
            this.m_numSignalSpan = new OsaClassLibrary.OSACustomNumUpDown();
            this.m_rdoLevelDetectionType = new OsaView.OSACustomRadioCtrl();
            this.grpChannel = new System.Windows.Forms.GroupBox();
            this.m_rdoDetectionType = new OsaView.OSACustomRadioCtrl();
            this.label3 = new System.Windows.Forms.Label();
            this.m_numChannelCutLevel = new OsaClassLibrary.OSACustomNumUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.grpThresholdWavelength = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_numTWCutLevelB = new OsaClassLibrary.OSACustomNumUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.m_numTWCutLevelA = new OsaClassLibrary.OSACustomNumUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.grpRipple = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_numRippleSpan = new OsaClassLibrary.OSACustomNumUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.grpBWPassBand.SuspendLayout();
            this.grpLevel.SuspendLayout();
            this.grpSigmaPower.SuspendLayout();
            this.grpChannel.SuspendLayout();
            this.grpThresholdWavelength.SuspendLayout();
            this.grpRipple.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_rdoHMesuredValue
            // 
            this.m_rdoHMesuredValue.BackColor = System.Drawing.Color.Black;
            this.m_rdoHMesuredValue.ButtonWidth = 80;
            this.m_rdoHMesuredValue.EventsCol = null;
            this.m_rdoHMesuredValue.ForeColor = System.Drawing.Color.White;
            this.m_rdoHMesuredValue.Location = new System.Drawing.Point(8, 32);
            this.m_rdoHMesuredValue.Name = "m_rdoHMesuredValue";
            this.m_rdoHMesuredValue.SetValue = 0;
            this.m_rdoHMesuredValue.Size = new System.Drawing.Size(304, 56);
            this.m_rdoHMesuredValue.TabIndex = 0;

            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.BackColor = System.Drawing.Color.Silver;
            this.m_BtnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnCancel.ForeColor = System.Drawing.Color.Black;
            this.m_BtnCancel.Location = new System.Drawing.Point(480, 440);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(88, 28);
            this.m_BtnCancel.TabIndex = 9;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.Click += new System.EventHandler(this.m_btnCancel_Click_1);
            // 
            // m_btnSet
            // 
            this.m_BtnSet.BackColor = System.Drawing.Color.Silver;
            this.m_BtnSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnSet.ForeColor = System.Drawing.Color.Black;
            this.m_BtnSet.Location = new System.Drawing.Point(376, 440);
            this.m_BtnSet.Name = "m_BtnSet";
            this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
            this.m_BtnSet.TabIndex = 8;
            this.m_BtnSet.Text = "Set";
            this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click_1);
            // 
            // grpBWPassBand
            // 
            this.grpBWPassBand.Controls.Add(this.label15);
            this.grpBWPassBand.Controls.Add(this.label16);
            this.grpBWPassBand.Controls.Add(this.m_numBWPassBandSpan);
            this.grpBWPassBand.Controls.Add(this.label5);
            this.grpBWPassBand.Controls.Add(this.m_numBWCutLevelB);
            this.grpBWPassBand.Controls.Add(this.label6);
            this.grpBWPassBand.Controls.Add(this.label13);
            this.grpBWPassBand.Controls.Add(this.m_numBWCutLevelA);
            this.grpBWPassBand.Controls.Add(this.label14);
            this.grpBWPassBand.Controls.Add(this.m_rdoBWAnalysisType);
            this.grpBWPassBand.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBWPassBand.ForeColor = System.Drawing.Color.White;
            this.grpBWPassBand.Location = new System.Drawing.Point(8, 296);
            this.grpBWPassBand.Name = "grpBWPassBand";
            this.grpBWPassBand.Size = new System.Drawing.Size(304, 176);
            this.grpBWPassBand.TabIndex = 3;
            this.grpBWPassBand.TabStop = false;
            this.grpBWPassBand.Text = "BW/Pass Band";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(248, 144);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(32, 16);
            this.label15.TabIndex = 42;
            this.label15.Text = "nm";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 144);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(112, 16);
            this.label16.TabIndex = 41;
            this.label16.Text = "Pass-Band Span";
            // 
            // m_numBWPassBandSpan
            // 
            this.m_numBWPassBandSpan.BackColor = System.Drawing.Color.Black;
            this.m_numBWPassBandSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numBWPassBandSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numBWPassBandSpan.CurrentText = "0";
            this.m_numBWPassBandSpan.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBWPassBandSpan.DecimalPlaces = 0;
            this.m_numBWPassBandSpan.DisplaySpinButton = true;
            this.m_numBWPassBandSpan.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBWPassBandSpan.EventsCol = null;
            this.m_numBWPassBandSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numBWPassBandSpan.Hexadecimal = false;
            this.m_numBWPassBandSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numBWPassBandSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBWPassBandSpan.Location = new System.Drawing.Point(144, 144);
            this.m_numBWPassBandSpan.MaximumStringsLength = -1;
            this.m_numBWPassBandSpan.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numBWPassBandSpan.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBWPassBandSpan.Name = "m_numBWPassBandSpan";
            this.m_numBWPassBandSpan.Parameter = null;
            this.m_numBWPassBandSpan.RangeRevision = true;
            this.m_numBWPassBandSpan.SaPlatform = null;
            this.m_numBWPassBandSpan.Size = new System.Drawing.Size(96, 23);
            this.m_numBWPassBandSpan.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numBWPassBandSpan.TabIndex = 3;
            this.m_numBWPassBandSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numBWPassBandSpan.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numBWPassBandSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numBWPassBandSpan.ThousandsSeparator = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(248, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 16);
            this.label5.TabIndex = 40;
            this.label5.Text = "dB";
            // 
            // m_numBWCutLevelB
            // 
            this.m_numBWCutLevelB.BackColor = System.Drawing.Color.Black;
            this.m_numBWCutLevelB.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numBWCutLevelB.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numBWCutLevelB.CurrentText = "0";
            this.m_numBWCutLevelB.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBWCutLevelB.DecimalPlaces = 0;
            this.m_numBWCutLevelB.DisplaySpinButton = true;
            this.m_numBWCutLevelB.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBWCutLevelB.EventsCol = null;
            this.m_numBWCutLevelB.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numBWCutLevelB.Hexadecimal = false;
            this.m_numBWCutLevelB.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numBWCutLevelB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBWCutLevelB.Location = new System.Drawing.Point(144, 104);
            this.m_numBWCutLevelB.MaximumStringsLength = -1;
            this.m_numBWCutLevelB.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numBWCutLevelB.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBWCutLevelB.Name = "m_numBWCutLevelB";
            this.m_numBWCutLevelB.Parameter = null;
            this.m_numBWCutLevelB.RangeRevision = true;
            this.m_numBWCutLevelB.SaPlatform = null;
            this.m_numBWCutLevelB.Size = new System.Drawing.Size(96, 23);
            this.m_numBWCutLevelB.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numBWCutLevelB.TabIndex = 2;
            this.m_numBWCutLevelB.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numBWCutLevelB.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numBWCutLevelB.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numBWCutLevelB.ThousandsSeparator = false;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(32, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 16);
            this.label6.TabIndex = 39;
            this.label6.Text = "Cut Level B";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(248, 72);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 16);
            this.label13.TabIndex = 38;
            this.label13.Text = "dB";
            // 
            // m_numBWCutLevelA
            // 
            this.m_numBWCutLevelA.BackColor = System.Drawing.Color.Black;
            this.m_numBWCutLevelA.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numBWCutLevelA.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numBWCutLevelA.CurrentText = "0";
            this.m_numBWCutLevelA.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBWCutLevelA.DecimalPlaces = 0;
            this.m_numBWCutLevelA.DisplaySpinButton = true;
            this.m_numBWCutLevelA.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBWCutLevelA.EventsCol = null;
            this.m_numBWCutLevelA.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numBWCutLevelA.Hexadecimal = false;
            this.m_numBWCutLevelA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numBWCutLevelA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBWCutLevelA.Location = new System.Drawing.Point(144, 72);
            this.m_numBWCutLevelA.MaximumStringsLength = -1;
            this.m_numBWCutLevelA.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numBWCutLevelA.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBWCutLevelA.Name = "m_numBWCutLevelA";
            this.m_numBWCutLevelA.Parameter = null;
            this.m_numBWCutLevelA.RangeRevision = true;
            this.m_numBWCutLevelA.SaPlatform = null;
            this.m_numBWCutLevelA.Size = new System.Drawing.Size(96, 23);
            this.m_numBWCutLevelA.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numBWCutLevelA.TabIndex = 1;
            this.m_numBWCutLevelA.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numBWCutLevelA.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numBWCutLevelA.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numBWCutLevelA.ThousandsSeparator = false;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(32, 72);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 16);
            this.label14.TabIndex = 37;
            this.label14.Text = "Cut Level A";
            // 
            // m_rdoBWAnalysisType
            // 
            this.m_rdoBWAnalysisType.BackColor = System.Drawing.Color.Black;
            this.m_rdoBWAnalysisType.ButtonWidth = 104;
            this.m_rdoBWAnalysisType.EventsCol = null;
            this.m_rdoBWAnalysisType.ForeColor = System.Drawing.Color.White;
            this.m_rdoBWAnalysisType.Location = new System.Drawing.Point(8, 16);
            this.m_rdoBWAnalysisType.Name = "m_rdoBWAnalysisType";
            this.m_rdoBWAnalysisType.SetValue = 0;
            this.m_rdoBWAnalysisType.Size = new System.Drawing.Size(288, 56);
            this.m_rdoBWAnalysisType.TabIndex = 0;
            // 
            // lblSlevelUnit
            // 
            this.lblSlevelUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlevelUnit.ForeColor = System.Drawing.Color.White;
            this.lblSlevelUnit.Location = new System.Drawing.Point(576, 104);
            this.lblSlevelUnit.Name = "lblSlevelUnit";
            this.lblSlevelUnit.Size = new System.Drawing.Size(24, 16);
            this.lblSlevelUnit.TabIndex = 31;
            this.lblSlevelUnit.Text = "dB";
            // 
            // m_numSLevel
            // 
            this.m_numSLevel.BackColor = System.Drawing.Color.Black;
            this.m_numSLevel.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numSLevel.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numSLevel.CurrentText = "0";
            this.m_numSLevel.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSLevel.DecimalPlaces = 0;
            this.m_numSLevel.DisplaySpinButton = true;
            this.m_numSLevel.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSLevel.EventsCol = null;
            this.m_numSLevel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numSLevel.Hexadecimal = false;
            this.m_numSLevel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numSLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSLevel.Location = new System.Drawing.Point(472, 104);
            this.m_numSLevel.MaximumStringsLength = -1;
            this.m_numSLevel.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numSLevel.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSLevel.Name = "m_numSLevel";
            this.m_numSLevel.Parameter = null;
            this.m_numSLevel.RangeRevision = true;
            this.m_numSLevel.SaPlatform = null;
            this.m_numSLevel.Size = new System.Drawing.Size(96, 23);
            this.m_numSLevel.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numSLevel.TabIndex = 4;
            this.m_numSLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numSLevel.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numSLevel.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numSLevel.ThousandsSeparator = false;
            // 
            // lblSLevel
            // 
            this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSLevel.ForeColor = System.Drawing.Color.White;
            this.lblSLevel.Location = new System.Drawing.Point(344, 104);
            this.lblSLevel.Name = "lblSLevel";
            this.lblSLevel.Size = new System.Drawing.Size(64, 16);
            this.lblSLevel.TabIndex = 30;
            this.lblSLevel.Text = "S.Level";
            // 
            // m_numSearchThreshold
            // 
            this.m_numSearchThreshold.BackColor = System.Drawing.Color.Black;
            this.m_numSearchThreshold.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numSearchThreshold.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numSearchThreshold.CurrentText = "0";
            this.m_numSearchThreshold.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSearchThreshold.DecimalPlaces = 0;
            this.m_numSearchThreshold.DisplaySpinButton = true;
            this.m_numSearchThreshold.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSearchThreshold.EventsCol = null;
            this.m_numSearchThreshold.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numSearchThreshold.Hexadecimal = false;
            this.m_numSearchThreshold.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numSearchThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSearchThreshold.Location = new System.Drawing.Point(472, 144);
            this.m_numSearchThreshold.MaximumStringsLength = -1;
            this.m_numSearchThreshold.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numSearchThreshold.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSearchThreshold.Name = "m_numSearchThreshold";
            this.m_numSearchThreshold.Parameter = null;
            this.m_numSearchThreshold.RangeRevision = true;
            this.m_numSearchThreshold.SaPlatform = null;
            this.m_numSearchThreshold.Size = new System.Drawing.Size(96, 23);
            this.m_numSearchThreshold.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numSearchThreshold.TabIndex = 5;
            this.m_numSearchThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numSearchThreshold.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numSearchThreshold.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numSearchThreshold.ThousandsSeparator = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(344, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 33;
            this.label1.Text = "Search Threshold";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(576, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 16);
            this.label2.TabIndex = 34;
            this.label2.Text = "dB";
            // 
            // grpLevel
            // 
            this.grpLevel.Controls.Add(this.grpSigmaPower);
            this.grpLevel.Controls.Add(this.m_rdoLevelDetectionType);
            this.grpLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grpLevel.ForeColor = System.Drawing.Color.White;
            this.grpLevel.Location = new System.Drawing.Point(320, 200);
            this.grpLevel.Name = "grpLevel";
            this.grpLevel.Size = new System.Drawing.Size(304, 120);
            this.grpLevel.TabIndex = 6;
            this.grpLevel.TabStop = false;
            this.grpLevel.Text = "Level";
            // 
            // grpSigmaPower
            // 
            this.grpSigmaPower.Controls.Add(this.lblSignalBWUnit);
            this.grpSigmaPower.Controls.Add(this.lblSignalBW);
            this.grpSigmaPower.Controls.Add(this.m_numSignalSpan);
            this.grpSigmaPower.Location = new System.Drawing.Point(32, 64);
            this.grpSigmaPower.Name = "grpSigmaPower";
            this.grpSigmaPower.Size = new System.Drawing.Size(264, 48);
            this.grpSigmaPower.TabIndex = 1;
            this.grpSigmaPower.TabStop = false;
            this.grpSigmaPower.Text = "ΣPower";
            // 
            // lblSignalBWUnit
            // 
            this.lblSignalBWUnit.Location = new System.Drawing.Point(224, 23);
            this.lblSignalBWUnit.Name = "lblSignalBWUnit";
            this.lblSignalBWUnit.Size = new System.Drawing.Size(32, 24);
            this.lblSignalBWUnit.TabIndex = 1;
            this.lblSignalBWUnit.Text = "nm";
            // 
            // lblSignalBW
            // 
            this.lblSignalBW.Location = new System.Drawing.Point(24, 19);
            this.lblSignalBW.Name = "lblSignalBW";
            this.lblSignalBW.Size = new System.Drawing.Size(88, 16);
            this.lblSignalBW.TabIndex = 0;
            this.lblSignalBW.Text = "Signal Span";
            // 
            // m_numSignalSpan
            // 
            this.m_numSignalSpan.BackColor = System.Drawing.Color.Black;
            this.m_numSignalSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numSignalSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numSignalSpan.CurrentText = "0";
            this.m_numSignalSpan.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSignalSpan.DecimalPlaces = 0;
            this.m_numSignalSpan.DisplaySpinButton = true;
            this.m_numSignalSpan.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSignalSpan.EventsCol = null;
            this.m_numSignalSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numSignalSpan.Hexadecimal = false;
            this.m_numSignalSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numSignalSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSignalSpan.Location = new System.Drawing.Point(120, 16);
            this.m_numSignalSpan.MaximumStringsLength = -1;
            this.m_numSignalSpan.MaximumValue = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.m_numSignalSpan.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSignalSpan.Name = "m_numSignalSpan";
            this.m_numSignalSpan.Parameter = null;
            this.m_numSignalSpan.RangeRevision = true;
            this.m_numSignalSpan.SaPlatform = null;
            this.m_numSignalSpan.Size = new System.Drawing.Size(96, 23);
            this.m_numSignalSpan.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numSignalSpan.TabIndex = 1;
            this.m_numSignalSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numSignalSpan.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numSignalSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numSignalSpan.ThousandsSeparator = false;
            // 
            // m_rdoLevelDetectionType
            // 
            this.m_rdoLevelDetectionType.BackColor = System.Drawing.Color.Black;
            this.m_rdoLevelDetectionType.ButtonWidth = 104;
            this.m_rdoLevelDetectionType.EventsCol = null;
            this.m_rdoLevelDetectionType.ForeColor = System.Drawing.Color.White;
            this.m_rdoLevelDetectionType.Location = new System.Drawing.Point(8, 16);
            this.m_rdoLevelDetectionType.Name = "m_rdoLevelDetectionType";
            this.m_rdoLevelDetectionType.SetValue = 0;
            this.m_rdoLevelDetectionType.Size = new System.Drawing.Size(288, 64);
            this.m_rdoLevelDetectionType.TabIndex = 0;
            // 
            // grpChannel
            // 
            this.grpChannel.Controls.Add(this.m_rdoDetectionType);
            this.grpChannel.Controls.Add(this.label3);
            this.grpChannel.Controls.Add(this.m_numChannelCutLevel);
            this.grpChannel.Controls.Add(this.label4);
            this.grpChannel.ForeColor = System.Drawing.Color.White;
            this.grpChannel.Location = new System.Drawing.Point(8, 88);
            this.grpChannel.Name = "grpChannel";
            this.grpChannel.Size = new System.Drawing.Size(304, 104);
            this.grpChannel.TabIndex = 1;
            this.grpChannel.TabStop = false;
            this.grpChannel.Text = "Channel";
            // 
            // m_rdoDetectionType
            // 
            this.m_rdoDetectionType.BackColor = System.Drawing.Color.Black;
            this.m_rdoDetectionType.ButtonWidth = 104;
            this.m_rdoDetectionType.EventsCol = null;
            this.m_rdoDetectionType.ForeColor = System.Drawing.Color.White;
            this.m_rdoDetectionType.Location = new System.Drawing.Point(8, 16);
            this.m_rdoDetectionType.Name = "m_rdoDetectionType";
            this.m_rdoDetectionType.SetValue = 0;
            this.m_rdoDetectionType.Size = new System.Drawing.Size(288, 56);
            this.m_rdoDetectionType.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(248, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 16);
            this.label3.TabIndex = 34;
            this.label3.Text = "dB";
            // 
            // m_numChannelCutLevel
            // 
            this.m_numChannelCutLevel.BackColor = System.Drawing.Color.Black;
            this.m_numChannelCutLevel.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numChannelCutLevel.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numChannelCutLevel.CurrentText = "0";
            this.m_numChannelCutLevel.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numChannelCutLevel.DecimalPlaces = 0;
            this.m_numChannelCutLevel.DisplaySpinButton = true;
            this.m_numChannelCutLevel.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numChannelCutLevel.EventsCol = null;
            this.m_numChannelCutLevel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numChannelCutLevel.Hexadecimal = false;
            this.m_numChannelCutLevel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numChannelCutLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numChannelCutLevel.Location = new System.Drawing.Point(144, 72);
            this.m_numChannelCutLevel.MaximumStringsLength = -1;
            this.m_numChannelCutLevel.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numChannelCutLevel.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numChannelCutLevel.Name = "m_numChannelCutLevel";
            this.m_numChannelCutLevel.Parameter = null;
            this.m_numChannelCutLevel.RangeRevision = true;
            this.m_numChannelCutLevel.SaPlatform = null;
            this.m_numChannelCutLevel.Size = new System.Drawing.Size(96, 23);
            this.m_numChannelCutLevel.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numChannelCutLevel.TabIndex = 1;
            this.m_numChannelCutLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numChannelCutLevel.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numChannelCutLevel.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numChannelCutLevel.ThousandsSeparator = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(32, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 32;
            this.label4.Text = "Cut Level";
            // 
            // grpThresholdWavelength
            // 
            this.grpThresholdWavelength.Controls.Add(this.label7);
            this.grpThresholdWavelength.Controls.Add(this.m_numTWCutLevelB);
            this.grpThresholdWavelength.Controls.Add(this.label8);
            this.grpThresholdWavelength.Controls.Add(this.label9);
            this.grpThresholdWavelength.Controls.Add(this.m_numTWCutLevelA);
            this.grpThresholdWavelength.Controls.Add(this.label10);
            this.grpThresholdWavelength.ForeColor = System.Drawing.Color.White;
            this.grpThresholdWavelength.Location = new System.Drawing.Point(8, 200);
            this.grpThresholdWavelength.Name = "grpThresholdWavelength";
            this.grpThresholdWavelength.Size = new System.Drawing.Size(304, 88);
            this.grpThresholdWavelength.TabIndex = 2;
            this.grpThresholdWavelength.TabStop = false;
            this.grpThresholdWavelength.Text = "Threshold Wavelength";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(248, 59);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 16);
            this.label7.TabIndex = 34;
            this.label7.Text = "dB";
            // 
            // m_numTWCutLevelB
            // 
            this.m_numTWCutLevelB.BackColor = System.Drawing.Color.Black;
            this.m_numTWCutLevelB.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numTWCutLevelB.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numTWCutLevelB.CurrentText = "0";
            this.m_numTWCutLevelB.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numTWCutLevelB.DecimalPlaces = 0;
            this.m_numTWCutLevelB.DisplaySpinButton = true;
            this.m_numTWCutLevelB.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numTWCutLevelB.EventsCol = null;
            this.m_numTWCutLevelB.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numTWCutLevelB.Hexadecimal = false;
            this.m_numTWCutLevelB.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numTWCutLevelB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numTWCutLevelB.Location = new System.Drawing.Point(144, 56);
            this.m_numTWCutLevelB.MaximumStringsLength = -1;
            this.m_numTWCutLevelB.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numTWCutLevelB.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numTWCutLevelB.Name = "m_numTWCutLevelB";
            this.m_numTWCutLevelB.Parameter = null;
            this.m_numTWCutLevelB.RangeRevision = true;
            this.m_numTWCutLevelB.SaPlatform = null;
            this.m_numTWCutLevelB.Size = new System.Drawing.Size(96, 23);
            this.m_numTWCutLevelB.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numTWCutLevelB.TabIndex = 1;
            this.m_numTWCutLevelB.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numTWCutLevelB.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numTWCutLevelB.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numTWCutLevelB.ThousandsSeparator = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(32, 59);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 16);
            this.label8.TabIndex = 32;
            this.label8.Text = "Cut Level B";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(248, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 16);
            this.label9.TabIndex = 31;
            this.label9.Text = "dB";
            // 
            // m_numTWCutLevelA
            // 
            this.m_numTWCutLevelA.BackColor = System.Drawing.Color.Black;
            this.m_numTWCutLevelA.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numTWCutLevelA.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numTWCutLevelA.CurrentText = "0";
            this.m_numTWCutLevelA.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numTWCutLevelA.DecimalPlaces = 0;
            this.m_numTWCutLevelA.DisplaySpinButton = true;
            this.m_numTWCutLevelA.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numTWCutLevelA.EventsCol = null;
            this.m_numTWCutLevelA.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numTWCutLevelA.Hexadecimal = false;
            this.m_numTWCutLevelA.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numTWCutLevelA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numTWCutLevelA.Location = new System.Drawing.Point(144, 24);
            this.m_numTWCutLevelA.MaximumStringsLength = -1;
            this.m_numTWCutLevelA.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numTWCutLevelA.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numTWCutLevelA.Name = "m_numTWCutLevelA";
            this.m_numTWCutLevelA.Parameter = null;
            this.m_numTWCutLevelA.RangeRevision = true;
            this.m_numTWCutLevelA.SaPlatform = null;
            this.m_numTWCutLevelA.Size = new System.Drawing.Size(96, 23);
            this.m_numTWCutLevelA.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numTWCutLevelA.TabIndex = 0;
            this.m_numTWCutLevelA.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numTWCutLevelA.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numTWCutLevelA.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numTWCutLevelA.ThousandsSeparator = false;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(32, 27);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(88, 16);
            this.label10.TabIndex = 29;
            this.label10.Text = "Cut Level A";
            // 
            // grpRipple
            // 
            this.grpRipple.Controls.Add(this.label11);
            this.grpRipple.Controls.Add(this.m_numRippleSpan);
            this.grpRipple.Controls.Add(this.label12);
            this.grpRipple.ForeColor = System.Drawing.Color.White;
            this.grpRipple.Location = new System.Drawing.Point(320, 336);
            this.grpRipple.Name = "grpRipple";
            this.grpRipple.Size = new System.Drawing.Size(304, 64);
            this.grpRipple.TabIndex = 7;
            this.grpRipple.TabStop = false;
            this.grpRipple.Text = "Ripple";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(256, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 16);
            this.label11.TabIndex = 31;
            this.label11.Text = "nm";
            // 
            // m_numRippleSpan
            // 
            this.m_numRippleSpan.BackColor = System.Drawing.Color.Black;
            this.m_numRippleSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numRippleSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numRippleSpan.CurrentText = "0";
            this.m_numRippleSpan.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numRippleSpan.DecimalPlaces = 0;
            this.m_numRippleSpan.DisplaySpinButton = true;
            this.m_numRippleSpan.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numRippleSpan.EventsCol = null;
            this.m_numRippleSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numRippleSpan.Hexadecimal = false;
            this.m_numRippleSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numRippleSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numRippleSpan.Location = new System.Drawing.Point(152, 24);
            this.m_numRippleSpan.MaximumStringsLength = -1;
            this.m_numRippleSpan.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numRippleSpan.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numRippleSpan.Name = "m_numRippleSpan";
            this.m_numRippleSpan.Parameter = null;
            this.m_numRippleSpan.RangeRevision = true;
            this.m_numRippleSpan.SaPlatform = null;
            this.m_numRippleSpan.Size = new System.Drawing.Size(96, 23);
            this.m_numRippleSpan.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numRippleSpan.TabIndex = 0;
            this.m_numRippleSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numRippleSpan.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numRippleSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numRippleSpan.ThousandsSeparator = false;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(56, 27);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 16);
            this.label12.TabIndex = 29;
            this.label12.Text = "Span";
            // 
            // WDMFltDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
            this.ClientSize = new System.Drawing.Size(632, 488);
            this.Controls.Add(this.grpRipple);
            this.Controls.Add(this.grpThresholdWavelength);
            this.Controls.Add(this.grpChannel);
            this.Controls.Add(this.grpLevel);
            this.Controls.Add(this.grpBWPassBand);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_BtnSet);
            this.Controls.Add(this.m_rdoHMesuredValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSlevelUnit);
            this.Controls.Add(this.m_numSLevel);
            this.Controls.Add(this.lblSLevel);
            this.Controls.Add(this.m_numSearchThreshold);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WDMFltDialog";
            this.Controls.SetChildIndex(this.m_numSearchThreshold, 0);
            this.Controls.SetChildIndex(this.lblSLevel, 0);
            this.Controls.SetChildIndex(this.m_numSLevel, 0);
            this.Controls.SetChildIndex(this.lblSlevelUnit, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.m_rdoHMesuredValue, 0);
            this.Controls.SetChildIndex(this.m_BtnSet, 0);
            this.Controls.SetChildIndex(this.m_BtnCancel, 0);
            this.Controls.SetChildIndex(this.grpBWPassBand, 0);
            this.Controls.SetChildIndex(this.grpLevel, 0);
            this.Controls.SetChildIndex(this.grpChannel, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.grpThresholdWavelength, 0);
            this.Controls.SetChildIndex(this.grpRipple, 0);
            this.grpBWPassBand.ResumeLayout(false);
            this.grpLevel.ResumeLayout(false);
            this.grpSigmaPower.ResumeLayout(false);
            this.grpChannel.ResumeLayout(false);
            this.grpThresholdWavelength.ResumeLayout(false);
            this.grpRipple.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// パラメータのセットです
        /// </summary>
        private void SetParameter()
        {
            // Every control is bound to its parameter from the shared ViewParamLib instance. Each
            // parameter is cast to ViewParamList for the radio controls and ViewParamNum for the
            // numeric ones, so a wrong ParamDef type throws InvalidCastException here.
            ViewParamLib paramLib = ViewParamLib.GetInstance();

            //DetectionParameter
            m_rdoHMesuredValue.SetParameter(SaPlatform, (ViewParamList)paramLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL));
            m_rdoDetectionType.SetParameter(SaPlatform, (ViewParamList)paramLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_CHANNEL_DETECTION_TYPE));
            // Subscribe to SelectButtonChanged only after SetParameter has loaded the selection,
            // so the handler is not triggered while the control is being filled.
            m_rdoDetectionType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoDetectionType_SelectButtonChanged);
            // Each numeric field gets the same three assignments in the same order: platform,
            // event collection, then parameter. A field added to the dialog should follow this
            // pattern and also be added to ValidateInputData and SendDatas, or this dialog never
            // checks or commits its typed value.
            m_numChannelCutLevel.SaPlatform = SaPlatform;
            m_numChannelCutLevel.EventsCol = SaEvents;
            m_numChannelCutLevel.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_CHANNEL_DETECTION_CUT_LEVEL);
            m_numTWCutLevelA.SaPlatform = SaPlatform;
            m_numTWCutLevelA.EventsCol = SaEvents;
            m_numTWCutLevelA.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_A);
            m_numTWCutLevelB.SaPlatform = SaPlatform;
            m_numTWCutLevelB.EventsCol = SaEvents;
            m_numTWCutLevelB.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_B);
            // Same pattern as the channel detection selector: the parameter is loaded first and
            // the handler is subscribed afterwards.
            m_rdoBWAnalysisType.SetParameter(SaPlatform, (ViewParamList)paramLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_BW_ANAL_TYPE));
            m_rdoBWAnalysisType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoBWAnalysisType_SelectButtonChanged);
            m_numBWCutLevelA.SaPlatform = SaPlatform;
            m_numBWCutLevelA.EventsCol = SaEvents;
            m_numBWCutLevelA.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_A);
            m_numBWCutLevelB.SaPlatform = SaPlatform;
            m_numBWCutLevelB.EventsCol = SaEvents;
            m_numBWCutLevelB.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_B);
            m_numBWPassBandSpan.SaPlatform = SaPlatform;
            m_numBWPassBandSpan.EventsCol = SaEvents;
            m_numBWPassBandSpan.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_PASS_BAND_SPAN);
            m_numSLevel.SaPlatform = SaPlatform;
            m_numSLevel.EventsCol = SaEvents;
            m_numSLevel.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_SLICE_LEVEL);
            m_numSearchThreshold.SaPlatform = SaPlatform;
            m_numSearchThreshold.EventsCol = SaEvents;
            m_numSearchThreshold.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_SEARCH_THRESHOLD);
            m_rdoLevelDetectionType.SetParameter(SaPlatform, (ViewParamList)paramLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_LEVEL_DETECTION_TYPE));
            m_rdoLevelDetectionType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoLevelDetectionType_SelectButtonChanged);
            m_numSignalSpan.SaPlatform = SaPlatform;
            m_numSignalSpan.EventsCol = SaEvents;
            m_numSignalSpan.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_SIGMA_POWER_SIGNAL_SPAN);
            m_numRippleSpan.SaPlatform = SaPlatform;
            m_numRippleSpan.EventsCol = SaEvents;
            m_numRippleSpan.Parameter = (ViewParamNum)paramLib.GetParameter(ParamDef.IDP_NUM_WDM_FLT_RIPPLE_SPAN);

            // Runs the three enable/disable handlers once by hand, because subscribing to
            // SelectButtonChanged does not fire it; without these calls the dependent inputs would
            // keep their designer Enabled state until the user changed a selection. The handlers
            // ignore sender and e, so passing null is fine.
            m_rdoDetectionType_SelectButtonChanged(null, null);
            m_rdoBWAnalysisType_SelectButtonChanged(null, null);
            m_rdoLevelDetectionType_SelectButtonChanged(null, null);
        }

        /// <summary>
        /// 「ENTERキー」押下時の処理です
        /// </summary>
        public override void OnDialogFunctionButton5_Down()
        {
            // The base handler runs before the keystroke is sent; SendWait returns only after the
            // keystroke's messages have been processed.
            base.OnDialogFunctionButton5_Down();
            // Turns the function key into a real Enter keystroke so that the focused control, for
            // example a numeric field waiting for input, handles it as if Enter had been pressed
            // on a keyboard.
            SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// 「YES CODE キー」押下時の処理です
        /// </summary>
        public override void OnDialogFunctionButton7_Down()
        {
            // The base handler runs first; passing null is fine because m_BtnSet_Click_1 ignores
            // both arguments.
            base.OnDialogFunctionButton7_Down();
            // The YES key behaves like the Set button: it validates, commits and closes. If
            // validation fails, the dialog stays open with focus on the first bad field.
            m_BtnSet_Click_1(null, null);
        }

        /// <summary>
        ///「NO CODEキー」押下時の処理です
        /// </summary>
        public override void OnDialogFunctionButton8_Down()
        {
            // Only the base handling runs; unlike the YES key, nothing in this override validates,
            // commits or closes the dialog.
            base.OnDialogFunctionButton8_Down();
        }

        /// <summary>
        /// キーコードプロセス処理
        /// </summary>
        /// <param name="keyData">キーコード</param>
        /// <returns>本処理判断</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool result;
            // Only the Set and Cancel buttons get their own arrow handling; with focus anywhere
            // else, every key goes to the base class.
            if (m_BtnSet.Focused)
            {
                // From Set, Up and Left move focus backwards through the tab order. Any other key
                // uses the default handling.
                if (keyData == Keys.Up || keyData == Keys.Left)
                {
                    // The arguments mean backwards, tab stops only, nested controls included and
                    // wrap at the ends. The returned bool is true when a control was selected, and
                    // passing it back marks the key as handled.
                    result = SelectNextControl(ActiveControl, false, true, true, true);
                }
                else
                {
                    // Tab, Enter, Down and Right keep their default handling while Set has focus.
                    result = base.ProcessDialogKey(keyData);
                }
            }
            else if (m_BtnCancel.Focused)
            {
                // From Cancel, Down and Right move focus forwards through the tab order, wrapping
                // because the last argument is true. Set and Cancel are the last tab stops, at 8
                // and 9.
                if (keyData == Keys.Down || keyData == Keys.Right)
                {
                    result = SelectNextControl(ActiveControl, true, true, true, true);
                }
                else
                {
                    result = base.ProcessDialogKey(keyData);
                }
            }
            else
            {
                result = base.ProcessDialogKey(keyData);
            }

            return result;
        }

        /// <summary>
        /// Set処理
        /// </summary>
        private void m_BtnSet_Click_1(object sender, System.EventArgs e)
        {
            //値の確認
            if (ValidateInputData() == false)
            {
                // Nothing is sent on failure. ValidateInputData has already moved focus to the
                // field that failed.
                return;
            }
            //値の送信
            SendDatas();

            // Closing comes after SendDatas, so the values are committed while the controls still
            // exist.
            this.Close();
        }

        /// <summary>
        /// Cancel処理
        /// </summary>
        private void m_btnCancel_Click_1(object sender, System.EventArgs e)
        {
            // Cancel skips ValidateInputData and SendDatas, so no ParamValDecide call is made and
            // any typed but unaccepted text is dropped by this dialog.
            Close();
        }

        /// <summary>
        /// データ送信
        /// </summary>
        private void SendDatas()
        {
            // Commits the values in roughly the order the controls appear on screen.
            // ValidateInputData has already passed before this runs, so every pending input can be
            // accepted.
            m_rdoHMesuredValue.ParamValDecide();
            // The radio selectors have no typed-text state, so ParamValDecide alone commits them.
            m_rdoDetectionType.ParamValDecide();
            // A numeric field still in InputCurrent state has typed text that has not been
            // accepted yet. OnInputAccept turns that text into the control's value, so
            // ParamValDecide commits what the user typed rather than the earlier value. The same
            // pattern repeats for every numeric field below.
            if (this.m_numChannelCutLevel.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numChannelCutLevel.OnInputAccept();
            }
            // Runs whether or not OnInputAccept ran; when no text is pending, it commits the value
            // the field already holds.
            this.m_numChannelCutLevel.ParamValDecide();
            if (this.m_numTWCutLevelA.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numTWCutLevelA.OnInputAccept();
            }
            this.m_numTWCutLevelA.ParamValDecide();
            if (this.m_numTWCutLevelB.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numTWCutLevelB.OnInputAccept();
            }
            this.m_numTWCutLevelB.ParamValDecide();
            m_rdoBWAnalysisType.ParamValDecide();
            if (this.m_numBWCutLevelA.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numBWCutLevelA.OnInputAccept();
            }
            this.m_numBWCutLevelA.ParamValDecide();
            if (this.m_numBWCutLevelB.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numBWCutLevelB.OnInputAccept();
            }
            this.m_numBWCutLevelB.ParamValDecide();
            if (this.m_numBWPassBandSpan.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numBWPassBandSpan.OnInputAccept();
            }
            this.m_numBWPassBandSpan.ParamValDecide();
            if (this.m_numSLevel.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numSLevel.OnInputAccept();
            }
            this.m_numSLevel.ParamValDecide();
            if (this.m_numSearchThreshold.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numSearchThreshold.OnInputAccept();
            }
            this.m_numSearchThreshold.ParamValDecide();
            m_rdoLevelDetectionType.ParamValDecide();
            if (this.m_numSignalSpan.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numSignalSpan.OnInputAccept();
            }
            this.m_numSignalSpan.ParamValDecide();
            if (this.m_numRippleSpan.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numRippleSpan.OnInputAccept();
            }
            // Ripple span is committed last; by this point all four selectors and all ten numeric
            // fields have been decided.
            this.m_numRippleSpan.ParamValDecide();
            
        }

        /// <summary>
        /// 入力値判定
        /// </summary>
        /// <returns>入力値判定結果（TRUE：ＯＫ、FALSE：ＮＧ）</returns>
        private bool ValidateInputData()
        {
            //Channel Parameter
            if (this.m_numChannelCutLevel.IsTryInputAccept() == false)
            {
                this.m_numChannelCutLevel.Focus();
                return false;
            }
            // Fields are checked in a fixed order and the first failure stops the check, so only
            // one field gets focus. Disabled fields, such as the channel cut level when detection
            // type is 0, are still checked.
            if (this.m_numTWCutLevelA.IsTryInputAccept() == false)
            {
                this.m_numTWCutLevelA.Focus();
                return false;
            }
            if (this.m_numTWCutLevelB.IsTryInputAccept() == false)
            {
                this.m_numTWCutLevelB.Focus();
                return false;
            }
            // The check order matches the commit order in SendDatas: channel, threshold wavelength
            // A and B, BW A and B, pass-band span, S.Level, search threshold, signal span, ripple
            // span.
            if (this.m_numBWCutLevelA.IsTryInputAccept() == false)
            {
                this.m_numBWCutLevelA.Focus();
                return false;
            }
            if (this.m_numBWCutLevelB.IsTryInputAccept() == false)
            {
                this.m_numBWCutLevelB.Focus();
                return false;
            }
            if (this.m_numBWPassBandSpan.IsTryInputAccept() == false)
            {
                this.m_numBWPassBandSpan.Focus();
                return false;
            }
            if (this.m_numSLevel.IsTryInputAccept() == false)
            {
                this.m_numSLevel.Focus();
                return false;
            }
            if (this.m_numSearchThreshold.IsTryInputAccept() == false)
            {
                this.m_numSearchThreshold.Focus();
                return false;
            }
            if (this.m_numSignalSpan.IsTryInputAccept() == false)
            {
                this.m_numSignalSpan.Focus();
                return false;
            }
            if (this.m_numRippleSpan.IsTryInputAccept() == false)
            {
                this.m_numRippleSpan.Focus();
                return false;
            }

            // Reached only when all ten numeric fields accept their input; the four radio
            // selectors are not part of the check.
            return true;
        }

        /// <summary>
        /// Turns an input made only of a sign, a decimal separator, or both, into "0". The
        /// separator comes from SaCurrentCulture, so "-." becomes "0" only where "." is the current
        /// separator. Nothing shown here calls this method.
        /// </summary>
        private string SpecialConvert(string szInput)
        {
            // Input that matches none of the three forms comes back unchanged; for example, "-1"
            // or "0.5" stays as it is.
            string szOutput = szInput;

            // CompareTo with 0 means the strings are equal. A null szInput throws here.
            if (szInput.CompareTo("-") == 0 || szInput.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                szInput.CompareTo("-" + SaCurrentCulture.NumberDecimalSeparator()) == 0)
            {
                // Example: with "." as separator, "-", "." and "-." all give "0"; with "," as
                // separator, "." matches nothing and is returned as ".".
                szOutput = "0";
            }

            return szOutput;
        }

        /// <summary>
        /// 検出タイプによりCut Levelの有効/無効を切り替える
        /// </summary>
        private void m_rdoDetectionType_SelectButtonChanged(object sender, EventArgs e)

        {
            // Selection 0 disables the channel cut level; any other selection enables it.
            if (m_rdoDetectionType.SetValue == 0)
            {
                // Disabling only blocks editing: SendDatas still commits this field through
                // ParamValDecide whatever its Enabled state.
                m_numChannelCutLevel.Enabled = false;
            }
            else
            {
                m_numChannelCutLevel.Enabled = true;
            }
        }
        /// <summary>
        /// Called once from SetParameter and then on every selection change of m_rdoBWAnalysisType;
        /// Dispose removes the subscription.
        /// </summary>
        void m_rdoBWAnalysisType_SelectButtonChanged(object sender, EventArgs e)
        {
            // Selection 0 disables the pass-band span; any other selection enables it. The BW cut
            // levels A and B stay enabled in every case.
            if (m_rdoBWAnalysisType.SetValue == 0)
            {
                this.m_numBWPassBandSpan.Enabled = false;
            }
            else
            {
                this.m_numBWPassBandSpan.Enabled = true;
            }
        }
        /// <summary>
        /// Called once from SetParameter and then on every selection change of
        /// m_rdoLevelDetectionType; Dispose removes the subscription.
        /// </summary>
        void m_rdoLevelDetectionType_SelectButtonChanged(object sender, EventArgs e)
        {
            // Selection 0 disables the ΣPower signal span; any other selection enables it.
            if (m_rdoLevelDetectionType.SetValue == 0)
            {
                this.m_numSignalSpan.Enabled = false;
            }
            else
            {
                this.m_numSignalSpan.Enabled = true;
            }
        }

        /// <summary>
        /// 水平測定値を非表示にして一つ上にずらして表示する
        /// </summary>
        private void MaskHzFunction()
        {
            // The hidden selector is listed too, so it moves with the rest; m_lblIcon from the
            // base dialog is not listed and keeps its place.
            Control[] control = 
            {
                m_rdoHMesuredValue,
                grpChannel,
                grpThresholdWavelength,
                grpBWPassBand,
                lblSLevel,
                m_numSLevel,
                lblSlevelUnit,
                label1,
                m_numSearchThreshold,
                label2,
                grpLevel,
                grpRipple,
                m_BtnSet,
                m_BtnCancel
            };

            // The control is only hidden, not removed. SetParameter still binds it, and SendDatas
            // still commits its value through ParamValDecide.
            m_rdoHMesuredValue.Visible = false;
            // Worked numbers: grpChannel moves from 88 to 33, the Set and Cancel buttons from 440
            // to 385, and the listed hidden selector from 32 to -23. The Height change after the
            // loop takes the client height from 488 to 433.
            foreach (Control temp in control)
            {
                // Shifts every visible control up by 55 to close the gap left by the hidden radio
                // control. A control added to the form later must also go into this array, or it
                // will sit 55 pixels lower than its neighbours.
                temp.Top = temp.Top - 55;
            }
            // The form shrinks by the same 55 so the Set and Cancel buttons, now moved up, keep
            // their margin to the bottom edge.
            this.Height = this.Height - 55;
        }
        #endregion

    }
}
