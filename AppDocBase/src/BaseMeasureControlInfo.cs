/*
 * Collects, across a series of parameter changes, how much work the next measurement needs. It
 * tracks the analysis type to run, which parameter groups to resend, whether the display must be
 * reinitialised and, for remote changes, whether a new capture is awaited. The constructor fills
 * three lookup tables keyed by parameter id, and OnChangeParamValue consults them for each change
 * and folds the results into the member fields. Initialize and the three Set...Info presets reset
 * or force these fields, and callers read them back through the properties. Between resets the
 * analysis type mostly moves toward lower enum values, so the lowest-valued request seen wins.
 */
using System;
using System.Collections;
using AppMainPlatform;
using ParamArray = AppMainPlatform.ParamBaseDoc[];

namespace AppDocBase
{	
	/// <summary>
	/// 一部のパラメータ変更では、再計測を不要とする処理を共通化
	/// </summary>
	public class BaseMeasureControlInfo
	{
		public delegate BaseMeasureControlInfo FactoryDelegate();
		/// <summary>
		/// Replaceable hook. By default it builds this base class, so a derived variant must be
		/// assigned to m_Factory first.
		/// </summary>
		public static BaseMeasureControlInfo.FactoryDelegate m_Factory = DefaultFactory;

		#region メンバ
		protected bool m_Enabled = false;
		protected bool m_IsRemote = false;
		protected bool m_bWaitReCapture = false;
		protected AppLibBase.APP_ANALYSIS_TYPE m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.NONE;
		protected AppLibBase.MEAS_SETPARAM_INFO m_SetParamInfo = AppLibBase.MEAS_SETPARAM_INFO.NONE;
        protected bool m_InitializeDisplay = false;
        /// <summary>
        /// Maps a parameter id to the analysis type a local change requires. It also decides which
        /// remote changes set the wait-for-recapture flag.
        /// </summary>
        protected Hashtable m_RelationTabel = new Hashtable();
        /// <summary>
        /// Analysis types used for changes made while remote; most ids here map to NONE.
        /// </summary>
        protected Hashtable m_RelationTabelOnRemote = new Hashtable();
        /// <summary>
        /// Maps a parameter id to bit flags that are OR-ed into m_SetParamInfo.
        /// </summary>
        protected Hashtable m_SetParamIDTabel = new Hashtable();
        #endregion

        #region factory・構築・析構
        protected BaseMeasureControlInfo()
		{
			// These virtual calls run from the constructor, so a derived override executes before
			// the derived constructor body. Keys are boxed long values, so a lookup must pass a
			// long; a boxed int id would not match.
			CreateRelationTabel();
            CreateRelationTabelOnRemote();
            CreateSetParamIDTabel();
		}

		private static BaseMeasureControlInfo DefaultFactory()
		{
			return new BaseMeasureControlInfo();
		}
		#endregion

		#region プロパティ外部公開
		/// <summary>
		/// 測定の有効状態を取得／設定する
		/// </summary>
		public bool Enabled
		{
			get
			{
				return m_Enabled;
			}
			set
			{
				m_Enabled = value;
			}
		}

		/// <summary>
		/// リモート実行中かどうかを取得／設定する
		/// </summary>
		public bool IsRemote
		{
			get
			{
				return m_IsRemote;
			}
			set
			{
				m_IsRemote = value;
			}
		}

		/// <summary>
		/// Read-only here. Only SetWaitReCapture changes it, and Initialize leaves it as it is.
		/// </summary>
		public bool IsWaitReCapture
		{
			get
			{
				return m_bWaitReCapture;
			}
		}

		public AppLibBase.APP_ANALYSIS_TYPE AnalysisType
		{
			get
			{
				return m_AnalysisType;
			}
			set
			{
				// Only a lower value is accepted. After Initialize sets NONE, an assignment can
				// move the type down but never back up.
				if( (int)value < (int)m_AnalysisType )
				{
					m_AnalysisType = value;
				}
			}
		}
		
		public AppLibBase.MEAS_SETPARAM_INFO SetParamInfo
		{
			get
			{
				return m_SetParamInfo;
			}
			set
			{
				m_SetParamInfo = value;
			}
		}

	    public bool IsInitializeDisplay
	    {
            get
            {
                return m_InitializeDisplay;
            }
	        set
	        {
                m_InitializeDisplay = value;
            }
	    }
		#endregion

		#region インターフェース
		public virtual void Initialize()
		{
			// Resets every field except the wait-recapture flag.
			m_Enabled = false;
			m_IsRemote = false;
			m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.NONE;
			m_SetParamInfo = AppLibBase.MEAS_SETPARAM_INFO.NONE;
            m_InitializeDisplay = false;
		}

		public virtual void SetReCaptureInfo()
		{
			// Forces a full recapture: ALL analysis, all parameter groups, display
			// reinitialisation and local mode.
			m_Enabled = true;
			m_IsRemote = false;
			m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.ALL;
			m_SetParamInfo = AppLibBase.MEAS_SETPARAM_INFO.ALL;
            m_InitializeDisplay = true;
		}

		public virtual void SetReAnalysisInfo()
		{
			// Same as a recapture but with ANALYSIS, and IsRemote is left unchanged.
			m_Enabled = true;
			m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.ANALYSIS;
			m_SetParamInfo = AppLibBase.MEAS_SETPARAM_INFO.ALL;
            m_InitializeDisplay = true;
		}

		public virtual void SetNoReCaptureInfo()
		{
			// Switches to remote mode with nothing to analyse yet, so later OnChangeParamValue
			// calls use the remote table.
			m_Enabled = true;
			m_IsRemote = true;
			m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.NONE;
			m_SetParamInfo = AppLibBase.MEAS_SETPARAM_INFO.ALL;
            m_InitializeDisplay = false;
		}

		/// <summary>
		/// 対象のパラメータで、解析や再測定を行うかを決める
		/// </summary>
		/// <param name="lParamID">対象の機能ID</param>
		public virtual void OnChangeParamValue( long lParamID )
		{
            // For a local change of 107, the type drops to ALL if that is lower than the current
            // one, and flag 4 is OR-ed in. If the type is then ALL or ANALYSIS, the display flag
            // is set.
            if (m_IsRemote == false)
            {
                SetAnalysisType(lParamID);
            }
            else
            {
                SetAnalysisTypeOnRemote(lParamID);
                // Remote changes also set the wait-recapture flag, but only for ids that
                // m_RelationTabel maps to ALL.
                SetWaitReCapture(lParamID, true);
            }

		    if ( m_SetParamIDTabel.Contains(lParamID) )
		    {
                // Flags accumulate: changing 107 and then 108 adds 4 | 8 = 12 to whatever was
                // already set.
                m_SetParamInfo |= (AppLibBase.MEAS_SETPARAM_INFO) m_SetParamIDTabel[lParamID];
            }

            if ((m_AnalysisType == AppLibBase.APP_ANALYSIS_TYPE.ALL)
                || (m_AnalysisType == AppLibBase.APP_ANALYSIS_TYPE.ANALYSIS))
            {
                m_InitializeDisplay = true;
            }
	    }

        /// <summary>
		/// 信号取りし直しが必要なものを指定して、必要性のフラグを立てる。
		/// #68関連の対策
		/// </summary>
		/// <param name="lParamID">対象の機能ID</param>
		/// <param name="bWaitReCapture">信号取りし直しを行うかどうかを指定する</param>
		public virtual void SetWaitReCapture(long lParamID, bool bWaitReCapture)
		{
			if(bWaitReCapture)
			{
				// true is kept only for ids the local table maps to ALL; false always clears the
				// flag.
				if(m_RelationTabel.Contains(lParamID) && 
					(AppLibBase.APP_ANALYSIS_TYPE)m_RelationTabel[lParamID] == AppLibBase.APP_ANALYSIS_TYPE.ALL)
				{
					m_bWaitReCapture = bWaitReCapture;
				}
			}
			else
			{
				m_bWaitReCapture = bWaitReCapture;
			}
		}

		#endregion

		#region 内部処理メソッド
		protected virtual void SetAnalysisType( long lParamID )
		{
			// 値のない可能性のあるパラメータ
			if(m_RelationTabel.Contains(lParamID))
			{
				// A table hit keeps the lower of the table value and the current type.
				// AdjustAnalysisType can then still force NONE.
				if((AppLibBase.APP_ANALYSIS_TYPE)m_RelationTabel[lParamID] < m_AnalysisType)
				{
					m_AnalysisType = (AppLibBase.APP_ANALYSIS_TYPE)m_RelationTabel[lParamID];
				}
				AdjustAnalysisType( lParamID );
				return;
			}

			// 指定機能に合わせて設定する場合
			ParamArray aParamArray = ((AppBaseDocument)AppBaseDocument.Instance()).SaParamArray;
			DocParamControl cParamCtrl = DocParamControl.Instance();
			switch( lParamID )
			{
				// 114 is not in m_RelationTabel, so it reaches this case, which assigns directly
				// and can raise the type too. A nonzero value of parameter 113 gives ANALYSIS;
				// zero gives NONE.
				case 114:
					long lVal = cParamCtrl.GetParamValue( 113 );
					if( lVal != 0 )
					{
						m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.ANALYSIS;
					}
					else
					{
						m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.NONE;
					}
					break;
				default :
					break;
			}
		}

		protected virtual void SetAnalysisTypeOnRemote( long lParamID )
		{
            if (m_RelationTabel.Contains(lParamID))
            {
                AppLibBase.APP_ANALYSIS_TYPE nType = (AppLibBase.APP_ANALYSIS_TYPE) m_RelationTabelOnRemote[lParamID];

				// For ids that pass the check, the remote table's value is adopted only if it is
				// lower than the current type. AdjustAnalysisType then runs for every id.
				if(nType < m_AnalysisType)
				{
					m_AnalysisType = nType;
				}

			}

			AdjustAnalysisType( lParamID );
		}

		protected virtual void AdjustAnalysisType( long lParamID )
		{
			// Only parameter 102 is adjusted, and only while the platform is in REMOTE state.
			if( lParamID != 102 )
			{
				return;
			}

			// リモートの連続測定中で値が 0 の場合は、解析不要とする
			if( AppBaseDocument.Instance().SaPlatform.RemoteLocalStatus != AppMainPlatform.RemoteLocalType.REMOTE )
			{
				return;
			}

            string strNativeCommand = AppBaseDocument.Instance().SaPlatform.Remote.NativeCommand;
            long lVal = DocParamControl.Instance().GetParamValue( 102 );

            // Under INIT:CONT, setting 102 to 0 replaces the ALL taken from the table with NONE,
            // so no analysis is requested.
            if( strNativeCommand == "INIT:CONT" && lVal == 0 )
            {
                m_AnalysisType = AppLibBase.APP_ANALYSIS_TYPE.NONE;
            }
		}

        /// <summary>
        /// すべての要測定機能から、再キャプチャが必要なものを参照するための
        /// リレーションテーブルを作成する
        /// </summary>
        protected virtual void CreateRelationTabel()
        {
            // Hashtable.Add throws on a duplicate key, so an override that re-adds an id already
            // present must remove it first.
            m_RelationTabel.Add(102L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(107L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(108L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(110L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(113L, AppLibBase.APP_ANALYSIS_TYPE.ANALYSIS);
            m_RelationTabel.Add(116L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(117L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(118L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(119L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(124L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(125L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabel.Add(111L, (AppLibBase.APP_ANALYSIS_TYPE)2);
            m_RelationTabel.Add(112L, (AppLibBase.APP_ANALYSIS_TYPE)2);
            m_RelationTabel.Add(115L, (AppLibBase.APP_ANALYSIS_TYPE)3);
        }

        /// <summary>
        /// リモートコマンド実行時に、
        /// 信号取りし直しが必要なものを参照するためのリレーションテーブルを作成する。
        /// #68関連の対策
        /// </summary>
        protected virtual void CreateRelationTabelOnRemote()
        {
            // NONE以外が設定されているもの
            m_RelationTabelOnRemote.Add(102L, AppLibBase.APP_ANALYSIS_TYPE.ALL);
            m_RelationTabelOnRemote.Add(111L, (AppLibBase.APP_ANALYSIS_TYPE)2);
            m_RelationTabelOnRemote.Add(112L, (AppLibBase.APP_ANALYSIS_TYPE)2);
            m_RelationTabelOnRemote.Add(115L, (AppLibBase.APP_ANALYSIS_TYPE)3);

            // NONEが設定されているもの
            m_RelationTabelOnRemote.Add(107L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(108L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(110L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(113L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(114L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(116L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(117L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(118L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(119L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(124L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
            m_RelationTabelOnRemote.Add(125L, AppLibBase.APP_ANALYSIS_TYPE.NONE);
        }

        protected virtual void CreateSetParamIDTabel()
        {
            //パラメータIDに対して、セットパラメータ対象の種別を参照するためのリレーションテーブルを作成する。
            m_SetParamIDTabel.Add(102L, (AppLibBase.MEAS_SETPARAM_INFO)1);
            m_SetParamIDTabel.Add(113L, (AppLibBase.MEAS_SETPARAM_INFO)1);
            m_SetParamIDTabel.Add(114L, (AppLibBase.MEAS_SETPARAM_INFO)1);
            m_SetParamIDTabel.Add(124L, (AppLibBase.MEAS_SETPARAM_INFO)1);
            m_SetParamIDTabel.Add(125L, (AppLibBase.MEAS_SETPARAM_INFO)1);

            m_SetParamIDTabel.Add(107L, (AppLibBase.MEAS_SETPARAM_INFO)4);
            m_SetParamIDTabel.Add(108L, (AppLibBase.MEAS_SETPARAM_INFO)8);
            m_SetParamIDTabel.Add(110L, (AppLibBase.MEAS_SETPARAM_INFO)16);

            // Each value is a distinct bit (1, 4, 8, 16, 32), so ids sharing a value, such as 116
            // to 119, add the same flag.
            m_SetParamIDTabel.Add(116L, (AppLibBase.MEAS_SETPARAM_INFO)32);
            m_SetParamIDTabel.Add(117L, (AppLibBase.MEAS_SETPARAM_INFO)32);
            m_SetParamIDTabel.Add(118L, (AppLibBase.MEAS_SETPARAM_INFO)32);
            m_SetParamIDTabel.Add(119L, (AppLibBase.MEAS_SETPARAM_INFO)32);
        }

		#endregion
	}
}
