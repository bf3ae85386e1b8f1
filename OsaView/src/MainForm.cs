/*
 * Builds a fixed-size black form of display controls, then routes messages and parameter changes
 * to them. Parameter notifications registered in SetDelegate call UpdateDisplayControls, which
 * stacks the visible controls from a running top offset and reports a layout value to the
 * document. DoControlMsg forwards control IDs to the graph, condition and message controllers.
 * UpdateResultDatas stores results in per-type singletons, hands them to the result display and
 * graph, then UpdataDisplayMessage posts the masked-span state. InitializeComponent must run
 * before Initialize, because Initialize wires the labels it creates; BootInitializeComplete later
 * starts a one-shot timer that hides a 1x1 NumericUpDown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
	/// <summary>
	/// Child controls are laid out once in InitializeComponent, then moved and shown or hidden at
	/// run time by UpdateDisplayControls whenever a watched parameter changes.
	/// </summary>
	public class MainForm : SaMainBaseDialog
	{
		#region constants
		const int GRAPH_LINE_SIZE = 1;
		/// <summary>
		/// Serves as the top margin, as the height of m_formMarkerDisp and as the step added to the
		/// running top in UpdateDisplayControls.
		/// </summary>
		const int FORMCTLR_TOP_POS = 32; 
		const int FORMCTRL_RAMBDA_HEIGHT = 32; 
		const int FORMCTRL_APP_HEIGHT = 112; 
		const int FORMCTRL_COND_HEIGHT = 48; 
		const int FORMCTRL_TRACE_HEIGHT= 16; 
		/// <summary>
		/// Used as the vertical reference for graph height and detail-mode placement, and also as a
		/// left coordinate (512) for m_lblLvlOffset and m_powerMonCtrl.
		/// </summary>
		const int FORMCTRL_HEIGHT = 512; 
	
		[Flags]
		enum MainFormEnum
		{
			FreqDispReso = 1000000,//GHz
		}
		#endregion

		#region private members
		/// <summary>
		/// Shared singleton fetched in Initialize; it supplies parameter values and the
		/// notification hooks used by SetDelegate, so it must be set before either runs.
		/// </summary>
		private ViewParamLib m_ParamLib;
		/// <summary>
		/// Shared trace singleton; cleared, refilled and converted between air and vacuum
		/// wavelengths by the handlers below.
		/// </summary>
		private ViewTraceCollection m_Trace;
		/// <summary>
		/// Receives the status labels in Initialize and repositions them in UpdateDisplayControls.
		/// </summary>
		private DispMessageCtrl m_DispMsgCtrl;
		private ApliRsltDispCtr m_appliRsltDisp;
		private  GraphDispCtrl m_graphCtrlDisp;
		private FormMarkerDispCtrl m_formMarkerDisp;
		private	ConditionDispCtrl  m_ConditionDisp;
		private	PowerMonitorDispCtrl  m_powerMonCtrl;
		private AllTraceDispCtrl m_TraceDisp;
		private System.Windows.Forms.Label m_EntryTitleLabel;
		private System.Windows.Forms.Label m_EntryNumLabel;
		private System.Windows.Forms.Label m_lblUncal;
		private MeasuringLabel m_lblMeasuring;
		private DisplayLabel m_lblAttOn;
		private System.Windows.Forms.Label m_lblWlOffset;
		private System.Windows.Forms.Label m_lblLvlOffset;
		private DisplayLabel m_lblCondition;
		private ExecMsgLabel m_lblExec;
		private System.Windows.Forms.Label m_lblNormalize;
		private DisplayLabel m_lblMMM;
		/// <summary>
		/// Created in ShowDummyObject as a 1x1 control at the form origin and hidden later by
		/// HideDummyObject.
		/// </summary>
		private NumericUpDown dummyNumUpDown;
		private DisplayLabel m_lblAutoOffset;
		/// <summary>
		/// Created with the form but only started by BootInitializeComplete; it is disposed both in
		/// HideDummyObject and in Dispose.
		/// </summary>
		private System.Windows.Forms.Timer dummyTimer = new System.Windows.Forms.Timer();
		private DisplayLabel m_lblMaskedSpan;
		private System.ComponentModel.IContainer components;
		#endregion members

		#region properties
		/// <summary>
		/// The setter only reassigns the field; the label already added to Controls stays on the
		/// form, while UpdateDisplayControls moves whichever label the field holds.
		/// </summary>
		public System.Windows.Forms.Label EntryTitleLabel
		{
			get	{ return m_EntryTitleLabel; }
			set { m_EntryTitleLabel = value; }
		}

		public System.Windows.Forms.Label EntryNumLabel
		{
			get{ return m_EntryNumLabel; }
			set{ m_EntryNumLabel = value; }
		}
		#endregion properties

		#region Constructor/Destructor
		/// <summary>
		/// Both constructors run the same two steps in this order, because Initialize reads labels
		/// that InitializeComponent creates.
		/// </summary>
		public MainForm()
		{
			// Windows Form Designer support
			InitializeComponent();
			Initialize();
		}

		/// <summary>
		/// The third argument to the base dialog is passed as null.
		/// </summary>
		public MainForm(EventCollection events, Platform platform) : base(events, platform, null)
		{
			// Windows Form Designer support
			InitializeComponent();
			Initialize();
		}

		/// <summary>
		/// Disposes the start-up timer and the components container only on an explicit dispose,
		/// then always lets the base class release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The start-up timer goes with the form, so that it does not tick on a closed form.
				dummyTimer.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing);
		}
		
		#endregion

		#region Initialize
		/// <summary>
		/// Creates every child control and sets starting positions, several of which
		/// UpdateDisplayControls overrides later. Some positions are computed from constants:
		/// m_appliRsltDisp x = 112/28 = 4, and m_ConditionDisp sits at (16/4, 32*2) = (4, 64).
		/// m_lblAttOn, m_lblAutoOffset and m_lblMMM all share (472, 456). Each SetChildIndex(…, 0)
		/// moves a control to the front, so the last call wins: m_lblCondition ends frontmost, then
		/// m_powerMonCtrl, and m_ConditionDisp lies behind the other reordered controls.
		/// MaximumSize fixes the form to its client layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_EntryTitleLabel = new System.Windows.Forms.Label();
			this.m_EntryNumLabel = new System.Windows.Forms.Label();
			this.m_appliRsltDisp = new ApliRsltDispCtr();
			this.m_lblUncal = new System.Windows.Forms.Label();
			this.m_lblAttOn = new DisplayLabel();
			this.m_lblMMM = new DisplayLabel();
			this.m_lblAutoOffset = new DisplayLabel();
			this.m_lblMaskedSpan = new DisplayLabel();
			this.m_lblWlOffset = new System.Windows.Forms.Label();
			this.m_lblLvlOffset = new System.Windows.Forms.Label();
			this.m_lblMeasuring = new MeasuringLabel();
			this.m_lblCondition = new DisplayLabel();
			this.m_graphCtrlDisp = new GraphDispCtrl();
			this.m_formMarkerDisp = new FormMarkerDispCtrl();
			this.m_lblExec = new ExecMsgLabel();

			this.m_ConditionDisp = new ConditionDispCtrl();
			this.m_TraceDisp = new AllTraceDispCtrl();
			this.m_powerMonCtrl = new PowerMonitorDispCtrl();
			this.m_lblNormalize = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";

			// 
			// m_EntryTitleLabel
			// 
			this.m_EntryTitleLabel.AutoSize = true;
			this.m_EntryTitleLabel.ForeColor = Color.FromArgb(128, 255, 255);
			this.m_EntryTitleLabel.Location = new System.Drawing.Point(496, 264);
			this.m_EntryTitleLabel.Name = "m_EntryTitleLabel";
			this.m_EntryTitleLabel.Size = new System.Drawing.Size(27, 18);
			this.m_EntryTitleLabel.TabIndex = 22;
			this.m_EntryTitleLabel.Text = "112";
			this.m_EntryTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_EntryNumLabel
			// 
			this.m_EntryNumLabel.AutoSize = true;
			this.m_EntryNumLabel.ForeColor = Color.FromArgb(128, 255, 255); 
			this.m_EntryNumLabel.Location = new System.Drawing.Point(520, 264);
			this.m_EntryNumLabel.Name = "m_EntryNumLabel";
			this.m_EntryNumLabel.Size = new System.Drawing.Size(27, 18);
			this.m_EntryNumLabel.TabIndex = 21;
			this.m_EntryNumLabel.Text = "111";
			this.m_EntryNumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_appliRsltDisp
			// 
			this.m_appliRsltDisp.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_appliRsltDisp.Location = new System.Drawing.Point(FORMCTRL_APP_HEIGHT/28, 112);
			this.m_appliRsltDisp.Name = "m_appliRsltDisp";
			this.m_appliRsltDisp.Size = new System.Drawing.Size(680, 104);
			this.m_appliRsltDisp.TabIndex = 20;
			// 
			// m_lblUncal
			// 
			this.m_lblUncal.AutoSize = true;
			this.m_lblUncal.Font = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Byte.Parse("0", System.Globalization.NumberStyles.Any));
			this.m_lblUncal.ForeColor = System.Drawing.Color.White;
			this.m_lblUncal.Location = new System.Drawing.Point(426, 456);
			this.m_lblUncal.Name = "m_lblUncal";
			this.m_lblUncal.Size = new System.Drawing.Size(73, 18);
			this.m_lblUncal.TabIndex = 24;
			this.m_lblUncal.Text = "Res_Uncal";
			// 
			// m_lblAttOn
			// 
			this.m_lblAttOn.AutoSize = true;
			this.m_lblAttOn.ForeColor = System.Drawing.Color.White;
			this.m_lblAttOn.Location = new System.Drawing.Point(472, 456);
			this.m_lblAttOn.Name = "m_lblAttOn";
			this.m_lblAttOn.Size = new System.Drawing.Size(49, 18);
			this.m_lblAttOn.TabIndex = 26;
			this.m_lblAttOn.Text = "Opt. Att On";
			// 
			// m_lblAutoOffset
			// 
			this.m_lblAutoOffset.AutoSize = true;
			this.m_lblAutoOffset.ForeColor = System.Drawing.Color.White;
			this.m_lblAutoOffset.Location = new System.Drawing.Point(472, 456);
			this.m_lblAutoOffset.Name = "m_lblAutoOffset";
			this.m_lblAutoOffset.Size = new System.Drawing.Size(49, 18);
			this.m_lblAutoOffset.TabIndex = 26;
			this.m_lblAutoOffset.Text = "Auto Offset Off";
			// 
			// m_lblMaskedSpan
			// 
			this.m_lblCondition.Font = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Byte.Parse("0", System.Globalization.NumberStyles.Any));
			this.m_lblMaskedSpan.ForeColor = System.Drawing.Color.White;
			this.m_lblMaskedSpan.Location = new System.Drawing.Point(8, 216);
			this.m_lblMaskedSpan.Name = "m_lblMaskedSpan";
			this.m_lblMaskedSpan.Size = new System.Drawing.Size(144, 16);
			this.m_lblMaskedSpan.TabIndex = 30;
			this.m_lblMaskedSpan.Text = "Invalid masked span";

			// 
			// m_lblMMM
			// 
			this.m_lblMMM.AutoSize = true;
			this.m_lblMMM.ForeColor = System.Drawing.Color.White;
			this.m_lblMMM.Location = new System.Drawing.Point(472, 456);
			this.m_lblMMM.Name = "m_lblMMM";
			this.m_lblMMM.Size = new System.Drawing.Size(49, 18);
			this.m_lblMMM.TabIndex = 26;
			this.m_lblMMM.Text = "MM Mode On";

			// 
			// m_lblWlOffset
			// 
			this.m_lblWlOffset.AutoSize = true;
			this.m_lblWlOffset.ForeColor = System.Drawing.Color.White;
			this.m_lblWlOffset.Location = new System.Drawing.Point(592, 464);
			this.m_lblWlOffset.Name = "m_lblWlOffset";
			this.m_lblWlOffset.Size = new System.Drawing.Size(64, 18);
			this.m_lblWlOffset.TabIndex = 27;
			this.m_lblWlOffset.Text = "Wl Offset";
			// 
			// m_lblLvlOffset
			// 
			this.m_lblLvlOffset.AutoSize = true;
			this.m_lblLvlOffset.ForeColor = System.Drawing.Color.White;
			this.m_lblLvlOffset.Location = new System.Drawing.Point(FORMCTRL_HEIGHT, 456);
			this.m_lblLvlOffset.Name = "m_lblLvlOffset";
			this.m_lblLvlOffset.Size = new System.Drawing.Size(66, 18);
			this.m_lblLvlOffset.TabIndex = 28;
			this.m_lblLvlOffset.Text = "Level Offset";
			// 
			// m_lblMeasuring
			// 
			this.m_lblMeasuring.AutoSize = true;
			this.m_lblMeasuring.ForeColor = System.Drawing.Color.White;
			this.m_lblMeasuring.Location = new System.Drawing.Point(400, 456);
			this.m_lblMeasuring.Name = "m_lblMeasuring";
			this.m_lblMeasuring.Size = new System.Drawing.Size(52, 18);
			this.m_lblMeasuring.TabIndex = 29;
			this.m_lblMeasuring.Text = "Interval";
			// 
			// m_lblCondition
			// 
			this.m_lblCondition.Font = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Byte.Parse("0", System.Globalization.NumberStyles.Any));
			this.m_lblCondition.ForeColor = System.Drawing.Color.White;
			this.m_lblCondition.Location = new System.Drawing.Point(322, 216);
			this.m_lblCondition.Name = "m_lblCondition";
			this.m_lblCondition.Size = new System.Drawing.Size(360, FORMCTRL_TRACE_HEIGHT);
			this.m_lblCondition.TabIndex = 30;
			this.m_lblCondition.Text = "Measurement condition was changed from active trace.";
			this.m_lblCondition.Visible = false;

			// 
			// m_graphCtrlDisp
			// 
			this.m_graphCtrlDisp.Location = new System.Drawing.Point(11, 240);
			this.m_graphCtrlDisp.Name = "m_graphCtrlDisp";
			this.m_graphCtrlDisp.Size = new System.Drawing.Size(677, 264);
			this.m_graphCtrlDisp.TabIndex = 31;
			// 
			// m_formMarkerDisp
			// 
			this.m_formMarkerDisp.BackColor = System.Drawing.Color.Black;
			this.m_formMarkerDisp.Font = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Byte.Parse("0", System.Globalization.NumberStyles.Any)); ;
			this.m_formMarkerDisp.ForeColor = System.Drawing.Color.White;
			this.m_formMarkerDisp.Location = new System.Drawing.Point(8, FORMCTLR_TOP_POS);
			this.m_formMarkerDisp.Name = "m_formMarkerDisp";
			this.m_formMarkerDisp.Size = new System.Drawing.Size(680, FORMCTLR_TOP_POS);
			this.m_formMarkerDisp.TabIndex = 32;

			this.m_lblExec.Location = new System.Drawing.Point(250, 214);
			this.m_lblExec.Name = "m_lblExec";
			this.m_lblExec.Size = new System.Drawing.Size(300, 72);
			this.m_lblExec.TabIndex = 35;
			this.m_lblExec.TitleColor = System.Drawing.Color.Purple;


									
			// 
			// m_ConditionDisp
			// 
			this.m_ConditionDisp.BackColor = System.Drawing.Color.Black;
			this.m_ConditionDisp.ForeColor = System.Drawing.Color.White;
			this.m_ConditionDisp.Location = new System.Drawing.Point(FORMCTRL_TRACE_HEIGHT/4, FORMCTLR_TOP_POS*2);
			this.m_ConditionDisp.Name = "m_ConditionDisp";
			this.m_ConditionDisp.Size = new System.Drawing.Size(685, FORMCTRL_COND_HEIGHT);
			this.m_ConditionDisp.TabIndex = 36;

			// 
			// m_TraceDisp
			// 
			this.m_TraceDisp.BackColor = System.Drawing.Color.Black;
			this.m_TraceDisp.ForeColor = System.Drawing.Color.White;
			this.m_TraceDisp.Location = new System.Drawing.Point(FORMCTRL_TRACE_HEIGHT, 511);
			this.m_TraceDisp.Name = "m_TraceDisp";
			this.m_TraceDisp.Size = new System.Drawing.Size(664, FORMCTRL_TRACE_HEIGHT);
			this.m_TraceDisp.TabIndex = 37;

			// 
			// m_powerMonCtrl
			// 
			this.m_powerMonCtrl.BackColor = System.Drawing.Color.Black;
			this.m_powerMonCtrl.Font = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Byte.Parse("0", System.Globalization.NumberStyles.Any));
			this.m_powerMonCtrl.ForeColor = System.Drawing.Color.White;
			this.m_powerMonCtrl.Location = new System.Drawing.Point(FORMCTRL_HEIGHT, 296);
			this.m_powerMonCtrl.Name = "m_powerMonCtrl";
			this.m_powerMonCtrl.Size = new System.Drawing.Size(160, 32);
			this.m_powerMonCtrl.TabIndex = 38;

			this.m_lblNormalize.ForeColor = System.Drawing.Color.White;
			this.m_lblNormalize.Location = new System.Drawing.Point(604, 232);
			this.m_lblNormalize.Name = "m_lblNormalize";
			this.m_lblNormalize.Size = new System.Drawing.Size(72, 16);
			this.m_lblNormalize.TabIndex = 39;
			this.m_lblNormalize.Text = "Normalize";
			this.m_lblNormalize.TextAlign = ContentAlignment.TopCenter;

			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(696, 533);
			this.Controls.Add(this.m_powerMonCtrl);
			this.Controls.Add(this.m_lblNormalize);
			this.Controls.Add(this.m_lblAttOn);
			this.Controls.Add(this.m_lblMeasuring);
			this.Controls.Add(this.m_lblLvlOffset);
			this.Controls.Add(this.m_lblWlOffset);
			this.Controls.Add(this.m_lblUncal);
			this.Controls.Add(this.m_lblMMM);
			this.Controls.Add(this.m_lblAutoOffset);
			this.Controls.Add(this.m_lblMaskedSpan);

			this.Controls.Add(this.m_EntryTitleLabel);
			this.Controls.Add(this.m_EntryNumLabel);
			this.Controls.Add(this.m_TraceDisp);
			this.Controls.Add(this.m_appliRsltDisp);
			this.Controls.Add(this.m_lblExec);
			this.Controls.Add(this.m_formMarkerDisp);
			this.Controls.Add(this.m_graphCtrlDisp);
			this.Controls.Add(this.m_lblCondition);
			this.Controls.Add(this.m_ConditionDisp);
			this.Font = new Font("Arial", 9.75F,System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Byte.Parse("0", System.Globalization.NumberStyles.Any));
			this.MaximumSize = new System.Drawing.Size(697, 533);
			this.Name = "MainForm";
			this.Controls.SetChildIndex(this.m_ConditionDisp, 0);
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_graphCtrlDisp, 0);
			this.Controls.SetChildIndex(this.m_formMarkerDisp, 0);
			this.Controls.SetChildIndex(this.m_lblExec, 0);
			this.Controls.SetChildIndex(this.m_appliRsltDisp, 0);
			this.Controls.SetChildIndex(this.m_TraceDisp, 0);
			this.Controls.SetChildIndex(this.m_EntryNumLabel, 0);
			this.Controls.SetChildIndex(this.m_EntryTitleLabel, 0);
			this.Controls.SetChildIndex(this.m_lblUncal, 0);
			this.Controls.SetChildIndex(this.m_lblWlOffset, 0);
			this.Controls.SetChildIndex(this.m_lblLvlOffset, 0);
			this.Controls.SetChildIndex(this.m_lblMeasuring, 0);
			this.Controls.SetChildIndex(this.m_lblAttOn, 0);
			this.Controls.SetChildIndex(this.m_lblNormalize, 0);
			this.Controls.SetChildIndex(this.m_lblMMM, 0);
			this.Controls.SetChildIndex(this.m_lblAutoOffset, 0);
			this.Controls.SetChildIndex(this.m_lblMaskedSpan, 0);
			this.Controls.SetChildIndex(this.m_powerMonCtrl, 0);
			this.Controls.SetChildIndex(this.m_lblCondition, 0);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Steps run in a fixed order: fetch singletons, hand labels to the message controller,
		/// register notifications, initialize child controls, lay out, give the graph the platform,
		/// then add the placeholder control.
		/// </summary>
		private void Initialize()
		{
			m_ParamLib = ViewParamLib.GetInstance();//20091104 
			m_Trace = ViewTraceCollection.GetInstance();
			// The trace singleton is reinitialized on each form construction, before any handler
			// can touch it.
			m_Trace.Initialize();//20100604 smpl mod

			// Create member class
			m_DispMsgCtrl = new DispMessageCtrl();
							
			// Replaces the Purple title colour set in InitializeComponent with the base dialog's
			// colour.
			m_lblExec.TitleColor = this.TitleColor;			

			// Arguments are positional, so this order must match the parameter list of SetLabels.
			m_DispMsgCtrl.SetLabels( // 20100311
				m_lblExec,
				m_lblUncal,
				m_lblAttOn,
				m_lblWlOffset,  
				m_lblLvlOffset,  
				m_lblMeasuring,
				m_lblCondition,
				m_lblNormalize,
				m_lblMMM,
				m_lblAutoOffset,
				m_lblMaskedSpan);
									
			// Dlelegate setting
			SetDelegate();

			// Change Edit Area Form Disaplay
			m_formMarkerDisp.Initialize();
			m_ConditionDisp.Initialize();
			m_TraceDisp.Initialize();
			m_powerMonCtrl.Initialize();
			// The id and value arguments are ignored by UpdateDisplayControls; this second layout
			// pass runs after the child controls are initialized, SetDelegate having already run
			// one.
			this.UpdateDisplayControls( 0,  null);
						
			// The graph receives the platform only after layout has set its position and height.
			m_graphCtrlDisp.Initialize(this.SaPlatform);//added 9/22			
			this.ShowDummyObject();
		}

		/// <summary>
		/// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup so the control is
		/// configured before it is added; it stays visible until the start-up timer fires.
		/// </summary>
		private void ShowDummyObject()
		{
			dummyNumUpDown = new NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(dummyNumUpDown)).BeginInit();
			this.SuspendLayout();

			dummyNumUpDown.Name = "dummyNumUpDown";
			dummyNumUpDown.Size = new Size(1, 1);
			dummyNumUpDown.Location = new Point(0, 0);
			dummyNumUpDown.TabIndex = 40;

			this.Controls.Add(dummyNumUpDown);
			this.Controls.SetChildIndex(this.dummyNumUpDown, 0);

			((System.ComponentModel.ISupportInitialize)(dummyNumUpDown)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each call adds another Tick handler, so a second call would run HideDummyObject twice.
		/// </summary>
		public void BootInitializeComplete()//called only at start-up
		{
			dummyTimer.Tick += new EventHandler(OnTimer);
			// 5000 ms, so the placeholder control stays visible for five seconds after this call.
			dummyTimer.Interval = 5000;//after 5sec from start-up complete
			dummyTimer.Enabled = true;
			dummyTimer.Start();
		}

		private void OnTimer(object sender, EventArgs e)
		{
			// Invoke runs HideDummyObject on the thread that owns the form's handle and needs that
			// handle to exist.
			this.Invoke(new MethodInvoker(HideDummyObject));
		}

		/// <summary>
		/// Hides the placeholder rather than removing it, then stops and disposes the timer so the
		/// tick happens only once.
		/// </summary>
		private void HideDummyObject()
		{
			dummyNumUpDown.Visible = false;
			this.dummyTimer.Enabled = false;
			this.dummyTimer.Dispose();

		}
		#endregion Initialize

		/// <summary>
		/// Handlers are bound by array position: indices 0–4 go to UpdateDisplayControls, 5–7
		/// (air/vacuum, sampling points, start wavelength) to OnChangeAirVacuum, 8–11 (stop, span,
		/// center, normalize) to OnChangeSpan, and 12 to OnChangeMeasurePhase. Reordering the array
		/// changes which parameter triggers which handler.
		/// </summary>
		private void SetDelegate()
		{
			ParamDef[]  updateDisplayKinds = 
			{
				ParamDef.IDP_LIST_APP_TYPE,
				ParamDef.IDP_LIST_WDM_DISPLAY_MODE,  
				ParamDef.IDP_LIST_OAMP_MULTI_METHOD,
				ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE,
				ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE,
				ParamDef.IDP_LIST_COND_AIR_VAC, 
				ParamDef.IDP_LIST_COND_SAMPLING_POINTS,
				ParamDef.IDP_NUM_COND_START_WAVELENGTH,
				ParamDef.IDP_NUM_COND_STOP_WAVELENGTH,
				ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH,
				ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH,
				ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE,
				ParamDef.IDP_LIST_MEAS_PHASE
			};

			// One variable is reassigned per handler; each AddAfterNotification keeps the delegate
			// instance current at the time of that call.
			AfterFuncDelegate myDlgTraceManager;

			// Change display program
			myDlgTraceManager = new AfterFuncDelegate(this.UpdateDisplayControls);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)0]).AddAfterNotification(myDlgTraceManager); // Main<->DWMode<->NF edfa display
			m_ParamLib.GetParameter(updateDisplayKinds[(int)1]).AddAfterNotification(myDlgTraceManager); // wdm display(1ch or all), added 20100421
			m_ParamLib.GetParameter(updateDisplayKinds[(int)2]).AddAfterNotification(myDlgTraceManager);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)3]).AddAfterNotification(myDlgTraceManager);// edfa display(all, abs., delta), added 20100421
			m_ParamLib.GetParameter(updateDisplayKinds[(int)4]).AddAfterNotification(myDlgTraceManager);

			// Change WL array and 
			myDlgTraceManager = new AfterFuncDelegate(this.OnChangeAirVacuum);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)5]).AddAfterNotification(myDlgTraceManager);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)7]).AddAfterNotification(myDlgTraceManager);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)6]).AddAfterNotification(myDlgTraceManager);

			//Zero-/Normalize-/span Span is reacalculated
			myDlgTraceManager = new AfterFuncDelegate(this.OnChangeSpan);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)9]).AddAfterNotification(myDlgTraceManager);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)8]).AddAfterNotification(myDlgTraceManager);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)10]).AddAfterNotification(myDlgTraceManager);//2011.04.06 zero normalize bug
			m_ParamLib.GetParameter(updateDisplayKinds[(int)11]).AddAfterNotification(myDlgTraceManager);//2011.04.06 zero normalize bug

            // Lays out the form once during registration, before Initialize calls Initialize on
            // the child controls.
            this.UpdateDisplayControls(0, null);

			myDlgTraceManager = new AfterFuncDelegate(OnChangeMeasurePhase);
			m_ParamLib.GetParameter(updateDisplayKinds[(int)12]).AddAfterNotification(myDlgTraceManager);

		}

		#region Event Operation
		//--------------------------------------------------------
		//	Name		        : DoControlMsg
		//	Function		: Receive trace edit area control message
		//--------------------------------------------------------
		public bool DoControlMsg(ViewMsg msg)
		{			
			// IDs that match no case leave this at true.
			bool bRet = true;

			switch( msg.ID )
			{
				// The graph handles the message first, and the air/vacuum write-back runs only if
				// it succeeds; bRet is then overwritten, so the return value reflects only the
				// condition display.
				case ((long)OSAViewMsgID.OSA_CTRL_GRAPH_START_STOP_UPDATE):// menu change graph color
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID); // grpahm
					if (bRet == true) m_Trace.WaveLengthSetBackAirVac(); //gr af
					// Condition...
					bRet = m_ConditionDisp.DoControlMsg(msg.ID);
					break;
				case ((long)OSAViewMsgID.OSA_CTRL_SWPMKR_ERASE):
				// Both IDs fall through to the same body; as above, the graph's result is
				// overwritten by the condition display's.
				case ((long)OSAViewMsgID.OSA_CTRL_INTERVAL_ELAPSED): //2011.04.06 //added 20100318 for 1st-gratings
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID); // grpahm
					// Condition...

					bRet = m_ConditionDisp.DoControlMsg(msg.ID);
					break;
				
				case ((long)OSAViewMsgID.DATA_ERROR_CONTINUOUS):
					bRet = m_DispMsgCtrl.DoControlMsg(msg.ID);
					break;
				case ((long)OSAViewMsgID.OSA_CTRL_RECALL_END): //Add Graph Refresh 0201
					bRet = m_DispMsgCtrl.DoControlMsg(msg.ID);
					break;

				case((long)OSAViewMsgID.OSA_CTRL_DATA_CLEAR): //added 20100421
					// msg.Obj must be a bool[]; any other type throws InvalidCastException here.
					m_Trace.ClearTraceData( (bool[])msg.Obj);
					
					EnvelopeResultData.GetInstance().ClearDatas();//20100722
					OptAmpResultData.GetInstance().ClearDatas();//20100722
					WDMResultData.GetInstance().ClearDatas();
					LDResultData.GetInstance().ClearDatas();
					OptAmpMultiResultData.GetInstance().ClearDatas();
					m_appliRsltDisp.ClearDatas();

					// The DATA_CLEAR message carries a bool[], which matches none of the result
					// types in UpdataDisplayMessage, so NONE_MESSAGE is posted.
					UpdataDisplayMessage(msg);
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID);
					break;

				// Same store clearing as DATA_CLEAR, but trace data is kept and no display message
				// is posted.
				case((long)OSAViewMsgID.OSA_CTRL_ANALYSIS_CLEAR)://20100311
					EnvelopeResultData.GetInstance().ClearDatas();//20100722
					OptAmpResultData.GetInstance().ClearDatas();//20100722
					WDMResultData.GetInstance().ClearDatas();
					LDResultData.GetInstance().ClearDatas();
					OptAmpMultiResultData.GetInstance().ClearDatas();
					m_appliRsltDisp.ClearDatas();
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID);
					break;

				// bRet stays true because ReMakeWlArray returns nothing.
				case ((long)OSAViewMsgID.OSA_CTRL_WL_ARRAY_REMAKE): // 20100603
					ReMakeWlArray();
					break;
	
				case ((long)OSAViewMsgID.OSA_CTRL_SWEEP_START): // 19.05.2010 : add process for mark pos & detector name update
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID);
					break;
				case ((long)OSAViewMsgID.OSA_CTRL_SWEEP_FINISH): // 19.05.2010 : add process for mark pos & detector name update
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID);
					break;
				case ((long)OSAViewMsgID.OSA_CTTL_AUTO_CAL_START): // 19.05.2010 : add process for mark pos & detector name update
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID);
					break;

				case ((long)OSAViewMsgID.OSA_CTRL_AUTO_CAL_FINISH):
					bRet = m_ConditionDisp.DoControlMsg(msg.ID);
					break;
				case ((long)OSAViewMsgID.OSA_CTRL_DATA_REDRAW):
					bRet = m_graphCtrlDisp.ProcessCtrlMsg(msg.ID);
					break;
				case ((long)OSAViewMsgID.OSA_CTRL_ERASE_OVERLAP):
					// Unboxing requires msg.Obj to be a boxed long; a boxed int would throw.
					m_graphCtrlDisp.EraseOverlap((long)msg.Obj);
					break;
			}

			return bRet;			
		}

		public bool UpdateResultDatas(ViewMsg msg)
		{
			// Unknown IDs, and payloads of the wrong type, leave this false.
			bool bRet = false;
							
			switch( msg.ID )
			{
				//To support diferrent IF sweep in BERT_OSA
                case ((long)OSAViewMsgID.OSA_DATA_UPDATE_TRACE):
                case ((long)OSAViewMsgID.OSA_DATA_UPDATE_TRACE_SWEEP_STOPPING):                    
                    // Any other payload type is skipped silently, and the method returns false.
                    if ( msg.Obj is IFTraceCollection )
                    {
                        IFTraceCollection traceCol = msg.Obj as IFTraceCollection;
						            m_Trace.SetDatas(traceCol);
						            m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj);
						            m_TraceDisp.SetCalcError();
						            bRet = true;
					          }
                    break;        
				//Add 05_19
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_ENVELOPE):
					if ( msg.Obj is ResultEnvelope )
					{
						EnvelopeResultData.GetInstance().SetDatas( msg.Obj as ResultEnvelope);
						m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj ); // graph
						bRet = true;
					}
					break;

				 //03_20
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_THRESHOLD):
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_NDB_LOSS):					
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_SMSR):
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_RMS):
                case ((long)OSAViewMsgID.OSA_DATA_UPDATE_SPECTRUM_POWER)://0626
          // Only the graph receives these results, and its return value is returned.
          bRet = m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj); // graph
					break;
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_DFB_LD):
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_FP_LD):
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_LED):
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_PMD):
					// Direct cast: a payload that does not implement IMeasureResult throws, and
					// null is passed through as null.
					bRet = m_appliRsltDisp.SetDatas((IMeasureResult)msg.Obj);
					break;
				case ((long)OSAViewMsgID.OSA_DATA_UPDAT_OPTAMP ):
					if ( msg.Obj is ResultOptAmp )
					{
						// Unlike the WDM, LD and multi cases below, the graph update and display
						// message run even if the result display rejects the data, and the result
						// display's return value is discarded.
						OptAmpResultData.GetInstance().SetDatas(msg.Obj as ResultOptAmp); // 10.05.2010, change resultdata
						bRet = m_appliRsltDisp.SetDatas((IMeasureResult)msg.Obj);
						bRet = m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj); // graph
						UpdataDisplayMessage(msg);
					}
					break;
                case ((long)OSAViewMsgID.OSA_DATA_UPDATE_WDM ):
					if ( msg.Obj is ResultWDM )
					{
						WDMResultData.GetInstance().SetDatas(msg.Obj as ResultWDM);
						bRet = m_appliRsltDisp.SetDatas ((IMeasureResult)msg.Obj );
						// The graph and message are updated only when the result display accepted
						// the data.
						if ( bRet == true )
						{
							bRet = m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj); // graph
							UpdataDisplayMessage(msg);
						}
					}
					break;
				case ((long)OSAViewMsgID.OSA_DATA_UPDATE_WDM_FLT):
					if ( msg.Obj is ResultWDM )
					{
						// Same payload type as plain WDM but a separate store;
						// UpdataDisplayMessage tells the two apart by message ID.
						WDMFltResultData.GetInstance().SetDatas(msg.Obj as ResultWDM);
						bRet = m_appliRsltDisp.SetDatas ((IMeasureResult)msg.Obj );
						if ( bRet == true )
						{
							bRet = m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj); // graph
							UpdataDisplayMessage(msg);
						}
					}
					break;
                case ((long) OSAViewMsgID.OSA_DATA_UPDATE_LD):
					if ( msg.Obj is ResultLD )
					{
						LDResultData.GetInstance().SetDatas(msg.Obj as ResultLD);
												bRet = m_appliRsltDisp.SetDatas ((IMeasureResult)msg.Obj );
												if ( bRet == true )
												{
														bRet = m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj); // graph
														UpdataDisplayMessage(msg);
												}
					}
					break;
                case ((long)OSAViewMsgID.OSA_DATA_UPDATE_OPTAMP_MLT):
					if ( msg.Obj is ResultOptAmpMulti )
					{
						OptAmpMultiResultData.GetInstance().SetDatas(msg.Obj as ResultOptAmpMulti);
						bRet = m_appliRsltDisp.SetDatas ((IMeasureResult)msg.Obj );
						if ( bRet == true )
						{
							bRet = m_graphCtrlDisp.ProcessReceiveData(msg.ID, msg.Obj); // graph
							UpdataDisplayMessage(msg);
						}
					}
					break;
                    #region...IAS-compatible power monitor
                    // bRet stays false even when the data is accepted.
                    case ((long)OSAViewMsgID.OSA_DATA_UPDATE_POWERMON):
                        if ( msg.Obj is ResultPowerMonitor )
                            m_powerMonCtrl.SetDatas( msg.Obj as ResultPowerMonitor );
                        break;
                    #endregion
			}			

			return bRet;
		}

		/// <summary>
		/// Ignores both arguments and lays out from current parameter values, accumulating top.
		/// Example with app type 0: marker at 32, top 64; result display hidden; condition at 64,
		/// top 112; graph top 112, height 512-112-16+32 = 416; power monitor at 133; value sent
		/// 352. With app type 6 and WDM mode 3: marker hidden, top 32; result display at 32, top
		/// 144; condition at 480; messages at 464; value 272.
		/// </summary>
		private void UpdateDisplayControls ( long id, object newvalue)
		{
			// for the edfa display view(for different traces)
			bool dispdetail;
			int top;
			int height = FORMCTRL_APP_HEIGHT;

			dispdetail = false; 

			long result_disp_value = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE);	
			// Default for app type 0; the branches below replace it with 272 or 240, and the
			// chosen value is sent to the document.
			long OAV_value = 352;
			//0624
			top = FORMCTLR_TOP_POS;
			
			// In these four types the marker row is hidden and takes no space, so top stays at 32.
			if ((result_disp_value == 5) || (result_disp_value == 6) || (result_disp_value == 8) || (result_disp_value == 9))
			{
				m_formMarkerDisp.Visible = false;
				OAV_value = 272; 
			}
			else
			{
				m_formMarkerDisp.Top  =top;
				top += FORMCTLR_TOP_POS;
				m_formMarkerDisp.Visible = true;
				if(result_disp_value != 0)
					OAV_value = 240;
			}

		
				// Any non-zero app type shows the result area and reserves 112 pixels for it.
				if(result_disp_value != 0)
				{
					m_appliRsltDisp.Top  = top;
					top += height;
					m_appliRsltDisp.Visible = true;
				}
				else
				{
					m_appliRsltDisp.Visible = false;
			}

			if (result_disp_value == 6 && m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE) == 3) // conditon for WDM
				dispdetail = true;
			if (result_disp_value == 8 && m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE) == 1) // conditon for EDFA
				dispdetail = true;
			if (result_disp_value == 9 && m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE) == 1) // conditon for NF
				dispdetail = true;

			if (dispdetail == true)
			{
				m_ConditionDisp.Visible = true;
				// In detail mode, the graph, trace and normalize rows are hidden and the condition
				// display is pinned at 512-32 = 480.
				m_ConditionDisp.Top = FORMCTRL_HEIGHT-FORMCTLR_TOP_POS;
				m_TraceDisp.Visible = false;
				m_graphCtrlDisp.Visible = false;
				m_lblNormalize.Visible = false;

				m_DispMsgCtrl.SetWDMTableModePosition();
				m_DispMsgCtrl.WDMTableModeChangeDispLocation(top+320);
				m_EntryTitleLabel.Top = 42;
				m_EntryTitleLabel.Left = 80;
				m_EntryNumLabel.Top = 42;
				m_EntryNumLabel.Left = 200;

			}
			else
			{
				m_ConditionDisp.Visible = true;
				m_TraceDisp.Visible = true;
				m_graphCtrlDisp.Visible = true;
				m_lblNormalize.Visible = true;

				m_ConditionDisp.Top = top;
				top += FORMCTRL_COND_HEIGHT;
				m_graphCtrlDisp.Top = top;
				// Stretches the graph to fill the space down to the fixed bottom reference: 512 +
				// 32 - 16 - top.
				m_graphCtrlDisp.Height = FORMCTRL_HEIGHT-top-FORMCTRL_TRACE_HEIGHT+FORMCTLR_TOP_POS;

				m_DispMsgCtrl.SetStanderdModePosition();
				m_DispMsgCtrl.ChangeDispLocation(top);
				m_EntryTitleLabel.Top = top+36;
				m_EntryTitleLabel.Left = 492;
				m_EntryNumLabel.Top = top+54;
				m_EntryNumLabel.Left = 520;
			}

			// Applied in both modes from the final top value.
			m_powerMonCtrl.Top = top+21;
			m_lblNormalize.Top = top+22;

			DocMsg msgDoc = new DocMsg();
			msgDoc.SaDocMsgKind = DocMsgKind.SYSTEM;
			msgDoc.Type = DocMsgType.SYS_DISPLAY;
			msgDoc.Obj = (object) OAV_value;

			// Sent as a system display message whose payload is the boxed OAV_value.
			SaPlatform.SendToDocument(msgDoc);
		}
		
		/// <summary>
		/// Chooses where to read the masked-span flag: WDM by message ID between two stores,
		/// ResultOptAmp from the message object itself, LD and multi from their stores, which the
		/// caller has just filled. Any other payload gives false.
		/// </summary>
		private void UpdataDisplayMessage ( ViewMsg msg )
		{
			bool bInvalidMaskedSpan = false;
			if ( msg.Obj is ResultWDM )
				bInvalidMaskedSpan = ( msg.ID == (long)OSAViewMsgID.OSA_DATA_UPDATE_WDM_FLT ) ? WDMFltResultData.GetInstance().InvalidMaskedSpan : WDMResultData.GetInstance().InvalidMaskedSpan;
			else if ( msg.Obj is ResultLD )
				bInvalidMaskedSpan = LDResultData.GetInstance().InvalidMaskedSpan;
			else if ( msg.Obj is ResultOptAmp )
				bInvalidMaskedSpan = ((ResultOptAmp)msg.Obj).InvalidMaskedSpan;
            else if (msg.Obj is ResultOptAmpMulti)
                bInvalidMaskedSpan = OptAmpMultiResultData.GetInstance().InvalidMaskedSpan;

			DocMsg msgDoc = new DocMsg();
			msgDoc.SaDocMsgKind = DocMsgKind.QUERY;
			msgDoc.Type = DocMsgType.QRY_APP_CMD;
			msgDoc.ID = (long)OSAViewMsgID.DATA_ERROR_CONTINUOUS;
			// The query reuses the DATA_ERROR_CONTINUOUS ID and posts either the masked-span
			// message or NONE_MESSAGE.
			msgDoc.Obj = ( bInvalidMaskedSpan==true ) ? (long)DispMessageCtrl.MessageType.INVALID_MASKED_SPAN : (long)DispMessageCtrl.MessageType.NONE_MESSAGE;
			
			SaPlatform.SendToDocument(msgDoc);


		}
		/// <summary>
		/// Converts wavelengths with false, whereas ReMakeWlArray first clears the correction count
		/// and passes true; the graph is then told to reload with no payload.
		/// </summary>
		private void OnChangeAirVacuum ( long id, object newvalue )
		{
			// waveleght array change
			m_Trace.ChangeAirVacuum(false); // 19.05.2010, not using the offset, refer to the guiguttewave.cs

			m_graphCtrlDisp.ProcessReceiveData(
				(long)OSAViewMsgID.OSA_DATA_UPDATE_AIR_TRACE, null);
		}

		//category caommand: clear				
		//Change span-> zero-/Normalize-/span Span is reacalculated
		private void OnChangeSpan ( long id, object newvalue )
		{
			// While a sweep is running, span changes do nothing here.
			if(m_ParamLib.IsSweepStop())
			{//if stop, clear
				m_Trace.CreateZeroOrNormalSpanData();
			}
		}//0527 b

		/// <summary>
		/// Empty override, so the base MouseRightDown is not called and right-button presses have
		/// no effect on this form.
		/// </summary>
		protected override void MouseRightDown( System.Windows.Forms.MouseEventArgs e )
		{

		}
		#endregion Event Operation

		#region Public Function
		/// <summary>
		/// Redraws the whole graph from the current data.
		/// </summary>
		public void AfterPreset()
		{
			m_graphCtrlDisp.DrawAll();
		}

		public void AfterRecall()
		{
			m_graphCtrlDisp.DrawAll();
		}
		private void OnChangeMeasurePhase ( long id, object newvalue )
		{
			// At the end-of-measurement phase, closes the open dialog and the current message;
			// CurrentMsg must then be a Form, or the cast throws.
			if(m_ParamLib.GetMeasurementPhase() == (long)MeasPhaseList.Stop_Measure_ForEndProc )
			{
				SaPlatform.CloseDialog();
				if(SaPlatform.CurrentMsg != null)
					((Form)SaPlatform.CurrentMsg).Close();
			}
			// The flag is set before BeforeLoadMenu so that the call sees it.
			if ( SaPlatform.CurrentMenu is MenuZoneMarker )
			{
				((MenuZoneMarker)SaPlatform.CurrentMenu).SelfOpen = true;
			}
			// Runs on every phase change and needs CurrentMenu to be non-null.
			SaPlatform.CurrentMenu.BeforeLoadMenu();
		}
		#endregion Public Function

		/// <summary>
		/// Empty override, so the base MouseLeftDown is not called.
		/// </summary>
		protected override void MouseLeftDown( System.Windows.Forms.MouseEventArgs e )
		{
		}

		/// <summary>
		/// The correction count is cleared before the conversion, which runs with true here, unlike
		/// OnChangeAirVacuum.
		/// </summary>
		private void ReMakeWlArray()
		{
			m_Trace.ClearAirVacCorrectNum();
			m_Trace.ChangeAirVacuum(true);
		}
	}
}
