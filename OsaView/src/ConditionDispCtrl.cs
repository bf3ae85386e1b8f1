/*
 * Builds the black condition strip that shows resolution, sampling, VBW, sweep and point average,
 * smoothing, interval, dynamic range and external trigger indicators, each bound to a parameter
 * from the ViewParamLib singleton. The constructor only lays out the child labels. Initialize must
 * then run once to bind them, and after that parameter after-notifications keep their text and
 * visibility current. IntervalLabel renders the interval time and toggles a separate unit label,
 * and DoControlMsg lets the owner swap that interval text for a placeholder and back. The handlers
 * defined here ignore the notified value and re-read the current one from ViewParamLib.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using OsaClassLibrary;
using DCntlLibraryCs;

namespace OsaView
{
	/// <summary>
	/// Summary description for ConditionDispCtrl.
	/// </summary>
	public class ConditionDispCtrl : System.Windows.Forms.UserControl
	{
		#region ---- Member declaration ----
		/// <summary>
		/// The four lblLine labels are 1-pixel-thick white strips (682x1, 1x40, 683x1, 1x40) that
		/// together draw a frame around the strip; their "label1" text is never visible at that
		/// size.
		/// </summary>
		private System.Windows.Forms.Label lblLine1;
		private System.Windows.Forms.Label lblLine2;
		private System.Windows.Forms.Label lblLine3;
		private System.Windows.Forms.Label lblLine4;
		private System.Windows.Forms.Label lblRes;
		/// <summary>
		/// Both this label and m_lblUnitAtcRes take their visibility from the actual-resolution
		/// switch, so the "(Actual :" and "nm)" text appear and disappear together.
		/// </summary>
		private DisplayLabel m_lblAtcRes;
		private DisplayLabel m_lblUnitAtcRes;
		private System.Windows.Forms.Label lblSmplg;
		private System.Windows.Forms.Label lblVBW;
		private System.Windows.Forms.Label lblSwpAvg;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.Label lblRight;
		private DisplayLabel m_lblPntAvg;
		/// <summary>
		/// Shows "****" or the averaged count; it registers its own notifications in SetParameters.
		/// </summary>
		private AverageLabel m_lblSwpAvgAct;
		private System.Windows.Forms.Label lblSm;
		private System.Windows.Forms.Label lblInt;
		/// <summary>
		/// Shows the interval time and controls the visibility of lblSec, which it receives in
		/// SetParameters.
		/// </summary>
		private IntervalLabel m_lblInterval;
		private System.Windows.Forms.Label lblSec;
		private DisplayLabel m_lbldyRnage;
		private DisplayLabel m_lblexTrig;
		private ValueDispCtrl m_lblSetRes;
		private ValueDispCtrl m_lblSmplg;
		private ValueDispCtrl m_lblSweepAvg;
		private ValueDispCtrl m_lblSmooth;
		private ValueDispCtrl m_lblVBW;
		private DispValueDispCtrl m_lblActRes;
		private ValueDispCtrl m_lblPtAvg;
		private System.ComponentModel.Container components = null;
		#endregion ---- Member declaration ----

		/// <summary>
		/// Only creates and positions the child controls; no parameter is read until Initialize
		/// runs.
		/// </summary>
		public ConditionDispCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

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
            this.lblLine1 = new System.Windows.Forms.Label();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.lblLine3 = new System.Windows.Forms.Label();
            this.lblLine4 = new System.Windows.Forms.Label();
            this.lblRes = new System.Windows.Forms.Label();
            this.m_lblAtcRes = new DisplayLabel();
            this.m_lblUnitAtcRes = new DisplayLabel();
            this.lblSmplg = new System.Windows.Forms.Label();
            this.lblVBW = new System.Windows.Forms.Label();
            this.lblSwpAvg = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.m_lblPntAvg = new DisplayLabel();
            this.m_lblSwpAvgAct = new OsaView.AverageLabel();
            this.lblSm = new System.Windows.Forms.Label();
            this.lblInt = new System.Windows.Forms.Label();
            this.m_lblInterval = new OsaView.IntervalLabel();
            this.lblSec = new System.Windows.Forms.Label();
            this.m_lbldyRnage = new DisplayLabel();
            this.m_lblexTrig = new DisplayLabel();
            this.m_lblSetRes = new ValueDispCtrl();
            this.m_lblSmplg = new ValueDispCtrl();
            this.m_lblSweepAvg = new ValueDispCtrl();
            this.m_lblSmooth = new ValueDispCtrl();
            this.m_lblVBW = new ValueDispCtrl();
            this.m_lblActRes = new DispValueDispCtrl();
            this.m_lblPtAvg = new ValueDispCtrl();
            this.SuspendLayout();
            // 
            // lblLine1
            // 
            this.lblLine1.BackColor = System.Drawing.Color.White;
            this.lblLine1.Location = new System.Drawing.Point(2, 4);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(682, 1);
            this.lblLine1.TabIndex = 0;
            this.lblLine1.Text = "label1";
            // 
            // lblLine2
            // 
            this.lblLine2.BackColor = System.Drawing.Color.White;
            this.lblLine2.Location = new System.Drawing.Point(2, 4);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(1, 40);
            this.lblLine2.TabIndex = 1;
            this.lblLine2.Text = "label1";
            // 
            // lblLine3
            // 
            this.lblLine3.BackColor = System.Drawing.Color.White;
            this.lblLine3.Location = new System.Drawing.Point(2, 44);
            this.lblLine3.Name = "lblLine3";
            this.lblLine3.Size = new System.Drawing.Size(683, 1);
            this.lblLine3.TabIndex = 2;
            this.lblLine3.Text = "label1";
            // 
            // lblLine4
            // 
            this.lblLine4.BackColor = System.Drawing.Color.White;
            this.lblLine4.Location = new System.Drawing.Point(684, 4);
            this.lblLine4.Name = "lblLine4";
            this.lblLine4.Size = new System.Drawing.Size(1, 40);
            this.lblLine4.TabIndex = 3;
            this.lblLine4.Text = "label1";
            // 
            // lblRes
            // 
            this.lblRes.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRes.Location = new System.Drawing.Point(8, 8);
            this.lblRes.Name = "lblRes";
            this.lblRes.Size = new System.Drawing.Size(40, 16);
            this.lblRes.TabIndex = 5;
            this.lblRes.Text = "Res :";
            // 
            // m_lblAtcRes
            // 
            this.m_lblAtcRes.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAtcRes.Location = new System.Drawing.Point(96, 8);
            this.m_lblAtcRes.Name = "m_lblAtcRes";
            this.m_lblAtcRes.Size = new System.Drawing.Size(64, 16);
            this.m_lblAtcRes.TabIndex = 8;
            this.m_lblAtcRes.Text = "(Actual :";
            // 
            // m_lblUnitAtcRes
            // 
            this.m_lblUnitAtcRes.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUnitAtcRes.Location = new System.Drawing.Point(192, 8);
            this.m_lblUnitAtcRes.Name = "m_lblUnitAtcRes";
            this.m_lblUnitAtcRes.Size = new System.Drawing.Size(30, 16);
            this.m_lblUnitAtcRes.TabIndex = 10;
            this.m_lblUnitAtcRes.Text = "nm)";
            // 
            // lblSmplg
            // 
            this.lblSmplg.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSmplg.Location = new System.Drawing.Point(240, 8);
            this.lblSmplg.Name = "lblSmplg";
            this.lblSmplg.Size = new System.Drawing.Size(56, 16);
            this.lblSmplg.TabIndex = 11;
            this.lblSmplg.Text = "Smplg :";
            // 
            // lblVBW
            // 
            this.lblVBW.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVBW.Location = new System.Drawing.Point(8, 24);
            this.lblVBW.Name = "lblVBW";
            this.lblVBW.Size = new System.Drawing.Size(46, 16);
            this.lblVBW.TabIndex = 13;
            this.lblVBW.Text = "VBW :";
            // 
            // lblSwpAvg
            // 
            this.lblSwpAvg.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwpAvg.Location = new System.Drawing.Point(376, 8);
            this.lblSwpAvg.Name = "lblSwpAvg";
            this.lblSwpAvg.Size = new System.Drawing.Size(72, 16);
            this.lblSwpAvg.TabIndex = 15;
            this.lblSwpAvg.Text = "SwpAvg :";
            // 
            // lblLeft
            // 
            this.lblLeft.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft.Location = new System.Drawing.Point(475, 8);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(16, 16);
            this.lblLeft.TabIndex = 17;
            this.lblLeft.Text = "[";
            // 
            // lblRight
            // 
            this.lblRight.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRight.Location = new System.Drawing.Point(523, 8);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(8, 16);
            this.lblRight.TabIndex = 19;
            this.lblRight.Text = "]";
            // 
            // m_lblPntAvg
            // 
            this.m_lblPntAvg.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPntAvg.Location = new System.Drawing.Point(568, 8);
            this.m_lblPntAvg.Name = "m_lblPntAvg";
            this.m_lblPntAvg.Size = new System.Drawing.Size(56, 16);
            this.m_lblPntAvg.TabIndex = 20;
            this.m_lblPntAvg.Text = "PtAvg :";
            // 
            // m_lblSwpAvgAct
            // 
            this.m_lblSwpAvgAct.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSwpAvgAct.Location = new System.Drawing.Point(483, 8);
            this.m_lblSwpAvgAct.Name = "m_lblSwpAvgAct";
            this.m_lblSwpAvgAct.Size = new System.Drawing.Size(37, 16);
            this.m_lblSwpAvgAct.TabIndex = 21;
            this.m_lblSwpAvgAct.Text = "9999";
            this.m_lblSwpAvgAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSm
            // 
            this.lblSm.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSm.Location = new System.Drawing.Point(152, 24);
            this.lblSm.Name = "lblSm";
            this.lblSm.Size = new System.Drawing.Size(48, 16);
            this.lblSm.TabIndex = 22;
            this.lblSm.Text = "Sm :";
            // 
            // lblInt
            // 
            this.lblInt.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInt.Location = new System.Drawing.Point(240, 24);
            this.lblInt.Name = "lblInt";
            this.lblInt.Size = new System.Drawing.Size(64, 16);
            this.lblInt.TabIndex = 24;
            this.lblInt.Text = "Intvl :";
            // 
            // m_lblInterval
            // 
            this.m_lblInterval.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblInterval.Location = new System.Drawing.Point(277, 24);
            this.m_lblInterval.Name = "m_lblInterval";
            this.m_lblInterval.Size = new System.Drawing.Size(38, 16);
            this.m_lblInterval.TabIndex = 25;
            this.m_lblInterval.Text = "9999";
            this.m_lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSec
            // 
            this.lblSec.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSec.Location = new System.Drawing.Point(315, 24);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(32, 16);
            this.lblSec.TabIndex = 26;
            this.lblSec.Text = "sec";
            // 
            // m_lbldyRnage
            // 
            this.m_lbldyRnage.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbldyRnage.Location = new System.Drawing.Point(376, 24);
            this.m_lbldyRnage.Name = "m_lbldyRnage";
            this.m_lbldyRnage.Size = new System.Drawing.Size(96, 16);
            this.m_lbldyRnage.TabIndex = 27;
            this.m_lbldyRnage.Text = "High-D.Range";
            // 
            // m_lblexTrig
            // 
            this.m_lblexTrig.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblexTrig.Location = new System.Drawing.Point(568, 24);
            this.m_lblexTrig.Name = "m_lblexTrig";
            this.m_lblexTrig.Size = new System.Drawing.Size(56, 16);
            this.m_lblexTrig.TabIndex = 28;
            this.m_lblexTrig.Text = "ExtTrig";
            // 
            // m_lblSetRes
            // 
            this.m_lblSetRes.BackColor = System.Drawing.Color.Black;
            this.m_lblSetRes.Location = new System.Drawing.Point(48, 8);
            this.m_lblSetRes.Name = "m_lblSetRes";
            this.m_lblSetRes.Size = new System.Drawing.Size(58, 16);
            this.m_lblSetRes.TabIndex = 30;
            // 
            // m_lblSmplg
            // 
            this.m_lblSmplg.BackColor = System.Drawing.Color.Black;
            this.m_lblSmplg.Location = new System.Drawing.Point(292, 8);
            this.m_lblSmplg.Name = "m_lblSmplg";
            this.m_lblSmplg.Size = new System.Drawing.Size(56, 16);
            this.m_lblSmplg.TabIndex = 31;
            // 
            // m_lblSweepAvg
            // 
            this.m_lblSweepAvg.BackColor = System.Drawing.Color.Black;
            this.m_lblSweepAvg.Location = new System.Drawing.Point(440, 8);
            this.m_lblSweepAvg.Name = "m_lblSweepAvg";
            this.m_lblSweepAvg.Size = new System.Drawing.Size(35, 16);
            this.m_lblSweepAvg.TabIndex = 32;
            // 
            // m_lblSmooth
            // 
            this.m_lblSmooth.BackColor = System.Drawing.Color.Black;
            this.m_lblSmooth.Location = new System.Drawing.Point(186, 24);
            this.m_lblSmooth.Name = "m_lblSmooth";
            this.m_lblSmooth.Size = new System.Drawing.Size(32, 16);
            this.m_lblSmooth.TabIndex = 33;
            // 
            // m_lblVBW
            // 
            this.m_lblVBW.BackColor = System.Drawing.Color.Black;
            this.m_lblVBW.Location = new System.Drawing.Point(62, 24);
            this.m_lblVBW.Name = "m_lblVBW";
            this.m_lblVBW.Size = new System.Drawing.Size(90, 16);
            this.m_lblVBW.TabIndex = 35;
            // 
            // m_lblActRes
            // 
            this.m_lblActRes.BackColor = System.Drawing.SystemColors.InfoText;
            this.m_lblActRes.Location = new System.Drawing.Point(152, 8);
            this.m_lblActRes.Name = "m_lblActRes";
            this.m_lblActRes.Size = new System.Drawing.Size(40, 16);
            this.m_lblActRes.TabIndex = 36;
            // 
            // m_lblPtAvg
            // 
            this.m_lblPtAvg.BackColor = System.Drawing.Color.Black;
            this.m_lblPtAvg.Location = new System.Drawing.Point(616, 8);
            this.m_lblPtAvg.Name = "m_lblPtAvg";
            this.m_lblPtAvg.Size = new System.Drawing.Size(36, 16);
            this.m_lblPtAvg.TabIndex = 37;
            // 
            // ConditionDispCtrl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblAtcRes);
            this.Controls.Add(this.m_lblPtAvg);
            this.Controls.Add(this.m_lblActRes);
            this.Controls.Add(this.m_lblVBW);
            this.Controls.Add(this.m_lblSmooth);
            this.Controls.Add(this.m_lblSweepAvg);
            this.Controls.Add(this.m_lblSmplg);
            this.Controls.Add(this.m_lblSetRes);
            this.Controls.Add(this.m_lblexTrig);
            this.Controls.Add(this.m_lbldyRnage);
            this.Controls.Add(this.lblSec);
            this.Controls.Add(this.m_lblInterval);
            this.Controls.Add(this.lblInt);
            this.Controls.Add(this.lblSm);
            this.Controls.Add(this.m_lblSwpAvgAct);
            this.Controls.Add(this.m_lblPntAvg);
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblLeft);
            this.Controls.Add(this.lblSwpAvg);
            this.Controls.Add(this.lblVBW);
            this.Controls.Add(this.lblSmplg);
            this.Controls.Add(this.m_lblUnitAtcRes);
            this.Controls.Add(this.lblRes);
            this.Controls.Add(this.lblLine4);
            this.Controls.Add(this.lblLine3);
            this.Controls.Add(this.lblLine2);
            this.Controls.Add(this.lblLine1);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ConditionDispCtrl";
            this.Size = new System.Drawing.Size(688, 48);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Must be called once, after InitializeComponent, before the strip shows live values.
		/// </summary>
		public void Initialize()
		{
			// A second call would register every after-notification again, so each parameter
			// change would then run its handler twice.
			SetParameters();
		}

		public bool DoControlMsg( long id )
		{
			bool rt = true;

			// Only the view-changed response blanks the interval to "**"; every other message id
			// restores the real interval value.
			if( id == ( long )OSAViewMsgID.OSA_CTRL_SWPMKR_ERASE )
			{
				// The "**" text stays until a later INTERVAL change notification or another
				// DoControlMsg call writes the real value again.
				m_lblInterval.SetDisplayString(true);
			}
			else 
			{
				m_lblInterval.SetDisplayString(false);
			}
			// Always true; callers cannot use it to tell whether the message was handled.
			return rt;
		}

		/// <summary>
		/// m_lblInterval gets lblSec before anything else, so its first update can already set the
		/// unit visibility.
		/// </summary>
		private void SetParameters()
		{
			ViewParamLib param	= ViewParamLib.GetInstance();

			// Set INTERVAL to m_lblInterval.
			m_lblInterval.Initialize( lblSec );

			// Set sweep average to m_lblSwpAvgAct.
			m_lblSwpAvgAct.Initialize();

			// Set RESOLUTION to m_lblSetRes.
			m_lblSetRes.ParameterSet( param.GetParameter( ParamDef.IDP_LIST_COND_RESOLUTION ) , false );
			m_lblSetRes.SetValueTextAlign( ContentAlignment.MiddleLeft );

			//Set SAMPLING to m_lblSmplg.
			m_lblSmplg.ParameterSet( param.GetParameter( ParamDef.IDP_LIST_COND_SAMPLING_POINTS ) , false );
			m_lblSmplg.SetValueTextAlign( ContentAlignment.TopRight );

			//Set m_lblSweepAvg.
			m_lblSweepAvg.ParameterSet( param.GetParamSweepAverage( TraceIndex.Active ) , false );
			m_lblSweepAvg.SetValueTextAlign( ContentAlignment.MiddleRight );
			// Fixes the value area to the designed control width so right alignment has room to
			// act.
			m_lblSweepAvg.SetValueWidth( m_lblSweepAvg.Width );

			//Set SMOOTH_NUM to m_lblSmooth.
			m_lblSmooth.ParameterSet( param.GetParameter( ParamDef.IDP_LIST_COND_SMOOTH ) , false );
			m_lblSmooth.SetValueTextAlign( ContentAlignment.TopRight );

			//Set VBW to m_lblVBW.
			m_lblVBW.ParameterSet( param.GetParameter( ParamDef.IDP_LIST_COND_VBW ) , false );
			m_lblVBW.SetValueTextAlign( ContentAlignment.TopLeft );

			//Set ACTUAL_RES to m_lblActRes.
			m_lblActRes.ParameterSet( param.GetParameter( ParamDef.IDP_LIST_COND_ACTUAL_RESOLUTION_SWITCH ) , 0 , param.GetParameter( ParamDef.IDP_NUM_COND_ACTUAL_RESOLUTION ) ,false );
			// The switch parameter passed here also drives the visibility of m_lblAtcRes and
			// m_lblUnitAtcRes below, so the value and its surrounding text share one setting.
			m_lblActRes.SetValueTextAlign( ContentAlignment.MiddleRight );
			// As with the sweep average, the value area is fixed to the designed width so right
			// alignment has room to take effect.
			m_lblActRes.SetValueWidth( m_lblActRes.Width );

			//Set PT_AVERAGE_A to m_lblPtAvg.
			m_lblPtAvg.ParameterSet( param.GetParamPointAverage( TraceIndex.Active ) , false );
			m_lblPtAvg.SetValueTextAlign( ContentAlignment.MiddleRight );
			m_lblPtAvg.SetValueWidth( m_lblPtAvg.Width );
			// ChangePointAverageVisible re-reads the parameter itself and ignores id and newvalue,
			// which is why the direct call with 0 and null below works.
			param.GetParameter( ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA ).AddAfterNotification( new AfterFuncDelegate( ChangePointAverageVisible ) );
			// Sets the initial visibility, since the notification fires only on later PT_AVG_MODE
			// changes.
			ChangePointAverageVisible( 0, null );

			//Set PT_AVERAGE_ON_OFF_A to m_lblPntAvg.
			m_lblPntAvg.ParameterSet(LabelType.Visible, 0, (ParamBaseView)param.GetParamPointAverageOnOff( TraceIndex.Active ));
			
			//Set HIGH_DYNA_RANGE to m_lbldyRnage.
			m_lbldyRnage.ParameterSet(LabelType.Visible, 1, (ParamBaseView)param.GetParameter( ParamDef.IDP_NUM_COND_DYNAMIC_RANGE ));

			//Set EXTERNAL TRIGGER to m_lblexTrig.
			m_lblexTrig.ParameterSet(LabelType.Visible, 0, (ParamBaseView)param.GetParameter( ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE ));

			//Set ACTUAL_RES to m_lblAtcrn.
			m_lblAtcRes.ParameterSet(LabelType.Visible, 0, (ParamBaseView)param.GetParameter( ParamDef.IDP_LIST_COND_ACTUAL_RESOLUTION_SWITCH ));

			//Set ACTUAL_RES to m_lblUnitAtcrn.
			m_lblUnitAtcRes.ParameterSet(LabelType.Visible, 0, (ParamBaseView)param.GetParameter( ParamDef.IDP_LIST_COND_ACTUAL_RESOLUTION_SWITCH ));
		}

		/// <summary>
		/// Chage visible of average (Set method through all), or point average.
        /// </summary>
        /// <param name="id">Notification ID</param>
        /// <param name="newvalue">Notified value</param>
		private void ChangePointAverageVisible( long id , object newvalue )
        {
            // A failing parameter lookup must not escape into the notification caller, so it is
            // caught and logged here.
            try
            {
                // The point average value is shown only in PtAvgMode.All; any other mode hides it.
                if ( ViewParamLib.GetInstance().GetParamValue( ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA ) == ( (long)PtAvgMode.All ) )
                {
                    m_lblPtAvg.Visible = true;
                }
                else
                {
                    m_lblPtAvg.Visible = false;
                }
            }
            catch ( System.Exception e )
            {
                // Errors are only logged, so the visibility stays as it was before the failure.
                LogWrapperPlatform.Instance().EventLogPlatform( LogWrapperPlatform.EventType.Other , this.ToString() , "ChangePointAverageVisible -> " + e.Message );
            }
        }
    }

    /// <summary>
    /// Interval time indication label
	/// </summary>
	public class IntervalLabel : System.Windows.Forms.Label
	{
		/// <summary>
		/// Shown in place of the number when INTERVAL is 0.
		/// </summary>
		private const string INTERVAL_OFF = "Off";
		/// <summary>
		/// Placeholder shown while the display view is changing.
		/// </summary>
		private const string INTERVAL_NON = "**";
		/// <summary>
		/// The unit label whose visibility follows the interval; it stays null until Initialize
		/// assigns it.
		/// </summary>
		private System.Windows.Forms.Label m_lblUnit;
		public IntervalLabel()
		{
		}

		public void Initialize( System.Windows.Forms.Label unitLabel )
		{
			// The handler is registered before m_lblUnit is set, but the first update below runs
			// only after the assignment, so the unit visibility is correct from the start.
			ViewParamLib.GetInstance().GetParameter( ParamDef.IDP_NUM_COND_INTERVAL_TIME ).AddAfterNotification( new AfterFuncDelegate( UpdateDisplayString ) );
			m_lblUnit = unitLabel;
			// Fills the text immediately, because the notification fires only on later INTERVAL
			// changes.
			UpdateDisplayString( 0 , null );
		}

		/// <summary>
		/// With bNonString true the unit label is left as it is; only the numeric path updates its
		/// visibility.
		/// </summary>
		public bool SetDisplayString( bool bNonString )
		{
			ViewParamLib param      = ViewParamLib.GetInstance();
			bool rt = true;
			long val = param.GetParamValue( ParamDef.IDP_NUM_COND_INTERVAL_TIME );
			if ( bNonString )
			{
				this.Text = INTERVAL_NON;
			}
			else 
			{
				// An interval of 0 means Off, and the unit label is hidden. Any other value, such
				// as 5, is shown as "5" with "sec" visible.
				if ( val == 0 )
				{
					this.Text = INTERVAL_OFF;
					// rt carries whether the unit should be visible; it is not what the method
					// returns.
					rt = false;
				}
				else 
				{
					this.Text = val.ToString();
				}
				// Before Initialize, m_lblUnit is null, so only this label's text changes.
				if( m_lblUnit != null )
					m_lblUnit.Visible = rt;
			}
			// Always true, even when the interval is Off.
			return true;
		}

		/// <summary>
		/// Runs on INTERVAL changes and resets any "**" placeholder to the current value.
		/// </summary>
		private void UpdateDisplayString( long id , object newvalue )
		{
			// Repeats the numeric branch of SetDisplayString(false). For example, an interval of
			// 30 shows "30" with the unit visible, and 0 shows "Off" with the unit hidden.
			ViewParamLib param      = ViewParamLib.GetInstance();
			long val = param.GetParamValue( ParamDef.IDP_NUM_COND_INTERVAL_TIME );
            // These two double reads do not affect the displayed text.
            double rdydt = param.GetParamDouble(ParamDef.IDP_NUM_COND_INTERVAL_TIME);
            double dstval = param.GetParamDouble(ParamDef.IDP_NUM_COND_INTERVAL_TIME);
			bool rt =  true;
			if ( val == 0 )
			{
				this.Text = INTERVAL_OFF;
				rt = false;
			}
			else 
			{
				this.Text = val.ToString();
            }
			// The same null guard applies for a notification that arrives before m_lblUnit is
			// assigned.
			if( m_lblUnit != null )
				m_lblUnit.Visible = rt;

		}
	}
}

namespace OsaView
{
    /// <summary>Point average setting (IDP_LIST_COND_POINT_AVERAGE_AREA): All is On.</summary>
    internal enum PtAvgMode
    {
        /// <summary>
        /// ChangePointAverageVisible casts this value to long and compares it with the area
        /// parameter, so the point average value shows exactly when that parameter holds the SwOn
        /// value.
        /// </summary>
        All = (int)OsaClassLibrary.OnOffSwitch.SwOn,
    }
}
