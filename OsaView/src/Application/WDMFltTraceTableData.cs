/*
 * Shows one fixed-height row of six white-on-black labels for a table of per-channel measurement
 * results. The constructor builds the labels and keeps the parameter library instance. SetResult
 * reads the horizontal unit setting from that library on every call. It then fills the labels with
 * wavelength values, or with values converted to frequency, and channel 0 uses different
 * quantities than other channels.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using OsaClassLibrary;

namespace OsaView.Application
{
	/// <summary>
	/// WDMFltTraceTableData 
	/// </summary>
	public class WDMFltTraceTableData : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// SetResult uses this for both the unit setting and the wavelength-to-frequency
		/// conversions, so it must be set before any row is filled.
		/// </summary>
		protected ViewParamLib m_ParamLib;

		/// <summary>
		/// Labels sit left to right at x 0, 44, 248, 360, 456 and 560, and the peak label falls
		/// between the channel wavelength and level/ripple labels regardless of field order.
		/// </summary>
		private System.Windows.Forms.Label m_lblNo;
		private System.Windows.Forms.Label m_lblChWl;
		private System.Windows.Forms.Label m_lblPkWlPkLvl;
		private System.Windows.Forms.Label m_lblChLvlRipple;
		private System.Windows.Forms.Label m_lbl3dBBwWl;
		private System.Windows.Forms.Label m_lbl20dBBwWl;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose's null check skips
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WDMFltTraceTableData()
		{
			InitializeComponent();
			m_ParamLib = ViewParamLib.GetInstance();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The "999" and "9 999.999" texts are placeholders that stay visible until SetResult
		/// overwrites them.
		/// </summary>
		private void InitializeComponent()
		{
			m_lblNo = new System.Windows.Forms.Label();
			m_lblChWl = new System.Windows.Forms.Label();
			m_lblChLvlRipple = new System.Windows.Forms.Label();
			m_lbl3dBBwWl = new System.Windows.Forms.Label();
			m_lbl20dBBwWl = new System.Windows.Forms.Label();
			m_lblPkWlPkLvl = new System.Windows.Forms.Label();
			this.SuspendLayout();

			// m_lblNo
			this.m_lblNo.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblNo.ForeColor = System.Drawing.Color.White;
			this.m_lblNo.Location = new System.Drawing.Point(0, 0);
			this.m_lblNo.Name = "m_lblNo";
			this.m_lblNo.Size = new System.Drawing.Size(40, 16);
			this.m_lblNo.TabIndex = 0;
			this.m_lblNo.Text = "999";
			this.m_lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// m_lblChWl
			this.m_lblChWl.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblChWl.ForeColor = System.Drawing.Color.White;
			this.m_lblChWl.Location = new System.Drawing.Point(44, 0);
			this.m_lblChWl.Name = "m_lblChWl";
			this.m_lblChWl.Size = new System.Drawing.Size(80, 16);
			this.m_lblChWl.TabIndex = 1;
			this.m_lblChWl.Text = "9 999.999";
			this.m_lblChWl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// m_lblChLvlRipple
			this.m_lblChLvlRipple.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblChLvlRipple.ForeColor = System.Drawing.Color.White;
			this.m_lblChLvlRipple.Location = new System.Drawing.Point(360, 0);
			this.m_lblChLvlRipple.Name = "m_lblChLvlRipple";
			this.m_lblChLvlRipple.Size = new System.Drawing.Size(80, 16);
			this.m_lblChLvlRipple.TabIndex = 4;
			this.m_lblChLvlRipple.Text = "9 999.999";
			this.m_lblChLvlRipple.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// m_lbl3dBBwWl
			this.m_lbl3dBBwWl.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lbl3dBBwWl.ForeColor = System.Drawing.Color.White;
			this.m_lbl3dBBwWl.Location = new System.Drawing.Point(456, 0);
			this.m_lbl3dBBwWl.Name = "m_lbl3dBBwWl";
			this.m_lbl3dBBwWl.Size = new System.Drawing.Size(80, 16);
			this.m_lbl3dBBwWl.TabIndex = 5;
			this.m_lbl3dBBwWl.Text = "9 999.999";
			this.m_lbl3dBBwWl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// m_lbl20dBBwWl
			this.m_lbl20dBBwWl.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lbl20dBBwWl.ForeColor = System.Drawing.Color.White;
			this.m_lbl20dBBwWl.Location = new System.Drawing.Point(560, 0);
			this.m_lbl20dBBwWl.Name = "m_lbl20dBBwWl";
			this.m_lbl20dBBwWl.Size = new System.Drawing.Size(80, 16);
			this.m_lbl20dBBwWl.TabIndex = 6;
			this.m_lbl20dBBwWl.Text = "9 999.999";
			this.m_lbl20dBBwWl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// m_lblPkWlPkLvl
			this.m_lblPkWlPkLvl.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblPkWlPkLvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblPkWlPkLvl.ForeColor = System.Drawing.Color.White;
			this.m_lblPkWlPkLvl.Location = new System.Drawing.Point(248, 0);
			this.m_lblPkWlPkLvl.Name = "m_lblPkWlPkLvl";
			this.m_lblPkWlPkLvl.Size = new System.Drawing.Size(80, 16);
			this.m_lblPkWlPkLvl.TabIndex = 3;
			this.m_lblPkWlPkLvl.Text = "9 999.999";
			this.m_lblPkWlPkLvl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// WDMFltTraceTableData
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.m_lbl20dBBwWl);
			this.Controls.Add(this.m_lbl3dBBwWl);
			this.Controls.Add(this.m_lblChLvlRipple);
			this.Controls.Add(this.m_lblPkWlPkLvl);
			this.Controls.Add(this.m_lblChWl);
			this.Controls.Add(this.m_lblNo);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "WDMFltTraceTableData";
			this.Size = new System.Drawing.Size(664, 16);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills one row. channel 0 shows peak wavelength, channel level and the 3 dB/20 dB widths.
		/// Any other channel shows peak level, ripple and the wavelengths in DblMdBWl/DblNdBWl, so
		/// the same labels carry different quantities per row.
		/// </summary>
		public void SetResult(long index, long channel, ResultWDMFLTDetail result)
		{
			// "##0" prints at least one digit, so index 0 shows "0".
			m_lblNo.Text = index.ToString("##0");

			// The unit is read on each call, so a changed setting applies the next time rows are
			// filled.
			WDMFltUnitHMeasVal nWaveUnit = (WDMFltUnitHMeasVal)m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL);
			// The return value is discarded; only the unit read above decides the branch.
			m_ParamLib.GetValueTraceType(TraceIndex.Active);
			// Any unit other than nm, not just THz or GHz, takes the frequency branch.
			if(nWaveUnit == WDMFltUnitHMeasVal.nm)
			{	//L[nm]

				// The channel wavelength is shown for every channel, while the other four labels
				// switch meaning with the channel.
				m_lblChWl.Text = MeasureResultBase.GetStringValue(result.DblCHWl,4,3);

				if(channel == 0)
				{
					m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(result.DblPKWl,4,3);
					m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblCHLvl,3,2);
					m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblXdBBW,1,3);
					m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblYdBBW,1,3);
				}
				else
				{
					m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(result.DblPKLvl,3,2);
					m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblRipple,1,2);
					m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblMdBWl,4,3);
					m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblNdBWl,4,3);
				}
			}
			else
			{	//f[THz],[GHz]

				double	dblData = m_ParamLib.ConvertWlToFreqT(result.DblCHWl);
				m_lblChWl.Text = MeasureResultBase.GetStringValue(dblData,3,4);

				if(channel == 0)
				{
					dblData = m_ParamLib.ConvertWlToFreqT(result.DblPKWl);
					m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(dblData,3,4);
					// Level and ripple are in dB and do not depend on the wavelength/frequency
					// setting, so they are formatted the same in both branches.
					m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblCHLvl,3,2);
					// Bandwidth in frequency is taken as the difference of the two edge
					// wavelengths after each is converted to GHz. Converting the wavelength width
					// directly would be wrong, because frequency is not linear in wavelength.
					double	dblWl1=m_ParamLib.ConvertWlToFreqG(result.DblXdBBWLambda1);
					double	dblWl2=m_ParamLib.ConvertWlToFreqG(result.DblXdBBWLambda2);
					// Lambda1 minus Lambda2 gives the width in GHz. Swapping the operands flips
					// the sign of the displayed value.
					dblData = dblWl1 - dblWl2;
					m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(dblData,2,4);

					// The 20 dB width uses the same edge-difference method with the Y edge pair,
					// reusing dblWl1 and dblWl2.
					dblWl1=m_ParamLib.ConvertWlToFreqG(result.DblYdBBWLambda1);
					dblWl2=m_ParamLib.ConvertWlToFreqG(result.DblYdBBWLambda2);
					dblData = dblWl1 - dblWl2;
					m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(dblData,2,4);
				}
				else
				{
					m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(result.DblPKLvl,3,2);
					m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblRipple,1,2);
					// Unlike channel 0's widths, these are single wavelengths converted point by
					// point with the same conversion as the channel wavelength.
					dblData = m_ParamLib.ConvertWlToFreqT(result.DblMdBWl);
					m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(dblData,3,4);
					dblData = m_ParamLib.ConvertWlToFreqT(result.DblNdBWl);
					m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(dblData,3,4);
				}

			}
		}
	}
}
