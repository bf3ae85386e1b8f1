/*
 * Shows the power monitor wavelength and the measured power in dBm in a small black panel.
 * Initialize binds the wavelength field and registers a callback on the power monitor parameter,
 * and that callback shows the panel only while the parameter's value is 0. SetDatas keeps the
 * latest result and reformats the power text, which falls back to a placeholder when no valid
 * result is held.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// パワーモニタ表示コントロールです。
	/// </summary>
	public class PowerMonitorDispCtrl : System.Windows.Forms.UserControl
	{

        #region "Private変数"
        private System.Windows.Forms.Label m_lblPower;
        private ValueDispCtrl m_lblPowerWl;
		private ResultPowerMonitor m_result;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Label lblPower;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

        #endregion "Private変数"

        #region "Private定数"
		/// <summary>
		/// Shown in place of the power while the held result is null or flagged invalid.
		/// </summary>
		private const string INVALID_STRING = "* ***.**";
        #endregion "Private定数"

            /// <summary>
		/// PowerMonitorDispCtrlクラスの新しいインスタンスを初期化します。
		/// </summary>
		public PowerMonitorDispCtrl()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only set by the designer when it needs a container; null means there
            // is nothing to dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #region "Windows フォーム デザイナで生成されたメソッド"

        /// <summary>
        /// コンポーネントに関連付けるイベントを定義します。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPower = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.m_lblPower = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.m_lblPowerWl = new OsaView.ValueDispCtrl();
            this.SuspendLayout();
            // 
            // lblPower
            // 
            this.lblPower.Location = new System.Drawing.Point(0, 0);
            this.lblPower.Name = "lblPower";
            this.lblPower.Size = new System.Drawing.Size(56, 16);
            this.lblPower.TabIndex = 0;
            this.lblPower.Text = "Power (";
            // 
            // lblRight
            // 
            this.lblRight.Location = new System.Drawing.Point(128, 0);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(24, 16);
            this.lblRight.TabIndex = 2;
            this.lblRight.Text = ")";
            // 
            // m_lblPower
            // 
            this.m_lblPower.Location = new System.Drawing.Point(56, 16);
            this.m_lblPower.Name = "m_lblPower";
            this.m_lblPower.Size = new System.Drawing.Size(64, 16);
            this.m_lblPower.TabIndex = 3;
            this.m_lblPower.Text = "99999999";
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(120, 16);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(40, 16);
            this.lblUnit.TabIndex = 4;
            this.lblUnit.Text = "dBm";
            // 
            // m_lblPowerWl
            // 
            this.m_lblPowerWl.BackColor = System.Drawing.Color.Black;
            this.m_lblPowerWl.Location = new System.Drawing.Point(56, 0);
            this.m_lblPowerWl.Name = "m_lblPowerWl";
            this.m_lblPowerWl.Size = new System.Drawing.Size(72, 16);
            this.m_lblPowerWl.TabIndex = 5;
            // 
            // PowerMonitorDispCtrl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblPowerWl);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.m_lblPower);
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblPower);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PowerMonitorDispCtrl";
            this.Size = new System.Drawing.Size(160, 32);
            this.ResumeLayout(false);
        }
        #endregion "Windows フォーム デザイナで生成されたメソッド"
        #region "Public メソッド"

        /// <summary>
		/// 初期化処理
		/// </summary>
		public void Initialize()
		{
			// The wavelength field is bound to the power monitor wavelength parameter.
			ViewParamLib paraLib = ViewParamLib.GetInstance();
			m_lblPowerWl.ParameterSet(paraLib.GetParameter(ParamDef.IDP_LIST_POWER_MONITOR_WAVELENGTH), false);
			m_lblPowerWl.SetValueTextAlign(System.Drawing.ContentAlignment.MiddleLeft);

			// コールバック関数の登録
			ParamBase paraNum = paraLib.GetParameter(ParamDef.IDP_LIST_POWER_MONITOR);
			// Visibility follows every change of the power monitor switch through this callback.
			paraNum.AddAfterNotification(new AfterFuncDelegate(OnChangePowerMonitor));

			// Running the callback once by hand makes visibility match the current setting before
			// any change notification arrives.
			OnChangePowerMonitor(0, null);
		}

		/// <summary>
		/// 表示データを設定
		/// </summary>
		/// <param name="result">測定結果データ</param>
		public ReturnStatus SetDatas(ResultPowerMonitor result)
		{
			// The result is kept so the visibility callback can redraw it later; this method
			// always returns OK.
			m_result = result;
			SetResult();
			return ReturnStatus.OK;
		}

		#endregion "Public メソッド"

		#region "Private メソッド"

		/// <summary>
		/// 測定結果から数値に置き換えて表示
		/// </summary>
		private void SetResult()
		{
			if ((m_result != null) && (m_result.bValid))
			{
				ViewParamLib paraLib = ViewParamLib.GetInstance();

				// The result's TraceData is converted from linear to log before formatting.
				double tempPower = paraLib.ConvertLinToLog(m_result.TraceData);
				m_lblPower.Text = MeasureResultBase.GetStringValue(tempPower, 4, 2);
			}
			else
			{
				m_lblPower.Text = INVALID_STRING;
			}
		}

		/// <summary>
		/// 外部パワーモニタ（LCM）ボタン変更時のコールバック関数
		/// </summary>
		/// <param name="id">パラメータID</param>
		/// <param name="newvalue">ボタンのOn/Offの状態</param>
		private void OnChangePowerMonitor(long id, Object newvalue)
		{
			ViewParamLib paraLib = ViewParamLib.GetInstance();
			// Only the value 0 shows the panel, and the power text is refreshed from the held
			// result before it appears; any other value hides it without touching the text.
			if (paraLib.GetParamValue(ParamDef.IDP_LIST_POWER_MONITOR) == 0)
			{
				SetResult();
				this.Visible = true;
			}
			else
			{
				this.Visible = false;
			}
		}


        #endregion "Private メソッド"
    }
}
