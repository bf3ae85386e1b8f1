/*
 * Fills a one-row strip of level-marker labels from the shared ViewParamLib instance. Initialize
 * must be called after construction: it subscribes UpdateDisplayValue to the marker readings, to
 * the scale and normalize settings, to each trace's type and to the active trace, and it
 * subscribes UpdateVisible to the level-marker switch. It then calls both handlers once. Both
 * handlers ignore their arguments and reread the library. Each readout receives its own unit
 * string through a ref parameter. The caption for the difference switches between "C-D" and "C/D"
 * depending on the unit returned for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
	/// <summary>
	/// Shows level markers C and D and their difference, each with its own unit.
	/// </summary>
	public class LevelMarkerDispCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null until Initialize sets it, so UpdateDisplayValue must not run before then.
		/// </summary>
		private ViewParamLib m_paramLib;
		private System.Windows.Forms.Label m_lblUnitC_D;
		private System.Windows.Forms.Label m_lblMkrC_D;
		private System.Windows.Forms.Label m_lblUnitD;
		private System.Windows.Forms.Label m_lblMkrD;
		private System.Windows.Forms.Label m_lblUnitC;
		private System.Windows.Forms.Label m_lblMkrC;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblD;
		/// <summary>
		/// UpdateDisplayValue rewrites this caption on every refresh, while lblC, lblD and lblLevel
		/// keep their designer text.
		/// </summary>
		private System.Windows.Forms.Label lblC_D;
		private System.Windows.Forms.Label lblC;
		private System.Windows.Forms.Label lblLevel;

		public LevelMarkerDispCtrl()
		{
			// この呼び出しは、Windows Form デザイナで必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblUnitC_D = new System.Windows.Forms.Label();
			this.m_lblMkrC_D = new System.Windows.Forms.Label();
			this.m_lblUnitD = new System.Windows.Forms.Label();
			this.m_lblMkrD = new System.Windows.Forms.Label();
			this.m_lblUnitC = new System.Windows.Forms.Label();
			this.m_lblMkrC = new System.Windows.Forms.Label();
			this.lblC_D = new System.Windows.Forms.Label();
			this.lblC = new System.Windows.Forms.Label();
			this.lblD = new System.Windows.Forms.Label();
			this.lblLevel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblUnitC_D
			// 
			this.m_lblUnitC_D.Location = new System.Drawing.Point(648, 0);
			this.m_lblUnitC_D.Name = "m_lblUnitC_D";
			this.m_lblUnitC_D.Size = new System.Drawing.Size(35, 16);
			this.m_lblUnitC_D.TabIndex = 19;
			this.m_lblUnitC_D.Text = "dBm";
			// 
			// m_lblMkrC_D
			// 
			this.m_lblMkrC_D.Location = new System.Drawing.Point(560, 0);
			this.m_lblMkrC_D.Name = "m_lblMkrC_D";
			this.m_lblMkrC_D.Size = new System.Drawing.Size(80, 16);
			this.m_lblMkrC_D.TabIndex = 18;
			this.m_lblMkrC_D.Text = "99999999999";
			this.m_lblMkrC_D.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblUnitD
			// 
			this.m_lblUnitD.Location = new System.Drawing.Point(464, 0);
			this.m_lblUnitD.Name = "m_lblUnitD";
			this.m_lblUnitD.Size = new System.Drawing.Size(35, 16);
			this.m_lblUnitD.TabIndex = 17;
			this.m_lblUnitD.Text = "dBm";
			// 
			// m_lblMkrD
			// 
			this.m_lblMkrD.Location = new System.Drawing.Point(336, 0);
			this.m_lblMkrD.Name = "m_lblMkrD";
			this.m_lblMkrD.Size = new System.Drawing.Size(120, 16);
			this.m_lblMkrD.TabIndex = 16;
			this.m_lblMkrD.Text = "99999999999";
			this.m_lblMkrD.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblUnitC
			// 
			this.m_lblUnitC.Location = new System.Drawing.Point(240, 0);
			this.m_lblUnitC.Name = "m_lblUnitC";
			this.m_lblUnitC.Size = new System.Drawing.Size(35, 16);
			this.m_lblUnitC.TabIndex = 15;
			this.m_lblUnitC.Text = "dBm";
			// 
			// m_lblMkrC
			// 
			this.m_lblMkrC.Location = new System.Drawing.Point(112, 0);
			this.m_lblMkrC.Name = "m_lblMkrC";
			this.m_lblMkrC.Size = new System.Drawing.Size(120, 16);
			this.m_lblMkrC.TabIndex = 14;
			this.m_lblMkrC.Text = "999999999999.999";
			this.m_lblMkrC.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblC_D
			// 
			this.lblC_D.Location = new System.Drawing.Point(520, 0);
			this.lblC_D.Name = "lblC_D";
			this.lblC_D.Size = new System.Drawing.Size(32, 16);
			this.lblC_D.TabIndex = 13;
			this.lblC_D.Text = "C-D";
			// 
			// lblC
			// 
			this.lblC.Location = new System.Drawing.Point(88, 0);
			this.lblC.Name = "lblC";
			this.lblC.Size = new System.Drawing.Size(16, 16);
			this.lblC.TabIndex = 12;
			this.lblC.Text = "C";
			// 
			// lblD
			// 
			this.lblD.Location = new System.Drawing.Point(312, 0);
			this.lblD.Name = "lblD";
			this.lblD.Size = new System.Drawing.Size(16, 16);
			this.lblD.TabIndex = 11;
			this.lblD.Text = "D";
			// 
			// lblLevel
			// 
			this.lblLevel.Location = new System.Drawing.Point(8, 0);
			this.lblLevel.Name = "lblLevel";
			this.lblLevel.Size = new System.Drawing.Size(40, 16);
			this.lblLevel.TabIndex = 10;
			this.lblLevel.Text = "LMkr";
			// 
			// LevelMarkerDispCtrl
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.m_lblUnitC_D);
			this.Controls.Add(this.m_lblMkrC_D);
			this.Controls.Add(this.m_lblUnitD);
			this.Controls.Add(this.m_lblMkrD);
			this.Controls.Add(this.m_lblUnitC);
			this.Controls.Add(this.m_lblMkrC);
			this.Controls.Add(this.lblC_D);
			this.Controls.Add(this.lblC);
			this.Controls.Add(this.lblD);
			this.Controls.Add(this.lblLevel);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "LevelMarkerDispCtrl";
			this.Size = new System.Drawing.Size(688, 16);
			this.ResumeLayout(false);

		}
		#endregion

		#region public method
		/// <summary>
		/// Call once; repeated calls add duplicate notifications.
		/// </summary>
		public void Initialize()
		{
			m_paramLib = ViewParamLib.GetInstance();
			// C and D each have six watched readings, one for each LOG/LIN and ABS/REL/NOR
			// combination, and any one of them changing refreshes all three readouts.
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_C_LOG_ABS).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_C_LOG_REL).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_C_LOG_NOR).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_C_LIN_ABS).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_C_LIN_REL).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_C_LIN_NOR).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LOG_ABS).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LOG_REL).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LOG_NOR).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LIN_ABS).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LIN_REL).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LMKR_D_LIN_NOR).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			// Changes to the reference level mode, unit or scale can change how the marker levels
			// are formatted, so they trigger a refresh too.
			m_paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			// Watches the type of every trace from TR_A to TR_J inclusive; the loop depends on
			// those enum values being consecutive.
			for(TraceIndex traceIndex = TraceIndex.A; traceIndex <= TraceIndex.J; traceIndex++)
			{
				// Each trace's type parameter comes from GetParamTraceType rather than from a
				// ParamDef id.
				m_paramLib.GetParamTraceType(traceIndex).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			}
			m_paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayValue) );
			m_paramLib.GetParameter(ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH).AddAfterNotification( new AfterFuncDelegate(UpdateVisible));

			// Both handlers run with zero and null, which works because neither one reads its
			// arguments.
			UpdateDisplayValue(0, null);
			UpdateVisible(0, null);
		}
		#endregion

		#region private method
		/// <summary>
		/// Rebuilds all three readouts together, whichever parameter fired, so C, D and the
		/// difference never show values from different refreshes.
		/// </summary>
		private void UpdateDisplayValue (long id, object newvalue)
		{
			// One unit variable is reused for all three readouts, and each call overwrites it, so
			// each unit label has to be set before the next call.
			string unit = "";
			// Starts empty, and each GetDispStrLevel call writes its own unit into it through the
			// ref argument.
			m_lblMkrC.Text = m_paramLib.GetDispStrLevelC(ref unit);
			m_lblUnitC.Text = unit;
			m_lblMkrD.Text = m_paramLib.GetDispStrLevelD(ref unit);
			m_lblUnitD.Text = unit;
			// After this call, unit holds only the unit for the difference; the values for C and D
			// are no longer in it.
			m_lblMkrC_D.Text = m_paramLib.GetDispStrLevelC_D(ref unit);
			// An empty unit for the difference is shown as a ratio, titled "C/D"; any unit makes
			// it a difference, titled "C-D".
			if(unit == String.Empty)
			{
				lblC_D.Text = "C/D";
			}
			else
			{
				lblC_D.Text = "C-D";
			}
			// Set after the caption, so an empty unit shows "C/D" beside a blank unit label.
			m_lblUnitC_D.Text = unit;
		}

		/// <summary>
		/// A value of 1 hides the values and units, and any other value shows them; the C, D and
		/// difference captions stay visible.
		/// </summary>
		private void UpdateVisible(long id, object newvalue)
		{
			// The switch is read from the library rather than from newvalue, so the first call
			// from Initialize with null behaves the same as a real notification.
			if(ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH) == 1)
			{
				m_lblMkrC.Visible = false;
				m_lblUnitC.Visible = false;
				m_lblMkrD.Visible = false;
				m_lblUnitD.Visible = false;
				m_lblMkrC_D.Visible = false;
				m_lblUnitC_D.Visible = false;
			}
			else
			{
				// Any switch value other than 1, including 0, shows all six value and unit labels.
				m_lblMkrC.Visible = true;
				m_lblUnitC.Visible = true;
				m_lblMkrD.Visible = true;
				m_lblUnitD.Visible = true;
				m_lblMkrC_D.Visible = true;
				m_lblUnitC_D.Visible = true;
			}
		}
		#endregion
	}
}
