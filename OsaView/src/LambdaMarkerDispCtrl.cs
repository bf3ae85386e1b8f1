/*
 * Fills a one-row strip of labels from the shared ViewParamLib instance. Initialize must be called
 * after construction: it stores the library, subscribes UpdateValue, UpdateLambdaFreq and
 * UpdateVisible to marker, unit and switch settings, and then calls each handler once. Each
 * handler ignores its id and value and rereads the library, so any notification gives the same
 * result. Until Initialize runs, the labels show the designer placeholders, such as "99999999999"
 * and "THz".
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
	/// Shows wavelength markers A and B and their difference B-A, which all share one unit.
	/// </summary>
	public class LambdaMarkerDispCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null until Initialize sets it, so UpdateValue and UpdateLambdaFreq must not run
		/// before then.
		/// </summary>
		private ViewParamLib m_paramLib;
		/// <summary>
		/// The six m_ labels for values and units are the ones UpdateValue and UpdateVisible
		/// change; lblA, lblB and lblB_A keep their fixed captions.
		/// </summary>
		private System.Windows.Forms.Label m_lblMkrA;
		private System.Windows.Forms.Label m_lblUnitA;
		private System.Windows.Forms.Label m_lblMkrB;
		private System.Windows.Forms.Label m_lblUnitB;
		private System.Windows.Forms.Label m_lblMkrB_A;
		private System.Windows.Forms.Label m_lblUnitB_A;
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.Label lblB_A;
		/// <summary>
		/// Its designer text "λMkr" is replaced by UpdateLambdaFreq once Initialize runs.
		/// </summary>
		private System.Windows.Forms.Label lblLambda;
		private System.Windows.Forms.Label lblA;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LambdaMarkerDispCtrl()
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
			this.lblLambda = new System.Windows.Forms.Label();
			this.lblB = new System.Windows.Forms.Label();
			this.lblA = new System.Windows.Forms.Label();
			this.lblB_A = new System.Windows.Forms.Label();
			this.m_lblMkrA = new System.Windows.Forms.Label();
			this.m_lblUnitA = new System.Windows.Forms.Label();
			this.m_lblMkrB = new System.Windows.Forms.Label();
			this.m_lblUnitB = new System.Windows.Forms.Label();
			this.m_lblMkrB_A = new System.Windows.Forms.Label();
			this.m_lblUnitB_A = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLambda
			// 
			this.lblLambda.Location = new System.Drawing.Point(8, 0);
			this.lblLambda.Name = "lblLambda";
			this.lblLambda.Size = new System.Drawing.Size(40, 16);
			this.lblLambda.TabIndex = 0;
			this.lblLambda.Text = "λMkr";
			// 
			// lblB
			// 
			this.lblB.Location = new System.Drawing.Point(312, 0);
			this.lblB.Name = "lblB";
			this.lblB.Size = new System.Drawing.Size(16, 16);
			this.lblB.TabIndex = 1;
			this.lblB.Text = "B";
			// 
			// lblA
			// 
			this.lblA.Location = new System.Drawing.Point(88, 0);
			this.lblA.Name = "lblA";
			this.lblA.Size = new System.Drawing.Size(16, 16);
			this.lblA.TabIndex = 2;
			this.lblA.Text = "A";
			// 
			// lblB_A
			// 
			this.lblB_A.Location = new System.Drawing.Point(520, 0);
			this.lblB_A.Name = "lblB_A";
			this.lblB_A.Size = new System.Drawing.Size(32, 16);
			this.lblB_A.TabIndex = 3;
			this.lblB_A.Text = "B-A";
			// 
			// m_lblMkrA
			// 
			this.m_lblMkrA.Location = new System.Drawing.Point(112, 0);
			this.m_lblMkrA.Name = "m_lblMkrA";
			this.m_lblMkrA.Size = new System.Drawing.Size(120, 16);
			this.m_lblMkrA.TabIndex = 4;
			this.m_lblMkrA.Text = "99999999999";
			this.m_lblMkrA.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblUnitA
			// 
			this.m_lblUnitA.Location = new System.Drawing.Point(240, 0);
			this.m_lblUnitA.Name = "m_lblUnitA";
			this.m_lblUnitA.Size = new System.Drawing.Size(32, 16);
			this.m_lblUnitA.TabIndex = 5;
			this.m_lblUnitA.Text = "THz";
			// 
			// m_lblMkrB
			// 
			this.m_lblMkrB.Location = new System.Drawing.Point(336, 0);
			this.m_lblMkrB.Name = "m_lblMkrB";
			this.m_lblMkrB.Size = new System.Drawing.Size(120, 16);
			this.m_lblMkrB.TabIndex = 6;
			this.m_lblMkrB.Text = "99999999999";
			this.m_lblMkrB.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblUnitB
			// 
			this.m_lblUnitB.Location = new System.Drawing.Point(464, 0);
			this.m_lblUnitB.Name = "m_lblUnitB";
			this.m_lblUnitB.Size = new System.Drawing.Size(32, 16);
			this.m_lblUnitB.TabIndex = 7;
			this.m_lblUnitB.Text = "THz";
			// 
			// m_lblMkrB_A
			// 
			this.m_lblMkrB_A.Location = new System.Drawing.Point(560, 0);
			this.m_lblMkrB_A.Name = "m_lblMkrB_A";
			this.m_lblMkrB_A.Size = new System.Drawing.Size(80, 16);
			this.m_lblMkrB_A.TabIndex = 8;
			this.m_lblMkrB_A.Text = "99999999999";
			this.m_lblMkrB_A.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_lblUnitB_A
			// 
			this.m_lblUnitB_A.Location = new System.Drawing.Point(648, 0);
			this.m_lblUnitB_A.Name = "m_lblUnitB_A";
			this.m_lblUnitB_A.Size = new System.Drawing.Size(32, 16);
			this.m_lblUnitB_A.TabIndex = 0;
			this.m_lblUnitB_A.Text = "THz";
			// 
			// LambdaMarkerDispCtrl
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.m_lblUnitB_A);
			this.Controls.Add(this.m_lblMkrB_A);
			this.Controls.Add(this.m_lblUnitB);
			this.Controls.Add(this.m_lblMkrB);
			this.Controls.Add(this.m_lblUnitA);
			this.Controls.Add(this.m_lblMkrA);
			this.Controls.Add(this.lblB_A);
			this.Controls.Add(this.lblA);
			this.Controls.Add(this.lblB);
			this.Controls.Add(this.lblLambda);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "LambdaMarkerDispCtrl";
			this.Size = new System.Drawing.Size(688, 16);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Suffix appended to the string for the current mode to build the lead title.
		/// </summary>
		const string MKR = "Mkr";

		#region public method
		/// <summary>
		/// Call once; repeated calls add duplicate notifications.
		/// </summary>
		public void Initialize()
		{
			m_paramLib = ViewParamLib.GetInstance();
			// Each marker is watched in both its plain and its _FREQ form, so a change to either
			// one refreshes all three readouts.
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_A).AddAfterNotification( new AfterFuncDelegate(UpdateValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_B).AddAfterNotification( new AfterFuncDelegate(UpdateValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_A_FREQ).AddAfterNotification( new AfterFuncDelegate(UpdateValue) );
			m_paramLib.GetParameter(ParamDef.IDP_NUM_LAMBDA_MARKER_B_FREQ).AddAfterNotification( new AfterFuncDelegate(UpdateValue) );
			m_paramLib.GetParameter(ParamDef.IDP_LIST_MARKER_VALUE_UNIT).AddAfterNotification( new AfterFuncDelegate(UpdateValue));
			// The unit setting drives two handlers, one for the values and one for the lead title,
			// because a unit change can also turn the wavelength title into a frequency title.
			m_paramLib.GetParameter(ParamDef.IDP_LIST_MARKER_VALUE_UNIT).AddAfterNotification( new AfterFuncDelegate(UpdateLambdaFreq));
			m_paramLib.GetParameter(ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH).AddAfterNotification( new AfterFuncDelegate(UpdateVisible));

			// Sets the first display state before any setting changes.
			UpdateValue(0, null);
			UpdateLambdaFreq(0, null);
			// Unlike the other two handlers, UpdateVisible calls ViewParamLib.GetInstance()
			// directly and does not use m_paramLib.
			UpdateVisible(0, null);
		}
		#endregion

		#region private method
		private void UpdateValue (long id, object newvalue)
		{
			m_lblMkrA.Text = m_paramLib.GetDispStrLambdaA();
			m_lblMkrB.Text = m_paramLib.GetDispStrLambdaB();
			// The B-A text comes from its own library call; it is not computed here from the A and
			// B strings.
			m_lblMkrB_A.Text = m_paramLib.GetDispStrLambdaB_A();
			// Only one unit is fetched, and B and B-A copy it, so all three unit labels always
			// match.
			m_lblUnitA.Text = m_paramLib.GetDispStrLambdaUnit();
			m_lblUnitB.Text = m_lblUnitA.Text;
			m_lblUnitB_A.Text = m_lblUnitA.Text;
		}

		private void UpdateLambdaFreq(long id, object newvalue)
		{
			// The title is the string returned for the current wavelength or frequency mode,
			// followed by "Mkr".
			lblLambda.Text = m_paramLib.GetLambdaFreqString() + MKR;
		}

		/// <summary>
		/// A value of 1 hides the values and units, and any other value shows them; the fixed A, B
		/// and B-A captions stay visible either way.
		/// </summary>
		private void UpdateVisible(long id, object newvalue)
		{
			// The switch is read fresh from the library rather than taken from newvalue, so the
			// call with null from Initialize works the same way as a real notification.
			if(ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH) == 1)
			{
				m_lblMkrA.Visible = false;
				m_lblMkrB.Visible = false;
				m_lblMkrB_A.Visible = false;
				m_lblUnitA.Visible = false;
				m_lblUnitB.Visible = false;
				m_lblUnitB_A.Visible = false;
			}
			else
			{
				m_lblMkrA.Visible = true;
				m_lblMkrB.Visible = true;
				m_lblMkrB_A.Visible = true;
				m_lblUnitA.Visible = true;
				m_lblUnitB.Visible = true;
				m_lblUnitB_A.Visible = true;
			}
		}

		#endregion
	}
}
