/*
 * Forms the shared base for measurement objects that drive a measurement wrapper and turn its
 * events into messages for the document and view. A concrete class comes from the replaceable
 * m_Factory. Initialize binds the document, platform and parameter singletons, and ServiceOpen
 * creates the wrapper and hooks its two callbacks. The Enabled flag gates most operations:
 * ServiceResume and ServiceSuspend flip it, and turning it on pushes all parameters through the
 * abstract SetParamsToMeasure. Wrapper callbacks arrive in OnMeasCallback and OnDigitizeCallback,
 * which post asynchronous DocMsg or ViewMsg messages instead of handling results directly. A
 * wrapper return of zero means success and becomes true here.
 */
using System;
using System.Collections;
using AppMainPlatform;
using AppLibBase;
using MEAS_STATUS = AppLibBase.MEAS_MEASURE_STATUS;

namespace AppDocBase
{
	public abstract class BaseMeasure
	{
        public delegate BaseMeasure FactoryDelegate(AppBaseDocument AppDoc);
        /// <summary>
        /// Replaceable creation hook. While it still points at DefaultFactory, calling it yields
        /// null, so a concrete factory must be assigned before use.
        /// </summary>
        public static BaseMeasure.FactoryDelegate m_Factory = DefaultFactory;

		protected AppBaseDocument m_AppDoc;
		protected Platform m_Platform;
		protected DocParamControl m_ParamCtrl;
		/// <summary>
		/// Built by the wrapper's own factory when this object is constructed, before Initialize
		/// runs. ServiceOpen still has to call Create on it before any measurement call.
		/// </summary>
		protected BaseMeasWrapper m_MeasureWrapper = BaseMeasWrapper.m_Factory();
		protected bool m_Enabled = false;		
		/// <summary>
		/// Holds APP_RESULT_STATUS flags combined with |. SetResultStatus rebuilds them after a
		/// full read, and MeasureStart masks them with NORMAL.
		/// </summary>
		protected APP_RESULT_STATUS m_ResultStatus = APP_RESULT_STATUS.NORMAL;

		#region factory和构造・析构      
		/// <summary>
		/// Does no work. m_AppDoc, m_Platform and m_ParamCtrl stay null until Initialize fetches
		/// the singletons, so every method that uses them depends on Initialize having run first.
		/// </summary>
		protected BaseMeasure(AppBaseDocument AppDoc)
		{
		}

		~BaseMeasure()
		{
			// Runs on the finalizer thread. ServiceClose suspends an enabled measurement, detaches
			// both handlers and disposes the wrapper.
			ServiceClose();
		}

        private static  BaseMeasure DefaultFactory(AppBaseDocument AppDoc)
        {
            // 対象機種では使用しないため、未実装
            return null;
        }
		#endregion

        #region プロパティ公開
        /// <summary>
        /// 測定の有効状態を取得／設定する（サービス未開始状態は、固定で false とする）
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                // Only a real change triggers OnEnableStatusChange, so assigning the current value
                // again does not resend parameters.
                if( m_Enabled != value )
                {
                    m_Enabled = value;
                    OnEnableStatusChange();
                }
            }
        }

        /// <summary>
        /// Result Status を取得／設定する
        /// </summary>
        public APP_RESULT_STATUS ResultStatus
        {
            get
            {
                return m_ResultStatus;
            }
            set
            {
                m_ResultStatus = value;
            }
        }
        #endregion

		#region 基本インターフェース		
		public virtual void Initialize()
		{		
			m_AppDoc = AppBaseDocument.Instance();
			// The cast throws InvalidCastException if the document's SaPlatform is not a Platform.
			m_Platform = (Platform)m_AppDoc.SaPlatform;
			m_ParamCtrl = DocParamControl.Instance();
		}
		#endregion

		#region サービス関連メソッド		
		public virtual bool ServiceOpen()
		{
			bool bRet = false;

			// 測定クラスオブジェクトを生成
			if( 0 == m_MeasureWrapper.Create() )
			{
				// Handlers are attached only after Create returns 0. A failed create leaves no
				// subscriptions and the method returns false.
				m_MeasureWrapper.evMeasCallbackEventHandler += new BaseMeasWrapper.MeasCallbackEventHandler( OnMeasCallback );
				m_MeasureWrapper.evDigitizeCallbackEventHandler += new BaseMeasWrapper.MeasCallbackEventHandler( OnDigitizeCallback );
				bRet = true;
			}

			return bRet;
		}

		public virtual bool ServiceClose()
		{
			bool bRet = true;

			// 測定停止
			if( m_Enabled )
			{
				bRet = ServiceSuspend();
			}

			// bRet reflects only the suspend result; the handlers are detached and the wrapper
			// disposed even when suspending fails. Removing a freshly built delegate works because
			// delegate equality compares target and method, so these match the ones added in
			// ServiceOpen.
			m_MeasureWrapper.evMeasCallbackEventHandler -= new BaseMeasWrapper.MeasCallbackEventHandler( OnMeasCallback );
			m_MeasureWrapper.evDigitizeCallbackEventHandler -= new BaseMeasWrapper.MeasCallbackEventHandler( OnDigitizeCallback );
			m_MeasureWrapper.Dispose();
			return bRet;
		}

		public virtual bool ServiceSuspend()
		{
			// An already suspended measurement counts as success without a wrapper call.
			// ServiceResume mirrors this for the enabled case.
			if( !m_Enabled )
			{
				return true;
			}

			bool bRetVal = false;
			// 測定停止
			if( 0 == m_MeasureWrapper.SuspendMeasure() )
			{
				// Assigning the property rather than the field runs OnEnableStatusChange. Enabled
				// changes only when the wrapper accepted the suspend.
				Enabled = false;
				bRetVal = true;
			}

			return bRetVal;
		}

		public virtual bool ServiceResume()
		{
			if( m_Enabled )
			{
				return true;
			}

			bool bRetVal = false;		
			if( 0 == m_MeasureWrapper.ResumeMeasure() )
			{
				// Setting Enabled to true makes the base OnEnableStatusChange push every parameter
				// with MEAS_SETPARAM_INFO.ALL right after the resume.
				Enabled = true;
				bRetVal = true;
			}

			return bRetVal;
		}
		#endregion
		
		#region 測定インターフェース		
		/// <summary>
		/// Each measurement implements this to hand the selected parameter groups to the wrapper.
		/// OnEnableStatusChange reaches it through the no-argument overload below.
		/// </summary>
		public abstract bool SetParamsToMeasure( MEAS_SETPARAM_INFO stSetParamInfo );

		public virtual bool SetParamsToMeasure()
		{
			MEAS_SETPARAM_INFO stSetParamInfo = MEAS_SETPARAM_INFO.ALL;
			return SetParamsToMeasure( stSetParamInfo );
		}
        /// <summary>
        /// リプレイ用のパラメータをセットする
        /// </summary>
        /// <param name="strDgzFilePath">対象のファイルフルパス</param>
        /// <returns>処理結果</returns>
        public virtual bool SetParamsToMeasureReplay(string strDgzFilePath)
        {
            bool bRet = false;

            // Returns false without touching the wrapper while the measurement is disabled.
            if (m_Enabled)
            {
                MEAS_SET_PARAMS_REPLAY stReplayParam = new MEAS_SET_PARAMS_REPLAY();


                long lFreqValue = m_ParamCtrl.GetParamValue((long)PARAM_IDX.FREQUENCY);

                // The offset is read only when the trigger source is IF; any other source leaves
                // it at zero.
                long lOffsetFreq = 0;
                long lTrigSrc = m_ParamCtrl.GetParamValue((long)PARAM_IDX.TRIG_SOURCE);
                if (lTrigSrc == (long)TRIG_SOURCE.IF)
                {
                    lOffsetFreq = m_ParamCtrl.GetParamValue((long)PARAM_IDX.TRIG_RF_OFFSET);
                }

                // TRIG_BKWD_TIME is passed through ConvertSamplingPointToTime, so a value of 50
                // becomes 1000. With a zero offset the position is -1000, which m_AppDoc.MeasCtrl
                // converts back to sampling points before it is multiplied by 100.
                long lFreConvertTime = ConvertSamplingPointToTime(m_ParamCtrl.GetParamValue((long)PARAM_IDX.TRIG_BKWD_TIME));
                long lTriggerPosition = -1 * (lFreConvertTime + lOffsetFreq);
                lTriggerPosition = m_AppDoc.MeasCtrl.ConvertTimeToSamplingPoint(lTriggerPosition) * 100;

                // A path written with forward slashes reaches the wrapper in backslash form.
                stReplayParam.strReplayFilePath = strDgzFilePath.Replace("/", "\\"); 
                stReplayParam.eInputDataFormat = (APP_DIGITIZE_DATA_TYPE)m_ParamCtrl.GetParamValue((long)PARAM_IDX.IO_DIGI_FORMAT);
                // The FREQUENCY parameter's value indexes its list of strings, and the chosen
                // string is parsed as the span. A non-numeric entry makes Convert.ToInt64 throw
                // here, outside the try block below.
                stReplayParam.nInputSpan = System.Convert.ToInt64( (string)m_ParamCtrl.ParamArray[(long)PARAM_IDX.FREQUENCY].GetList()[lFreqValue] );
                stReplayParam.nInputSamplingClock = (int)DigitizeXmlControl.Instance().GetFreqConvertInfo(stReplayParam.nInputSpan).m_nSamplingRate;
                // Output format, span and sampling clock copy the input values, so replay asks for
                // no conversion of them.
                stReplayParam.eOutputDataFormat = stReplayParam.eInputDataFormat;
                stReplayParam.nOutputSpan = stReplayParam.nInputSpan;
                stReplayParam.nOutputSamplingClock = stReplayParam.nInputSamplingClock;
                stReplayParam.nTriggerPosition = lTriggerPosition;
                // IO_GAIN is divided by 10.0, so a stored 35 becomes a gain of 3.5.
                stReplayParam.fInternalGain = (float)((long)m_ParamCtrl.GetParamValue((long)PARAM_IDX.IO_GAIN) / 10.0);
                stReplayParam.fIQReference0dBm = (float)(DigitizeXmlControl.Instance().IQReference0dBm);
                stReplayParam.nReferencePosition = (int)m_ParamCtrl.GetParamValue((long)PARAM_IDX.REF_POSITION);
                stReplayParam.nCaptureSample = (int)m_ParamCtrl.GetParamValue((long)PARAM_IDX.MEAS_LENGTH);
                stReplayParam.bIQReverse = false;

                try
                {
                    // Only exceptions from the wrapper call are caught. They are logged as an
                    // Other event and the method returns false.
                    if (0 == m_MeasureWrapper.SetParamsReplay(ref stReplayParam))
                    {
                        bRet = true;
                    }
                }
                catch (Exception e)
                {
                    m_Platform.OutputEventLog(LogWrapperPlatform.EventType.Other, this.ToString(), "(SetParamsReplay)" + e.Message);
                }
            }

            return bRet;
        }

        public virtual bool GetParamsReplayConverted(ref MEAS_REPLAY_CONVERT_PARAM paramData)
        {
            bool bRet = false;
            try
            {
                // Both a nonzero result and an exception yield false. Exceptions are logged and
                // not rethrown.
                if (0 == m_MeasureWrapper.GetParamsReplayConverted(ref paramData))
                {
                    bRet = true;
                }
            }
            catch (Exception e)
            {
            m_Platform.OutputEventLog(LogWrapperPlatform.EventType.Other, this.ToString(), "(GetParamsReplayConverted)" + e.Message);
            }

            return bRet;
        }

        public virtual bool MeasureStart(MEAS_ANALYSIS_TYPE eAnalysisType)
		{
			bool bRet = true;

			// A disabled measurement is not started but still reports true.
			if( !m_Enabled )
			{
				return bRet;
			}

			// Result Status をリセットする
			m_ResultStatus &= APP_RESULT_STATUS.NORMAL;

			// Scpi 状態トレースをリセットする
			ScpiStatusReport.Instance().UpdateCondLevelOver( false );
            ScpiStatusReport.Instance().UpdateCondSignalAbnormal(false);

			// 測定パラメータのセット
			m_ParamCtrl.SetParamValue( (long) PARAM_IDX.MEAS_MODE, 1L );

			// 測定開始
			if( 0 != m_MeasureWrapper.StartMeasureSweep( eAnalysisType ) )
			{
				// MEAS_MODE was set to 1 before the start call. A nonzero result sets it back to 0
				// and runs the same end-of-measurement steps as the COMPLETE and CANCEL statuses
				// in OnUpdateMeasureStatus.
				m_ParamCtrl.SetParamValue( (long) PARAM_IDX.MEAS_MODE, 0L );
                m_AppDoc.RemoteSyncCtrl.SyncMeasureEnd();
                EsrControl.Instance().SendESR(StackCommandType.INIT_MODE_SING);
				bRet = false;
			}

			return bRet;
		}

		public virtual bool MeasureStop()
		{
			bool bRetVal = true;

			if( !m_Enabled )
			{
				return true;
			}

			// MEAS_MODE is cleared before the stop call and stays 0 even if the wrapper reports
			// failure.
			m_ParamCtrl.SetParamValue( (long) PARAM_IDX.MEAS_MODE, 0L );

			if( 0 != m_MeasureWrapper.StopMeasureSweep() )
			{
				bRetVal = false;
			}

			return bRetVal;
		}

		/// <summary>
		/// Implemented per measurement. SetResultStatus acts only when eReadProcType is ALL_DATA.
		/// </summary>
		public abstract bool ReadResultData( ref object ResultObject, MEAS_READ_PROC_TYPE eReadProcType );

		public virtual bool ReadResultData( ref object ResultObject )
		{
            // Passes the MEAS_READ_PROC_TYPE member whose value is 0.
            return ReadResultData(ref ResultObject, (MEAS_READ_PROC_TYPE)0);
		}

		public virtual bool ClearResultData()
		{
			// The base version has nothing to clear and reports success.
			return true;
		}
		#endregion

		#region 波形収録インターフェース		
		public virtual bool SetParamsDigitize( long nDriveId, string strName )
		{
			// The base version ignores both arguments and reports success.
			return true;
		}

		public virtual bool ExecDigitize()
		{
			bool bRet = true;
			
			// A nonzero wrapper result becomes false. Progress and completion arrive later through
			// OnDigitizeCallback.
			if( 0 != m_MeasureWrapper.ExecDigitize() )
			{
				bRet = false;
			}
			
			return bRet;			
		}

		public virtual bool StopDigitize()
		{
			bool bRet = true;

			if( 0 != m_MeasureWrapper.StopDigitize() )
			{
				bRet = false;
			}

			return bRet;
		}

		public virtual bool XmlDigitizeParamsRead( ref RESULT_DIGITIZING_INFOMATION stResultInfo )
		{
			bool bRet = true;

			// The wrapper fills stResultInfo in place; the return value only tells whether it
			// reported 0.
			if( 0 != m_MeasureWrapper.XmlDigitizeParamsRead( ref stResultInfo ) )
			{
				bRet = false;
			}

			return bRet;
		}

		public virtual string SetDefaultDigitizeFileName( long nDriveId )
		{	
			string strSaveFileName = null;	
			// The folder is the DIGITIZE user subfolder for the given drive id.
			string strFolderPath = FileControl.GetFolderPath( m_Platform, nDriveId, FileControl.UserSubFolder.DIGITIZE, true );

			// ナンバリングファイル名規則に従って、次回用の保存ファイル名を獲得する
			bool bRetVal = NumberChain.GetNextFileNameForSave( BaseAppDefine.FILE_DIGITIZE_HEADER, strFolderPath, out strSaveFileName );

			// When NumberChain finds no next name, the fallback is the header, the year, a
			// two-digit month, a two-digit day and "_99". Month 3 and day 5 give "0305" after the
			// year. The "###0" format prints the year without padding.
			if( !bRetVal )
			{
				// 初回の場合は、決めうちで保存ファイル名を作成する
				DateTime cNow = DateTime.Now;
				string strYear		= cNow.Year.ToString( "###0" );
				string strMonth		= cNow.Month.ToString( "00" );
				string strDay		= cNow.Day.ToString( "00" );
				strSaveFileName = BaseAppDefine.FILE_DIGITIZE_HEADER + strYear + strMonth + strDay + "_99";
			}
			
			return strSaveFileName;
		}
		#endregion	

		public virtual bool IsReSample()
		{
			long nVal = m_ParamCtrl.GetParamValue( (long) PARAM_IDX.STD_RBW );
			long nMax = (long)m_ParamCtrl.ParamArray[(long)PARAM_IDX.STD_RBW].ObjMax;

			// An RBW at its parameter maximum is treated as AUTO. Only a value below the maximum
			// reports that resampling is needed.
			if(nVal == nMax)
			{
				// AUTO
				return false;
			}

			return true;
		}

        /// <summary>
        /// 現在のユーザー補正モードを返します。
        /// </summary>
        /// <returns></returns>
        public virtual int GetCurrentUserCorrection()
        {
            return m_MeasureWrapper.GetCurrentUserCorrection();
        }

        /// <summary>
		/// 入力データのリプレイON・OFFを設定する
		/// </summary>
		/// <param name="bOnOff">true:ON false:OFF</param>
		/// <returns>処理結果</returns>
		public virtual bool SetReplayMode(bool bOnOff)
		{
			bool bRet = true;

			// Any nonzero wrapper result means failure.
			if (0 != m_MeasureWrapper.SetReplayMode(bOnOff))
			{
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// 信号収集データnフレーム分の計算でいられるサンプリングポイントを求める
		/// </summary>
		/// <param name="nNumberOfFrame">フレーム数</param>
		/// <returns>サンプリングポイント数</returns>
		public virtual long ConvertFrameToSamplingPoint(long nNumberOfFrame)
		{
			long lDataPointPerFrame = m_ParamCtrl.GetParamValue((long)PARAM_IDX.FRM_POSITION);
			// The FRM_POSITION value is multiplied by the frame count, so 256 and 4 frames give
			// 1024.
			return lDataPointPerFrame * nNumberOfFrame;
		}

		/// <summary>
		/// 引数から、サンプリングポイントを計算して返します。
		/// </summary>
		/// <param name="nTime">時間</param>
		/// <returns>サンプリングポイント</returns>
		public virtual long ConvertTimeToSamplingPoint(long nTime)
		{
			// Integer division truncates, so 1000 through 1019 all give 50.
			// ConvertSamplingPointToTime multiplies by 20 again, so a round trip can lose up to
			// 19.
			return nTime / 20;
		}

		/// <summary>
		/// 周波数からサンプリングポイントを計算して返します。
		/// </summary>
		/// <param name="nFrequency">周波数（単位:0.01Hz）</param>
		/// <returns>サンプリングポイント</returns>
		public virtual long ConvertFreqToSamplingPoint(long nFrequency)
		{
			// Truncating division: 12345 gives 123.
			return nFrequency / 100;
		}
		/// <summary>
		/// 引数から、時間を計算して返します。
		/// </summary>
		/// <param name="nSamplePoint">サンプリングポイント</param>
		/// <returns>時間</returns>
		public virtual long ConvertSamplingPointToTime(long nSamplePoint)
		{
			return (nSamplePoint * 20);
		}

		/// <summary>
		/// AttenuarValueをつくるための値を求めて返す
		/// </summary>
		/// <returns>対象のAttenuarValue</returns>
		public virtual long GetAttenuatorValue()
		{
			long lLevelRef					= m_ParamCtrl.GetParamValue( (long)PARAM_IDX.LEVEL_REF );
			long lLevelRefOffView			= m_ParamCtrl.GetParamValue( (long)PARAM_IDX.LEVEL_REF_OFF_VIEW );
			long lLevelRefOffViewValue		= m_ParamCtrl.GetParamValue( (long)PARAM_IDX.LEVEL_REF_OFF_VIEW_VALUE );
			// When LEVEL_REF_OFF_VIEW is ON, LEVEL_REF_OFF_VIEW_VALUE is subtracted from the
			// reference level before the sum is formed.
			if( lLevelRefOffView == (long)LEVEL_REF_OFF_VIEW.ON )// LevelRefOffView = ON
			{
				lLevelRef -= lLevelRefOffViewValue;
			}
			long lPeakFactor				= AppLibBase.BaseMeasDefine.APP_PEAK_FACTOR;
			long lMixerInputLevel			= AppLibBase.BaseMeasDefine.APP_DEFAULT_MIXER_INPUT_LEVEL;
			long lPreAmp					= m_ParamCtrl.GetParamValue( (long)PARAM_IDX.PRE_AMP );

			// A PRE_AMP value of 0 adds APP_PREAMP_GAIN; any other value adds nothing.
			long lATTvalue = lLevelRef + lPeakFactor + lMixerInputLevel + (lPreAmp == 0 ? (long)AppLibBase.BaseMeasDefine.APP_PREAMP_GAIN : 0);

			// Clamped values skip the rounding branch. Only in-range sums with a positive
			// remainder are rounded up to the next multiple of APP_ATTENUATOR_STEP. If the step
			// were 100, a sum of 1250 would become 1300 and the division below would return 13.
			if(AppLibBase.BaseMeasDefine.APP_ATTENUATOR_MAX < lATTvalue)
			{
				lATTvalue = AppLibBase.BaseMeasDefine.APP_ATTENUATOR_MAX;
			}
			else if(AppLibBase.BaseMeasDefine.APP_ATTENUATOR_MIN > lATTvalue)
			{
				lATTvalue = AppLibBase.BaseMeasDefine.APP_ATTENUATOR_MIN;
			}
			else if(lATTvalue % AppLibBase.BaseMeasDefine.APP_ATTENUATOR_STEP > 0)// % 1dB
			{
				lATTvalue = (lATTvalue / AppLibBase.BaseMeasDefine.APP_ATTENUATOR_STEP + 1) * AppLibBase.BaseMeasDefine.APP_ATTENUATOR_STEP;
			}
			// Truncating division: a value already on a boundary, such as 1200, returns 12.
			lATTvalue /= 100;

			return lATTvalue;
		}
		
		#region プロテクトメソッド
		/// <summary>
		/// 測定の有効状態の反映は、各測定ごとの処理を追加する。
		/// ( Enable状態を設定しているのは、全体共通の機能であるが・・・ )
		/// </summary>
		protected virtual void OnEnableStatusChange()
		{
			// The base reaction pushes every parameter group on enable and does nothing on
			// disable.
			if( m_Enabled )
			{
				SetParamsToMeasure();
			}
		}

		protected virtual void SetResultStatus( MEAS_READ_PROC_TYPE eReadProcType, MEAS_RESULT_STATUS eMeasResultStatus )
		{
			// Partial reads leave both the status and the SCPI conditions untouched.
			if( eReadProcType != MEAS_READ_PROC_TYPE.ALL_DATA )
			{
				return;
			}

			// Flags are added onto the current status masked with NORMAL, so flags from an earlier
			// read are dropped unless they are also bits of NORMAL.
			APP_RESULT_STATUS eAppResultStatus = m_ResultStatus & APP_RESULT_STATUS.NORMAL;

			// 入力レベルオーバー
			if( 0x04 == ((int)eMeasResultStatus & 0x04) )
			{
				// A status of 0x05 sets LEVEL_OVER and SIGNAL_ABNORMAL and raises both SCPI
				// conditions. A clear bit lowers its SCPI condition.
				eAppResultStatus |= APP_RESULT_STATUS.LEVEL_OVER;
				ScpiStatusReport.Instance().UpdateCondLevelOver( true );
			}
			else
			{
				ScpiStatusReport.Instance().UpdateCondLevelOver( false );
			}

			// 测定状态异常
			if( 0x01 == ((int)eMeasResultStatus & 0x01) )
			{
				eAppResultStatus |= APP_RESULT_STATUS.SIGNAL_ABNORMAL;
                ScpiStatusReport.Instance().UpdateCondSignalAbnormal(true);
			}
			else
			{
                ScpiStatusReport.Instance().UpdateCondSignalAbnormal(false);
			}

			// 平均処理エラー
			if( 0x08 == ((int)eMeasResultStatus & 0x08) )
			{
				// The averaging and overflow bits only add flags and have no SCPI condition. Bit
				// 0x02 and bits above 0x10 are ignored.
				eAppResultStatus |= APP_RESULT_STATUS.AVERAGE_ERROR;
			}

			// Overflow
			if( 0x10 == ((int)eMeasResultStatus & 0x10) )
			{
				eAppResultStatus |= APP_RESULT_STATUS.OVERFLOW;
			}

			// Result Status 登録
			m_ResultStatus = eAppResultStatus;
		}
		#endregion

		#region 測定Callback		
		protected virtual void OnMeasCallback( int nCallbackType, int nCallbackDetail )
		{
			// Every measurement callback is dropped while disabled. The default case ignores
			// unknown callback types.
			if ( !m_Enabled )
			{
				return;
			}

			switch( nCallbackType )
			{
				case (int)MEAS_CALLBACK_TYPE.ANALYSIS_COMPLETE:
					OnAnalysisComplete( nCallbackDetail );
					break;
				case (int)MEAS_CALLBACK_TYPE.ANALYSIS_ERROR:
					OnAnalysisError( nCallbackDetail );
					break;
				case (int)MEAS_CALLBACK_TYPE.MEAS_STATUS:
					OnUpdateMeasureStatus( nCallbackDetail );
					break;
				case (int)MEAS_CALLBACK_TYPE.DISP_UPDATE:
					OnUpdateDisplay( nCallbackDetail );
					break;
				case (int)MEAS_CALLBACK_TYPE.INFO_UPDATE:
					OnUpdateReferenceInfo( nCallbackDetail );
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// データ解析完了
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnAnalysisComplete( int nCallbackDetail )
		{
			DocMsg stDocMsg = new DocMsg();

			// 測定制御完了処理メッセージを送る
			stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
			stDocMsg.ID = (long) PARAM_IDX.MEAS_MODE;
			stDocMsg.Obj = MEAS_READ_PROC_TYPE.ALL_DATA;
			stDocMsg.Sync = false;

			// Posts a non-synchronous CONTROL message keyed by MEAS_MODE and carrying ALL_DATA.
			// The document's handler then does the reading, and nCallbackDetail is not used.
			m_Platform.SendToDocument( stDocMsg );
		}

		/// <summary>
		/// データ解析エラー
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnAnalysisError( int nCallbackDetail )
		{
			DocMsg stDocMsg;

			// 測定結果ステータス更新メッセージを送る
			stDocMsg = new DocMsg();
			stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
			stDocMsg.ID = (long) PARAM_IDX.MEAS_MODE_STATUS;
			// The callback detail is forwarded as a MEAS_RESULT_STATUS for the document to handle.
			stDocMsg.Obj = (MEAS_RESULT_STATUS) nCallbackDetail;
			stDocMsg.Sync = false;

			m_Platform.SendToDocument( stDocMsg );
		}

		/// <summary>
		/// 測定ステータスの変化を応答
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnUpdateMeasureStatus( int nCallbackDetail )
		{
			string strStatusMessage = null;
			DocMsg stDocMsg;

			switch( (MEAS_STATUS) nCallbackDetail )
			{
				case MEAS_STATUS.COMPLETE:
					// An empty string is not null, so COMPLETE still posts a status message, with
					// empty text. CANCEL leaves the message null and posts nothing.
					strStatusMessage = "";
					// COMPLETE and CANCEL both clear MEAS_MODE, signal the end to remote sync and
					// send the INIT_MODE_SING ESR, matching the failure path of MeasureStart.
					m_ParamCtrl.SetParamValue( (long) PARAM_IDX.MEAS_MODE, 0L );
                    m_AppDoc.RemoteSyncCtrl.SyncMeasureEnd();
                    EsrControl.Instance().SendESR(StackCommandType.INIT_MODE_SING);
					break;
				case MEAS_STATUS.MEASURING:
					strStatusMessage = "Measuring";
					break;
				case MEAS_STATUS.WAITING_TRIGGER:
					strStatusMessage = "Trigger Wait..";
					break;
				case MEAS_STATUS.CANCEL:
					m_ParamCtrl.SetParamValue( (long) PARAM_IDX.MEAS_MODE, 0L );
                    m_AppDoc.RemoteSyncCtrl.SyncMeasureEnd();
                    EsrControl.Instance().SendESR(StackCommandType.INIT_MODE_SING);
					break;
				default:
					break;
			}

			if( strStatusMessage != null )
			{
				// 測定ステータス更新のメッセージを送る
				stDocMsg = new DocMsg();
				stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
				stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
				stDocMsg.ID = (long) PARAM_IDX.MEAS_MODE_STATUS;
				stDocMsg.Obj = strStatusMessage;
				stDocMsg.Sync = false;

				m_Platform.SendToDocument( stDocMsg );
			}
		}

		/// <summary>
		/// 再描画通知に、InitializeViewを送信する
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnUpdateDisplay( int nCallbackDetail )
		{
			//view.CommonPart.m_cSpectrumDisplay.Initializeを呼ぶメッセージ
			ViewMsg stViewMsg = new ViewMsg();
			// The application's own view message type is cast into the platform's ViewMsgType.
			stViewMsg.SaViewMsgType = (ViewMsgType)AppViewMsgType.AV_INIT_DISPLAY;
			m_Platform.SendToView( stViewMsg );
		}

		/// <summary>
		/// 基準位置決め成功・失敗
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnUpdateReferenceInfo( int nCallbackDetail )
		{
			DocMsg sDocMsg = new DocMsg();
			// Unlike the other callbacks, this one posts a DATA message; the callback detail
			// travels as an int in Obj.
			sDocMsg.SaDocMsgKind = DocMsgKind.DATA;
			sDocMsg.Type = DocMsgType.DATA_REFCLOCK_UPDATE;
			sDocMsg.Obj = (int)nCallbackDetail;
			sDocMsg.Sync = false;
			m_Platform.SendToDocument( sDocMsg );
		}
		#endregion

		#region 波形収録Callback		
		protected virtual void OnDigitizeCallback( int nCallbackType, int nCallbackDetail )
		{
			// Unlike OnMeasCallback, this is not gated by m_Enabled, so digitize events are
			// forwarded even while measurement is suspended. All the listed error types share
			// OnDigitizeError.
			switch( (DIGITIZE_CALLBACK_TYPE) nCallbackType )
			{
				case DIGITIZE_CALLBACK_TYPE.COMPLETED:
					OnDigitizeComplete( nCallbackType, nCallbackDetail );
					break;
				case DIGITIZE_CALLBACK_TYPE.CANCELED:
					OnDigitizeCancel( nCallbackType, nCallbackDetail );
					break;
				case DIGITIZE_CALLBACK_TYPE.PROGRESS:
					OnDigitizeProgress( nCallbackType, nCallbackDetail );
					break;
				case DIGITIZE_CALLBACK_TYPE.EXEC_OVERLAP:
				case DIGITIZE_CALLBACK_TYPE.CAPTUREBUF_FIELD_ERROR:
				case DIGITIZE_CALLBACK_TYPE.CAPTURE_PREPARE_ERROR:
				case DIGITIZE_CALLBACK_TYPE.CAPTURE_START_ERROR:	
				case DIGITIZE_CALLBACK_TYPE.CAPTURING_TIMEOVER_ERROR:
				case DIGITIZE_CALLBACK_TYPE.USB_ERASE_PREPARE_ERROR:
				case DIGITIZE_CALLBACK_TYPE.USB_WRITE_PREPARE_ERROR:
				case DIGITIZE_CALLBACK_TYPE.USB_ERASE_ERROR:
				case DIGITIZE_CALLBACK_TYPE.USB_WRITE_ERROR:
					OnDigitizeError( nCallbackType, nCallbackDetail );
					break;
				default:
					break;
			}
		}
		
		protected virtual void OnDigitizeComplete( int nCallbackType, int nCallbackDetail )
		{
			// DocMsgのObjは、該当のKindのIDが判別可能な情報を末尾にあるようにすること
			ArrayList strDocMsgData = new ArrayList();
			// All four digitize notifications post the same CONTROL message with ID IO_DIGI_START.
			// The receiver tells them apart by the kind id at index 0, followed by the callback
			// type and detail.
			strDocMsgData.Add( (long) DocMsgDigitizeKindID.DIGITIZE_COMPLETE );			
			strDocMsgData.Add( nCallbackType );
			strDocMsgData.Add( nCallbackDetail );

			// 測定制御完了処理メッセージを送る
			DocMsg stDocMsg = new DocMsg();
			stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
			stDocMsg.ID = (long) PARAM_IDX.IO_DIGI_START;
			stDocMsg.Obj = strDocMsgData;
			stDocMsg.Sync = false;

			m_Platform.SendToDocument( stDocMsg );
		}

		/// <summary>
		/// 取り込みキャンセル
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnDigitizeCancel( int nCallbackType, int nCallbackDetail )
		{
			// DocMsgのObjは、該当のKindのIDが判別可能な情報を末尾にあるようにすること
			ArrayList strDocMsgData = new ArrayList();
			// Same layout as OnDigitizeComplete, with DIGITIZE_CANCEL at index 0.
			strDocMsgData.Add( (long) DocMsgDigitizeKindID.DIGITIZE_CANCEL );			
			strDocMsgData.Add( nCallbackType );
			strDocMsgData.Add( nCallbackDetail );

			// 測定制御完了処理メッセージを送る
			DocMsg stDocMsg = new DocMsg();
			stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
			stDocMsg.ID = (long) PARAM_IDX.IO_DIGI_START;
			stDocMsg.Obj = strDocMsgData;
			stDocMsg.Sync = false;

			m_Platform.SendToDocument( stDocMsg );
		}

		/// <summary>
		/// 取り込み進捗
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnDigitizeProgress( int nCallbackType, int nCallbackDetail )
		{
			// DocMsgのObjは、該当のKindのIDが判別可能な情報を末尾にあるようにすること
			ArrayList strDocMsgData = new ArrayList();
			// Same layout, with DIGITIZE_PROGRESS at index 0; nCallbackDetail carries the progress
			// value from the wrapper.
			strDocMsgData.Add( (long) DocMsgDigitizeKindID.DIGITIZE_PROGRESS );			
			strDocMsgData.Add( nCallbackType );
			strDocMsgData.Add( nCallbackDetail );

			// 測定制御完了処理メッセージを送る
			DocMsg stDocMsg = new DocMsg();
			stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
			stDocMsg.ID = (long) PARAM_IDX.IO_DIGI_START;
			stDocMsg.Obj = strDocMsgData;
			stDocMsg.Sync = false;

			m_Platform.SendToDocument( stDocMsg );
		}

		/// <summary>
		/// 取り込みエラー
		/// </summary>
		/// <param name="nCallbackDetail"></param>
		protected virtual void OnDigitizeError( int nCallbackType, int nCallbackDetail )
		{
			// DocMsgのObjは、該当のKindのIDが判別可能な情報を末尾にあるようにすること
			ArrayList strDocMsgData = new ArrayList();
			// Same layout, with DIGITIZE_ERROR at index 0. nCallbackType keeps which of the error
			// types occurred.
			strDocMsgData.Add( (long) DocMsgDigitizeKindID.DIGITIZE_ERROR );			
			strDocMsgData.Add( nCallbackType );
			strDocMsgData.Add( nCallbackDetail );

			// 測定制御完了処理メッセージを送る
			DocMsg stDocMsg = new DocMsg();
			stDocMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			stDocMsg.Type = DocMsgType.CTRL_APP_CMD;
			stDocMsg.ID = (long) PARAM_IDX.IO_DIGI_START;
			stDocMsg.Obj = strDocMsgData;
			stDocMsg.Sync = false;

			m_Platform.SendToDocument( stDocMsg );
		}
		#endregion
	}
}
