/*
 * Routes incoming document messages by command ID to one long-lived command object per ID, kept in
 * a singleton table that is filled once when the manager is first created. Most of these commands
 * prepare and launch an external measure application. They turn the current parameters into a list
 * of text commands, write that list and the static menu sets to shared memory, then call the
 * application with an app name ("SA" or "SPA") and a mode string set by each subclass. The
 * digitize command is driven by a sub-code in the message payload. A start request sets the
 * document's ExecDigitize flag, and the later progress, complete, cancel and error messages update
 * progress parameter 129, clear the flag and send a FILE ESR. Commands share the AppBaseDocument
 * singleton, its parameter array and the static menu sets written by CreateTable.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using AppLibBase;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;

namespace AppDocBase
{
    /// <summary>
    /// 電文の受信処理の基底クラス
    /// </summary>
    public class BaseCommand
    {
        protected long m_ID;                       // 上位から受信したコマンドID
        protected DocMsgType m_Type = DocMsgType.CTRL_APP_CMD; // 上位から受信したメッセージの種類
        
        /// <summary>
        /// Commands built with this constructor only answer messages whose Type is
        /// DocMsgType.CTRL_APP_CMD, because ReceiveFunc needs both ID and Type to match.
        /// </summary>
        public BaseCommand(long ID)
            : this(ID, DocMsgType.CTRL_APP_CMD)
        {
        }
        protected AppBaseDocument m_AppDoc = null;
        protected Platform m_Platform = null;
        protected ParamBaseDoc[] m_ParamArray = null;
        /// <summary>
        /// Caches the AppBaseDocument singleton, its platform and its parameter array at
        /// construction, so the document must already have SaPlatform and SaParamArray set before
        /// any command is built. The cached references are not refreshed later.
        /// </summary>
        public BaseCommand(long ID, DocMsgType type)
        {
            m_AppDoc = AppBaseDocument.Instance();
            m_Platform = m_AppDoc.SaPlatform;
            m_ParamArray = m_AppDoc.SaParamArray;
            m_ID = ID;
            m_Type = type;
        }
        /// <summary>
        /// DoCommand runs only when both the ID and the message Type match; otherwise the result is
        /// IllegalReturn. A command registered under the right ID therefore still ignores messages
        /// of another Type, and derived classes change behaviour through DoCommand rather than
        /// here.
        /// </summary>
        public virtual ReturnStatus ReceiveFunc(DocMsg msg)
        {
            ReturnStatus ret = ReturnStatus.IllegalReturn;
            if ((msg.ID == m_ID) && (m_Type == msg.Type))
            {
                ret = DoCommand(msg);
            }
            return ret;
        }
        protected virtual ReturnStatus DoCommand(DocMsg msg)
        {
            // このメソッドは、継承先が物理的にインスタンスを生成する場合でも、
            // 論理的にインスタンスを生成できる必要があるため、
            // 仮想メソッドとして実装しています。
            return ReturnStatus.NoError;
        }
    }

    /// <summary>
    /// アプリケーション情報の基底クラス
    /// </summary>
    public class BaseCommandManager
    {
        /// <summary>
        /// Maps a boxed long command ID to its BaseCommand. Keys must stay long because
        /// ExecuteCommand looks them up with a long, and a boxed int key would never compare equal
        /// to it.
        /// </summary>
        protected Hashtable m_CommandTable = null;

        private static BaseCommandManager DefaultFactory()
        {
            return new BaseCommandManager();
        }

        public delegate BaseCommandManager FactoryDelegate();
        /// <summary>
        /// Replaceable factory used by Instance(). To get a derived manager, assign a delegate
        /// returning it before the first Instance() call; once m_Instance is set, m_Factory is
        /// never consulted again.
        /// </summary>
        public static FactoryDelegate m_Factory = DefaultFactory;
        private static BaseCommandManager m_Instance = null;

        /// <summary>
        /// シングルトンの実装です。
        /// </summary>
        public static BaseCommandManager Instance()
        {
            // The first caller builds the manager through m_Factory, and every later call returns
            // that same object.
            if (m_Instance == null)
            {
                m_Instance = m_Factory();
            }

            return m_Instance;
        }
        /// <summary>
        /// CreateTable runs from the constructor, so an override of it executes before the body of
        /// a derived constructor and must not rely on fields that body sets. Each command
        /// constructor reads AppBaseDocument.Instance(), so the document must be ready before the
        /// first Instance() call.
        /// </summary>
        protected BaseCommandManager()
        {
            m_CommandTable = new Hashtable();
            CreateTable();
        }

        /// <summary>
        /// An ID with no registered command is treated as success and returns NoError. A registered
        /// command whose Type differs returns IllegalReturn through ReceiveFunc. The same command
        /// object serves every message with its ID, so any state it keeps lasts between messages.
        /// </summary>
        public ReturnStatus ExecuteCommand(DocMsg msg)
        {
            ReturnStatus ret = ReturnStatus.NoError;
            long ID = msg.ID;
            if (m_CommandTable.ContainsKey(ID) == true)
            {
                ret = ((BaseCommand)m_CommandTable[ID]).ReceiveFunc(msg);
            }
            return ret;
        }
        /// <summary>
        /// Registers one command instance for each ID from 101 to 119, then fills the static menu
        /// set that CommandAppSyncBase sends on each sync. Hashtable.Add throws on a duplicate key,
        /// so an override that calls this and then adds one of these IDs again fails. IDs 118 and
        /// 119 share the CommandReplay type but get separate instances.
        /// </summary>
        protected virtual void CreateTable()
        {
            // Update result
            long ID = 101;
            m_CommandTable.Add(ID, new CommandUpdateResult(ID));

            // Update state
            ID = 102;
            m_CommandTable.Add(ID, new CommandUpdateState(ID));

            // ACP(Normal)
            ID = 103;
            m_CommandTable.Add(ID, new CommandAppSyncSaAcp(ID));

            // ACP(SweptSA)
            ID = 104;
            m_CommandTable.Add(ID, new CommandAppSyncSpaAcp(ID));

            // CHP
            ID = 105;
            m_CommandTable.Add(ID, new CommandAppSyncSaChp(ID));

            // CHP(SweptSA)
            ID = 106;
            m_CommandTable.Add(ID, new CommandAppSyncSpaChp(ID));

            // OBW
            ID = 107;
            m_CommandTable.Add(ID, new CommandAppSyncSaObw(ID));

            // OBW(SweptSA)
            ID = 108;
            m_CommandTable.Add(ID, new CommandAppSyncSpaObw(ID));

            // BAP
            ID = 109;
            m_CommandTable.Add(ID, new CommandAppSyncSaBap(ID));

            // BAP(SweptSA)
            ID = 110;
            m_CommandTable.Add(ID, new CommandAppSyncSpaBap(ID));

            // TD-SCDMA/ADJ
            ID = 111;
            m_CommandTable.Add(ID, new CommandAppSyncSaSem(ID));

            // TD-SCDMA/ADJ(SweptSA)
            ID = 112;
            m_CommandTable.Add(ID, new CommandAppSyncSpaSem(ID));

            // CCDF
            ID = 113;
            m_CommandTable.Add(ID, new CommandAppSyncSaCcdf(ID));

            // EVM
            ID = 114;
            // ID 114 launches no application; its command only resets parameter 102.
            m_CommandTable.Add(ID, new CommandInitEvm(ID));

            // Save all results (RemoteProcResultAll sends its request to this ID)
            ID = 115;
            m_CommandTable.Add(ID, new CommandResultAll(ID));

            // Exec digitize
            ID = 116;
            // The digitize command keeps a drive and file name in instance fields between its
            // start request and later callbacks. This works because this single instance receives
            // every message with ID 116.
            m_CommandTable.Add(ID, new CommandExecDigitize(ID));

            // ReAnalysis
            ID = 117;
            m_CommandTable.Add(ID, new CommandReAnalysisStart(ID));

            // Replay
            ID = 118;
            m_CommandTable.Add(ID, new CommandReplay(ID));

            // Replay IQ
            ID = 119;
            m_CommandTable.Add(ID, new CommandReplay(ID));
            Platform SaPlatform = AppBaseDocument.Instance().SaPlatform;

            #region メニューセット情報作成
            string MeasureAppName = SaPlatform.AppInfo.ShortName;
            // m_MenuP1 is static and replaced each time CreateTable runs. m_MenuP2 is not assigned
            // here, and SetMeasureMenuInfo sends only the sets that are non-null.
            CommandAppSyncBase.m_MenuP1 = new AppSyncMenuInfoSet();
            // The third argument pairs an app name with a mode string, matching the
            // m_MeasureAppName and m_MeasureMode values of the ACP and OBW commands ("SA,ADJ"
            // matches CommandAppSyncSaAcp).
            CommandAppSyncBase.m_MenuP1.MenuInfo2 = new AppSyncMenuInfo(true, "ACP(FFT)", "SA,ADJ");
            CommandAppSyncBase.m_MenuP1.MenuInfo3 = new AppSyncMenuInfo(true, "ACP(Swept)", "SPA,ADJ");
            CommandAppSyncBase.m_MenuP1.MenuInfo4 = new AppSyncMenuInfo(true, "OBW(FFT)", "SA,OBW");
            CommandAppSyncBase.m_MenuP1.MenuInfo5 = new AppSyncMenuInfo(true, "OBW(Swept)", "SPA,OBW");
            #endregion
        }
    }

    /// <summary>
    /// Shared base for the commands that hand control to an external measure application. DoCommand
    /// runs PreExecuteAppSync, then ExecuteAppSync, which builds the text command list through the
    /// Set...Command hooks. Derived classes set m_MeasureAppName and m_MeasureMode in their
    /// constructors and override only the hooks whose command text differs.
    /// </summary>
    public class CommandAppSyncBase : BaseCommand
    {
        protected DocParamControl m_ParamCtrl = null;
        protected string m_MeasureAppName = string.Empty;
        protected string m_MeasureMode = string.Empty;
        protected Hashtable m_SaSetupInfoTable = null;
        protected string m_AppInternalName = string.Empty;
        public static AppSyncMenuInfoSet m_MenuP1 = null;
        public static AppSyncMenuInfoSet m_MenuP2 = null;

        public CommandAppSyncBase(long ID)
            : base(ID)
        {
            m_ParamCtrl = DocParamControl.Instance();
            m_SaSetupInfoTable = m_AppDoc.SaSetupInfoTable;

            // AppLibBase.ConfigXmlではなくAppMainPlatform.ConfigXmlの定義を使用する
            XML_INSTALL_APPLICATION_ITEM item = (XML_INSTALL_APPLICATION_ITEM)m_SaSetupInfoTable[m_Platform.AppInfo.FullName.ToUpper()];            
            // The setup table is keyed by the upper-cased full application name. With no entry for
            // that key, the cast or the member access throws, so this constructor, and with it the
            // command table, fails.
            m_AppInternalName = item.strInstallName;
        }
        #region 上位アプリ起動

        /// <summary>
        /// If PreExecuteAppSync fails, the window state is set to "ACT" and a CONF ESR is sent; no
        /// commands are built or written. If ExecuteAppSync fails, only the CONF ESR is sent.
        /// AppSyncInfo is updated only after a successful launch, so it keeps the previous app and
        /// mode whenever any step fails.
        /// </summary>
        protected override ReturnStatus DoCommand(DocMsg msg)
        {
            ReturnStatus ret = PreExecuteAppSync();
            if (ret != ReturnStatus.NoError)
            {
                m_Platform.AppSyncCtrl.OnChangeWndStat("ACT");
                EsrControl.Instance().SendESR(StackCommandType.CONF);
                // メニューと実際の状態を合わせる為、ここで抜ける
                return ret;
            }

            ret = ExecuteAppSync();
            if (ret == ReturnStatus.NoError)
            {
                // ステートをアップデート
                AppSyncInfo.Instance().SetAppSyncInfo(m_MeasureAppName, m_MeasureMode);
            }
            else
            {
                EsrControl.Instance().SendESR(StackCommandType.CONF);
            }
            return ret;
        }
        protected virtual ReturnStatus PreExecuteAppSync()
        {
            return ReturnStatus.NoError;
        }
        /// <summary>
        /// Each step must succeed before the next: build the commands, write them to shared memory,
        /// write the menu info, and only then call the measure application. A failure in any of the
        /// first three returns IllegalReturn without launching, but writes made by earlier steps
        /// are not undone.
        /// </summary>
        protected virtual ReturnStatus ExecuteAppSync()
        {
            ReturnStatus ret = ReturnStatus.IllegalReturn;
            ArrayList cmdList = new ArrayList();

            // コマンド作成
            if (!CreateCommandList(ref cmdList))
            {
                return ret;
            }

            // コマンド設定(共有メモリ)
            if (!m_Platform.AppSyncSharedMemory.SetCommand(cmdList))
            {
                return ret;
            }

            //メニュー状態を通知
            if (!SetMeasureMenuInfo())
            {
                return ret;
            }

            // 上位アプリ起動
            ret = m_Platform.AppSyncCtrl.CallMeasureApp(m_MeasureAppName, m_MeasureMode);
            return ret;
        }
        /// <summary>
        /// Replay status is read from parameter 130. While replaying, SetReplayinformation first
        /// writes the replay settings to shared memory, and only the offset and standard-selection
        /// commands are added. Otherwise the full list is built; for CommandAppSyncSaAcp it reads,
        /// in order: SELECTSTD-EX with APP_NAME, LOADSTD-EX ADJ, CNF-EX with parameter 107,
        /// ROFFSET, ROFFSETMD, LEVELSET, then CONTS or SNGLS-EX. The base version always returns
        /// true.
        /// </summary>
        protected virtual bool CreateCommandList(ref ArrayList aCmdList)
        {
            // Replay状態確認
            long digitizeMode = m_ParamCtrl.GetParamValue(130);
            if (digitizeMode == (int)APP_REPLAY_STATUS.REPLAYING)
            {
                // Replay用パラメータ設定
                SetReplayinformation();

                //-------------------------------------------------------
                // Replay必須
                //-------------------------------------------------------
                SetRoffsetCommand(ref aCmdList);                        // Ref.Levelのオフセット
                SetRoffsetMdCommand(ref aCmdList);                      // Ref.Level Offset On/Off状態 
                SetSelectStdExCommand(ref aCmdList);
                SetLoadStdExCommand(ref aCmdList);
            }
            else
            {
                SetSelectStdExCommand(ref aCmdList);
                SetLoadStdExCommand(ref aCmdList);
                SetCnfCommand(ref aCmdList);
                SetRoffsetCommand(ref aCmdList);                        // Ref.Levelのオフセット
                SetRoffsetMdCommand(ref aCmdList);                      // Ref.Level Offset On/Off状態 
                SetLevelSetCommand(ref aCmdList);                       // 測定レベル値
                SetSignalDirectionCommand(ref aCmdList);                // SWEEPモード
                SetTriggerCommand(ref aCmdList);                        // トリガ設定
                SetMeasureModeCommand(ref aCmdList);                    // 測定モード
            }
            return true;
        }
        /// <summary>
        /// Adds the standard-selection line built from the AppSyncInfo.APP_NAME constant; it is the
        /// first entry in the normal list.
        /// </summary>
        protected virtual void SetSelectStdExCommand(ref ArrayList aCmdList)
        {
            // CommonAppID.cs の定義「APP_NAME」
            string cmdMessage = string.Empty;
            cmdMessage = String.Format("SELECTSTD-EX {0}", AppSyncInfo.APP_NAME);
            aCmdList.Add(cmdMessage);
        }
        /// <summary>
        /// Empty by default. The SA ACP, SA SEM and Swept SEM commands override it; the other
        /// commands here send no LOADSTD-EX line.
        /// </summary>
        protected virtual void SetLoadStdExCommand(ref ArrayList aCmdList)
        {
        }
        /// <summary>
        /// Base form is "CNF " plus the display string of parameter 107; the SA branch replaces it
        /// with "CNF-EX".
        /// </summary>
        protected virtual void SetCnfCommand(ref ArrayList aCmdList)
        {
            string cmdMessage = "CNF " + m_ParamCtrl.GetParamValueString(107);
            aCmdList.Add(cmdMessage);
        }
        /// <summary>
        /// Ref Level Offset
        /// </summary>
        /// <param name="aCmdList"></param>
        /// <remarks>補足1： 最終的にSA/Sweptの内部に設定されるオフセットで、入力レンジの設定・測定レベル値による影響は一切ない</remarks>
        /// <remarks>補足2： MEASURE APPが別の場合は常に設定をする</remarks> 
        protected virtual void SetRoffsetCommand(ref ArrayList aCmdList)
        {
            // Ref.Levelのオフセット設定 
            DocParamNum roffset = (DocParamNum)m_ParamArray[112];
            // Value is divided by Resolution in decimal, so nothing is truncated: Value 250 with
            // Resolution 100 gives "ROFFSET 2.50". The line is added whether or not the offset is
            // switched on. A Resolution of zero throws DivideByZeroException.
            string cmdMessage = new StringBuilder("ROFFSET ", 32).Append(((decimal)roffset.Value / (decimal)(roffset.Resolution)).ToString("0.00")).ToString();
            aCmdList.Add(cmdMessage);
        }
        /// <summary>
        /// Ref Level Offset On/Off
        /// </summary>
        /// <param name="aCmdList"></param>
        protected virtual void SetRoffsetMdCommand(ref ArrayList aCmdList)
        {
            // Ref.Levelのオフセット設定 
            long refLevelOffsetMode = m_ParamCtrl.GetParamValue(111);
            // Any value of parameter 111 other than On, including unexpected ones, is sent as OFF.
            string mode = (refLevelOffsetMode == (long)OnOffEnum.On) ? "ON" : "OFF";
            string cmdMessage = new StringBuilder("ROFFSETMD ", 32).Append(mode).ToString();
            aCmdList.Add(cmdMessage);
        }
        /// <summary>
        /// 電力モード/測定範囲/Ref.Level決定
        /// </summary>
        /// <param name="aCmdList"></param>
        protected virtual void SetLevelSetCommand(ref ArrayList aCmdList)
        {
            // Builds "LEVELSET <ref>,<level>" with an optional third field. The reference level is
            // the input range from parameter 109 plus APP_PEAK_FACTOR. The measure level starts
            // from that reference, minus parameter 112 when the offset mode is On, minus
            // APP_DEFAULT_MIXER_INPUT_LEVEL.
            long inputRange = m_ParamCtrl.GetParamValue(109);
            long roffset = m_ParamCtrl.GetParamValue(112);

            long refLevel = inputRange + BaseMeasDefine.APP_PEAK_FACTOR;                                        // Ref.Level値
            long refLevelResolution = ((DocParamNum)m_ParamArray[109]).Resolution;     // Ref.Level値Display用

            // Offsetが"On"の場合はオフセットを差し引く
            long measureLevel;
            long refLevelOffsetMode = m_ParamCtrl.GetParamValue(111);
            if (refLevelOffsetMode == (long)OnOffEnum.On)
            {
                measureLevel = refLevel - roffset - BaseMeasDefine.APP_DEFAULT_MIXER_INPUT_LEVEL;
            }
            else
            {
                measureLevel = refLevel - BaseMeasDefine.APP_DEFAULT_MIXER_INPUT_LEVEL;
            }

            string hardwareOption = string.Empty;
            // The third field exists only when the B2XX hardware option is reported. Without it
            // the command has two fields and parameter 110 is not read.
            if (SystemInfo.Instance().GetHardOption(HARD_OPTION.B2XX))
            {
                long poweHighPrecisionMode = m_ParamCtrl.GetParamValue(110);
                // B2XXがある場合は、HighPowerPrecisionModeをON/OFF
                if (poweHighPrecisionMode == (long)OnOffEnum.On)
                {
                    // With parameter 110 On, the level is raised by 2000 before the clipping
                    // below, so the raise can take a level up to the 6000 cap.
                    hardwareOption = ",ON";
                    // HighPowerPrecisionModeがONの場合は、B2xx分のオフセットを足したレベルを入力レベルとする
                    measureLevel += 2000;
                }
                else
                {
                    hardwareOption = ",OFF";
                }
            }

            #region メインレベル範囲の上限、下限をクリップ
            // Levels above 6000 become 6000 and levels below 400 become 400. An in-range value not
            // divisible by 200 is raised by 100: 1300 becomes 1400 and 1250 becomes 1350, while
            // 1400 stays as it is.
            if (measureLevel > 6000)
            {
                measureLevel = 6000;
            }
            else if (measureLevel < 400)
            {
                measureLevel = 400;
            }
            else
            {
                if ((measureLevel % 200) != 0)
                {
                    measureLevel = measureLevel + 100;
                }
            }
            #endregion

            // The reference level is divided by parameter 109's resolution and formatted "0.00",
            // so 1000 with resolution 100 appears as 10.00. The measure level is sent as the
            // decimal value divided by 100, so 1400 appears as 14.
            string cmdMessage = String.Format("LEVELSET {0},{1}{2}", 
                                              ((decimal)refLevel / (decimal)refLevelResolution).ToString("0.00"), 
                                              ((decimal)measureLevel / 100.0m).ToString(), 
                                              hardwareOption);
            aCmdList.Add(cmdMessage);
        }
        /// <summary>
        /// Adds nothing by default. Together with the empty trigger hook, this gives the normal
        /// list six entries for the commands defined here, or seven where LOADSTD-EX is added.
        /// </summary>
        protected virtual void SetSignalDirectionCommand(ref ArrayList aCmdList)
        {
        }
        /// <summary>
        /// Empty here and in the Swept override, so none of the commands defined here send a
        /// trigger line.
        /// </summary>
        protected virtual void SetTriggerCommand(ref ArrayList aCmdList)
        {
        }
        protected virtual void SetMeasureModeCommand(ref ArrayList aCmdList)
        {
            // Only APP_MEASURE_MODE.CONTINUOUS selects CONTS; every other value of parameter 102
            // sends SNGLS-EX.
            long measureMode = m_ParamCtrl.GetParamValue(102);
            string cmdMessage = (measureMode == (long)APP_MEASURE_MODE.CONTINUOUS) ? "CONTS" : "SNGLS-EX";
            aCmdList.Add(cmdMessage);
        }
        /// <summary>
        /// Collects the static menu sets that are non-null, P1 before P2, and writes them to shared
        /// memory; an empty list is still passed when both are null. Any exception becomes false,
        /// which stops ExecuteAppSync before the launch.
        /// </summary>
        protected virtual bool SetMeasureMenuInfo()
        {
            bool ret = false;
            try
            {
                ArrayList list = new ArrayList();
                if (m_MenuP1 != null)
                {
                    list.Add(m_MenuP1);
                }
                if (m_MenuP2 != null)
                {
                    list.Add(m_MenuP2);
                }
                ret = AppBaseDocument.Instance().SaPlatform.AppSyncSharedMemory.SetAppSyncMenuInfo(list);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// パラメータの値を表示
        /// Replayしている場合のみ共有メモリにパラメータを送る
        /// </summary>
        /// <remarks>共有メモリに値をセットせずLIBRARYが呼ばれて値があっていないといけないので</remarks>
        protected virtual void SetReplayinformation()
        {
            // Checks the replay status again, so calling it outside replay does nothing. It copies
            // replay settings into the platform's ReplayInfo.ParamInfo and then to shared memory.
            // The values come from parameters 135, 136, 137, 139, 140 and 145 to 148, and from the
            // digitize XML's frequency-conversion entry for the span.
            long digitizeMode = m_ParamCtrl.GetParamValue(130);
            if (digitizeMode == (int)APP_REPLAY_STATUS.REPLAYING)
            {
                #region Replayパラメータ取得
                string folderName = (string)((ParamBase)m_ParamCtrl.ParamArray[137]).BaseValue;     // ReplayFolder名取得
                string FileName = (string)((ParamBase)m_ParamCtrl.ParamArray[135]).BaseValue;  // Replay File名取得

                long vSpanId = m_ParamCtrl.GetParamValue(139);                                           // Span IDを取得
                var paramCtrlParamArray = m_ParamCtrl.ParamArray;
                // Parameter 139 holds an index into its own value list. The entry at that index is
                // converted to the span, and that span's sampling rate is then looked up. An index
                // outside the list throws.
                long filespan = Convert.ToInt64(((ParamBase)paramCtrlParamArray[139]).GetList()[vSpanId]);
                // Spanに対応するサンプリングレートを取得
                int nConvertSpan = (int)DigitizeXmlControl.Instance().GetFreqConvertInfo(filespan).m_nSamplingRate;

                AppDocParamDevice param = m_ParamCtrl.ParamArray[136] as AppDocParamDevice;
                long ReferencePosition = m_ParamCtrl.GetParamValue(140);
                long convertedCaptureReferencePosition = m_ParamCtrl.GetParamValue(146);   // 変換後のCaptureReferencePosition
                long convertedPreCaptureSize = m_ParamCtrl.GetParamValue(147);  // 変換後のPreCaptureSize
                long convertedPostCaptureSize = m_ParamCtrl.GetParamValue(148);  // 変換後のPostCaptureSize
                long convertedCaptureSize = m_ParamCtrl.GetParamValue(145);      // 変換後のCaptureSize

                AppSyncControl appsync_ctrl = m_Platform.AppSyncCtrl;

                // The replay folder name, upper-cased, is the key into the setup table, and the
                // entry's user name is stored as the replay application. A folder name with no
                // entry makes the cast or member access throw.
                XML_INSTALL_APPLICATION_ITEM XmlInstallApp_item = (XML_INSTALL_APPLICATION_ITEM)m_SaSetupInfoTable[folderName.ToUpper()];
                string fullName = XmlInstallApp_item.strUserName;

                appsync_ctrl.ReplayInfo.ParamInfo.ReplayMode = (OnOffEnum.On);                                                           // オン
                // Only the first character of the device parameter's DriveLetter is stored as the
                // device.
                appsync_ctrl.ReplayInfo.ParamInfo.Device = param.DriveLetter[0].ToString();                                                // ドライブ
                appsync_ctrl.ReplayInfo.ParamInfo.Application = fullName;                                                                  // アプリケーション
                appsync_ctrl.ReplayInfo.ParamInfo.SelectFile = FileName;                                                                    // 保存ファイル
                appsync_ctrl.ReplayInfo.ParamInfo.ReferencePosition = ReferencePosition;                                                    // 参照位置
                appsync_ctrl.ReplayInfo.ParamInfo.ConvertedSpanFreq = filespan;                                                             // 変換後Span
                appsync_ctrl.ReplayInfo.ParamInfo.ConvertedSamplingRate = nConvertSpan;                                                     // 変換後サンプリングレート

                appsync_ctrl.ReplayInfo.ParamInfo.ConvertedReferencePosition = convertedCaptureReferencePosition;                           // 変換後ReferencePosition
                appsync_ctrl.ReplayInfo.ParamInfo.ConvertedPreCaptureSize = convertedPreCaptureSize;                                        // 変換後PreCaptureSize         
                appsync_ctrl.ReplayInfo.ParamInfo.ConvertedPostCaptureSize = convertedPostCaptureSize;                                      // 変換後PostCaptureSize
                appsync_ctrl.ReplayInfo.ParamInfo.ConvertedCaptureSize = convertedCaptureSize;                                              // 変換後CaptureSize
                #endregion

                #region Replay用パラメータ設定
                try
                {
                    // Exceptions from the shared-memory write are caught here, so
                    // CreateCommandList continues and this step never aborts the sync.
                    appsync_ctrl.SetReplayAppSyncInfoToSharedMemory();
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                }
                #endregion
            }
        }
        #endregion
    }

    /// <summary>
    /// SA(FFT)アプリケーション情報の設定
    /// </summary>
    public class CommandAppSyncSaBase : CommandAppSyncBase
    {
        public CommandAppSyncSaBase(long ID)
            : base(ID)
        {
            // SA variant: supports replay by reloading the saved digitize XML before the sync, and
            // sends CNF-EX.
            m_MeasureAppName = "SA";
        }

        protected override ReturnStatus PreExecuteAppSync()
        {
            ReturnStatus ret = base.PreExecuteAppSync();

            // Outside replay, the base result is returned unchanged. While replaying, the XML path
            // is built from the digitize folder for drive parameter 136, the folder name in
            // parameter 137 and the file name in parameter 135, then read and checked. A read
            // failure skips the check, and either failure makes DoCommand abort with the ACT
            // window state and a CONF ESR.
            long digitizeMode = m_ParamCtrl.GetParamValue(130);
            // パラメータの整合性が取れたらXMLファイルを元にパラメータを更新
            if (ret == ReturnStatus.NoError && digitizeMode == (int)APP_REPLAY_STATUS.REPLAYING)
            {
                // ===波形データ読み込み処理===
                long driveid = m_ParamCtrl.GetParamValue(136);
                string strFoldarPath = FileControl.GetFolderPath(m_Platform, driveid, FileControl.UserSubFolder.DIGITIZE, false);
                string folderName2 = (string)((ParamBase)m_ParamArray[137]).BaseValue;
                string fileName = (string)((ParamBase)m_ParamArray[135]).BaseValue;
                string filePath = strFoldarPath + folderName2 + "/" + fileName + ".xml";

                // XMLファイルを元にパラメータを更新 
                ret = DigitizeXmlControl.Instance().OnReadDigitizeXml(filePath);
                if (ret == ReturnStatus.NoError)
                {                                       
                    ret = DigitizeXmlControl.Instance().OnCheckDigitizeXmlInfo();
                }
            }

            return ret;
        }

        protected override void SetCnfCommand(ref ArrayList aCmdList)
        {
            // SA form of the configuration command: "CNF-EX " followed by parameter 107's display
            // string.
            string cmdMessage = "CNF-EX " + m_ParamCtrl.GetParamValueString(107);
            aCmdList.Add(cmdMessage);
        }
    }

    /// <summary>
    /// ACP(Norml)アプリケーション情報の設定
    /// </summary>
    public class CommandAppSyncSaAcp : CommandAppSyncSaBase
    {
        public CommandAppSyncSaAcp(long ID)
            : base(ID)
        {
            m_MeasureMode = "ADJ";
        }

        /// <summary>
        /// ACP over the SA application adds "LOADSTD-EX ADJ", pairing with the menu entry "SA,ADJ"
        /// built in CreateTable.
        /// </summary>
        protected override void SetLoadStdExCommand(ref ArrayList aCmdList)
        {
            string cmdMessage = "LOADSTD-EX ADJ";
            aCmdList.Add(cmdMessage);
        }
    }

    /// <summary>
    /// BAP(Norml)アプリケーション情報の設定
    /// </summary>
    public class CommandAppSyncSaBap : CommandAppSyncSaBase
    {
        /// <summary>
        /// Differs from CommandAppSyncSaBase only in the mode string passed to CallMeasureApp and
        /// stored in AppSyncInfo; no LOADSTD-EX line is added. The CCDF, CHP and OBW commands below
        /// follow the same pattern.
        /// </summary>
        public CommandAppSyncSaBap(long ID)
            : base(ID)
        {
            m_MeasureMode = "BRSTAVGPWR";
        }
    }

    /// <summary>
    /// CCDF(Norml)アプリケーション情報の設定
    /// </summary>
    public class CommandAppSyncSaCcdf : CommandAppSyncSaBase
    {
        public CommandAppSyncSaCcdf(long ID)
            : base(ID)
        {
            m_MeasureMode = "CCDF";
        }
    }

    /// <summary>
    /// CHP(Norml)アプリケーション情報の設定
    /// </summary>
    public class CommandAppSyncSaChp : CommandAppSyncSaBase
    {
        public CommandAppSyncSaChp(long ID)
            : base(ID)
        {
            m_MeasureMode = "CHPWR";
        }
    }

    /// <summary>
    /// OBW(Norml)アプリケーション情報の設定
    /// </summary>
    public class CommandAppSyncSaObw : CommandAppSyncSaBase
    {
        public CommandAppSyncSaObw(long ID)
            : base(ID)
        {
            m_MeasureMode = "OBW";
        }
    }

    /// <summary>
    /// SEM(Norml)アプリケーション情報の設定
    /// </summary>
    public class CommandAppSyncSaSem : CommandAppSyncSaBase
    {
        public CommandAppSyncSaSem(long ID)
            : base(ID)
        {
            m_MeasureMode = "SEM";
        }

        /// <summary>
        /// SEM loads the SEM standard in both the SA and the Swept variant.
        /// </summary>
        protected override void SetLoadStdExCommand(ref ArrayList aCmdList)
        {
            string cmdMessage = "LOADSTD-EX SEM";
            aCmdList.Add(cmdMessage);
        }
    }

    /// <summary>
    /// Swept SAアプリケーション情報の設定
    /// </summary>    
    public class CommandAppSyncSpaBase : CommandAppSyncBase
    {
        public CommandAppSyncSpaBase(long ID)
            : base(ID)
        {
            // Swept variant: launches the "SPA" application and keeps the plain CNF form.
            m_MeasureAppName = "SPA";
        }

        protected override ReturnStatus PreExecuteAppSync()
        {
            ReturnStatus ret = base.PreExecuteAppSync();

            // Replay is refused for the Swept application. While parameter 130 reports replaying,
            // error message 50 is set, and IllegalReturn makes DoCommand set the ACT window state
            // and send the CONF ESR without sending any commands.
            long digitizeMode = m_ParamCtrl.GetParamValue(130);
            if (ret == ReturnStatus.NoError && digitizeMode == (int)APP_REPLAY_STATUS.REPLAYING)
            {
                ret = ReturnStatus.IllegalReturn;
                BaseMessageControl.SetLastErrorMessage(50);
            }

            return ret;
        }

        protected override void SetCnfCommand(ref ArrayList aCmdList)
        {
            // Keeps the plain "CNF " form, unlike the CNF-EX sent by the SA branch.
            string cmdMessage = "CNF " + m_ParamCtrl.GetParamValueString(107);
            aCmdList.Add(cmdMessage);
        }
        protected override void SetTriggerCommand(ref ArrayList aCmdList)
        {
        }
    }
    /// <summary>
    /// SPA-ACP
    /// </summary>    
    public class CommandAppSyncSpaAcp : CommandAppSyncSpaBase
    {
        public CommandAppSyncSpaAcp(long ID)
            : base(ID)
        {
            // Uses mode ADJ like the SA ACP command but does not override SetLoadStdExCommand, so
            // no LOADSTD-EX line is sent.
            m_MeasureMode = "ADJ";
        }
    }

    /// <summary>
    /// SPA-BAP
    /// </summary>    
    public class CommandAppSyncSpaBap : CommandAppSyncSpaBase
    {
        public CommandAppSyncSpaBap(long ID)
            : base(ID)
        {
            m_MeasureMode = "BRSTAVGPWR";
        }
    }

    /// <summary>
    /// SPA-CHP
    /// </summary>    
    public class CommandAppSyncSpaChp : CommandAppSyncSpaBase
    {
        public CommandAppSyncSpaChp(long ID)
            : base(ID)
        {

            m_MeasureMode = "CHPWR";
        }
    }

    /// <summary>
    /// SPA-OBW
    /// </summary>    
    public class CommandAppSyncSpaObw : CommandAppSyncSpaBase
    {
        public CommandAppSyncSpaObw(long ID)
            : base(ID)
        {
            m_MeasureMode = "OBW";
        }
    }

    /// <summary>
    /// SPA-SEM
    /// </summary>    
    public class CommandAppSyncSpaSem : CommandAppSyncSpaBase
    {
        public CommandAppSyncSpaSem(long ID)
            : base(ID)
        {
            m_MeasureMode = "SEM";
        }

        protected override void SetLoadStdExCommand(ref ArrayList aCmdList)
        {
            string cmdMessage = "LOADSTD-EX SEM";
            aCmdList.Add(cmdMessage);
        }
    }

    /// <summary>
    /// Digitizeの起動を実施する。
    /// </summary>    
    public class CommandExecDigitize : BaseCommand
    {
        /// <summary>
        /// Sub-command codes carried as element 0 of the message's ArrayList payload. Code 0
        /// (start) is the only one handled without first checking m_AppDoc.ExecDigitize.
        /// </summary>
        private const int OFFSET_EXEC = 0;
        private const int OFFSET_COMPLETE = 1;
        private const int OFFSET_CANCEL = 2;
        private const int OFFSET_PROGRESS = 3;
        private const int OFFSET_ERROR = 4;
        private const int OFFSET_START_CANCEL = 5;

        /// <summary>
        /// Drive ID and file name stored once the start request's precondition check passes. The
        /// complete and cancel handlers reuse them to locate files, and they are not cleared
        /// afterwards.
        /// </summary>
        private long m_nDriveId = 0;
        private string m_strFileName = string.Empty;
        public CommandExecDigitize(long ID) : base(ID)
        {
        }
        /// <summary>
        /// Element 0 must be a boxed long because it is unboxed with (long); a boxed int, or a
        /// payload that is not an ArrayList, throws. A code outside 0 to 5 runs nothing and returns
        /// the base result.
        /// </summary>
        protected override ReturnStatus DoCommand(DocMsg msg)
        {
            // The base DoCommand only supplies NoError as the default result.
            ReturnStatus ret = base.DoCommand(msg);
            ArrayList messageObject = msg.Obj as ArrayList;
            long messageId = (long)messageObject[0];
            switch (messageId)
            {
                case OFFSET_EXEC:
                    ret = DoCommandExecDigitize(msg);
                    break;
                case OFFSET_COMPLETE:
                    ret = DoCommandCallbackComplete(msg);
                    break;
                case OFFSET_CANCEL:
                    ret = DoCommandCallbackCancel(msg);
                    break;
                case OFFSET_PROGRESS:
                    ret = DoCommandCallbackProgress(msg);
                    break;
                case OFFSET_ERROR:
                    ret = DoCommandCallbackError(msg);
                    break;
                case OFFSET_START_CANCEL:
                    ret = DoCommandStartCancel(msg);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Digitizeの実行命令
        /// </summary>
        protected virtual ReturnStatus DoCommandExecDigitize(DocMsg msg)
        {
            // 設定変更判別
            if (!OnCheckExecDigitize())
            {
                // A failed precondition check sends the FILE ESR without touching the busy flag,
                // the SCPI condition or progress, because none has been set yet.
                EsrControl.Instance().SendESR(StackCommandType.FILE);
                return ReturnStatus.IllegalReturn;
            }

            //操作対象ドライブIDとファイル名を記憶
            ArrayList messageObject = msg.Obj as ArrayList;
            // Elements 1 and 2 of the payload must be a boxed long drive ID and a string file
            // name.
            m_nDriveId = (long)messageObject[1];
            m_strFileName = (string)messageObject[2];

            // ExecDigitize処理中をTrueに
            m_AppDoc.ExecDigitize = true;

            // 実行中処理中をSCPIステータス情報にセット
            ScpiStatusReport.Instance().UpdateCondFileOperating(true);

            // パラメータ情報を設定（ライブラリー呼出し前にパラメータ情報を設定する）
            m_ParamArray[129].BaseValue = 0L;

            // パラメータの整合性チェック
            if (!m_AppDoc.MeasCtrl.SetParamsDigitize(m_nDriveId, m_strFileName))
            {
                // ExecDigitize処理中をFalseに
                m_AppDoc.ExecDigitize = false;
                
                // 実行中処理中をSCPIステータス情報にセット
                ScpiStatusReport.Instance().UpdateCondFileOperating(false);

                // 進捗を初期値に戻す
                m_ParamArray[129].BaseValue = m_ParamArray[129].BaseDefault;

                // シーケンスの終了通知
                EsrControl.Instance().SendESR(StackCommandType.FILE);

                return ReturnStatus.IllegalReturn;
            }
            else
            {
                // ===信号生成を開始 ===
                if (!m_AppDoc.MeasCtrl.ExecDigitize())
                {
                    // ExecDigitize処理中をFalseに
                    m_AppDoc.ExecDigitize = false;

                    // 実行中処理中をSCPIステータス情報にセット
                    ScpiStatusReport.Instance().UpdateCondFileOperating(false);

                    // 進捗を初期値に戻す
                    m_ParamArray[129].BaseValue = m_ParamArray[129].BaseDefault;

                    // エラー情報の設定
                    BaseMessageControl.SetLastErrorMessage(40);

                    // シーケンスの終了通知
                    EsrControl.Instance().SendESR(StackCommandType.FILE);

                    // Both failure branches undo the same three settings: they clear the busy flag
                    // and the SCPI file-operating condition and restore parameter 129 to its
                    // default before sending the FILE ESR. Only the start failure also sets error
                    // 40.
                    return ReturnStatus.IllegalReturn;
                }
            }

            // On success no ESR is sent here. The end of the sequence is reported by the later
            // complete, cancel or error message, each of which clears ExecDigitize and sends the
            // FILE ESR.
            return ReturnStatus.NoError;
        }
        /// <summary>
        /// Passes only when parameter 101 equals APP_MEASURE_STATUS.IDLE, bit 0 of
        /// MeasCtrl.ResultStatus is clear and parameter 102 is zero. An idle state with bit 0 set
        /// reports error 45. A nonzero parameter 102, or any state other than idle, reports error
        /// 46.
        /// </summary>
        protected virtual bool OnCheckExecDigitize()
        {
            // 測定停止中でもキャプチャ中
            if ((long)m_ParamArray[101].BaseValue == (long)APP_MEASURE_STATUS.IDLE)
            {
                if (((int)m_AppDoc.MeasCtrl.ResultStatus & 1) != 0)
                {
                    BaseMessageControl.SetLastErrorMessage(45);
                    return false;
                }
            }

            // 連続測定モード中
            if ((long)m_ParamArray[102].BaseValue != 0)
            {
                BaseMessageControl.SetLastErrorMessage(46);
                return false;
            }

            // 測定停止中以外、またはキャプチャ中
            if (((long)m_ParamArray[101].BaseValue != (long)APP_MEASURE_STATUS.IDLE) || (((int)m_AppDoc.MeasCtrl.ResultStatus & 1) != 0))
            {
                BaseMessageControl.SetLastErrorMessage(46);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 正常終了(100%)
        /// </summary>
        protected virtual ReturnStatus DoCommandCallbackComplete(DocMsg msg)
        {
            // A completion that arrives when no digitize is running only sends the FILE ESR.
            if (!m_AppDoc.ExecDigitize)
            {
                //シーケンスの終了通知
                EsrControl.Instance().SendESR(StackCommandType.FILE);
                return ReturnStatus.NoError;
            }

            //進捗を100%に設定

            long maxfilesize = (long)(m_ParamArray[129]).ObjMax;
            // Progress is held one below the maximum while the XML is written, so the maximum is
            // reached only after the write succeeds. With ObjMax 100, the value stays at 99 until
            // then.
            m_ParamArray[129].BaseValue = maxfilesize - 1;   // Compleateを監視するため1にする

            long drivId = m_nDriveId;
            // The XML goes into the digitize folder for the saved drive ID, named from the saved
            // file name plus the parameter-file extension.
            string strFoldarPath = FileControl.GetFolderPath(m_Platform, drivId, FileControl.UserSubFolder.DIGITIZE, true);
            string strXmlFilePath = strFoldarPath + m_strFileName + DigitizeDataFileInfo.DigitizeParamFileEntension;

            // DigitizeParamデータを取得する
            RESULT_DIGITIZING_INFOMATION strDocParamInfo = new RESULT_DIGITIZING_INFOMATION();
            // The digitize parameters are read into a fresh structure, turned into XML values,
            // then written. A failure at either XML step clears the busy flag and the SCPI
            // condition, sends the FILE ESR and sets error 40.
            m_AppDoc.MeasCtrl.XmlDigitizeParamsRead(ref strDocParamInfo);

            // Xmlデータの作成
            if (DigitizeXmlControl.Instance().OnSetDigitizeXmlValue(m_strFileName, strDocParamInfo) != ReturnStatus.NoError)
            {
                // ExecDigitize処理中をFalseに
                m_AppDoc.ExecDigitize = false;

                // 実行中処理中をSCPIステータス情報にセット
                ScpiStatusReport.Instance().UpdateCondFileOperating(false);

                //シーケンスの終了通知
                EsrControl.Instance().SendESR(StackCommandType.FILE);

                // エラー情報の設定
                BaseMessageControl.SetLastErrorMessage(40);

                return ReturnStatus.IllegalReturn;
            }
            else
            {
                if (DigitizeXmlControl.Instance().OnWriteDigitizeXml(strXmlFilePath) != ReturnStatus.NoError)
                {
                    // ExecDigitize処理中をFalseに
                    m_AppDoc.ExecDigitize = false;

                    // 実行中処理中をSCPIステータス情報にセット
                    ScpiStatusReport.Instance().UpdateCondFileOperating(false);

                    //シーケンスの終了通知
                    EsrControl.Instance().SendESR(StackCommandType.FILE);

                    // エラー情報の設定
                    BaseMessageControl.SetLastErrorMessage(40);

                    return ReturnStatus.IllegalReturn;
                }
            }
            
            m_ParamArray[129].BaseValue = maxfilesize; // 進捗１００％で通知

            // GetPathRoot returns the drive root and the backslash is removed, so D:\ becomes D:.
            // The name without its extension then goes into the status-bar message.
            string drivename = System.IO.Path.GetPathRoot(strXmlFilePath).Replace(@"\", "");
            string filename = System.IO.Path.GetFileNameWithoutExtension(strXmlFilePath);

            // ステータスバー表示用メッセージ取得
            string message = ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_Completed);
            string strMessageData = "(" + drivename + ") " + filename;

            // ステータスバー通知
            ErrorControlCommon.SendMessage(message, drivename, filename);

            // After a successful write, parameter 126 takes the saved drive ID and parameter 127
            // is set to an empty string. The busy flag and SCPI condition are cleared before the
            // FILE ESR.
            m_ParamArray[126].BaseValue = m_nDriveId;

            // ExecDigitize処理中をFalseに
            m_AppDoc.ExecDigitize = false;
            ScpiStatusReport.Instance().UpdateCondFileOperating(false);

            // パラメータ情報を設定
            m_ParamArray[127].BaseValue = string.Empty;

            //シーケンスの終了通知
            EsrControl.Instance().SendESR(StackCommandType.FILE);
            return ReturnStatus.NoError;
        }

        /// <summary>
        /// キャンセル終了
        /// </summary>
        protected virtual ReturnStatus DoCommandCallbackCancel(DocMsg msg)
        {
            // Cancel handling deletes both the parameter file and the data file for the saved
            // name, then sets progress to -1. File.Delete does nothing for a missing file but
            // throws if the folder is missing.
            if (!m_AppDoc.ExecDigitize)
            {
                return ReturnStatus.NoError;
            }

            //ファイル操作先フォルダパス取得 
            long drivId = m_nDriveId;
            string strFolderPath =  FileControl.GetFolderPath(m_Platform, drivId, FileControl.UserSubFolder.DIGITIZE, true);

            //キャンセルされた際にデータファイルを削除 
            System.IO.File.Delete(strFolderPath + m_strFileName + DigitizeDataFileInfo.DigitizeParamFileEntension);
            System.IO.File.Delete(strFolderPath + m_strFileName + DigitizeDataFileInfo.DigitizeDataFileExtension);

            // パラメータ情報を設定
            m_ParamArray[129].BaseValue = -1L;

            // ExecDigitize処理中をFalseに
            m_AppDoc.ExecDigitize = false;

            // 実行中処理中をSCPIステータス情報にセット
            ScpiStatusReport.Instance().UpdateCondFileOperating(false);         

            //シーケンスの終了通知
            EsrControl.Instance().SendESR(StackCommandType.FILE);
            return ReturnStatus.NoError;
        }

        /// <summary>
        /// 処理中
        /// </summary>
        protected virtual ReturnStatus DoCommandCallbackProgress(DocMsg msg)
        {
            if (!m_AppDoc.ExecDigitize)
            {
                return ReturnStatus.NoError;
            }

            //パーセンテージを更新
            int maxfileinfo = (int)((ArrayList)msg.Obj)[1];
            // Element 2, which must be a boxed int, becomes the progress value in parameter 129 as
            // a long. No ESR is sent because the run is still going.
            int curfileinfo = (int)((ArrayList)msg.Obj)[2];

            m_ParamArray[129].BaseValue = (long)curfileinfo;

            return ReturnStatus.NoError;
        }

        /// <summary>
        /// ErrorStatus取得
        /// </summary>
        protected virtual ReturnStatus DoCommandCallbackError(DocMsg msg)
        {
            if (!m_AppDoc.ExecDigitize)
            {
                return ReturnStatus.NoError;
            }

            // ---------------------------------------------------------
            // ステータスバー表示
            // ---------------------------------------------------------
            int errorStatus = (int)((ArrayList)msg.Obj)[1];
            // Statuses 3 to 10 and any unlisted status set error 40; only status 11 sets a
            // warning. In every case the run then ends as on cancel: busy flag and SCPI condition
            // cleared, progress set to -1, the FILE ESR sent, and IllegalReturn returned.
            switch (errorStatus)
            {
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    {
                        BaseMessageControl.SetLastErrorMessage(40);
                    }
                    break;
                case 11:
                    {
                        ErrorControlCommon.SetLastErrorMessage(ErrorCode.WARNING);
                    }
                    break;
                default:
                    BaseMessageControl.SetLastErrorMessage(40);
                    break;
            }

            // ExecDigitize処理中をFalseに
            m_AppDoc.ExecDigitize = false;

            // 実行中処理中をSCPIステータス情報にセット
            ScpiStatusReport.Instance().UpdateCondFileOperating(false);

            // パラメータ情報を設定
            m_ParamArray[129].BaseValue = -1L;

            //シーケンスの終了通知
            EsrControl.Instance().SendESR(StackCommandType.FILE);
            return ReturnStatus.IllegalReturn;
        }

        /// <summary>
        /// キャンセル要求
        /// </summary>
        protected virtual ReturnStatus DoCommandStartCancel(DocMsg msg)
        {
            if (!m_AppDoc.ExecDigitize)
            {
                return ReturnStatus.NoError;
            }

            // Only asks the measurement control to stop; ExecDigitize stays set, and clean-up
            // happens when the cancel, complete or error message arrives. The FILE ESR is sent
            // whether or not StopDigitize succeeded.
            ReturnStatus ret = ReturnStatus.NoError;
            if (!m_AppDoc.MeasCtrl.StopDigitize())
            {
                BaseMessageControl.SetLastErrorMessage(40);
                ret = ReturnStatus.IllegalReturn;
            }

            //シーケンスの終了通知
            EsrControl.Instance().SendESR(StackCommandType.FILE);

            return ret;
        }
    }

    /// <summary>
    /// EVMパラメータの更新
    /// </summary>    
    public class CommandInitEvm : BaseCommand
    {
        public CommandInitEvm(long ID) : base(ID)
        {
        }
        /// <summary>
        /// Sets parameter 102 to zero without running its setup; zero is also the value
        /// OnCheckExecDigitize requires before a digitize may start.
        /// </summary>
        protected override ReturnStatus DoCommand(DocMsg msg)
        {
            DocParamControl paramCtrl = DocParamControl.Instance();

            paramCtrl.SetParamValueWithoutOnSetup(102, 0L);

            // ライブラリへの送信は行わない
            msg.Sync = false;
            return ReturnStatus.NoError;
        }
    }

    /// <summary>
    /// 再解析を開始する。
    /// </summary>    
    public class CommandReAnalysisStart : BaseCommand
    {
        public CommandReAnalysisStart(long ID)
            : base(ID)
        {
        }
        /// <summary>
        /// Delegates to MeasCtrlInfo.SetReAnalysisInfo and returns NoError unless that call throws.
        /// </summary>
        protected override ReturnStatus DoCommand(DocMsg msg)
        {
            m_AppDoc.MeasCtrlInfo.SetReAnalysisInfo();
            return ReturnStatus.NoError;
        }
    }
}
