/*
 * Shows one row of title, value and unit for the reference level. Initialize subscribes
 * UpdateDisplayString to the absolute, relative and normalized reference and linear level
 * parameters, the level unit and normalize settings, the active trace, and the ten trace-type
 * conditions A to J. It then calls UpdateDisplayString once so the labels match current state.
 * Every notification rebuilds all three labels from ViewParamLib, whatever parameter changed.
 * Before Initialize runs, the designer text remains: Linear Level, 0000, dBm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
	public class RefLevelDispCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Title texts; which one shows depends only on the level unit parameter.
		/// </summary>
		const string TITLE_REFLEVEL = "Ref. Level";
		const string TITLE_LINEARLEVEL = "Linear Level";
		private System.Windows.Forms.Label m_lblTitle;
		private System.Windows.Forms.Label m_lblUnit;
		private System.Windows.Forms.Label m_lblValue;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RefLevelDispCtrl()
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
			this.m_lblTitle = new System.Windows.Forms.Label();
			this.m_lblValue = new System.Windows.Forms.Label();
			this.m_lblUnit = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblTitle
			// 
			this.m_lblTitle.BackColor = System.Drawing.Color.Black;
			this.m_lblTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblTitle.ForeColor = System.Drawing.Color.White;
			this.m_lblTitle.Location = new System.Drawing.Point(0, 0);
			this.m_lblTitle.Name = "m_lblTitle";
			this.m_lblTitle.Size = new System.Drawing.Size(88, 16);
			this.m_lblTitle.TabIndex = 0;
			this.m_lblTitle.Text = TITLE_LINEARLEVEL;
			// 
			// m_lblValue
			// 
			this.m_lblValue.BackColor = System.Drawing.Color.Black;
			this.m_lblValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblValue.ForeColor = System.Drawing.Color.White;
			this.m_lblValue.Location = new System.Drawing.Point(88, 0);
			this.m_lblValue.Name = "m_lblValue";
			this.m_lblValue.Size = new System.Drawing.Size(40, 16);
			this.m_lblValue.TabIndex = 1;
			this.m_lblValue.Text = "0000";
			// 
			// m_lblUnit
			// 
			this.m_lblUnit.BackColor = System.Drawing.Color.Black;
			this.m_lblUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblUnit.ForeColor = System.Drawing.Color.White;
			this.m_lblUnit.Location = new System.Drawing.Point(128, 0);
			this.m_lblUnit.Name = "m_lblUnit";
			this.m_lblUnit.Size = new System.Drawing.Size(40, 16);
			this.m_lblUnit.TabIndex = 2;
			this.m_lblUnit.Text = "dBm";
			// 
			// RefLevelDispCtrl
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.m_lblUnit);
			this.Controls.Add(this.m_lblValue);
			this.Controls.Add(this.m_lblTitle);
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "RefLevelDispCtrl";
			this.Size = new System.Drawing.Size(168, 16);
			this.ResumeLayout(false);

		}
		#endregion

		#region public method
		/// <summary>
		/// Each GetParameter result is used directly, so every listed ID must resolve to a
		/// parameter.
		/// </summary>
		public void Initialize()
		{
			ViewParamLib paramLib = ViewParamLib.GetInstance();
			paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_ABS).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_REL).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_NORM).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_REL).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_NORM).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			
			// Meas. rangeに変更がある場合はすべて、Ref. levelが更新される必要がある。
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_A).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_B).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_C).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_D).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_E).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_F).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_G).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_H).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_I).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );
			paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_J).AddAfterNotification( new AfterFuncDelegate(UpdateDisplayString) );

			// The initial call passes a dummy id 0 and null; UpdateDisplayString ignores both and
			// reads current values.
			UpdateDisplayString(0, null);
		}
		#endregion

		#region private method
		/// <summary>
		/// Matches AfterFuncDelegate. id and newvalue are unused, so the change that triggered the
		/// call is never read directly and the labels always come from the library's current state.
		/// </summary>
		private void UpdateDisplayString( long id, object newvalue )
		{
			ViewParamLib paramLib = ViewParamLib.GetInstance();

			// A unit value of 0 selects the Ref. Level title; any other value, such as 1, selects
			// Linear Level.
			if(paramLib.GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
			{
				m_lblTitle.Text = TITLE_REFLEVEL;
			}
			else
			{
				m_lblTitle.Text = TITLE_LINEARLEVEL;
			}
			// REF. Level & Linear LevelのValue値,Unit単位を取得
			string unit = "";
			// GetRefLinLevelString returns the number text and outputs the unit text in one call,
			// so the value and unit labels are set as a matched pair.
			m_lblValue.Text = paramLib.GetRefLinLevelString(out unit);
			m_lblUnit.Text = unit;
		}
		#endregion
	}
}
