namespace OsaView
{
    partial class OptAmpMultiDialog
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">True si les ressources managées doivent être supprimées ; sinon, False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Composants

        /// <summary> 
        ///  Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new OsaView.FocusOut();
            this.m_BtnSet = new OsaView.FocusOut();
            this.grpASE = new System.Windows.Forms.GroupBox();
            this.m_numPoint = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblPointUnit = new System.Windows.Forms.Label();
            this.m_rdoPointMode = new OsaView.OSACustomRadioCtrl();
            this.grpArea = new System.Windows.Forms.GroupBox();
            this.lblFitSpanUnit = new System.Windows.Forms.Label();
            this.m_numFittingSpan = new OsaClassLibrary.OSACustomNumUpDown();
            this.m_rdoFittingSpan = new OsaView.OSACustomRadioCtrl();
            this.grpMaskedSpan = new System.Windows.Forms.GroupBox();
            this.m_numMaskedSpan = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblMaskedSpanUnit = new System.Windows.Forms.Label();
            this.m_rdoFittingCurve = new OsaView.OSACustomRadioCtrl();
            this.m_rdoDetectionType = new OsaView.OSACustomRadioCtrl();
            this.m_rdoASEDisp = new OsaView.OSACustomRadioCtrl();
            this.m_rdoNFSelect = new OsaView.OSACustomRadioCtrl();
            this.m_rdoActRes = new OsaView.OSACustomRadioCtrl();
            this.lblNFCal = new System.Windows.Forms.Label();
            this.lblPinLoss = new System.Windows.Forms.Label();
            this.lblPoutLoss = new System.Windows.Forms.Label();
            this.m_numNFCal = new OsaClassLibrary.OSACustomNumUpDown();
            this.m_numPinLoss = new OsaClassLibrary.OSACustomNumUpDown();
            this.m_numPoutLoss = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblPinUnit = new System.Windows.Forms.Label();
            this.lblPout = new System.Windows.Forms.Label();
            this.lblBPFLvl = new System.Windows.Forms.Label();
            this.m_numBPFLvl = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblBPFLvlUnit = new System.Windows.Forms.Label();
            this.lblBPFBW = new System.Windows.Forms.Label();
            this.lblBPFBWUnit = new System.Windows.Forms.Label();
            this.m_numBPFBW = new OsaClassLibrary.OSACustomNumUpDown();
            this.grpASE.SuspendLayout();
            this.grpArea.SuspendLayout();
            this.grpMaskedSpan.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.Color.Silver;
            this.m_btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnCancel.Location = new System.Drawing.Point(488, 416);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(88, 28);
            this.m_btnCancel.TabIndex = 9;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click_1);
            // 
            // m_BtnSet
            // 
            this.m_BtnSet.BackColor = System.Drawing.Color.Silver;
            this.m_BtnSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnSet.Location = new System.Drawing.Point(384, 416);
            this.m_BtnSet.Name = "m_BtnSet";
            this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
            this.m_BtnSet.TabIndex = 8;
            this.m_BtnSet.Text = "Set";
            this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click_1);
            // 
            // grpASE
            // 
            this.grpASE.Controls.Add(this.m_numPoint);
            this.grpASE.Controls.Add(this.lblPointUnit);
            this.grpASE.Controls.Add(this.m_rdoPointMode);
            this.grpASE.Controls.Add(this.grpArea);
            this.grpASE.Controls.Add(this.m_rdoDetectionType);
            this.grpASE.Controls.Add(this.m_rdoASEDisp);
            this.grpASE.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpASE.ForeColor = System.Drawing.Color.White;
            this.grpASE.Location = new System.Drawing.Point(8, 32);
            this.grpASE.Name = "grpASE";
            this.grpASE.Size = new System.Drawing.Size(576, 249);
            this.grpASE.TabIndex = 0;
            this.grpASE.TabStop = false;
            this.grpASE.Text = "ASE Interpolation";
            // 
            // m_numPoint
            // 
            this.m_numPoint.BackColor = System.Drawing.Color.Black;
            this.m_numPoint.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numPoint.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numPoint.CurrentText = "0";
            this.m_numPoint.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numPoint.DecimalPlaces = 0;
            this.m_numPoint.DisplaySpinButton = true;
            this.m_numPoint.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numPoint.EventsCol = null;
            this.m_numPoint.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numPoint.Hexadecimal = false;
            this.m_numPoint.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numPoint.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numPoint.Location = new System.Drawing.Point(344, 210);
            this.m_numPoint.MaximumStringsLength = -1;
            this.m_numPoint.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numPoint.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numPoint.Name = "m_numPoint";
            this.m_numPoint.Parameter = null;
            this.m_numPoint.RangeRevision = true;
            this.m_numPoint.SaPlatform = null;
            this.m_numPoint.Size = new System.Drawing.Size(80, 23);
            this.m_numPoint.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numPoint.TabIndex = 4;
            this.m_numPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numPoint.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numPoint.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numPoint.ThousandsSeparator = false;
            // 
            // lblPointUnit
            // 
            this.lblPointUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPointUnit.ForeColor = System.Drawing.Color.White;
            this.lblPointUnit.Location = new System.Drawing.Point(432, 216);
            this.lblPointUnit.Name = "lblPointUnit";
            this.lblPointUnit.Size = new System.Drawing.Size(32, 16);
            this.lblPointUnit.TabIndex = 30;
            this.lblPointUnit.Text = "nm";
            // 
            // m_rdoPointMode
            // 
            this.m_rdoPointMode.BackColor = System.Drawing.Color.Black;
            this.m_rdoPointMode.ButtonWidth = 104;
            this.m_rdoPointMode.EventsCol = null;
            this.m_rdoPointMode.ForeColor = System.Drawing.Color.White;
            this.m_rdoPointMode.Location = new System.Drawing.Point(8, 192);
            this.m_rdoPointMode.Name = "m_rdoPointMode";
            this.m_rdoPointMode.SetValue =0L;
            this.m_rdoPointMode.Size = new System.Drawing.Size(496, 56);
            this.m_rdoPointMode.TabIndex = 3;
            // 
            // grpArea
            // 
            this.grpArea.Controls.Add(this.lblFitSpanUnit);
            this.grpArea.Controls.Add(this.m_numFittingSpan);
            this.grpArea.Controls.Add(this.m_rdoFittingSpan);
            this.grpArea.Controls.Add(this.grpMaskedSpan);
            this.grpArea.Controls.Add(this.m_rdoFittingCurve);
            this.grpArea.Location = new System.Drawing.Point(8, 64);
            this.grpArea.Name = "grpArea";
            this.grpArea.Size = new System.Drawing.Size(560, 121);
            this.grpArea.TabIndex = 2;
            this.grpArea.TabStop = false;
            this.grpArea.Text = "Area";
            // 
            // lblFitSpanUnit
            // 
            this.lblFitSpanUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFitSpanUnit.ForeColor = System.Drawing.Color.White;
            this.lblFitSpanUnit.Location = new System.Drawing.Point(328, 88);
            this.lblFitSpanUnit.Name = "lblFitSpanUnit";
            this.lblFitSpanUnit.Size = new System.Drawing.Size(32, 16);
            this.lblFitSpanUnit.TabIndex = 33;
            this.lblFitSpanUnit.Text = "nm";
            // 
            // m_numFittingSpan
            // 
            this.m_numFittingSpan.BackColor = System.Drawing.Color.Black;
            this.m_numFittingSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numFittingSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numFittingSpan.CurrentText = "0";
            this.m_numFittingSpan.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numFittingSpan.DecimalPlaces = 0;
            this.m_numFittingSpan.DisplaySpinButton = true;
            this.m_numFittingSpan.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numFittingSpan.EventsCol = null;
            this.m_numFittingSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numFittingSpan.Hexadecimal = false;
            this.m_numFittingSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numFittingSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numFittingSpan.Location = new System.Drawing.Point(240, 82);
            this.m_numFittingSpan.MaximumStringsLength = -1;
            this.m_numFittingSpan.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numFittingSpan.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numFittingSpan.Name = "m_numFittingSpan";
            this.m_numFittingSpan.Parameter = null;
            this.m_numFittingSpan.RangeRevision = true;
            this.m_numFittingSpan.SaPlatform = null;
            this.m_numFittingSpan.Size = new System.Drawing.Size(80, 23);
            this.m_numFittingSpan.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numFittingSpan.TabIndex = 2;
            this.m_numFittingSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numFittingSpan.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numFittingSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numFittingSpan.ThousandsSeparator = false;
            // 
            // m_rdoFittingSpan
            // 
            this.m_rdoFittingSpan.BackColor = System.Drawing.Color.Black;
            this.m_rdoFittingSpan.ButtonWidth = 104;
            this.m_rdoFittingSpan.EventsCol = null;
            this.m_rdoFittingSpan.ForeColor = System.Drawing.Color.White;
            this.m_rdoFittingSpan.Location = new System.Drawing.Point(8, 64);
            this.m_rdoFittingSpan.Name = "m_rdoFittingSpan";
            this.m_rdoFittingSpan.SetValue = 0L;
            this.m_rdoFittingSpan.Size = new System.Drawing.Size(368, 56);
            this.m_rdoFittingSpan.TabIndex = 1;
            // 
            // grpMaskedSpan
            // 
            this.grpMaskedSpan.Controls.Add(this.m_numMaskedSpan);
            this.grpMaskedSpan.Controls.Add(this.lblMaskedSpanUnit);
            this.grpMaskedSpan.Location = new System.Drawing.Point(376, 64);
            this.grpMaskedSpan.Name = "grpMaskedSpan";
            this.grpMaskedSpan.Size = new System.Drawing.Size(168, 48);
            this.grpMaskedSpan.TabIndex = 3;
            this.grpMaskedSpan.TabStop = false;
            this.grpMaskedSpan.Text = "Masked Span";
            // 
            // m_numMaskedSpan
            // 
            this.m_numMaskedSpan.BackColor = System.Drawing.Color.Black;
            this.m_numMaskedSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numMaskedSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numMaskedSpan.CurrentText = "0";
            this.m_numMaskedSpan.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numMaskedSpan.DecimalPlaces = 0;
            this.m_numMaskedSpan.DisplaySpinButton = true;
            this.m_numMaskedSpan.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numMaskedSpan.EventsCol = null;
            this.m_numMaskedSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numMaskedSpan.Hexadecimal = false;
            this.m_numMaskedSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numMaskedSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numMaskedSpan.Location = new System.Drawing.Point(40, 18);
            this.m_numMaskedSpan.MaximumStringsLength = -1;
            this.m_numMaskedSpan.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numMaskedSpan.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numMaskedSpan.Name = "m_numMaskedSpan";
            this.m_numMaskedSpan.Parameter = null;
            this.m_numMaskedSpan.RangeRevision = true;
            this.m_numMaskedSpan.SaPlatform = null;
            this.m_numMaskedSpan.Size = new System.Drawing.Size(80, 23);
            this.m_numMaskedSpan.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numMaskedSpan.TabIndex = 0;
            this.m_numMaskedSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numMaskedSpan.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numMaskedSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numMaskedSpan.ThousandsSeparator = false;
            // 
            // lblMaskedSpanUnit
            // 
            this.lblMaskedSpanUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaskedSpanUnit.ForeColor = System.Drawing.Color.White;
            this.lblMaskedSpanUnit.Location = new System.Drawing.Point(128, 24);
            this.lblMaskedSpanUnit.Name = "lblMaskedSpanUnit";
            this.lblMaskedSpanUnit.Size = new System.Drawing.Size(32, 16);
            this.lblMaskedSpanUnit.TabIndex = 33;
            this.lblMaskedSpanUnit.Text = "nm";
            // 
            // m_rdoFittingCurve
            // 
            this.m_rdoFittingCurve.BackColor = System.Drawing.Color.Black;
            this.m_rdoFittingCurve.ButtonWidth = 104;
            this.m_rdoFittingCurve.EventsCol = null;
            this.m_rdoFittingCurve.ForeColor = System.Drawing.Color.White;
            this.m_rdoFittingCurve.Location = new System.Drawing.Point(8, 16);
            this.m_rdoFittingCurve.Name = "m_rdoFittingCurve";
            this.m_rdoFittingCurve.SetValue = 0L;
            this.m_rdoFittingCurve.Size = new System.Drawing.Size(544, 56);
            this.m_rdoFittingCurve.TabIndex = 0;
            // 
            // m_rdoDetectionType
            // 
            this.m_rdoDetectionType.BackColor = System.Drawing.Color.Black;
            this.m_rdoDetectionType.ButtonWidth = 104;
            this.m_rdoDetectionType.EventsCol = null;
            this.m_rdoDetectionType.ForeColor = System.Drawing.Color.White;
            this.m_rdoDetectionType.Location = new System.Drawing.Point(8, 16);
            this.m_rdoDetectionType.Name = "m_rdoDetectionType";
            this.m_rdoDetectionType.SetValue = 0L;
            this.m_rdoDetectionType.Size = new System.Drawing.Size(232, 56);
            this.m_rdoDetectionType.TabIndex = 0;
            // 
            // m_rdoASEDisp
            // 
            this.m_rdoASEDisp.BackColor = System.Drawing.Color.Black;
            this.m_rdoASEDisp.ButtonWidth = 104;
            this.m_rdoASEDisp.EventsCol = null;
            this.m_rdoASEDisp.ForeColor = System.Drawing.Color.White;
            this.m_rdoASEDisp.Location = new System.Drawing.Point(240, 16);
            this.m_rdoASEDisp.Name = "m_rdoASEDisp";
            this.m_rdoASEDisp.SetValue = 0L;
            this.m_rdoASEDisp.Size = new System.Drawing.Size(232, 56);
            this.m_rdoASEDisp.TabIndex = 1;
            // 
            // m_rdoNFSelect
            // 
            this.m_rdoNFSelect.BackColor = System.Drawing.Color.Black;
            this.m_rdoNFSelect.ButtonWidth = 104;
            this.m_rdoNFSelect.EventsCol = null;
            this.m_rdoNFSelect.ForeColor = System.Drawing.Color.White;
            this.m_rdoNFSelect.Location = new System.Drawing.Point(16, 288);
            this.m_rdoNFSelect.Name = "m_rdoNFSelect";
            this.m_rdoNFSelect.SetValue = 0L;
            this.m_rdoNFSelect.Size = new System.Drawing.Size(232, 56);
            this.m_rdoNFSelect.TabIndex = 1;
            // 
            // m_rdoActRes
            // 
            this.m_rdoActRes.BackColor = System.Drawing.Color.Black;
            this.m_rdoActRes.ButtonWidth = 104;
            this.m_rdoActRes.EventsCol = null;
            this.m_rdoActRes.ForeColor = System.Drawing.Color.White;
            this.m_rdoActRes.Location = new System.Drawing.Point(248, 288);
            this.m_rdoActRes.Name = "m_rdoActRes";
            this.m_rdoActRes.SetValue = 0L;
            this.m_rdoActRes.Size = new System.Drawing.Size(232, 56);
            this.m_rdoActRes.TabIndex = 2;
            // 
            // lblNFCal
            // 
            this.lblNFCal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNFCal.ForeColor = System.Drawing.Color.White;
            this.lblNFCal.Location = new System.Drawing.Point(24, 422);
            this.lblNFCal.Name = "lblNFCal";
            this.lblNFCal.Size = new System.Drawing.Size(80, 16);
            this.lblNFCal.TabIndex = 37;
            this.lblNFCal.Text = "NF Cal";
            // 
            // lblPinLoss
            // 
            this.lblPinLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPinLoss.ForeColor = System.Drawing.Color.White;
            this.lblPinLoss.Location = new System.Drawing.Point(24, 352);
            this.lblPinLoss.Name = "lblPinLoss";
            this.lblPinLoss.Size = new System.Drawing.Size(112, 16);
            this.lblPinLoss.TabIndex = 37;
            this.lblPinLoss.Text = "Pin Loss (Offset)";
            // 
            // lblPoutLoss
            // 
            this.lblPoutLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPoutLoss.ForeColor = System.Drawing.Color.White;
            this.lblPoutLoss.Location = new System.Drawing.Point(272, 352);
            this.lblPoutLoss.Name = "lblPoutLoss";
            this.lblPoutLoss.Size = new System.Drawing.Size(128, 16);
            this.lblPoutLoss.TabIndex = 37;
            this.lblPoutLoss.Text = "Pout Loss (Offset)";
            // 
            // m_numNFCal
            // 
            this.m_numNFCal.BackColor = System.Drawing.Color.Black;
            this.m_numNFCal.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numNFCal.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numNFCal.CurrentText = "0";
            this.m_numNFCal.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNFCal.DecimalPlaces = 0;
            this.m_numNFCal.DisplaySpinButton = true;
            this.m_numNFCal.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNFCal.EventsCol = null;
            this.m_numNFCal.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numNFCal.Hexadecimal = false;
            this.m_numNFCal.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numNFCal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNFCal.Location = new System.Drawing.Point(136, 416);
            this.m_numNFCal.MaximumStringsLength = -1;
            this.m_numNFCal.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numNFCal.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNFCal.Name = "m_numNFCal";
            this.m_numNFCal.Parameter = null;
            this.m_numNFCal.RangeRevision = true;
            this.m_numNFCal.SaPlatform = null;
            this.m_numNFCal.Size = new System.Drawing.Size(80, 23);
            this.m_numNFCal.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numNFCal.TabIndex = 7;
            this.m_numNFCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numNFCal.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numNFCal.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numNFCal.ThousandsSeparator = false;
            // 
            // m_numPinLoss
            // 
            this.m_numPinLoss.BackColor = System.Drawing.Color.Black;
            this.m_numPinLoss.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numPinLoss.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numPinLoss.CurrentText = "0";
            this.m_numPinLoss.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numPinLoss.DecimalPlaces = 0;
            this.m_numPinLoss.DisplaySpinButton = true;
            this.m_numPinLoss.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numPinLoss.EventsCol = null;
            this.m_numPinLoss.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numPinLoss.Hexadecimal = false;
            this.m_numPinLoss.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numPinLoss.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numPinLoss.Location = new System.Drawing.Point(136, 346);
            this.m_numPinLoss.MaximumStringsLength = -1;
            this.m_numPinLoss.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numPinLoss.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numPinLoss.Name = "m_numPinLoss";
            this.m_numPinLoss.Parameter = null;
            this.m_numPinLoss.RangeRevision = true;
            this.m_numPinLoss.SaPlatform = null;
            this.m_numPinLoss.Size = new System.Drawing.Size(80, 23);
            this.m_numPinLoss.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numPinLoss.TabIndex = 3;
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
            this.m_numPoutLoss.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numPoutLoss.DecimalPlaces = 0;
            this.m_numPoutLoss.DisplaySpinButton = true;
            this.m_numPoutLoss.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numPoutLoss.EventsCol = null;
            this.m_numPoutLoss.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numPoutLoss.Hexadecimal = false;
            this.m_numPoutLoss.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numPoutLoss.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numPoutLoss.Location = new System.Drawing.Point(400, 346);
            this.m_numPoutLoss.MaximumStringsLength = -1;
            this.m_numPoutLoss.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numPoutLoss.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numPoutLoss.Name = "m_numPoutLoss";
            this.m_numPoutLoss.Parameter = null;
            this.m_numPoutLoss.RangeRevision = true;
            this.m_numPoutLoss.SaPlatform = null;
            this.m_numPoutLoss.Size = new System.Drawing.Size(80, 23);
            this.m_numPoutLoss.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numPoutLoss.TabIndex = 4;
            this.m_numPoutLoss.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numPoutLoss.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numPoutLoss.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numPoutLoss.ThousandsSeparator = false;
            // 
            // lblPinUnit
            // 
            this.lblPinUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPinUnit.ForeColor = System.Drawing.Color.White;
            this.lblPinUnit.Location = new System.Drawing.Point(232, 352);
            this.lblPinUnit.Name = "lblPinUnit";
            this.lblPinUnit.Size = new System.Drawing.Size(24, 16);
            this.lblPinUnit.TabIndex = 37;
            this.lblPinUnit.Text = "dB";
            // 
            // lblPout
            // 
            this.lblPout.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPout.ForeColor = System.Drawing.Color.White;
            this.lblPout.Location = new System.Drawing.Point(496, 352);
            this.lblPout.Name = "lblPout";
            this.lblPout.Size = new System.Drawing.Size(24, 16);
            this.lblPout.TabIndex = 37;
            this.lblPout.Text = "dB";
            // 
            // lblBPFLvl
            // 
            this.lblBPFLvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBPFLvl.ForeColor = System.Drawing.Color.White;
            this.lblBPFLvl.Location = new System.Drawing.Point(24, 387);
            this.lblBPFLvl.Name = "lblBPFLvl";
            this.lblBPFLvl.Size = new System.Drawing.Size(112, 16);
            this.lblBPFLvl.TabIndex = 37;
            this.lblBPFLvl.Text = "O.BPF Lvl Cal";
            // 
            // m_numBPFLvl
            // 
            this.m_numBPFLvl.BackColor = System.Drawing.Color.Black;
            this.m_numBPFLvl.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numBPFLvl.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numBPFLvl.CurrentText = "0";
            this.m_numBPFLvl.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBPFLvl.DecimalPlaces = 0;
            this.m_numBPFLvl.DisplaySpinButton = true;
            this.m_numBPFLvl.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBPFLvl.EventsCol = null;
            this.m_numBPFLvl.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numBPFLvl.Hexadecimal = false;
            this.m_numBPFLvl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numBPFLvl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBPFLvl.Location = new System.Drawing.Point(136, 381);
            this.m_numBPFLvl.MaximumStringsLength = -1;
            this.m_numBPFLvl.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numBPFLvl.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBPFLvl.Name = "m_numBPFLvl";
            this.m_numBPFLvl.Parameter = null;
            this.m_numBPFLvl.RangeRevision = true;
            this.m_numBPFLvl.SaPlatform = null;
            this.m_numBPFLvl.Size = new System.Drawing.Size(80, 23);
            this.m_numBPFLvl.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numBPFLvl.TabIndex = 5;
            this.m_numBPFLvl.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numBPFLvl.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numBPFLvl.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numBPFLvl.ThousandsSeparator = false;
            // 
            // lblBPFLvlUnit
            // 
            this.lblBPFLvlUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBPFLvlUnit.ForeColor = System.Drawing.Color.White;
            this.lblBPFLvlUnit.Location = new System.Drawing.Point(232, 387);
            this.lblBPFLvlUnit.Name = "lblBPFLvlUnit";
            this.lblBPFLvlUnit.Size = new System.Drawing.Size(24, 16);
            this.lblBPFLvlUnit.TabIndex = 37;
            this.lblBPFLvlUnit.Text = "dB";
            // 
            // lblBPFBW
            // 
            this.lblBPFBW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBPFBW.ForeColor = System.Drawing.Color.White;
            this.lblBPFBW.Location = new System.Drawing.Point(272, 387);
            this.lblBPFBW.Name = "lblBPFBW";
            this.lblBPFBW.Size = new System.Drawing.Size(112, 16);
            this.lblBPFBW.TabIndex = 37;
            this.lblBPFBW.Text = "O.BPF BW";
            // 
            // lblBPFBWUnit
            // 
            this.lblBPFBWUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBPFBWUnit.ForeColor = System.Drawing.Color.White;
            this.lblBPFBWUnit.Location = new System.Drawing.Point(496, 387);
            this.lblBPFBWUnit.Name = "lblBPFBWUnit";
            this.lblBPFBWUnit.Size = new System.Drawing.Size(32, 16);
            this.lblBPFBWUnit.TabIndex = 37;
            this.lblBPFBWUnit.Text = "nm";
            // 
            // m_numBPFBW
            // 
            this.m_numBPFBW.BackColor = System.Drawing.Color.Black;
            this.m_numBPFBW.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numBPFBW.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numBPFBW.CurrentText = "0";
            this.m_numBPFBW.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBPFBW.DecimalPlaces = 0;
            this.m_numBPFBW.DisplaySpinButton = true;
            this.m_numBPFBW.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBPFBW.EventsCol = null;
            this.m_numBPFBW.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numBPFBW.Hexadecimal = false;
            this.m_numBPFBW.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numBPFBW.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numBPFBW.Location = new System.Drawing.Point(400, 381);
            this.m_numBPFBW.MaximumStringsLength = -1;
            this.m_numBPFBW.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numBPFBW.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numBPFBW.Name = "m_numBPFBW";
            this.m_numBPFBW.Parameter = null;
            this.m_numBPFBW.RangeRevision = true;
            this.m_numBPFBW.SaPlatform = null;
            this.m_numBPFBW.Size = new System.Drawing.Size(80, 23);
            this.m_numBPFBW.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numBPFBW.TabIndex = 6;
            this.m_numBPFBW.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numBPFBW.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numBPFBW.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numBPFBW.ThousandsSeparator = false;
            // 
            // OptAmpMultiDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(592, 456);
            this.Controls.Add(this.m_rdoNFSelect);
            this.Controls.Add(this.grpASE);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_BtnSet);
            this.Controls.Add(this.m_rdoActRes);
            this.Controls.Add(this.lblNFCal);
            this.Controls.Add(this.lblPinLoss);
            this.Controls.Add(this.lblPoutLoss);
            this.Controls.Add(this.m_numNFCal);
            this.Controls.Add(this.m_numPinLoss);
            this.Controls.Add(this.m_numPoutLoss);
            this.Controls.Add(this.lblPinUnit);
            this.Controls.Add(this.lblPout);
            this.Controls.Add(this.lblBPFLvl);
            this.Controls.Add(this.m_numBPFLvl);
            this.Controls.Add(this.lblBPFLvlUnit);
            this.Controls.Add(this.lblBPFBW);
            this.Controls.Add(this.lblBPFBWUnit);
            this.Controls.Add(this.m_numBPFBW);
            this.Name = "OptAmpMultiDialog";
            this.Controls.SetChildIndex(this.m_numBPFBW, 0);
            this.Controls.SetChildIndex(this.lblBPFBWUnit, 0);
            this.Controls.SetChildIndex(this.lblBPFBW, 0);
            this.Controls.SetChildIndex(this.lblBPFLvlUnit, 0);
            this.Controls.SetChildIndex(this.m_numBPFLvl, 0);
            this.Controls.SetChildIndex(this.lblBPFLvl, 0);
            this.Controls.SetChildIndex(this.lblPout, 0);
            this.Controls.SetChildIndex(this.lblPinUnit, 0);
            this.Controls.SetChildIndex(this.m_numPoutLoss, 0);
            this.Controls.SetChildIndex(this.m_numPinLoss, 0);
            this.Controls.SetChildIndex(this.m_numNFCal, 0);
            this.Controls.SetChildIndex(this.lblPoutLoss, 0);
            this.Controls.SetChildIndex(this.lblPinLoss, 0);
            this.Controls.SetChildIndex(this.lblNFCal, 0);
            this.Controls.SetChildIndex(this.m_rdoActRes, 0);
            this.Controls.SetChildIndex(this.m_BtnSet, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.grpASE, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_rdoNFSelect, 0);
            this.grpASE.ResumeLayout(false);
            this.grpArea.ResumeLayout(false);
            this.grpMaskedSpan.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private OsaView.FocusOut m_btnCancel;
        private OsaView.FocusOut m_BtnSet;
        private System.Windows.Forms.GroupBox grpASE;
        private System.Windows.Forms.Label lblPointUnit;
        private System.Windows.Forms.GroupBox grpArea;
        private System.Windows.Forms.GroupBox grpMaskedSpan;
        private OsaView.OSACustomRadioCtrl m_rdoFittingCurve;
        private OsaClassLibrary.OSACustomNumUpDown m_numMaskedSpan;
        private OsaView.OSACustomRadioCtrl m_rdoDetectionType;
        private OsaView.OSACustomRadioCtrl m_rdoPointMode;
        private OsaClassLibrary.OSACustomNumUpDown m_numPoint;
        private OsaView.OSACustomRadioCtrl m_rdoFittingSpan;
        private OsaClassLibrary.OSACustomNumUpDown m_numFittingSpan;
        private OsaClassLibrary.OSACustomNumUpDown[] m_numtbl;
        private OsaView.OSACustomRadioCtrl m_rdoASEDisp;
        private OSACustomRadioCtrl m_rdoNFSelect;
        private OSACustomRadioCtrl m_rdoActRes;
        private System.Windows.Forms.Label lblNFCal;
        private System.Windows.Forms.Label lblPinLoss;
        private System.Windows.Forms.Label lblPoutLoss;
        private OsaClassLibrary.OSACustomNumUpDown m_numNFCal;
        private OsaClassLibrary.OSACustomNumUpDown m_numPinLoss;
        private OsaClassLibrary.OSACustomNumUpDown m_numPoutLoss;
        private System.Windows.Forms.Label lblPinUnit;
        private System.Windows.Forms.Label lblPout;
        private System.Windows.Forms.Label lblFitSpanUnit;
        private System.Windows.Forms.Label lblMaskedSpanUnit;
        private System.Windows.Forms.Label lblBPFLvl;
        private OsaClassLibrary.OSACustomNumUpDown m_numBPFLvl;
        private System.Windows.Forms.Label lblBPFLvlUnit;
        private System.Windows.Forms.Label lblBPFBW;
        private System.Windows.Forms.Label lblBPFBWUnit;
        private OsaClassLibrary.OSACustomNumUpDown m_numBPFBW;
    }
}
