/*
 * Hosts the OSA graph with its Y and X scale controls and turns numbered control and data messages
 * into draw calls on the graph. ProcessCtrlMsg reacts to sweep start, stop, clear and redraw
 * notices, and ProcessReceiveData routes each attached result object to the matching graph drawing
 * method. Initialize must be called with the platform before use, because it wires the graph's
 * DrawFinished event: each finished draw posts WM_KICKIDLE to this control, and WndProc answers it
 * by sending a display-finished message through the platform. A lazily built timer erases the
 * sweep marker shortly after a sweep stops, doing the erase and redisplay on the UI thread.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// GraphDispCtrl の概要の説明です。
    /// </summary>
    public partial class GraphDispCtrl : System.Windows.Forms.UserControl
    {
        #region 定数
        /// <summary>
        /// Message number posted by OnDrawFinished and matched in WndProc; it carries no data, as
        /// wParam and lParam are zero.
        /// </summary>
        private const int WM_KICKIDLE = 0x036a;
        /// <summary>
        /// Height by which the X scale control is moved up to overlap the bottom of the graph in
        /// GraphDispCtrl_SizeChanged.
        /// </summary>
        private const int SWEEP_MARKER_AREA_HEIGHT = 5;		        // スウィープマーカー領域高さ
        /// <summary>
        /// Width of the left strip kept for the Y scale; the graph starts at this X offset and is
        /// narrower by the same amount.
        /// </summary>
        private const int LEVEL_DISPLAY_AREA_WIDTH = 76;		    // 信号レベル表示領域の幅
        /// <summary>
        /// Height of the bottom strip; it is subtracted from the control height for the Y scale and
        /// the graph, and used as the X scale height.
        /// </summary>
        private const int WAVE_LENGTH_AREA_HEIGHT = 30;		        // 波長表示領域の高さ
        #endregion

        #region メンバー変数
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only by Initialize; SendDisplayFinish dereferences it, so Initialize must run before
        /// the first draw finishes.
        /// </summary>
        private AppMainPlatform.Platform platform;                  // プラットフォーム
        private ViewTraceCollection traceCollection = null;	        // [View]トレースデータクラス
        private OSAGraph osaGraph;								    // トレースデータ＋波長グラフ領域
        private YScaleDispCtrl yscaleDispCtrl;					    // スケール表示（縦方向）
        private OsaView.Graph.XScaleDispCtrl xscaleDispCtrl;	    // スケール表示（横方向）/波長値表示領域

        private System.Collections.ArrayList m_timerEventParam = new ArrayList(); // TimerEvent用追加パラメータ
        /// <summary>
        /// True between a sweep-start message and a sweep-finish or erase message; only
        /// ProcessReceiveData reads it.
        /// </summary>
        private bool issweepMarkerDraw = false;                     // スィープMkrを出すか
        /// <summary>
        /// Created on first use by SweepMarkerDelWaitTimerStart and kept for later sweeps.
        /// </summary>
        private System.Timers.Timer sweepMarkerDelWaitTimer = null; // 掃引マーカーを非表示にするまでの待ち時間を設けるためのタイマー
        #endregion

        #region メソッド
        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public GraphDispCtrl()
        {
            // The shared trace collection is fetched before InitializeComponent builds the child
            // controls.
            traceCollection = ViewTraceCollection.GetInstance();

            // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
            InitializeComponent();


            // コントロールのフォーカスを奪わない
            this.SetStyle(ControlStyles.Selectable, false);
        }
        #endregion

        #region  初期化メソッド
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="platform"></param>
        public void Initialize(Platform platform)
        {
            this.platform = platform;
            
            osaGraph.Initialize();
            yscaleDispCtrl.Initialize();
            xscaleDispCtrl.Initialize();

            // Subscribed last, so a DrawFinished raised during the three Initialize calls above
            // posts nothing; each later finished draw posts one WM_KICKIDLE.
            osaGraph.DrawFinished += this.OnDrawFinished;
        }
        #endregion
        
        #region public メソッド
        /// <summary>
        /// ProcessData処理
        /// </summary>
        /// <param name="msgId">受信メッセージID</param>
        /// <returns>
        /// true  : 受信したメッセージIDを返却する
        /// false : 受信したメッセージIDを返却しない
        /// </returns>
        public bool ProcessCtrlMsg(long msgId)
        {
            // Never changed, so the method always returns true, including for unknown IDs that
            // fall to the default case.
            bool bRet = true;

            switch (msgId)
            {
                #region OSA系
                case (long)OSAViewMsgID.OSA_CTRL_SWEEP_START:        // OSA計測開始時
                    {
                        issweepMarkerDraw = true;
                        // Lifting the pause lets OSA_CTRL_DATA_DRAW_OVERLAP store overlap data
                        // again.
                        osaGraph.OverlapPause = false;
                        break;
                    }
                case (long)OSAViewMsgID.OSA_CTRL_SWEEP_FINISH:         // OSA計測停止時(計測終了時も含む)
                case (long)OSAViewMsgID.OSA_CTRL_SWPMKR_ERASE:        // OSA異常終了
                    {
                        // The timer starts before the flag is cleared. With AutoReset set to true,
                        // it fires every 20 ms until it is stopped.
                        SweepMarkerDelWaitTimerStart();
                        issweepMarkerDraw = false;
                        break;
                    }
                case (long)OSAViewMsgID.OSA_CTRL_DATA_CLEAR:          // トレース初期化要求時
                case (long)OSAViewMsgID.OSA_CTRL_ANALYSIS_CLEAR:       // OSAパラメータ一括取得完了時
                    {
                        // INIT_TRACE_DATA also clears the trace buffers; the flag is reset after
                        // the redraw so that later redraws keep their traces.
                        if (msgId == (long)OSAViewMsgID.OSA_CTRL_DATA_CLEAR)
                        {
                            osaGraph.IsneedTraceClear = true;
                        }

                        // SetClear runs before DrawAll, so the full redraw works from the cleared
                        // state; DrawAll gets false here, unlike in the public DrawAll.
                        osaGraph.SetClear();
                        osaGraph.DrawAll(false);
                        osaGraph.IsneedTraceClear = false;
                        break;
                    }
                case (long)OSAViewMsgID.OSA_CTRL_GRAPH_START_STOP_UPDATE:    // レンジ波長リミットパラメータ
                    {
                        // Reuses the graph's wavelength-change handler with ID 0 and a null value
                        // to rebuild the range after the start/stop limits change.
                        osaGraph.OnWaveLengthChanged(0, null);
                        break;
                    }
                #endregion
                #region 起動完了系
                case (long)OSAViewMsgID.OSA_CTRL_DATA_REDRAW:      // クラライザDVプロセス起動完了(OSA)
                    {
                        // A redraw requested before display startup finished is deferred until
                        // here, then performed once.
                        if(osaGraph.IsNeedRedraw)
                        {
                            // The flag is cleared only after DisplayGraph, and only when it was
                            // set, so a message with nothing pending does no drawing.
                            this.osaGraph.DisplayGraph();
                            osaGraph.IsNeedRedraw = false;
                        }
                        break;
                    }
                #endregion
                #region アクセスLock解除
                case (long)OSAViewMsgID.SYS_AFTER_PRESET:// Overlap再開時の描画
                    {
                        // Redraws the graph and scales in full after a preset, with the same
                        // DrawAll(false) call as the clear messages.
                        osaGraph.DrawAll(false);
                        break;
                    }
                case (long)OSAViewMsgID.OSA_CTRL_DATA_DRAW_OVERLAP:
                    {
                        // OverlapStorage is set only around this one draw, so only this pass
                        // stores data into the overlap buffer.
                        if(!osaGraph.OverlapPause)
                        {
                            osaGraph.OverlapStorage = true;
                            osaGraph.DrawTrace();
                            osaGraph.OverlapStorage = false;
                        }

                        break;
                    }
                #endregion
                default:
                    break;
            }

            return bRet;
        }

        
        /// <summary>
        /// ProcessData処理
        /// </summary>
        /// <param name="msgId">受信メッセージID</param>
        /// <param name="data">添付データ</param>
        /// <returns>
        /// true  : 受信したメッセージIDを返却する
        /// false : 受信したメッセージIDを返却しない
        /// </returns>
        public bool ProcessReceiveData(long msgId, object data)
        {
            // Always true, as in ProcessCtrlMsg; unknown IDs are ignored by the default case.
            bool bRet = true;
            switch (msgId)
            {
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_TRACE:			// App→Disp：トレースデータ更新要求
                    {
                        // The sweep marker is drawn before the trace only while a run is in
                        // progress.
                        if(issweepMarkerDraw)
                        {
                            osaGraph.SweepMkr.DrawSweepMarker();
                        }

                        // The trace is drawn on every update, whether or not a sweep marker was
                        // drawn first.
                        osaGraph.DrawTrace();
                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_TRACE_SWEEP_STOPPING:        // App→Disp：Analyze戻り値データ更新要求
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_AIR_TRACE:     // ViewParamClass→Disp：Analyzeサーバに再計算を要求（Analyze再計算群）
                    {
                        // Both IDs share one full redraw; the attached data object is not used for
                        // them.
                        osaGraph.DrawAll(false);
                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_ENVELOPE:
                    {
                        // The same object feeds both the envelope line and the envelope result,
                        // with the line drawn first.
                        osaGraph.DrawEnvelopeLine(data);
                        osaGraph.DrawEnvelopeResult(data);

                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_WDM_FLT:
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_WDM:
                    {
                        // WDM and filtered WDM results share this pair of calls: markers from the
                        // data, then a fitting curve from the same data.
                        osaGraph.DrawMultiMarker(data);
                        osaGraph.DrawFittingCurve(data);
                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDAT_OPTAMP:
                    {
                        osaGraph.DrawGaussCurve(data);

                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_THRESHOLD:
                    {
                        osaGraph.DrawThresholdResult(data);

                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_NDB_LOSS:
                    {
                        osaGraph.DrawndBLossResult(data);

                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_SMSR:
                    {
                        osaGraph.DrawSMSRResult(data);

                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_RMS:
                    {
                        osaGraph.DrawRMSResult(data);

                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_SPECTRUM_POWER:
                    {
                        osaGraph.DrawSpectPwrResult(data);

                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_LD:
                    {
                        // LD results use the same marker-then-fitting-curve order, with an
                        // LD-specific marker method.
                        osaGraph.DrawLDMarker(data);
                        osaGraph.DrawFittingCurve(data);
                        break;
                    }
                case (long)OSAViewMsgID.OSA_DATA_UPDATE_OPTAMP_MLT:
                    {
                        // Multi-channel amplifier results reuse the same two calls as the WDM
                        // case.
                        osaGraph.DrawMultiMarker(data);
                        osaGraph.DrawFittingCurve(data);
                        break;
                    }
                default:
                    break;
            }
            return bRet;
        }
        
        /// <summary>
        /// グラフ、Ｘ軸・Ｙ軸スケール情報の全描画処理
        /// </summary>
        public void DrawAll()
        {
            // The only call to osaGraph.DrawAll in this control that passes true; every message
            // handler passes false.
            osaGraph.DrawAll(true);
        }

        /// <summary>
        /// Overlap画面の消去
        /// </summary>
        /// <param name="lTraceNo">消去したいTrace番号</param>
        public void EraseOverlap(long lTraceNo)
        {
            // パラメータライブラリ取得
            ViewParamLib paramLib = ViewParamLib.GetInstance();

            // -1 clears the active trace, 0 to 9 clears that trace, and 100 clears all traces; any
            // other value does nothing.
            if (-1 == lTraceNo)
            {
                //アクティブトレースパラメータを取得
                long lActiveTrace = paramLib.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);

                // CLRトレースのＯＶＬ画面データを消去
                osaGraph.OverlapCrear(lActiveTrace);

                // OVL再描画
                osaGraph.DrawTrace();
                // Each branch clears, redraws the traces once and returns, so at most one branch
                // runs per call.
                return;
            }

            if (0 <= lTraceNo && lTraceNo <= 9)
            {
                // 選択対象のＯＶＬ画面データを消去
                osaGraph.OverlapCrear(lTraceNo);

                // OVL再描画
                osaGraph.DrawTrace();
                return;
            }

            if (100 == lTraceNo)
            {
                // 全データを消去する
                osaGraph.OverlapCrear();

                // OVL再描画
                osaGraph.DrawTrace();
                return;
            }
        }                                       
        #endregion        

        #region protected メソッド
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components in the designer container are released only on an explicit dispose, not
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// ウィンドウメッセージ処理
        /// </summary>
        /// <param name="m">ウィンドウメッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // WM_KICKIDLE is posted by OnDrawFinished and is swallowed here so the base class
            // never sees it; each post sends one GRAPH_DRAW_FINISHED.
            if (m.Msg == WM_KICKIDLE)
            {
                // 描画processへ送る
                SendDisplayFinish(null, null);
                return;
            }            

            // Every other message goes through the normal UserControl handling.
            base.WndProc(ref m);
        }
        #endregion

        #region private メソッド

        #region 初期化部分
        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.osaGraph = new OSAGraph();
            this.yscaleDispCtrl = new YScaleDispCtrl();
            this.xscaleDispCtrl = new OsaView.Graph.XScaleDispCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.osaGraph)).BeginInit();
            this.SuspendLayout();
            // 
            // osaGraph
            // 
            this.osaGraph.BackColor = System.Drawing.Color.Black;
            this.osaGraph.DrawUnderScale = null;
            this.osaGraph.IsNeedRedraw = false;
            this.osaGraph.Location = new System.Drawing.Point(80, 24);
            this.osaGraph.MAX_ONLINE_FLG = true;
            this.osaGraph.MIN_ONLINE_FLG = true;
            this.osaGraph.Name = "osaGraph";
            this.osaGraph.NoThreadFlg = true;
            this.osaGraph.ScaleColor = System.Drawing.Color.DarkGray;
            this.osaGraph.ScaleWidth = 1;
            this.osaGraph.Size = new System.Drawing.Size(368, 304);
            this.osaGraph.TabIndex = 0;
            this.osaGraph.TextColor = System.Drawing.Color.FromArgb(((System.Byte)(169)), ((System.Byte)(169)), ((System.Byte)(169)));
            this.osaGraph.WaveMaxCnt = 10;
            // 
            // yscaleDispCtrl
            // 
            this.yscaleDispCtrl.BackColor = System.Drawing.Color.Black;
            this.yscaleDispCtrl.Location = new System.Drawing.Point(8, 24);
            this.yscaleDispCtrl.Name = "yscaleDispCtrl";
            this.yscaleDispCtrl.Size = new System.Drawing.Size(56, 304);
            this.yscaleDispCtrl.TabIndex = 2;
            // 
            // xscaleDispCtrl
            // 
            this.xscaleDispCtrl.BackColor = System.Drawing.Color.Black;
            this.xscaleDispCtrl.Location = new System.Drawing.Point(16, 344);
            this.xscaleDispCtrl.Name = "xscaleDispCtrl";
            this.xscaleDispCtrl.Size = new System.Drawing.Size(408, 32);
            this.xscaleDispCtrl.TabIndex = 3;
            // 
            // GraphDispCtrl
            // 
            this.Controls.Add(this.xscaleDispCtrl);
            this.Controls.Add(this.yscaleDispCtrl);
            this.Controls.Add(this.osaGraph);
            this.Name = "GraphDispCtrl";
            this.Size = new System.Drawing.Size(456, 384);
            this.SizeChanged += new System.EventHandler(this.GraphDispCtrl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.osaGraph)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region 描画終了イベントの実装
        private delegate void DisplayGraphDelegate();
        /// <summary>
        /// Runs on the graph's drawing path; it only posts a message, so the finish notice is sent
        /// from the UI thread once the message queue has drained.
        /// </summary>
        private void OnDrawFinished()
        {
            // ここでWM_KICKIDLEをメッセージキューに積む。
            // 0, 0はwParam, lParamの値な。メッセージキューの合間に送りたいので、メッセージキューが空になる時に発生するWM_KICKIDLEを使うことにした。
            // メッセージキューが空になったときWndProcでWM_KICKIDLEが発生するから、WndProcを取り扱ってる場所の方に描画終了時の処理を書いた。
            PostMessage(Handle, WM_KICKIDLE, 0, IntPtr.Zero);
        }


        /// <summary>
        /// Win32 PostMessage queues the message on the window's thread and returns without waiting;
        /// OnDrawFinished ignores the return value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int PostMessage(IntPtr hwnd, int message, int wParam, IntPtr lParam);
        #endregion

        #region 描画プロセスへの処理終了メッセージ送信
        /// <summary>
        /// Its signature fits a timer Elapsed handler, but WndProc calls it with null arguments,
        /// which it does not read.
        /// </summary>
        private void SendDisplayFinish(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Builds a DATA-kind document message of type DATA_DISPLAY_FINISH, with Sync set to
            // false and no payload, and hands it to the platform.
            DocMsg sndMsg = new DocMsg();

            sndMsg.Type = (DocMsgType)OSADocMsgData_Type.DATA_DISPLAY_FINISH;
            sndMsg.SaDocMsgKind = DocMsgKind.DATA;
            sndMsg.Sync = false;
            this.platform.SendToDocument(sndMsg);
        }
        #endregion

        #region サイズ変更イベント
        /// <summary>
        /// 表示位置変更時の処理(親画面からの処理、親により表示位置が決まる）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphDispCtrl_SizeChanged(object sender, EventArgs e)
        {
            // スケール
            yscaleDispCtrl.Top = 0;
            yscaleDispCtrl.Left = 0;
            // The Y scale and the graph share the height left after the 30-pixel wavelength strip;
            // for example, a height of 384 gives 354.
            yscaleDispCtrl.Height = this.Height - WAVE_LENGTH_AREA_HEIGHT;
            yscaleDispCtrl.Width = LEVEL_DISPLAY_AREA_WIDTH;

            // グラフ
            osaGraph.Top = 0;
            // Worked example: a 456 by 384 control gives a graph at X 76 that is 380 wide and 354
            // high.
            osaGraph.Left = LEVEL_DISPLAY_AREA_WIDTH;
            osaGraph.Height = this.Height - WAVE_LENGTH_AREA_HEIGHT;
            osaGraph.Width = this.Width - LEVEL_DISPLAY_AREA_WIDTH;

            // value
            xscaleDispCtrl.Top = osaGraph.Height - SWEEP_MARKER_AREA_HEIGHT;
            xscaleDispCtrl.Left = 0;
            xscaleDispCtrl.Height = WAVE_LENGTH_AREA_HEIGHT;
            xscaleDispCtrl.Width = this.Width;
        }
        #endregion

        #region 掃引マーカー非表示時間制御部分
        /// <summary>
        /// 掃引マーカーを非表示にするまでの待ち時間を取るためのタイマー初期化。
        /// </summary>
        private void SweepMarkerDelWaitTimerInit()
        {
            // A System.Timers.Timer raises Elapsed off the UI thread, so the handler marshals its
            // drawing back with BeginInvoke.
            sweepMarkerDelWaitTimer = new System.Timers.Timer();

            // Sets a 20 ms wait between the stop message and the erase.
            sweepMarkerDelWaitTimer.Interval = 20;
            // The handler runs on a thread-pool thread, not the UI thread.
            sweepMarkerDelWaitTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnSweepMarkerDelWaitTimerStop);

            sweepMarkerDelWaitTimer.AutoReset = true;
            // Created disabled; it runs only after SweepMarkerDelWaitTimerStart.
            sweepMarkerDelWaitTimer.Enabled = false;
        }
        
        /// <summary>
        /// 掃引マーカーを非表示にするまでの待ち時間を開始する
        /// </summary>
        private void SweepMarkerDelWaitTimerStart()
        {
            // The first stop or erase message builds the timer; later ones reuse it.
            if (sweepMarkerDelWaitTimer == null)
            {
                SweepMarkerDelWaitTimerInit();
            }
            sweepMarkerDelWaitTimer.Enabled = true;
            sweepMarkerDelWaitTimer.Start();
        }

        /// <summary>
        /// 待ち時間経過後、タイマーを止めて掃引マーカーを非表示にする（UIスレッドで再描画）
        /// </summary>
        private void OnSweepMarkerDelWaitTimerStop(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped on the first tick, so despite AutoReset the erase normally happens once per
            // start.
            sweepMarkerDelWaitTimer.Stop();
            // BeginInvoke needs a window handle; before the handle exists or after it is
            // destroyed, the erase is skipped for that tick.
            if (IsHandleCreated)
            {
                // Queued to the UI thread without waiting, so the timer thread returns at once.
                BeginInvoke(new MethodInvoker(delegate()
                {
                    // The marker is erased before DisplayGraph, so the graph that is shown no
                    // longer includes it.
                    osaGraph.SweepMkr.EraseSweepMarker();
                    osaGraph.DisplayGraph();
                }));
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
