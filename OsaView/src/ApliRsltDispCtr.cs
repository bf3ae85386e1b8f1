/*
 * Hosts fourteen result views stacked at the same spot and shows only the one that fits the
 * current application type and display mode, both read from the shared ViewParamLib instance. The
 * constructor builds the child views. It then registers OnChangeApplication for changes of the
 * application type and of the WDM, multi-channel amplifier and WDM filter display modes, and calls
 * it once to set the first view. OnChangeApplication sets Visible on the views and makes this
 * control as tall as the one it shows. SetDatas sends a measurement result to the matching view,
 * and ClearDatas calls a clear or refresh method on every view.
 */
using System;
using System.Windows.Forms;
using OsaClassLibrary;
using OsaView.Application;

namespace OsaView
{
	/// <summary>
	/// 解析結果表示用ユーザーコントロール
	/// </summary>
	public class ApliRsltDispCtr : System.Windows.Forms.UserControl
	{
		#region クラスメンバ

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The first six views take a typed result in Setdatas. They are chosen by application type
		/// alone.
		/// </summary>
		LDDispCtrl m_DispLD;
		DFBLDDispCtrl m_DispDFBLD;
		FPLDDispCtrl m_DispFPLD;
		LEDDispCtrl m_DispLED;
		PMDDispCtrl m_DispPMD;
		OptAmpDispCtrl m_DispOptAmp;
		/// <summary>
		/// These four views serve the WDM application. One of them is shown at a time, picked by
		/// the WDM display mode, and their Setdatas takes no argument.
		/// </summary>
		TableDispCtrl m_DispTable;
		RelativeDispCtrl m_DispRelative;
		SNRDispCtrl m_DispSNR;
		MultiPeakDispCtrl m_MultiPeak;
		/// <summary>
		/// This pair is chosen by the multi-channel amplifier display mode.
		/// </summary>
		OptAmpMultiTraceDispCtrl m_DispOptAmpMultiTrace;
		OptAmpMultiTableDispCtrl m_DispOptAmpMultiTable;
		/// <summary>
		/// This pair is chosen by the WDM filter display mode.
		/// </summary>
		WDMFltTableDispCtrl m_WDMFltTable;
		WDMFltTraceTableDispCtrl m_WDMFltTraceTable;

		/// <summary>
		/// Shared parameter store, set in the constructor. Every routing decision reads the current
		/// values from it at call time rather than keeping copies here.
		/// </summary>
		ViewParamLib m_ParamLib;

		#endregion // クラスメンバ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ApliRsltDispCtr()
		{
			// The store is fetched before InitializeComponent, but callbacks are wired only
			// afterwards. SetDelegate ends by calling OnChangeApplication, which touches every
			// child view, so the children must already exist.
			m_ParamLib = ViewParamLib.GetInstance();
			
			//
			// Windows フォーム デザイナ サポートに必要です
			//
			InitializeComponent();

			// When no store is returned, no callbacks are registered and every view keeps its
			// designer visibility. SetDatas and the mode helpers still read m_ParamLib, so they
			// require a store to be present.
			if (null != m_ParamLib)
			{
				//
				// デリゲート関数設定
				//
				SetDelegate();
			}
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed explicitly. The child views sit in Controls,
			// and the base Control.Dispose disposes the controls in that collection.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_DispLD = new OsaView.Application.LDDispCtrl();
			this.m_DispDFBLD = new OsaView.DFBLDDispCtrl();
			this.m_DispFPLD = new OsaView.FPLDDispCtrl();
			this.m_DispLED = new OsaView.LEDDispCtrl();
			this.m_DispPMD = new OsaView.PMDDispCtrl();
			this.m_DispOptAmp = new OsaView.OptAmpDispCtrl();
			this.m_DispTable = new OsaView.Application.TableDispCtrl();
			this.m_DispRelative = new OsaView.Application.RelativeDispCtrl();
			this.m_DispSNR = new OsaView.Application.SNRDispCtrl();
			this.m_MultiPeak = new OsaView.Application.MultiPeakDispCtrl();
			this.m_DispOptAmpMultiTrace = new OsaView.OptAmpMultiTraceDispCtrl();
			this.m_DispOptAmpMultiTable = new OsaView.OptAmpMultiTableDispCtrl();
			this.m_WDMFltTable = new OsaView.Application.WDMFltTableDispCtrl();
			this.m_WDMFltTraceTable = new OsaView.Application.WDMFltTraceTableDispCtrl();
			this.SuspendLayout();
			// 
			// m_DispLD
			// 
			this.m_DispLD.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_DispLD.ForeColor = System.Drawing.Color.White;
			this.m_DispLD.Location = new System.Drawing.Point(1, 1);
			this.m_DispLD.Name = "m_DispLD";
			this.m_DispLD.Size = new System.Drawing.Size(680, 112);
			this.m_DispLD.TabIndex = 0;
			// 
			// m_DispDFBLD
			// 
			this.m_DispDFBLD.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_DispDFBLD.Location = new System.Drawing.Point(1, 1);
			this.m_DispDFBLD.Name = "m_DispDFBLD";
			this.m_DispDFBLD.Size = new System.Drawing.Size(680, 112);
			this.m_DispDFBLD.TabIndex = 1;
			// 
			// m_DispFPLD
			// 
			this.m_DispFPLD.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_DispFPLD.ForeColor = System.Drawing.Color.White;
			this.m_DispFPLD.Location = new System.Drawing.Point(1, 1);
			this.m_DispFPLD.Name = "m_DispFPLD";
			this.m_DispFPLD.Size = new System.Drawing.Size(680, 112);
			this.m_DispFPLD.TabIndex = 2;
			// 
			// m_DispLED
			// 
			this.m_DispLED.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_DispLED.Location = new System.Drawing.Point(0, 0);
			this.m_DispLED.Name = "m_DispLED";
			this.m_DispLED.Size = new System.Drawing.Size(680, 112);
			this.m_DispLED.TabIndex = 3;
			// 
			// m_DispPMD
			// 
			this.m_DispPMD.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_DispPMD.Location = new System.Drawing.Point(1, 1);
			this.m_DispPMD.Name = "m_DispPMD";
			this.m_DispPMD.Size = new System.Drawing.Size(680, 112);
			this.m_DispPMD.TabIndex = 4;
			// 
			// m_DispOptAmp
			// 
			this.m_DispOptAmp.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_DispOptAmp.Location = new System.Drawing.Point(1, 1);
			this.m_DispOptAmp.Name = "m_DispOptAmp";
			this.m_DispOptAmp.Size = new System.Drawing.Size(680, 112);
			this.m_DispOptAmp.TabIndex = 5;
			// 
			// m_DispTable
			// 
			this.m_DispTable.BackColor = System.Drawing.Color.Black;
			this.m_DispTable.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DispTable.ForeColor = System.Drawing.Color.White;
			this.m_DispTable.Location = new System.Drawing.Point(1, 1);
			this.m_DispTable.Name = "m_DispTable";
			this.m_DispTable.Size = new System.Drawing.Size(680, 447);
			this.m_DispTable.TabIndex = 6;
			// 
			// m_DispRelative
			// 
			this.m_DispRelative.BackColor = System.Drawing.Color.Black;
			this.m_DispRelative.ForeColor = System.Drawing.Color.White;
			this.m_DispRelative.Location = new System.Drawing.Point(1, 1);
			this.m_DispRelative.Name = "m_DispRelative";
			this.m_DispRelative.Size = new System.Drawing.Size(680, 112);
			this.m_DispRelative.TabIndex = 7;
			// 
			// m_DispSNR
			// 
			this.m_DispSNR.BackColor = System.Drawing.Color.Black;
			this.m_DispSNR.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DispSNR.ForeColor = System.Drawing.Color.Black;
			this.m_DispSNR.Location = new System.Drawing.Point(1, 1);
			this.m_DispSNR.Name = "m_DispSNR";
			this.m_DispSNR.Size = new System.Drawing.Size(680, 112);
			this.m_DispSNR.TabIndex = 8;
			// 
			// m_MultiPeak
			// 
			this.m_MultiPeak.BackColor = System.Drawing.Color.Black;
			this.m_MultiPeak.Location = new System.Drawing.Point(1, 1);
			this.m_MultiPeak.Name = "m_MultiPeak";
			this.m_MultiPeak.Size = new System.Drawing.Size(680, 112);
			this.m_MultiPeak.TabIndex = 9;
			// 
			// m_DispOptAmpMultiTrace
			// 
			this.m_DispOptAmpMultiTrace.BackColor = System.Drawing.Color.Black;
			this.m_DispOptAmpMultiTrace.Location = new System.Drawing.Point(1, 1);
			this.m_DispOptAmpMultiTrace.Name = "m_DispOptAmpMultiTrace";
			this.m_DispOptAmpMultiTrace.Size = new System.Drawing.Size(680, 112);
			this.m_DispOptAmpMultiTrace.TabIndex = 10;
			// 
			// m_DispOptAmpMultiTable
			// 
			this.m_DispOptAmpMultiTable.BackColor = System.Drawing.Color.Black;
			this.m_DispOptAmpMultiTable.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DispOptAmpMultiTable.ForeColor = System.Drawing.Color.White;
			this.m_DispOptAmpMultiTable.Location = new System.Drawing.Point(1, 1);
			this.m_DispOptAmpMultiTable.Name = "m_DispOptAmpMultiTable";
			this.m_DispOptAmpMultiTable.Size = new System.Drawing.Size(680, 444);
			this.m_DispOptAmpMultiTable.TabIndex = 11;
			// 
			// m_WDMFltTable
			// 
			this.m_WDMFltTable.BackColor = System.Drawing.Color.Black;
			this.m_WDMFltTable.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_WDMFltTable.ForeColor = System.Drawing.Color.White;
			this.m_WDMFltTable.Location = new System.Drawing.Point(1, 1);
			this.m_WDMFltTable.Name = "m_DispTable";
			this.m_WDMFltTable.Size = new System.Drawing.Size(680, 447);
			this.m_WDMFltTable.TabIndex = 6;
			// 
			// m_WDMFltTraceTable
			// 
			this.m_WDMFltTraceTable.BackColor = System.Drawing.Color.Black;
			this.m_WDMFltTraceTable.Location = new System.Drawing.Point(1, 1);
			this.m_WDMFltTraceTable.Name = "m_MultiPeak";
			this.m_WDMFltTraceTable.Size = new System.Drawing.Size(680, 112);
			this.m_WDMFltTraceTable.TabIndex = 9;
			// 
			// ApliRsltDispCtr
			// 
			this.BackColor = System.Drawing.SystemColors.ControlText;
			this.Controls.Add(this.m_DispOptAmpMultiTrace);
			this.Controls.Add(this.m_DispDFBLD);
			this.Controls.Add(this.m_DispLD);
			this.Controls.Add(this.m_MultiPeak);
			this.Controls.Add(this.m_DispSNR);
			this.Controls.Add(this.m_DispRelative);
			this.Controls.Add(this.m_DispTable);
			this.Controls.Add(this.m_DispOptAmp);
			this.Controls.Add(this.m_DispPMD);
			this.Controls.Add(this.m_DispLED);
			this.Controls.Add(this.m_DispFPLD);
			this.Controls.Add(this.m_DispOptAmpMultiTable);
			this.Controls.Add(this.m_WDMFltTable);
			this.Controls.Add(this.m_WDMFltTraceTable);
			this.Name = "ApliRsltDispCtr";
			this.Size = new System.Drawing.Size(684, 480);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// デリゲート関数設定
		/// </summary>
		private void SetDelegate()
		{
			//
			// アプリケーション切り替え
			//
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_APP_TYPE)
				.AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(
				OnChangeApplication));

			//
			// WDMモード
			//
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DISPLAY_MODE)
				.AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(
				OnChangeApplication));

			//
			// Multi-CHAmpモード
			//
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE)
					 .AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(
					 OnChangeApplication));

			//
			// WDMフィルタモード
			//
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE)
				.AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(
				OnChangeApplication));

			//
			// 初期状態セット
			//
			OnChangeApplication(0, null);
		}
		/// <summary>
		/// 解析結果取得
		/// </summary>
		/// <param name="result">解析結果</param>
		public bool SetDatas(IMeasureResult result)
		{
			//
			// 戻り値
			//
			bool bRet = false;

			//
			// 表示するアプリケーションモード
			//
			long lAppMode = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE);

			//
			// 解析結果の取得
			//
			switch (lAppMode)
			{
				// Each case accepts the result only if its runtime type matches the application. A
				// mismatched or null result leaves bRet false and changes no view, because the is
				// test is false for null.
				case (long)AppTypeList.DFB_LD_Test:
					if (result is ResultDFBLD)
					{
						m_DispDFBLD.Setdatas(result as ResultDFBLD);
						bRet = true;
					}
					break;
				case (long)AppTypeList.FP_LD_Test:
					if (result is ResultFPLD)
					{
						m_DispFPLD.Setdatas(result as ResultFPLD);
						bRet = true;
					}
					break;
				case (long)AppTypeList.LED_Test:
					if (result is ResultLED)
					{
						m_DispLED.Setdatas(result as ResultLED);
						bRet = true;
					}
					break;
				case (long)AppTypeList.PMD_Test:
					if (result is ResultPMD)
					{
						m_DispPMD.Setdatas(result as ResultPMD);
						bRet = true;
					}
					break;
				case (long)AppTypeList.Opt_Amp_Test:
					if (result is ResultOptAmp)
					{
						m_DispOptAmp.Setdatas(result as ResultOptAmp);
						bRet = true;
					}
					break;
				case (long)AppTypeList.LD_Test:
					if (result is ResultLD)
					{
						m_DispLD.Setdatas(result as ResultLD);
						bRet = true;
					}
					break;
				// For WDM the result is only type-checked. The data shown comes from the
				// no-argument Setdatas of the view that SetDatasforWDM picks.
				case (long)AppTypeList.WDM_Test:
					if (result is ResultWDM)
					{
						SetDatasforWDM();
						bRet = true;
					}
					break;
				case (long)AppTypeList.OptAmp_Multi_Test:
					if (result is ResultOptAmpMulti)
					{
						SetDatasforOptAmpMulti();
						bRet = true;
					}
					break;
				// WDM filter mode expects a ResultWDM, the same type as the WDM case. It then
				// picks one of its two views by the filter display mode.
				case (long)AppTypeList.WDM_Flt_Test:
					if (result is ResultWDM)
					{
						SetDatasforWDMFlt();
						bRet = true;
					}
					break;
				// Off and any unlisted application type return false.
				default:
					break;
			}

			// Example: under LD_Test a ResultLD goes to m_DispLD.Setdatas and true is returned.
			// The same result under FP_LD_Test returns false.
			return bRet;
		}
		/// <summary>
		/// WDM結果セット
		/// </summary>
		private void SetDatasforWDM()
		{
			//
			// WDM測定モード
			//
			long lMode = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE);
			// Mode values numbered above Table are dropped before the switch. A remaining value
			// that matches no case also updates nothing.
			if (lMode > (long)WDMDispTypList.Table)
			{
				return;
			}
			switch (lMode)
			{
				case (long)WDMDispTypList.Multi_Peak:
					m_MultiPeak.Setdatas();
					break;
				case (long)WDMDispTypList.Relative:
					m_DispRelative.Setdatas();
					break;
				case (long)WDMDispTypList.SNR:
					m_DispSNR.Setdatas();
					break;
				case (long)WDMDispTypList.Table:
					m_DispTable.Setdatas();
					break;
			} 
		}

		/// <summary>
		/// WDMフィルタ結果セット
		/// </summary>
		private void SetDatasforWDMFlt()
		{
			//
			// WDMフィター測定モード
			//
			long lMode = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE);
			// The stored long is cast to the enum. A value with no matching case leaves both
			// filter views untouched.
			switch ((WDMFltDispTypList)lMode)
			{
				case WDMFltDispTypList.Trace_Table:
					m_WDMFltTraceTable.Setdatas();
					break;
				case WDMFltDispTypList.Table:
					m_WDMFltTable.Setdatas();
					break;
			}
		}

		/// <summary>
		/// Multi-CHAmp解析結果セット
		/// </summary>
		private void SetDatasforOptAmpMulti()
		{
			// The multi-channel amplifier follows the same pattern: only Trace_Table and Table
			// send data to a view.
			long lMode = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE);
			switch (lMode)
			{
				case (long)AmpMultiDispTypList.Trace_Table:
					m_DispOptAmpMultiTrace.Setdatas();
					break;
				case (long)AmpMultiDispTypList.Table:
					m_DispOptAmpMultiTable.Setdatas();
					break;
			} 
		}
		/// <summary>
		/// アプリケーション切り替え
		/// </summary>
		/// <param name="id">パラメータID</param>
		/// <param name="newval">パラメータ値</param>
		private void OnChangeApplication(long id, object newval)
		{
			// This runs as the parameter-change callback, whose id and new value are ignored, and
			// once from SetDelegate with (0, null). It always reads the application type again
			// from the store. Exceptions thrown inside are caught and discarded, so they do not
			// reach the notifying caller.
			try
			{
				// Each single-view case hides all fourteen views but one and sizes this control to
				// it. For example, DFB_LD_Test shows m_DispDFBLD and sets Height to 112 with the
				// designer sizes.
				switch (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE))
				{
					case (long)AppTypeList.DFB_LD_Test:
						m_DispLD.Visible = false;
						m_DispDFBLD.Visible = true;
						m_DispFPLD.Visible = false;
						m_DispLED.Visible = false;
						m_DispPMD.Visible = false;
						m_DispOptAmp.Visible = false;
						m_DispTable.Visible = false;
						m_DispRelative.Visible = false;
						m_DispSNR.Visible = false;
						m_MultiPeak.Visible = false;
						m_DispOptAmpMultiTrace.Visible = false;
						m_DispOptAmpMultiTable.Visible = false;
						m_WDMFltTable.Visible = false;
						m_WDMFltTraceTable.Visible = false;
						Height = m_DispDFBLD.Height;
						break;
					case (long)AppTypeList.FP_LD_Test:
						m_DispLD.Visible = false;
						m_DispDFBLD.Visible = false;
						m_DispFPLD.Visible = true;
						m_DispLED.Visible = false;
						m_DispPMD.Visible = false;
						m_DispOptAmp.Visible = false;
						m_DispTable.Visible = false;
						m_DispRelative.Visible = false;
						m_DispSNR.Visible = false;
						m_MultiPeak.Visible = false;
						m_DispOptAmpMultiTrace.Visible = false;
						m_DispOptAmpMultiTable.Visible = false;
						m_WDMFltTable.Visible = false;
						m_WDMFltTraceTable.Visible = false;
						Height = m_DispFPLD.Height;
						break;
					case (long)AppTypeList.LED_Test:
						m_DispLD.Visible = false;
						m_DispDFBLD.Visible = false;
						m_DispFPLD.Visible = false;
						m_DispLED.Visible = true;
						m_DispPMD.Visible = false;
						m_DispOptAmp.Visible = false;
						m_DispTable.Visible = false;
						m_DispRelative.Visible = false;
						m_DispSNR.Visible = false;
						m_MultiPeak.Visible = false;
						m_DispOptAmpMultiTrace.Visible = false;
						m_DispOptAmpMultiTable.Visible = false;
						m_WDMFltTable.Visible = false;
						m_WDMFltTraceTable.Visible = false;
						Height = m_DispLED.Height;
						break;
					case (long)AppTypeList.PMD_Test:
						m_DispLD.Visible = false;
						m_DispDFBLD.Visible = false;
						m_DispFPLD.Visible = false;
						m_DispLED.Visible = false;
						m_DispPMD.Visible = true;
						m_DispOptAmp.Visible = false;
						m_DispTable.Visible = false;
						m_DispRelative.Visible = false;
						m_DispSNR.Visible = false;
						m_MultiPeak.Visible = false;
						m_DispOptAmpMultiTrace.Visible = false;
						m_DispOptAmpMultiTable.Visible = false;
						m_WDMFltTable.Visible = false;
						m_WDMFltTraceTable.Visible = false;
						Height = m_DispPMD.Height;
						break;
					case (long)AppTypeList.Opt_Amp_Test:
						m_DispLD.Visible = false;
						m_DispDFBLD.Visible = false;
						m_DispFPLD.Visible = false;
						m_DispLED.Visible = false;
						m_DispPMD.Visible = false;
						m_DispOptAmp.Visible = true;
						m_DispTable.Visible = false;
						m_DispRelative.Visible = false;
						m_DispSNR.Visible = false;
						m_MultiPeak.Visible = false;
						m_DispOptAmpMultiTrace.Visible = false;
						m_DispOptAmpMultiTable.Visible = false;
						m_WDMFltTable.Visible = false;
						m_WDMFltTraceTable.Visible = false;
						Height = m_DispOptAmp.Height;
						break;
					case (long)AppTypeList.LD_Test:
						m_DispLD.Visible = true;
						m_DispDFBLD.Visible = false;
						m_DispFPLD.Visible = false;
						m_DispLED.Visible = false;
						m_DispPMD.Visible = false;
						m_DispOptAmp.Visible = false;
						m_DispTable.Visible = false;
						m_DispRelative.Visible = false;
						m_DispSNR.Visible = false;
						m_MultiPeak.Visible = false;
						m_DispOptAmpMultiTrace.Visible = false;
						m_DispOptAmpMultiTable.Visible = false;
						m_WDMFltTable.Visible = false;
						m_WDMFltTraceTable.Visible = false;
						Height = m_DispLD.Height;
						break;
					// These three applications have sub-modes. The helpers they call read their
					// own display-mode parameter and choose between their views.
					case (long)AppTypeList.WDM_Test:
						OnChangeApplicationforWDM();
						break;
					case (long)AppTypeList.OptAmp_Multi_Test:
						OnChangeApplicationforOptAmpMulti();
						break;
					case (long)AppTypeList.WDM_Flt_Test:
						OnChangeApplicationforWDMFlt();
						break;
					// Off hides every view but leaves Height at whatever the previous view set.
					case (long)AppTypeList.Off:
						m_DispLD.Visible = false;
						m_DispDFBLD.Visible = false;
						m_DispFPLD.Visible = false;
						m_DispLED.Visible = false;
						m_DispPMD.Visible = false;
						m_DispOptAmp.Visible = false;
						m_DispTable.Visible = false;
						m_DispRelative.Visible = false;
						m_DispSNR.Visible = false;
						m_MultiPeak.Visible = false;
						m_DispOptAmpMultiTrace.Visible = false;
						m_DispOptAmpMultiTable.Visible = false;
						m_WDMFltTable.Visible = false;
						m_WDMFltTraceTable.Visible = false;
						break;
					default:
						break;
				}
			}
			catch (Exception)
			{
			}
			
		}
		/// <summary>
		/// WDM用表示切替
		/// </summary>
		private void OnChangeApplicationforWDM()
		{
			// The ten views outside the WDM group are hidden first, then the four WDM views are
			// set by mode. A mode matching no case leaves those four views and Height as they
			// were.
			m_DispLD.Visible = false;
			m_DispDFBLD.Visible = false;
			m_DispFPLD.Visible = false;
			m_DispLED.Visible = false;
			m_DispPMD.Visible = false;
			m_DispOptAmp.Visible = false;
			m_DispOptAmpMultiTrace.Visible = false;
			m_DispOptAmpMultiTable.Visible = false;
			m_WDMFltTable.Visible = false;
			m_WDMFltTraceTable.Visible = false;

			switch (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE))
			{
				case (long)WDMDispTypList.Multi_Peak:
					m_DispTable.Visible = false;
					m_DispRelative.Visible = false;
					m_DispSNR.Visible = false;
					m_MultiPeak.Visible = true;
					Height = m_MultiPeak.Height;
					break;
				case (long)WDMDispTypList.Relative:
					m_DispTable.Visible = false;
					m_DispRelative.Visible = true;
					m_DispSNR.Visible = false;
					m_MultiPeak.Visible = false;
					Height = m_DispRelative.Height;
					break;
				case (long)WDMDispTypList.SNR:
					m_DispTable.Visible = false;
					m_DispRelative.Visible = false;
					m_DispSNR.Visible = true;
					m_MultiPeak.Visible = false;
					Height = m_DispSNR.Height;
					break;
				// Table is the tallest WDM view: with the designer sizes, Height becomes 447
				// instead of 112.
				case (long)WDMDispTypList.Table:
					m_DispTable.Visible = true;
					m_DispRelative.Visible = false;
					m_DispSNR.Visible = false;
					m_MultiPeak.Visible = false;
					Height = m_DispTable.Height;
					break;
			} 
			// Data is sent to the view chosen here right after the switch, through the same mode
			// check that SetDatas uses.
			SetDatasforWDM();
		}
		/// <summary>
		/// Multi-CHAmp用表示切替
		/// </summary>
		private void OnChangeApplicationforOptAmpMulti()
		{
			// Hides the twelve views outside the amplifier pair. With the designer sizes, Table
			// mode sets Height to 444 and Trace_Table sets it to 112.
			m_DispLD.Visible = false;
			m_DispDFBLD.Visible = false;
			m_DispFPLD.Visible = false;
			m_DispLED.Visible = false;
			m_DispPMD.Visible = false;
			m_DispOptAmp.Visible = false;
			m_DispTable.Visible = false;
			m_DispRelative.Visible = false;
			m_DispSNR.Visible = false;
			m_MultiPeak.Visible = false;
			m_WDMFltTable.Visible = false;
			m_WDMFltTraceTable.Visible = false;
			switch (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE))
			{
				case (long)AmpMultiDispTypList.Trace_Table:
					m_DispOptAmpMultiTable.Visible = false;
					m_DispOptAmpMultiTrace.Visible = true;
					Height = m_DispOptAmpMultiTrace.Height;
					break;
				case (long)AmpMultiDispTypList.Table:
					m_DispOptAmpMultiTrace.Visible = false;
					m_DispOptAmpMultiTable.Visible = true;
					Height = m_DispOptAmpMultiTable.Height;
					break;
			}
		}
		/// <summary>
		/// WDMフィルタ用表示切り替え
		/// </summary>
		private void OnChangeApplicationforWDMFlt()
		{
			// All fourteen views are hidden first, including the two filter views that the switch
			// then sets again. So an unmatched filter mode leaves nothing visible.
			m_DispLD.Visible = false;
			m_DispDFBLD.Visible = false;
			m_DispFPLD.Visible = false;
			m_DispLED.Visible = false;
			m_DispPMD.Visible = false;
			m_DispOptAmp.Visible = false;
			m_DispOptAmpMultiTrace.Visible = false;
			m_DispOptAmpMultiTable.Visible = false;
			m_DispTable.Visible = false;
			m_DispRelative.Visible = false;
			m_DispSNR.Visible = false;
			m_MultiPeak.Visible = false;
			m_WDMFltTable.Visible = false;
			m_WDMFltTraceTable.Visible = false;

			switch (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE))
			{
				case (long)WDMFltDispTypList.Trace_Table:
					m_WDMFltTable.Visible = false;
					m_WDMFltTraceTable.Visible = true;
					Height = m_WDMFltTraceTable.Height;
					break;

				case (long)WDMFltDispTypList.Table:
					m_WDMFltTable.Visible = true;
					m_WDMFltTraceTable.Visible = false;
					Height = m_WDMFltTable.Height;
					break;
			}
			// Sends data to whichever filter view was just shown.
			SetDatasforWDMFlt();
		}
		/// <summary>
		/// 内容をクリアする
		/// </summary>
		public void ClearDatas()
		{
			// The six typed-result views are cleared through ClearDatas, and the eight mode-based
			// views are refreshed through their no-argument Setdatas. Every view is touched,
			// whatever application is current.
			m_DispLD.ClearDatas();
			m_DispDFBLD.ClearDatas();
			m_DispFPLD.ClearDatas();
			m_DispLED.ClearDatas();
			m_DispPMD.ClearDatas();
			m_DispOptAmp.ClearDatas();
			m_DispTable.Setdatas();
			m_DispRelative.Setdatas();
			m_DispSNR.Setdatas();
			m_MultiPeak.Setdatas();
			m_DispOptAmpMultiTrace.Setdatas();
			m_DispOptAmpMultiTable.Setdatas();
			m_WDMFltTable.Setdatas();
			m_WDMFltTraceTable.Setdatas();
		}
	}
}
