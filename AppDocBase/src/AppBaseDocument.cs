/*
 * Process-wide measurement document: the constructor registers itself as the singleton, creates
 * the measurement control objects, opens the measurement service and loads an application table
 * from the setup XML, and SetPlatform finishes wiring once a platform exists. Messages pass
 * through MessageHandler, which runs remote pre-processing and the base handler and then hands the
 * shared descriptor m_MeasCtrlInfo to MeasureProcStart. MeasureProcStart resets that descriptor at
 * its end, so each filled-in request is consumed once. Token, preset, recall and last-parameter
 * handlers stop replay and measurement, then either restart measurement or reset the display,
 * depending on bits in AutoStartMeasurement. Replay start and stop and digitize stop are sent as
 * control messages to the app manager.
 */
using System;
using System.IO;
using System.Collections;
using AppMainPlatform;
using AppLibBase;
using BaseMeasureSetParamInfo = AppLibBase.MEAS_SETPARAM_INFO;
using static AppMainPlatform.LogWrapperPlatform;

namespace AppDocBase
{
	/// <summary>
	/// AppBaseDocument
	/// </summary>
	public class AppBaseDocument : BaseDocument
	{

		#region static

        /// <summary>
        /// Set by the constructor; each new AppBaseDocument overwrites it, so the most recently
        /// constructed document is the one returned.
        /// </summary>
        static private AppBaseDocument m_Instance = null;

		/// <summary>
		/// Throws until some AppBaseDocument has been constructed, so callers must not reach it
		/// before construction.
		/// </summary>
		public static AppBaseDocument Instance()
		{
			if (m_Instance == null)
			{
				throw new Exception("Application Document is not generated.");
			}
			return (m_Instance);
		}

		#endregion

		#region member

		/// <summary>
		/// Null until InitializeParameter runs; every parameter read and write in this class goes
		/// through it.
		/// </summary>
		protected DocParamControl			m_ParamCtrl;		//param
		/// <summary>
		/// Shared request descriptor: handlers fill it (SetReCaptureInfo, SetNoReCaptureInfo,
		/// IsRemote), MeasureProcStart consumes it, and Initialize clears it for the next request.
		/// </summary>
		protected BaseMeasureControlInfo	m_MeasCtrlInfo = null;

		protected BaseMeasure				m_MeasCtrl;			//measurement contol			
		protected RemoteSyncControl			m_RemoteSyncCtrl;	//sync control
		protected APP_PROCESS_STATUS		m_ProcStatus = APP_PROCESS_STATUS.INITIALIZE;
		/// <summary>
		/// PARAM_MAX is the idle value; OnSetup holds the message ID here only for the length of
		/// one setup call and then restores PARAM_MAX.
		/// </summary>
		protected long						m_ParentID = BaseAppDefine.PARAM_MAX;
		/// <summary>
		/// Reset to true at the start of each MessageHandler call; on BUSY it is replaced by
		/// IsPopupErrorOnBusy, and it decides whether the last error is shown.
		/// </summary>
		protected bool						m_PopLastError = false;

		/// <summary>
		/// Holds the warmup parameter across a preset or recall: the Before hooks read it and the
		/// After hooks write it back.
		/// </summary>
		protected long						m_WarmupStatus;
		/// <summary>
		/// Created and started in SetPlatform; ended in AppTerminate and in the finalizer.
		/// </summary>
		protected AppBaseSyncThread			m_Thread = null;

		/// <summary>
		/// Bit flags tested with bitwise AND: ONLY_RESUME (ReadyToken), PRESET, RECALL
		/// (LoadParameter) and LOAD_LAST_PARAM. A set bit makes that operation start a measurement
		/// instead of only resetting the display.
		/// </summary>
		protected APP_AUTO_START_MEASUREMENT	m_bAutoStartMeasurement = APP_AUTO_START_MEASUREMENT.UNKNOWN;
		/// <summary>
		/// While true, BeforeCopyScreen refuses, and MeasureProcDigitizeStop sends a status-clear
		/// message.
		/// </summary>
		protected bool							m_bExecDigitize = false;
		
		/// <summary>
		/// Filled by GetApplicationTableFromConfigSaSetupXml and keyed by the upper-cased
		/// application name.
		/// </summary>
		protected Hashtable						m_SaSetupInfoTable = null;

		#endregion

		#region public propery

        public BaseMeasureControlInfo MeasCtrlInfo
        {
            get { return m_MeasCtrlInfo; }
        }

		public BaseMeasure MeasCtrl
		{
			get{ return m_MeasCtrl; }
		}

		public RemoteSyncControl RemoteSyncCtrl
		{
			get{ return m_RemoteSyncCtrl; }
		}

		/// <summary>
		/// Set to PRESET, SET_PARAM or LOAD_LAST_PARAM while those handlers run, and back to NORMAL
		/// when they finish.
		/// </summary>
		public APP_PROCESS_STATUS ProcStatus
		{
			get { return m_ProcStatus; }
			set { m_ProcStatus = value; }
		}

		public long ParentID
		{
			get{ return m_ParentID; }
			set{ m_ParentID = value; }
		}

		public bool PopLastError
		{
			get{ return m_PopLastError; }
			set{ m_PopLastError = value; }
		}


		public APP_AUTO_START_MEASUREMENT AutoStartMeasurement
		{
			get { return m_bAutoStartMeasurement; }
			set { m_bAutoStartMeasurement = value; }
		}

		public  bool ExecDigitize
		{
			get { return m_bExecDigitize; }
			set { m_bExecDigitize = value; }
		}

		public Hashtable SaSetupInfoTable
		{
			get { return m_SaSetupInfoTable; }
			set { m_SaSetupInfoTable = value; }
		}
		

		#endregion

		#region constructor / destructor

		/// <summary>
		/// The instance is registered first, so Instance() already works for anything reached
		/// during the remaining construction steps.
		/// </summary>
		public AppBaseDocument():base()
		{
			m_Instance = this;

			ParamNum = BaseAppDefine.PARAM_MAX;

			//Measure control info
			m_MeasCtrlInfo = BaseMeasureControlInfo.m_Factory();
			m_MeasCtrlInfo.Initialize();

			m_MeasCtrl	= BaseMeasure.m_Factory( this );

			m_MeasCtrl.ServiceOpen();

            GetApplicationTableFromConfigSaSetupXml();

		}

		/// <summary>
		/// Ends the sync thread and closes the measurement service when the object is collected.
		/// </summary>
		~AppBaseDocument()
		{
			m_Thread.End();
			
			m_MeasCtrl.ServiceClose();
		}

		#endregion

		#region public method

		/// <summary>
		/// Order is system info, base, measurement initialization, message control, and finally the
		/// sync control and its thread; only the base result is returned.
		/// </summary>
		public override bool SetPlatform(Platform platform)
		{
			//SystemInfo
			SystemInfo.Instance().Initialize(platform);


			//Base
			bool bRet = base.SetPlatform(platform);


			//Analysis
			m_MeasCtrl.Initialize();


			//MessageControl
			BaseMessageControl.m_Factory( SaPlatform );


			//SyncControl
			m_RemoteSyncCtrl = RemoteSyncControl.m_Factory();
			m_Thread = AppBaseSyncThread.m_Factory();
			m_Thread.Start();


			return (bRet);
		}



		/// <summary>
		/// IDs 1217 and 1218 get special handling; all other IDs go straight to the base. When
		/// DM_MEASURE_TIME_MODE is non-zero these two are forwarded unchanged, and when it is 0 a
		/// synchronized measurement runs first.
		/// </summary>
		public override ReturnStatus SendMessageToDocument(DocMsg msg)
		{
			ReturnStatus ret = ReturnStatus.NO_ERROR;
			long			cmd;

			cmd = msg.ID;

			if (1217 <= cmd && 1218 >= cmd)
			{
				switch (cmd)
				{
					case 1217:
					case 1218:
						if (m_ParamCtrl.GetParamValue( (int)PARAM_DM.DM_MEASURE_TIME_MODE ) != 0 )
						{
							ret = base.SendMessageToDocument( msg );
						}
						else
						{
							// On failure the break leaves the switch carrying this error, so the
							// base never sees the message.
							ret = m_RemoteSyncCtrl.SyncMeasure();

							if (ret != ReturnStatus.NO_ERROR)
							{
								break;
							}

							// The ID is converted before forwarding, so the base receives the
							// converted message.
							m_RemoteSyncCtrl.ConvertSyncReadResultMsgID( msg );
						
							ret = base.SendMessageToDocument( msg );
						}

						break;
				}
			}
			else
			{
				ret = base.SendMessageToDocument( msg );
			}

			return ret;
		}
		
		/// <summary>
		/// True only in remote mode, when either both change-enabled parameters are 0 or
		/// DM_MEASURE_TIME_MODE is 1. Example: remote, analysis change 0, trigger change 1, time
		/// mode 1 fails the first test but passes the second. Local mode always gives false.
		/// </summary>
		public virtual bool IsNoReCapture()
		{
			bool			isNoReCapture = false;

			if (SaPlatform.RemoteLocalStatus == RemoteLocalType.REMOTE &&
				m_ParamCtrl.GetParamValue( (int)PARAM_DM.DM_ANALYSIS_PARAM_CHANGE_ENABLED ) == 0 &&
				m_ParamCtrl.GetParamValue( (int)PARAM_DM.DM_TRIGGER_CHANGE_ENABLED			  ) == 0 )
			{
				isNoReCapture = true;
			}

			if (SaPlatform.RemoteLocalStatus == RemoteLocalType.REMOTE &&
				m_ParamCtrl.GetParamValue((int)PARAM_DM.DM_MEASURE_TIME_MODE) == 1)
			{
				isNoReCapture = true;
			}

			return (isNoReCapture);
		}


        /// <summary>
        /// Returns NO_ERROR at once for a disabled descriptor. Otherwise it optionally resets the
        /// display, optionally pushes parameters (stopping measurement first when IsMeasureStop
        /// says so), then dispatches on AnalysisType. Every early return skips the final
        /// Initialize, which leaves the descriptor unchanged.
        /// </summary>
        public virtual ReturnStatus MeasureProcStart(BaseMeasureControlInfo CMeasCtrlInfo)
		{
			ReturnStatus			ret = ReturnStatus.NO_ERROR;

			//Enable check
			if (CMeasCtrlInfo.Enabled == false)
			{
				return (ret);
			}


			//Replay check
			bool		bExecNoCaptureParam = false;

			// A capture request falls back to BY_CURRENT when it is local with data source 0, when
			// analysis change is enabled, or when the document's own m_MeasCtrlInfo waits for
			// recapture. Example: remote, source 0, change 0, not waiting gives WITH_CAPTURE.
			if (CMeasCtrlInfo.AnalysisType == APP_ANALYSIS_TYPE.BY_CAPTURE)
			{
				long		nDataSource;
				long		nRemoteMeasMode;

				nDataSource			= m_ParamCtrl.GetParamValue( (int)PARAM_RB.DM_DATA_SOURCE );
				nRemoteMeasMode		= m_ParamCtrl.GetParamValue( (int)PARAM_DM.DM_ANALYSIS_PARAM_CHANGE_ENABLED );
			

				if ((nDataSource == 0 && SaPlatform.RemoteLocalStatus == RemoteLocalType.LOCAL) ||
					(nRemoteMeasMode != 0) )
				{
					bExecNoCaptureParam = false;
				}
				else
				{
					bExecNoCaptureParam = true;
				}

				if (m_MeasCtrlInfo.IsWaitReCapture)
				{
					bExecNoCaptureParam = false;
				}
			}



			//Initialize Display
			if (CMeasCtrlInfo.IsInitializeDisplay)
			{
				ret = InitializeDisplay();

				if (ret != ReturnStatus.NO_ERROR)
				{
					return (ret);
				}
			}


			//set analysis parameter
			if (CMeasCtrlInfo.SetParamInfo != BaseMeasureSetParamInfo.No)
			{
				// All and default share one case, so every SetParamInfo other than No takes this
				// path.
				switch (CMeasCtrlInfo.SetParamInfo)
				{
					case BaseMeasureSetParamInfo.All:
					default:
						if (IsMeasureStop(CMeasCtrlInfo))
						{
							if( !m_MeasCtrl.MeasureStop() )
							{
								return( ReturnStatus.ERROR );
							}
						}

						if( !m_MeasCtrl.SetParamsToMeasure(CMeasCtrlInfo.SetParamInfo) )
						{
							return( ReturnStatus.ERROR );
						}
						break;
				}
				// POINT_NUM is ORed in here and keeps existing bits, whereas CLEAR assigns
				// POINT_NUM and drops the others.
				m_MeasCtrl.ResultStatus |= APP_RESULT_STATUS.POINT_NUM;
			}


			//measure
			switch (CMeasCtrlInfo.AnalysisType)
			{
				case APP_ANALYSIS_TYPE.BY_CURRENT:
					// Clears any pending recapture wait before measuring on current data.
					m_MeasCtrlInfo.SetWaitReCapture( 0, false );

					//---------------------------------
					if( !m_MeasCtrl.MeasureStart( MEAS_ANALYSIS_TYPE.BY_CURRENT ) )
					//---------------------------------
					{
						ret = ReturnStatus.ERROR;
					}
					break;

				case APP_ANALYSIS_TYPE.BY_CAPTURE:
					MEAS_ANALYSIS_TYPE		execProcType = MEAS_ANALYSIS_TYPE.WITH_CAPTURE;

					if (bExecNoCaptureParam == false)
					{
						execProcType = MEAS_ANALYSIS_TYPE.BY_CURRENT;
						m_MeasCtrlInfo.SetWaitReCapture( 0, false );
					}

					//---------------------------------
					if( !m_MeasCtrl.MeasureStart( execProcType ) )
					//---------------------------------
					{
						ret = ReturnStatus.ERROR;
					}
					break;

				// No measurement starts here; result data goes to the view only when non-null, and
				// ret stays NO_ERROR either way.
				case APP_ANALYSIS_TYPE.ONLY_READ:
					Object		rData = null;

					m_MeasCtrl.ReadResultData( ref rData );
					if( rData != null ){
						ViewMsg		outMsg = new ViewMsg();

						outMsg.SaViewMsgType = (ViewMsgType)AppViewMsgType.AV_UPDATE_RESULTDATA;
						outMsg.Obj	= rData;

						SaPlatform.SendToView( outMsg );
					}

					break;
				
				// Acts only for remote requests: it resets the display, sets the result status to
				// POINT_NUM alone, clears two SCPI conditions and the result data. A local CLEAR
				// only resets the descriptor.
				case APP_ANALYSIS_TYPE.CLEAR:
					if( CMeasCtrlInfo.IsRemote )
					{
						InitializeDisplay();

						m_MeasCtrl.ResultStatus = APP_RESULT_STATUS.POINT_NUM;
						ScpiStatusReport.Instance().UpdateCondLevelOver( false );
						ScpiStatusReport.Instance().UpdateCondSignalAbnormal( false );
						m_MeasCtrl.ClearResultData();
					}
					break;
			}

			//Next measure set
			CMeasCtrlInfo.Initialize();

			return ret;
		}

		#endregion

		#region protected method

		/// <summary>
		/// The parameter control is bound only after base initialization. The
		/// AppBaseParamMgr.Instance() result is discarded.
		/// </summary>
		protected override void InitializeParameter()
		{
			base.InitializeParameter();

			m_ParamCtrl			= DocParamControl.Instance();

			AppBaseParamMgr.Instance();
		}
		



		/// <summary>
		/// Holds the same lock as the token, terminate, preset and load handlers, so those calls
		/// are serialized. The sequence is remote processing, then base evaluation, then
		/// MeasureProcStart on success. Any exception becomes ERROR.
		/// </summary>
		protected override ReturnStatus MessageHandler(DocMsg msg)
		{
			lock (this)
			{

			ReturnStatus	ret = ReturnStatus.NO_ERROR;
			ViewMsg			msgView = null;

			try
			{
				//Popup control
				MessageHandlerPopLastError = false;
				// Reset for each message so that an earlier popup decision does not carry over.
				m_PopLastError = true;


				//call by remote
				if (msg.Sender == SenderName.Remote)
				{
					// Records whether this remote request must avoid recapture before the remote
					// process runs.
					m_MeasCtrlInfo.IsRemote = this.IsNoReCapture();

					// A failure here skips base evaluation and goes straight to error handling.
					ret = BaseRemoteProcessManager.Instance().ExecuteRemoteProcess( msg );
				}


				//evaluate command
				if (ret == ReturnStatus.NO_ERROR)
				{
					//evaluate command
					ret = base.MessageHandler( msg );
				}


				//Post process
				switch (ret)
				{
					case ReturnStatus.NO_ERROR:
						//measurement proc start
						ret = MeasureProcStart( this.m_MeasCtrlInfo );
						break;

					default:
						// Only BUSY consults IsPopupErrorOnBusy; other errors pop up when a last
						// error exists, with the remote command string attached for remote
						// senders.
						if (ret == ReturnStatus.BUSY)
						{
							m_PopLastError = IsPopupErrorOnBusy(msg);
						}
						if (m_PopLastError
						&&	(SaPlatform.LastError != null) )
						{
							if( msg.Sender == SenderName.Remote )
							{
								SaPlatform.LastError.strRemoteCommand = SaPlatform.Remote.GetCommandString();
							}

							msgView			= new ViewMsg();
							msgView.SaViewMsgType = ViewMsgType.POP_LASTERROR;

							SaPlatform.SendToView( msgView );
						}
						break;
				}
			}
			catch(Exception exp)
			{
				// The exception message is logged and ret becomes ERROR; no popup is sent on this
				// path.
				SaPlatform.OutputEventLog( EventType.ERROR, "TDSCDMA", exp.Message );
				ret = ReturnStatus.ERROR;
			}

			return ret;

			}
		}


		/// <summary>
		/// When the window is active and displayed normally, it posts a request to plot results
		/// from captured data; the base result is returned unchanged.
		/// </summary>
		protected override ReturnStatus OnChangeDisplay(int nDisplayStatus)
		{
			ReturnStatus		ret = base.OnChangeDisplay(nDisplayStatus);

			if (SaPlatform.SaWndStatMode == WndStatMode.ACT	&&
				nDisplayStatus == (int)WndStatDisplay.NORMAL		)
			{
				DocMsg				msgDoc = new DocMsg();

				msgDoc.SaDocMsgKind = DocMsgKind.CONTROL;
		
				msgDoc.Type	= DocMsgType.CTRL_APP_CMD;
				msgDoc.ID	= ViewUpdate.DM_RESULT_DATA_PLOT;
				msgDoc.Obj	= MEAS_READ_PROC_TYPE.CAPTURE;

				SaPlatform.SendToDocument(msgDoc);
			}

			return (ret);
		}


		/// <summary>
		/// Accepts every hardware option check.
		/// </summary>
		protected override ReturnStatus OnCheckHardOption(DocMsg msg)
		{
			return (ReturnStatus.NO_ERROR);
		}
		
		/// <summary>
		/// If the service does not resume, ERROR replaces the base result and nothing else runs.
		/// With ONLY_RESUME set it prepares the descriptor by IsNoReCapture, restarts replay and
		/// starts measurement; otherwise it only clears the descriptor.
		/// </summary>
		protected override ReturnStatus ReadyToken(DocMsg msg)
		{
			lock (this)
			{
			ReturnStatus		ret;

			ret = base.ReadyToken( msg );

			if( m_MeasCtrl.ServiceResume() )
			{
				if (((int)AutoStartMeasurement & (int)APP_AUTO_START_MEASUREMENT.ONLY_RESUME ) != 0)
				{
					if( IsNoReCapture() )
					{
					
						m_MeasCtrlInfo.SetNoReCaptureInfo();

					}
					else
					{
						m_MeasCtrlInfo.SetReCaptureInfo();
					}


					bool			bExecParamSave = false;

					// True only when DM_MEASURE_TIME_MODE is 0. It is passed as bShowError, so in
					// that mode a failed replay start sets the last error, goes through
					// OnNotifyAppMgr and is popped up here.
					bExecParamSave = ( m_ParamCtrl.GetParamValue( (int)PARAM_DM.DM_MEASURE_TIME_MODE ) == 0 );
					if( MeasureProcReplayStart( m_MeasCtrlInfo, true, bExecParamSave, false, false ) != ReturnStatus.NO_ERROR )
					{
						if( bExecParamSave )
						{
							ViewMsg		outMsg = new ViewMsg();

							outMsg.SaViewMsgType = ViewMsgType.POP_LASTERROR;

							SaPlatform.SendToView( outMsg );
						}
					}

					// Measurement starts even when the replay start failed; its status is ignored.
					MeasureProcStart( this.m_MeasCtrlInfo );
				}
				else
				{
					this.m_MeasCtrlInfo.Initialize();
				}
			}
			else
			{
				ret = ReturnStatus.ERROR;
			}

			return ret;
			}
		}

		/// <summary>
		/// Stops digitizing and measurement, resets ESR, suspends the service and always resets the
		/// display. SCPI conditions are cleared only if neither the base release nor the suspend
		/// produced ERROR; other non-success statuses still clear them.
		/// </summary>
		protected override ReturnStatus ReleaseToken(DocMsg msg)
		{
			lock (this)
			{
			ReturnStatus		ret;
			ReturnStatus		retRet;

			ret = base.ReleaseToken( msg );

			MeasureProcDigitizeStop();

            m_MeasCtrl.MeasureStop();

			//ESR Initplze
			EsrControl.Instance().SendESR(StackCommandType.INIT_MODE_SING);


			if (m_MeasCtrl.ServiceSuspend() == false)
			{
				ret = ReturnStatus.ERROR;
			}

			InitializeDisplay();
			
			//scpi condition reset
			if( ret != ReturnStatus.ERROR )
			{
				ScpiStatusReport.Instance().UpdateCondCalibrating		(false);
				ScpiStatusReport.Instance().UpdateCondCapture			(false);
				ScpiStatusReport.Instance().UpdateCondMeasure			(false);
				ScpiStatusReport.Instance().UpdateCondWaitForTrigger	(false);
				ScpiStatusReport.Instance().UpdateCondFileOperating		(false);
				ScpiStatusReport.Instance().UpdateCondLevelOver			(false);
				ScpiStatusReport.Instance().UpdateCondSignalAbnormal	(false);
			}

			retRet = ret;
			return retRet;
			}
		}

		/// <summary>
		/// ERROR is returned only when ServiceClose fails; otherwise the base result comes back.
		/// </summary>
		protected override ReturnStatus AppTerminate(DocMsg msg)
		{
			lock (this)
			{
			
			ReturnStatus		ret;
			ReturnStatus		retRet;

			ret = base.AppTerminate( msg );

			m_Thread.End();

			//---------------------------
            m_MeasCtrl.MeasureStop();
			//---------------------------
			
			if( m_MeasCtrl.ServiceClose() == false)
			{
				ret = ReturnStatus.ERROR;
			}
			
			retRet = ret;
			return retRet;
			}
		}


		/// <summary>
		/// Leaving remote mode ends any digitize run and synchronized measurement, resets ESR and
		/// clears the pending descriptor.
		/// </summary>
		protected override ReturnStatus OnChangeLocal(DocMsg msg)
		{
			ReturnStatus		ret = base.OnChangeLocal(msg);

			MeasureProcDigitizeStop();
			m_RemoteSyncCtrl.SyncMeasureEnd();
			//ESR Initplze
			EsrControl.Instance().SendESR(StackCommandType.INIT_MODE_SING);

			m_MeasCtrlInfo.Initialize();

			return (ret);
		}


		/// <summary>
		/// Unlike OnChangeLocal, this leaves the descriptor untouched.
		/// </summary>
		protected override ReturnStatus OnCancelMeasurement(DocMsg msg)
		{
            ReturnStatus ret = base.OnCancelMeasurement(msg);

            m_RemoteSyncCtrl.SyncMeasureEnd();

            //ESR Initplze
            EsrControl.Instance().SendESR(StackCommandType.INIT_MODE_SING);

			return (ret);
		}

		
		/// <summary>
		/// Replay and measurement are stopped before the base preset runs. Afterwards it either
		/// auto-starts with recapture or resets the display and descriptor, and a failed preset
		/// only resets the descriptor.
		/// </summary>
		protected override ReturnStatus Preset(DocMsg msg)
		{
			
			lock (this)
			{

				ReturnStatus		ret;
				ReturnStatus		retRet;

				m_ProcStatus = APP_PROCESS_STATUS.PRESET;
				
				MeasureProcReplayStop();

				//measure stop
				m_MeasCtrl.MeasureStop();
				OnCancelMeasurement( msg );

				ret = base.Preset( msg );
				if( ret == ReturnStatus.NO_ERROR )
				{
					if (((int)AutoStartMeasurement & (int)APP_AUTO_START_MEASUREMENT.PRESET) != 0)
					{
						m_MeasCtrlInfo.SetReCaptureInfo();
						MeasureProcStart( m_MeasCtrlInfo );
					}
					else
					{
						InitializeDisplay();
						m_MeasCtrlInfo.Initialize();
					}
				}
				else
				{
					m_MeasCtrlInfo.Initialize();
				}

				// Only the PRESET command forwards PRESET-EX, carrying this application's short
				// name, to SA and SPA, and each only if not reported as UNLOAD.
				if (msg.ID == DocumentCommand.PRESET)
				{
					ArrayList parameters = new ArrayList();

					parameters.Add(SaPlatform.AppInfo.ShortName);
					
					if( !SaPlatform.AppSyncCtrl.GetSendingAppStatus( "SA" ).Equals( "UNLOAD" ) ){
						SaPlatform.AppSend.SendCmdExt( "SA", "PRESET-EX", parameters );
					}
						
					if( !SaPlatform.AppSyncCtrl.GetSendingAppStatus( "SPA" ).Equals( "UNLOAD" ) )  {
						SaPlatform.AppSend.SendCmdExt( "SPA", "PRESET-EX", parameters);
					}
				}

				m_ProcStatus = APP_PROCESS_STATUS.NORMAL;

				retRet = ret;
				return retRet;
			}
		}


		protected override void BeforePreset()
		{
			// Saved here and written back in AfterPreset, so the preset leaves warmup unchanged.
			m_WarmupStatus = m_ParamCtrl.GetParamValue( (int)PARAM_TRX.TRX_WARMUP );

			base.BeforePreset();
		}

		protected override void AfterPreset()
		{
			// Restores the value captured in BeforePreset.
			m_ParamCtrl.SetParamValue( (int)PARAM_TRX.TRX_WARMUP, m_WarmupStatus );

			base.AfterPreset();
		}

		
		/// <summary>
		/// Same stop-then-load pattern as Preset. Only the RECALL ID restarts replay, with error
		/// display and parameter saving; a replay failure turns the whole result into ERROR and
		/// skips auto-start.
		/// </summary>
		protected override ReturnStatus LoadParameter(DocMsg msg)
		{
			lock (this)
			{

			ReturnStatus		ret;
			bool				bExecMeasureProc;
			ReturnStatus		retRet;
			
			m_ProcStatus = APP_PROCESS_STATUS.SET_PARAM;

			MeasureProcReplayStop();

			//measure stop
			m_MeasCtrl.MeasureStop();
			OnCancelMeasurement( msg );

			
			//Recall
			ret = base.LoadParameter( msg );
			if (ret == ReturnStatus.NO_ERROR)
			{
				//Replay start exec
				bExecMeasureProc = (msg.ID == DocumentCommand.RECALL);
				if (bExecMeasureProc
				&&	MeasureProcReplayStart(m_MeasCtrlInfo, true, true, false, true) != ReturnStatus.NO_ERROR)
				{
					ret = ReturnStatus.ERROR;
				}
			}

			
			if( ret == ReturnStatus.NO_ERROR )
			{
				if (((int)AutoStartMeasurement & (int)APP_AUTO_START_MEASUREMENT.RECALL) != 0)
				{
					m_MeasCtrlInfo.SetReCaptureInfo();
					MeasureProcStart( m_MeasCtrlInfo );
				}
				else
				{
					InitializeDisplay();
					m_MeasCtrlInfo.Initialize();
				}
			}
			else
			{
				m_MeasCtrlInfo.Initialize();
			}


			m_ProcStatus = APP_PROCESS_STATUS.NORMAL;

			retRet = ret;
			return retRet;
			}
		}


		/// <summary>
		/// Not locked, unlike the other load handlers; auto-start follows the LOAD_LAST_PARAM bit.
		/// </summary>
		protected override ReturnStatus LoadLastParameter(DocMsg msg)
		{
			ReturnStatus		ret;

            m_ProcStatus = APP_PROCESS_STATUS.LOAD_LAST_PARAM;
            
            m_WarmupStatus = m_ParamCtrl.GetParamValue((int)PARAM_TRX.TRX_WARMUP);

			ret = base.LoadLastParameter( msg );
			if( ret == ReturnStatus.NO_ERROR )
			{
				if (((int)AutoStartMeasurement & (int)APP_AUTO_START_MEASUREMENT.LOAD_LAST_PARAM) != 0)
				{
					m_MeasCtrlInfo.SetReCaptureInfo();
					MeasureProcStart( m_MeasCtrlInfo );
				}
				else
				{
					InitializeDisplay();
					m_MeasCtrlInfo.Initialize();
				}
			}
			else
			{
				m_MeasCtrlInfo.Initialize();
			}

			m_ProcStatus = APP_PROCESS_STATUS.NORMAL;
			return ret;
		}

		
		/// <summary>
		/// The fallback goes through LoadLastParameter, so its status changes and auto-start rules
		/// apply.
		/// </summary>
		protected override ReturnStatus OnLoadLastParameterOfRecallFail(DocMsg msg)
		{
			ReturnStatus	ret = ReturnStatus.NO_ERROR;

			ret = LoadLastParameter(msg);

			return ret;
		}

		protected override void BeforeRecall()
		{
			// Saved here and written back in AfterRecall.
			m_WarmupStatus = m_ParamCtrl.GetParamValue((int)PARAM_TRX.TRX_WARMUP);

			base.BeforeRecall();
		}

		protected override void AfterRecall()
		{
			m_ParamCtrl.SetParamValue((int)PARAM_TRX.TRX_WARMUP, m_WarmupStatus);

			base.AfterRecall();
		}

		
		protected override void OnSave(out SaveRecall saveIns)
		{
			// Save, recall and last-parameter handling all build their helpers from the current
			// parameter array and application info.
			saveIns = new BaseSaveRecall( this.SaPlatform, this.GetParamArray(), this.SaPlatform.AppInfo );
		}

		protected override void OnRecall(out SaveRecall recallIns)
		{
			recallIns = new BaseSaveRecall( this.SaPlatform, this.GetParamArray(), this.SaPlatform.AppInfo );
		
		}

		protected override void OnGetLastParamClass(out SaveRecallLastParam ins)
		{
			ins = new BaseSaveRecallLastParam( this.SaPlatform, this.GetParamArray(), this.SaPlatform.AppInfo );
		}


		/// <summary>
		/// While digitizing, copy screen is refused with message 47 and ERROR, and the base is not
		/// called.
		/// </summary>
		protected override ReturnStatus BeforeCopyScreen(object cp)
		{
			ReturnStatus		ret = ReturnStatus.NO_ERROR;

			if (ExecDigitize)
			{
				AppLibBase.BaseMessageControl.SendErrorMessage(47);
				ret = ReturnStatus.ERROR;
			}

			if (ret == ReturnStatus.NO_ERROR)
			{
				ret = base.BeforeCopyScreen( cp );
			}

			return ret;
		}

		/// <summary>
		/// IDs -1 and 0 through 100 go to the base setup; others are range-checked and set only if
		/// the check passes. Example: 100 goes to the base, 101 to the parameter path.
		/// </summary>
		protected override ReturnStatus OnSetup(DocMsg msg)
		{
			ReturnStatus		ret = ReturnStatus.ERROR;

			m_ParentID = msg.ID;
			if (m_ParentID == -1 || (0 <= m_ParentID && m_ParentID <= 100))
			{
				ret = base.OnSetup( msg );
			}
			else
			{
				ret = m_ParamCtrl.RangeCheck( msg );
				if( ret == ReturnStatus.NO_ERROR )
				{
					ret = m_ParamCtrl.SetParamValue( msg );
				}
			}

			m_ParentID = BaseAppDefine.PARAM_MAX;
			return ret;
		}

		/// <summary>
		/// The base result is overwritten, so callers see only the command manager's status.
		/// </summary>
		protected override ReturnStatus OnControl(DocMsg msg)
		{
			ReturnStatus		ret = base.OnControl( msg );

			ret = BaseCommandManager.Instance().ExecuteCommand( msg );
			
			return ret;
		}
		
		/// <summary>
		/// Goes to base Control, bypassing the command manager used by OnControl.
		/// </summary>
		protected override ReturnStatus OnNotifyControl(DocMsg msg)
		{
			return (base.Control( msg ));
		}

		/// <summary>
		/// Every query returns NO_ERROR without doing anything.
		/// </summary>
		protected override ReturnStatus OnQery(DocMsg msg)
		{
			ReturnStatus		ret = ReturnStatus.NO_ERROR;

			return (ret);
		}

		/// <summary>
		/// Only the exact, case-sensitive string SYSMEAS_END counts as private.
		/// </summary>
		protected override bool IsPrivateCommandImpl(string szCmd)
		{
			bool		bRet = false;

			switch (szCmd)
			{
				case "SYSMEAS_END":
					bRet = true;
					break;
			}
			
			return (bRet);
		}

		#endregion

		#region update display

		/// <summary>
		/// Always returns NO_ERROR, so the error branch after InitializeDisplay in MeasureProcStart
		/// only matters for overrides.
		/// </summary>
		protected virtual ReturnStatus InitializeDisplay()
		{
			ViewMsg			msgView = new ViewMsg();

			msgView.SaViewMsgType = (ViewMsgType)AppViewMsgType.AV_INIT_RESULT;

			SaPlatform.SendToView( msgView );

			return ReturnStatus.NO_ERROR;
		}

		#endregion

		#region internal method

		
		/// <summary>
		/// Always false while DM_TRIGGER_CHANGE_ENABLED is 0; otherwise BY_CURRENT and BY_CAPTURE
		/// requests need a stop.
		/// </summary>
		protected virtual bool IsMeasureStop(BaseMeasureControlInfo CMeasCtrlInfo)
		{
			if (m_ParamCtrl.GetParamValue((int)PARAM_DM.DM_TRIGGER_CHANGE_ENABLED ) == 0)
			{
				return (false);
			}

			if (CMeasCtrlInfo.AnalysisType == APP_ANALYSIS_TYPE.BY_CURRENT
			||	CMeasCtrlInfo.AnalysisType == APP_ANALYSIS_TYPE.BY_CAPTURE)
			{
				return (true);
			}

			if( CMeasCtrlInfo.SetParamInfo != BaseMeasureSetParamInfo.No
			&&	(CMeasCtrlInfo.SetParamInfo ^ BaseMeasureSetParamInfo.NotStartReCapture) == BaseMeasureSetParamInfo.NotStartReCapture	)
			{
				return (true);
			}

			return (false);
		}

		
		/// <summary>
		/// Busy errors are never popped up unless a subclass overrides this.
		/// </summary>
		protected virtual bool IsPopupErrorOnBusy(DocMsg msg)
		{
			return (false);
		}


		/// <summary>
		/// Returns NO_ERROR without acting when the descriptor is disabled or no file is selected.
		/// bReStart picks the replay drive and folder with a full parameter object; otherwise it
		/// uses the digitize save/load drive and folder and passes only the file name.
		/// </summary>
		public virtual ReturnStatus MeasureProcReplayStart(BaseMeasureControlInfo CMeasCtrlInfo, bool bReStart, bool bShowError, bool bExecPreset, bool bExecParamSave)
		{
			ReturnStatus ret = ReturnStatus.NO_ERROR;
			string strSelFile = (string)((ParamBase)m_ParamCtrl.ParamArray[(int)PARAM_REPLAY.REPLAY_SELECT_FILE]).BaseValue;

			//Enable check
			if (CMeasCtrlInfo.Enabled == false)
			{
				return (ret);
			}

			//Digitize select file check
			if (string.Compare(strSelFile, string.Empty, true) == 0)
			{
				return (ret);
			}

			Object CParam = null;
			if (bReStart)
			{
				CommandReplayParameter CReplayParam;

				CReplayParam = new CommandReplayParameter();
				CReplayParam.SelectFile		= strSelFile;
				CReplayParam.DriveIndex		= m_ParamCtrl.GetParamValue((int)PARAM_REPLAY.REPLAY_SELECT_DRIVE);
				CReplayParam.Application	= (string)((ParamBase)m_ParamCtrl.ParamArray[(int)PARAM_REPLAY.REPLAY_SELECT_APP_FOLDER]).BaseValue;
				CReplayParam.ExecPreset = bExecPreset;
				CReplayParam.ExecParamSave = bExecParamSave;

				//replay file not found
				if (!CheckReplayFile(CReplayParam.DriveIndex, CReplayParam.SelectFile, CReplayParam.Application))
				{
					if (bShowError)
					{
						AppLibBase.BaseMessageControl.SetLastErrorMessage(41/* Replay File Not Found */);
					}
					return (ReturnStatus.ERROR);
				}

				CParam = CReplayParam;
			}
			else
			{
				// set last parameter
				long drive = m_ParamCtrl.GetParamValue((int)PARAM_DIGITIZE.DATA_SAVELOAD_DRIVE);
				string app = (string)((ParamBase)m_ParamCtrl.ParamArray[(int)PARAM_DIGITIZE.DATA_SAVELOAD_FOLDER_NAME]).BaseValue;

				//replay file not found
				if (!CheckReplayFile(drive, strSelFile, app))
				{
					if (bShowError)
					{
						AppLibBase.BaseMessageControl.SetLastErrorMessage(41/* Replay File Not Found */);
					}
					return (ReturnStatus.ERROR);
				}

				CParam = strSelFile;
			}

			DocMsg msgDoc = new DocMsg();
			msgDoc.SaDocMsgKind = DocMsgKind.CONTROL;

			msgDoc.Type = DocMsgType.CTRL_APP_CMD;
			msgDoc.ID = EventDef.CMD_MGR_DOC_CTRL_RECV_REPLAY_START;
			msgDoc.Obj = CParam;
			msgDoc.Sync = false;		//非同期
			msgDoc.Sender = SenderName.Doc;

			// bShowError also chooses the route: OnNotifyAppMgr when showing errors, plain Control
			// otherwise.
			if (bShowError)
			{
				ret = OnNotifyAppMgr(msgDoc);
			}
			else
			{
				ret = Control(msgDoc);
			}

			if (ret != ReturnStatus.NO_ERROR)
			{
				// Clearing the selection makes later calls return at the empty-file check until a
				// new file is chosen.
				m_ParamCtrl.SetParamValue((int)PARAM_REPLAY.REPLAY_SELECT_FILE, string.Empty);
			}

			return (ret);
		}

		
		/// <summary>
		/// Sends a synchronous replay-end only when DATA_SAVELOAD_REPLAY is 1; otherwise returns
		/// NO_ERROR.
		/// </summary>
		public virtual ReturnStatus MeasureProcReplayStop()
		{
			ReturnStatus		ret = ReturnStatus.NO_ERROR;
			long				nParam;

			nParam = m_ParamCtrl.GetParamValue((int)PARAM_DIGITIZE.DATA_SAVELOAD_REPLAY);
			if (nParam == 1)
			{
				DocMsg			msgDoc = new DocMsg();

				msgDoc.SaDocMsgKind = DocMsgKind.CONTROL;
		
				msgDoc.Type		= DocMsgType.CTRL_APP_CMD;
				msgDoc.ID		= EventDef.CMD_MGR_DOC_CTRL_RECV_REPLAY_END;
				msgDoc.Obj		= null;
				msgDoc.Sync		= true;		//同期
				msgDoc.Sender	= SenderName.Doc;
            
				ret = OnNotifyAppMgr( msgDoc );
			}

			return (ret);
		}

		/// <summary>
		/// Asks the app manager to clear the LEVEL_ALIGN condition; ExecDigitize itself is not
		/// reset here.
		/// </summary>
		public virtual ReturnStatus MeasureProcDigitizeStop()
		{
			ReturnStatus	ret = ReturnStatus.NO_ERROR;

			if (this.ExecDigitize)
			{
				ArrayList			ChildList = new ArrayList();

				ChildList.Add(StatusReportCondition.LEVEL_ALIGN);

				DocMsg				msgDoc = new DocMsg();

				msgDoc.Type				= DocMsgType.CTRL_APP_CMD;
				msgDoc.SaDocMsgKind		= DocMsgKind.CONTROL;
				msgDoc.ID				= EventDef.CMD_MGR_DOC_CTRL_STATUS_CLEAR;
				msgDoc.Obj				= ChildList;
				msgDoc.Sync				= true;		//同期

				ret = OnNotifyAppMgr( msgDoc );
			}

			return (ret);
		}
		
		/// <summary>
		/// Called from the constructor. Hashtable.Add throws on a duplicate key, so two
		/// applications whose names match after upper-casing would abort construction. It always
		/// returns true.
		/// </summary>
		protected virtual bool GetApplicationTableFromConfigSaSetupXml()
		{
			m_SaSetupInfoTable = new Hashtable();

			//path
            string xmlPath = ConfigCommonXmlString.Xml_FileName_ConfigSaSetupXml;
			
			//ConfigSaSetupXml
			AppMainPlatform.ConfigXml.SaSetupXml ConfigSaSetupXml = new AppMainPlatform.ConfigXml.SaSetupXml(xmlPath);


			ArrayList itemsApp = new ArrayList();
			ConfigSaSetupXml.GetApplication(ref itemsApp);
			for( int i=0; i < itemsApp.Count; i++ )
			{
				AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM itemApp = (AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM)itemsApp[i];
				m_SaSetupInfoTable.Add( itemApp.strName.ToUpper(), itemApp );
			}

			return (true);
		}

		protected virtual bool CheckReplayFile(long nDrive, string strFileName, string strAppFolder)
		{
			string			strFolderName;

			// The folder is the drive name indexed by nDrive, then the digitize save path, then
			// the application folder.
			strFolderName = AppMainPlatform.FileControl.DriveNameAll[nDrive] + DigitizeDataFileInfo.DigitizeDataSavePath + strAppFolder;

			DirectoryInfo DirInfo;
			
			DirInfo = new DirectoryInfo(strFolderName);
			if (DirInfo.Exists == false)
			{
				return (false);
			}


			string[]		strSearchList = new string[2];
			FileInfo[]		fiList;

			// Example: file A is searched as A plus the data extension and A plus the parameter
			// extension; any non-empty match list counts as found.
			strSearchList[0] = strFileName + DigitizeDataFileInfo.DigitizeDataFileExtension;
			strSearchList[1] = strFileName + DigitizeDataFileInfo.DigitizeParamFileEntension;

			fiList = DigitizeDataFileInfo.GetDataFileList(strFolderName, strSearchList);
			if (fiList == null || fiList.Length == 0)
			{
				return (false);
			}

			return (true);
		}

		#endregion
	}
}
