/*
 * Sends commands and queries from this application to a StdMgrRecv receiver and returns an int
 * status from ResType for each one. The constructor first applies a remoting configuration file
 * found beside the executable, then creates the StdMgrRecv instance and binds one private delegate
 * to each of its methods. The public Send methods use those delegates in three ways. Some start a
 * call with BeginInvoke and report NO_ERROR at once. Some call BeginInvoke and then EndInvoke
 * straight away. Others pass a shared callback and a CmdInfo, then block until the call finishes.
 * The two callbacks find out which delegate finished by comparing AsyncDelegate with the fields,
 * then write the status and any query result into RetInfos[0] of that CmdInfo.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Services;
using System.Threading;
using System.Windows.Forms;

namespace AppMgrRemote
{
	/// <summary>
	/// StdAppSend<BR/>
	/// </summary>
	public class StdAppSend : IDisposable
	{
        #region 定義
        /// <summary>
        /// Each delegate type matches the signature of one or more StdMgrRecv methods, so the
        /// BeginInvoke and EndInvoke that every delegate type carries can run that method
        /// asynchronously. The first argument, sender, is always ApplicationName in the calls
        /// below.
        /// </summary>
        private delegate int CmdHandler(string sender, string receiver);
        private delegate int CmdHandlerString(string sender, string receiver, string param);
        private delegate int QryHandlerString(string sender, string receiver, string param, out string result);
        private delegate int CmdHandler2String(string sender, string receiver, string param1, string param2);
        /// <summary>
        /// Completion callback shared by every command that waits through a CmdInfo. SetRemoteEvent
        /// creates it and routes it to OnCmdAsyncCallback.
        /// </summary>
        private AsyncCallback m_CmdCallback;

        /// <summary>
        /// Query delegates return the answer through an out parameter, which only EndInvoke fills.
        /// The query callback takes it from there and stores it in the CmdInfo.
        /// </summary>
        private delegate int QryHandler(string sender, string receiver, out string result);
        /// <summary>
        /// Completion callback shared by the query methods that wait through a CmdInfo. It is
        /// routed to OnQryAsyncCallback, which also carries the query result back.
        /// </summary>
        private AsyncCallback m_QryCallback;
        /// <summary>
        /// These are declared as events but used as single-delegate fields. SetRemoteEvent assigns
        /// each one with =, binding it to exactly one StdMgrRecv method, and the Send methods
        /// invoke it directly. The callbacks need these fields to keep the same delegates, because
        /// they identify a finished call by comparing it with them through Equals.
        /// </summary>
        private event CmdHandler2String m_CmdConnectEvent;
        private event CmdHandlerString m_CmdSysEvent;
        private event QryHandlerString m_QrySysEvent;
        private event CmdHandlerString m_CmdWndStatEvent;
        private event CmdHandler m_CmdPresetEvent;
        private event CmdHandlerString m_CmdSvPrmEvent;
        private event CmdHandlerString m_CmdRcPrmEvent;
        private event CmdHandler2String m_CmdEsrEvent;
        private event CmdHandlerString m_CmdStbEvent;
        private event CmdHandlerString m_CmdStb0Event;
        private event CmdHandlerString m_CmdStb1Event;
        private event CmdHandler m_CmdActivateEvent;
        private event CmdHandler m_CmdLocalEvent;
        private event CmdHandler m_CmdRebootEvent;
        private event CmdHandler m_CmdOpcEvent;
        private event CmdHandler m_CmdWaiEvent;
        private event CmdHandler m_CmdClsEvent;
        private event CmdHandler m_CmdCalEvent;
        private event CmdHandlerString m_CmdErrDlgEvent;
        private event CmdHandlerString m_CmdLockPanelKeyEvent;
        /// <summary>
        /// Extended command: cmd names the command, and param carries the whole argument list
        /// already flattened to one string by RemoteLib.ArrayListToString.
        /// </summary>
        private delegate int CmdHandlerExt(
            string sender, 
            string receiver, 
            string cmd,
            string param);
        private event CmdHandlerExt m_CmdExtEvent;

        /// <summary>
        /// Same as CmdHandlerExt with an extra timeout. Because of that extra int, SetRemoteEvent
        /// binds it to the SendCmdExt overload of StdMgrRecv that takes the timeout.
        /// </summary>
        private delegate int CmdHandlerExtTimeout(
            string sender,
            string receiver,
            string cmd,
            string param,
            int timeout);
        private event CmdHandlerExtTimeout m_CmdExtTimeoutEvent;

        private event QryHandler m_QrySvDirEvent;
        /// <summary>
        /// Extended query whose result comes back as an object rather than a string, unlike
        /// QryHandler and QryHandlerString.
        /// </summary>
        private delegate int QryHandlerExt(
            string sender,
            string receiver,
            string cmd,
            string param,
            out object result);
        private event QryHandlerExt m_QryExtEvent;
        private event QryHandler m_QryEsrEvent;
        private event QryHandler m_QryOpcEvent;
        /// <summary>
        /// Condition command carrying a register name, a pattern string and a bool flag. All three
        /// are passed through unchanged from SendCmdCond.
        /// </summary>
        private delegate int CmdHandlerCondition(
            string sender,
            string receiver,
            string regname,
            string param,
            bool bitset);
        private event CmdHandlerCondition m_CmdCondEvent;
        private event CmdHandler2String m_CmdSystErrEvent;
        #endregion
        #region プロパティ
        /// <summary>
        /// Sent as the sender argument of every remote call. The constructor sets it before
        /// SetRemoteEvent runs.
        /// </summary>
        protected string ApplicationName
		{
			get{ return m_ApplicationName;}
			set{ m_ApplicationName = value;}
		}
		private string m_ApplicationName;
        #endregion
        #region フィールド
        /// <summary>
        /// Receiver of every remote call. It is created in the constructor only after the remoting
        /// configuration has been tried, and every delegate bound in SetRemoteEvent targets it.
        /// </summary>
        private StdMgrRecv m_StdMgrRecv = null;
	    RemoteLog m_RemoteLog;
        private const string m_NameKey = "name";
        private const string m_PortKey = "port";
        private const string m_TypeKey = "type";
        private const string m_UriKey = "uri";
        private const string m_ModeKey = "mode";
        private const string m_DefaultRemoteMode = "Singleton";
        #endregion
        #region メソッド
        /// <summary>
        /// Order matters here. The remoting file is applied before StdMgrRecv is created, so any
        /// client registration it makes is already in effect when new runs. SetRemoteEvent runs
        /// after m_StdMgrRecv is assigned, because it binds delegates to that instance.
        /// </summary>
        public StdAppSend(string appName)
        {
            // StackFrame(true) captures the frame of this constructor, including file and line
            // information, and hands it to RemoteLog.
            StackFrame frame = new StackFrame(true);
            m_RemoteLog = new RemoteLog(frame);

            // remoting.xmlファイルからremoting設定を変更する
            string filename = Process.GetCurrentProcess().ProcessName + "Remoting.xml";
            // ProcessModuleのFileNameでexeファイルフォルダを求める
            ProcessModule process =  Process.GetCurrentProcess().MainModule;
            // Example: a process named Tool started from D:\bin\Tool.exe gives LastIndexOf 6,
            // prefix D:\bin\ and the path D:\bin\ToolRemoting.xml. If the name held no backslash,
            // index would be -1, Substring(0, 0) would be empty, and the bare file name would be
            // looked up relative to the current directory.
            string exename = process.FileName;

            int index = exename.LastIndexOf("\\");
            string path = exename.Substring(0, index + 1) + filename;
            // If the file is missing, no configuration is applied here, and StdMgrRecv is created
            // with whatever remoting registrations are already in place.
            if ( File.Exists(path) )
            {
                // 使用中の可能性があるので10回まで試みる
                // Processes using the file
                for (int i = 0; i < 10; i++) 
                {
                    try 
                    {
                        RemotingConfiguration.Configure(path);
                    } 
                    catch
                    {
                        // Between attempts a full garbage collection runs and the thread sleeps
                        // 300 ms, so ten failures block the constructor for about 3 seconds. After
                        // the tenth failure the loop simply ends: nothing is configured and no
                        // error is reported.
                        GC.Collect();
                        System.Threading.Thread.Sleep(300);
                        continue;
                    }
                    // Reached only when Configure did not throw, so the first success stops the
                    // retries.
                    break;
                }
            }
            m_StdMgrRecv = new StdMgrRecv();

            ApplicationName = appName;
            SetRemoteEvent();
        }
        ~StdAppSend()
        {
            Dispose();
        }

        /// <summary>
        /// The body is empty, so neither an explicit call nor the finalizer above releases
        /// anything.
        /// </summary>
        public void Dispose()   // インターフェース IDisposable の実装
        {
        }

        #region リモート先取得
        // リモートイベントへリモートオブジェクトのメソッド登録
        private void SetRemoteEvent()
        {
            // Runs once from the constructor. Each delegate captures the current m_StdMgrRecv as
            // its target, so assigning a new StdMgrRecv later would not redirect any of these
            // delegates.
            m_CmdCallback = new AsyncCallback(OnCmdAsyncCallback);
            m_QryCallback = new AsyncCallback(OnQryAsyncCallback);

            m_CmdConnectEvent = new CmdHandler2String(m_StdMgrRecv.SendCmdConnect);
            m_CmdSysEvent = new CmdHandlerString(m_StdMgrRecv.SendCmdSys);
            m_QrySysEvent	= new QryHandlerString(m_StdMgrRecv.SendQrySys);
            m_CmdWndStatEvent = new CmdHandlerString(m_StdMgrRecv.SendCmdWndStat);
            m_CmdPresetEvent = new CmdHandler(m_StdMgrRecv.SendCmdPreset);
            m_CmdSvPrmEvent = new CmdHandlerString(m_StdMgrRecv.SendCmdSvPrm);
            m_CmdRcPrmEvent = new CmdHandlerString(m_StdMgrRecv.SendCmdRcPrm);
            m_CmdEsrEvent = new CmdHandler2String(m_StdMgrRecv.SendCmdEsr);
            m_CmdStbEvent = new CmdHandlerString(m_StdMgrRecv.SendCmdStb);
            m_CmdStb0Event = new CmdHandlerString(m_StdMgrRecv.SendCmdStb0);
            m_CmdStb1Event = new CmdHandlerString(m_StdMgrRecv.SendCmdStb1);
            m_CmdActivateEvent = new CmdHandler(m_StdMgrRecv.SendCmdActivate);
            m_CmdLocalEvent = new CmdHandler(m_StdMgrRecv.SendCmdLocal);
            m_CmdRebootEvent =  new CmdHandler(m_StdMgrRecv.SendCmdReboot);
            m_CmdOpcEvent = new CmdHandler(m_StdMgrRecv.SendCmdOpc);
            m_CmdWaiEvent = new CmdHandler(m_StdMgrRecv.SendCmdWai);
            m_CmdExtEvent = new CmdHandlerExt(m_StdMgrRecv.SendCmdExt);
            // Both Ext fields bind the name SendCmdExt. The delegate type selects the overload,
            // without or with the timeout, so the two fields point at different methods and
            // OnCmdAsyncCallback can tell them apart with Equals.
            m_CmdExtTimeoutEvent = new CmdHandlerExtTimeout(m_StdMgrRecv.SendCmdExt);
            m_QrySvDirEvent = new QryHandler(m_StdMgrRecv.SendQrySvDir);
            m_QryExtEvent = new QryHandlerExt(m_StdMgrRecv.SendQryExt);
            m_QryEsrEvent = new QryHandler(m_StdMgrRecv.SendQryEsr);
            m_QryOpcEvent = new QryHandler(m_StdMgrRecv.SendQryOpc);
            m_CmdClsEvent = new CmdHandler(m_StdMgrRecv.SendCmdCls);
            m_CmdCalEvent = new CmdHandler(m_StdMgrRecv.SendCmdCal);
            m_CmdErrDlgEvent = new CmdHandlerString(m_StdMgrRecv.SendCmdErrDlg);
            m_CmdLockPanelKeyEvent = new CmdHandlerString(m_StdMgrRecv.SendCmdLockPanelKey);
            m_CmdCondEvent = new CmdHandlerCondition(m_StdMgrRecv.SendCmdCond);
            m_CmdSystErrEvent = new CmdHandler2String(m_StdMgrRecv.SendCmdSystErr);
        }

        // 型名生成
        private string CreateClassTypeName ( Type type )
        {
            // アセンブリ名取得
            string assemblyName = type.Assembly.FullName;
            // An assembly full name starts with the simple name, followed by comma-separated
            // version, culture and key token parts. Cutting at the first comma keeps only the
            // simple name, so type Ns.Foo in assembly Lib yields "Ns.Foo, Lib". With no comma
            // (index -1), or a comma at position 0, the full name is kept whole.
            int index = assemblyName.IndexOf ( "," ); 
            if ( index > 0 )
            {
                // アセンブリのバージョンやPublicKeyTokenを無視
                assemblyName = assemblyName.Substring(0, index );
            }
            // 型名生成(元クラスの型に合わせる)
            string typeName = type.FullName  + ", " + assemblyName;
            return typeName;
        }

        #endregion

        #region コマンド
        /// <summary>
        /// CONNECTコマンド<BR/>
        /// </summary>
        public int SendCmdConnect(string target,string param,string cmdfile )
		{
            // Blocking pattern. CreateCmdInfo makes the wait object, and BeginInvoke hands it to
            // OnCmdAsyncCallback as AsyncState. WaitEvent then blocks this thread while the
            // callback writes the remote status into RetInfos[0].IntReturn. Any exception on the
            // way, including one from BeginInvoke, leaves ERROR as the result.
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("CONNECT");
                // target is the receiver. param and cmdfile are passed through unchanged as the
                // two string arguments of the remote SendCmdConnect.
                m_CmdConnectEvent.BeginInvoke(ApplicationName, target, param, cmdfile, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose(); 
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}
        /// <summary>
        /// コマンド DISCON<BR/>
        /// </summary>
        public int SendCmdDiscon(string target)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // Unlike the other commands, DISCON calls StdMgrRecv directly on this thread
                // without a delegate, so the call runs synchronously. Any exception it throws is
                // turned into ERROR by the catch below.
                retCode = m_StdMgrRecv.SendCmdDiscon(ApplicationName, target);
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }
        /// <summary>
        /// SYSコマンド<BR/>
        /// </summary>
        public int SendCmdSys(string target)
		{
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("SYS");
                // SYS always goes to the fixed receiver MGR, and target travels as the string
                // parameter rather than as the receiver.
                m_CmdSysEvent.BeginInvoke(ApplicationName, "MGR", target, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();    
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}

        /// <summary>
        /// SYS?コマンド<BR/>
        /// </summary>
        public int SendQrySys(string target, out string result)
        {
            // result stays null unless the remote status is NO_ERROR, so callers must check the
            // return code before using it.
            result = null;
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("SYS?");
                // The out argument given to BeginInvoke does not carry the answer.
                // OnQryAsyncCallback takes it from EndInvoke and stores it in ObjResult, which is
                // read here after the wait, and only on NO_ERROR.
                m_QrySysEvent.BeginInvoke(ApplicationName, "MGR", target, out result, m_QryCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                if (retCode == (int)ResType.NO_ERROR)
                {
                    result = (string)info.RetInfos[0].ObjResult;
                }
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
                return retCode;
        }

        /// <summary>
        /// WNDSTATコマンド<BR/>
        /// </summary>
        public int SendCmdWndStat(string target,string wnd)
		{
			int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("WNDSTAT");
                // Same blocking pattern as CONNECT. wnd is passed as the single string parameter
                // to the remote SendCmdWndStat.
                m_CmdWndStatEvent.BeginInvoke(ApplicationName, target, wnd, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}

		/// <summary>
		/// コマンドPRESET<BR/>
		/// </summary>
		public int SendCmdPreset(string target)
		{
			int retCode = (int)ResType.ERROR;
			try
			{
                // Fire and forget: there is no callback and no EndInvoke, so NO_ERROR only means
                // the call was started. A failure or a return code from the remote method is never
                // seen here.
                m_CmdPresetEvent.BeginInvoke ( ApplicationName, target, null, null );
                retCode = (int)ResType.NO_ERROR;
			}
			catch
			{
				retCode = (int)ResType.ERROR;
			}
			return retCode;
		}


		/// <summary>
		/// コマンドSVPRM<BR/>
		/// </summary>
		public int SendCmdSvPrm(string target,string path)
		{
			int retCode = (int)ResType.ERROR;
            try
            {
                // Fire and forget like PRESET. NO_ERROR only says that BeginInvoke did not throw.
                // path is sent unchanged.
                m_CmdSvPrmEvent.BeginInvoke ( ApplicationName, target, path, null, null );
                retCode = (int)ResType.NO_ERROR;
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}

		/// <summary>
		/// コマンドRCPRM<BR/>
		/// </summary>
		public int SendCmdRcPrm(string target,string path)
		{
			int retCode = (int)ResType.ERROR;
            try
            {
                // Fire and forget like SVPRM. The remote return value is discarded.
                m_CmdRcPrmEvent.BeginInvoke ( ApplicationName, target, path, null, null );
                retCode = (int)ResType.NO_ERROR;
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}

		#region 共有メモリ更新系
		/// <summary>
		///ESRコマンド<BR/>
		/// </summary>
		public int SendCmdEsr(string target,string cmd,string reg)
		{
			int retCode = (int)ResType.ERROR;
            try
            {
                // Synchronous in effect: EndInvoke blocks until the remote method returns and then
                // yields its status. It also rethrows any exception from that method, which the
                // catch turns into ERROR.
                IAsyncResult result = m_CmdEsrEvent.BeginInvoke(ApplicationName, target, cmd, reg, null, null);
                retCode = m_CmdEsrEvent.EndInvoke(result);
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}

        /// <summary>
        ///STBコマンド<BR/>
        ///</summary>
        public int SendCmdStb(string target, string reg)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // Same BeginInvoke and immediate EndInvoke pairing as SendCmdEsr, so the caller
                // waits for the remote status.
                IAsyncResult result = m_CmdStbEvent.BeginInvoke(ApplicationName, target, reg, null, null);
                retCode = m_CmdStbEvent.EndInvoke(result);
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        ///STB0コマンド<BR/>
        ///</summary>
        public int SendCmdStb0(string target, string reg)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // Same blocking pairing as SendCmdStb, with the STB0 delegate.
                IAsyncResult result = m_CmdStb0Event.BeginInvoke(ApplicationName, target, reg, null, null);
                retCode = m_CmdStb0Event.EndInvoke(result);
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        ///STB1コマンド<BR/>
        ///</summary>
        public int SendCmdStb1(string target, string reg)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // Same blocking pairing as SendCmdStb, with the STB1 delegate.
                IAsyncResult result = m_CmdStb1Event.BeginInvoke(ApplicationName, target, reg, null, null);
                retCode = m_CmdStb1Event.EndInvoke(result);
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        ///ACTIVATEコマンド<BR/>
        ///</summary>
        public int SendCmdActivate(string target)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // Blocking pairing with no string parameter; the status returned is the remote
                // method's own.
                IAsyncResult result = m_CmdActivateEvent.BeginInvoke(ApplicationName, target, null, null);
                retCode = m_CmdActivateEvent.EndInvoke(result);
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        #endregion
        /// <summary>
        /// LOCALコマンド<BR/>
        /// </summary>
        public int SendCmdLocal(string target)
		{
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("LOCAL");
                // Waits through a CmdInfo like CONNECT. The status is filled in by
                // OnCmdAsyncCallback, which matches m_CmdLocalEvent.
                m_CmdLocalEvent.BeginInvoke(ApplicationName, target, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
			return retCode;
		}


		/// <summary>
		/// 共通コマンド<BR/>
		/// </summary>
		public int SendCmdReboot(string target)
		{
			int retCode = (int)ResType.ERROR;
			try
			{
                // Fire and forget like PRESET. NO_ERROR is returned as soon as the call has been
                // started.
                m_CmdRebootEvent.BeginInvoke ( ApplicationName, target, null, null );
                retCode = (int)ResType.NO_ERROR;
			}
			catch
			{
				retCode = (int)ResType.ERROR;
			}
			return retCode;			
		}

        /// <summary>
        /// 共通コマンド<BR/>
        /// </summary>
        public int SendCmdOpc ( string target )
		{
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("*OPC");
                // Waits through a CmdInfo. OnCmdAsyncCallback matches m_CmdOpcEvent and stores its
                // return value.
                m_CmdOpcEvent.BeginInvoke(ApplicationName, target, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}
		/// <summary>
		/// 共通コマンド<BR/>
		/// </summary>
		public int SendCmdWai(string target)
		{
			int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("*WAI");
                // Same waiting pattern with m_CmdWaiEvent. The call returns only after the remote
                // method completes.
                m_CmdWaiEvent.BeginInvoke(ApplicationName, target, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}

        /// <summary>
        /// 共通コマンド<BR/>
        /// </summary>
        public int SendCmdCls(string target)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("*CLS");
                m_CmdClsEvent.BeginInvoke(ApplicationName, target, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch (Exception se)
            {
                // On an exception a message box shows the message before ERROR is returned.
                // MessageBox.Show blocks the calling thread until the user closes it, so the
                // return is delayed as well.
                MessageBox.Show("StdAppSend:" + se.Message);
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        /// 共通コマンド<BR/>
        /// </summary>
        public int SendCmdCal(string target)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("CAL");
                // Same waiting pattern as *CLS, including the message box on an exception.
                m_CmdCalEvent.BeginInvoke ( ApplicationName, target, m_CmdCallback, info );
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch (Exception se)
            {
                MessageBox.Show("StdAppSend:" + se.Message);
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        /// 共通コマンド<BR/>
        /// </summary>
        public int SendCmdErrDlg(string target, string param)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // Blocking BeginInvoke and EndInvoke pairing. Unlike the other paired commands, a
                // failure also raises a message box.
                IAsyncResult result = m_CmdErrDlgEvent.BeginInvoke(ApplicationName, target,param, null, null);
                retCode = m_CmdErrDlgEvent.EndInvoke(result);
            }
            catch (Exception se)
            {
                MessageBox.Show("StdAppSend:" + se.Message);
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        /// 共通コマンド<BR/>
        /// </summary>
        public int SendCmdLockPanelKey(string target)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // Lock and unlock share one delegate and differ only in the parameter, ON here and
                // OFF in SendCmdUnlockPanelKey.
                IAsyncResult result = m_CmdLockPanelKeyEvent.BeginInvoke(ApplicationName, target, "ON", null, null);
                retCode = m_CmdLockPanelKeyEvent.EndInvoke(result);
            }
            catch (Exception se)
            {
                MessageBox.Show("StdAppSend:" + se.Message);
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        /// 共通コマンド<BR/>
        /// </summary>
        public int SendCmdUnlockPanelKey(string target)
        {
            int retCode = (int)ResType.ERROR;
            try
            {
                // OFF is the only difference from SendCmdLockPanelKey; the same remote method
                // handles both.
                IAsyncResult result = m_CmdLockPanelKeyEvent.BeginInvoke(ApplicationName, target, "OFF", null, null);
                retCode = m_CmdLockPanelKeyEvent.EndInvoke(result);
            }
            catch (Exception se)
            {
                MessageBox.Show("StdAppSend:" + se.Message);
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }
        /// <summary>
        /// 拡張コマンド（コマンド名とパラメータ単独型）<BR/>
        /// </summary>
        public int SendCmdExt(string target, string cmd, string[] param)
		{
            // 文字列配列から文字列ArrayListを作りSendCmdExt(string target,string cmd,ArrayList param)を呼ぶ
            ArrayList al = new ArrayList();
            // param must not be null: Length is read outside any try, so a null array throws to
            // the caller instead of returning ERROR. An empty array gives an empty list that is
            // still sent.
            for (int i = 0; i < param.Length; i++)
            {
                al.Add(param[i]);
            }
            return SendCmdExt(target, cmd, al);
        }
        /// <summary>
        /// 拡張コマンド（コマンド名とパラメータリスト型）<BR/>
        /// </summary>
		public int SendCmdExt(string target,string cmd,ArrayList param)
		{
            int retCode = (int)ResType.ERROR;
            try
            {
                string output;
                // Object型をstringのArrayListに変換する
                RemoteLib.ArrayListToString(param, out output);
                // output is the single string that RemoteLib.ArrayListToString builds from the
                // list, and it is the only form of param that reaches StdMgrRecv.
                CmdInfo info = CreateCmdInfo("CMDEXT");
                m_CmdExtEvent.BeginInvoke(ApplicationName, target, cmd, output, m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        /// 拡張コマンド（コマンド名とパラメータリスト型）<BR/>
        /// </summary>
        public int SendCmdExt(string target, string cmd, ArrayList param, int timeout)
        {
            int retCode = (int)ResType.ERROR;

            // A negative timeout is rejected with ERROR before anything is sent. Zero and positive
            // values are passed on unchanged.
            if (timeout < 0)
            {
                return retCode;
            }

            try
            {
                string output;
                // Object型をstringのArrayListに変換する
                RemoteLib.ArrayListToString(param, out output);
                CmdInfo info = CreateCmdInfo("CMDEXT");
                // This call uses m_CmdExtTimeoutEvent rather than m_CmdExtEvent, and
                // OnCmdAsyncCallback has a separate branch for it.
                m_CmdExtTimeoutEvent.BeginInvoke(ApplicationName, target,
                    cmd, output, timeout,
                    m_CmdCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
		/// 共通コマンド<BR/>
		/// メッセージ引き上げ待ち条件<BR/>
		/// </summary>
		public int SendCmdCond(string target,string regname,string regPattern,bool bitset)
		{
			int retCode = (int)ResType.ERROR;
			try
			{
                // Blocking pairing. regname, regPattern and bitset are forwarded unchanged, and
                // the remote status is returned.
                IAsyncResult result = m_CmdCondEvent.BeginInvoke(ApplicationName, target, regname, regPattern, bitset, null, null);
                retCode = m_CmdCondEvent.EndInvoke(result);
			}
			catch
			{
				retCode = (int)ResType.ERROR;
			}
			return retCode;
		}


		/// <summary>
		/// 共通コマンド<BR/>
		/// エラー　ステータス変更通知<BR/>
		/// </summary>
		public int SendCmdSystErr(string target,string code,string command)
		{
			int retCode = (int)ResType.ERROR;
			try
			{
                // Blocking pairing. code and command go as the two string parameters of the remote
                // SendCmdSystErr.
                IAsyncResult result = m_CmdSystErrEvent.BeginInvoke (ApplicationName, target, code, command, null, null );
                retCode = m_CmdSystErrEvent.EndInvoke(result);
			}
			catch
			{
				retCode = (int)ResType.ERROR;
			}
			return retCode;
		}

        #endregion

        #region クエリ

        /// <summary>
        /// クエリSVDIR<BR/>
        /// </summary>
        public int SendQrySvDir(string target, out string svdir)
        {
            // svdir stays empty unless the remote status is NO_ERROR; the answer is taken from
            // ObjResult after the wait.
            svdir = "";
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("QRYSVDIR");
                m_QrySvDirEvent.BeginInvoke(ApplicationName, target, out svdir, m_QryCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                if (retCode == (int)ResType.NO_ERROR)
                {
                    svdir = (string)info.RetInfos[0].ObjResult;
                }
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        /// <summary>
        /// 拡張クエリ（コマンド名とパラメータ単独型）<BR/>
        /// </summary>
        public int SendQryExt(string target, string cmd, string[] param, out string result)
        {
            // 文字列配列から文字列ArrayListを作りSendQryExt(string target, string cmd, ArrayList param, out string result)を呼ぶ
            ArrayList al = new ArrayList();
            // As in SendCmdExt, a null array throws here, outside any try.
            for (int i = 0; i < param.Length; i++)
            {
                al.Add(param[i]);
            }
            object tmp;
            int retCode = SendQryExt(target, cmd, al, out tmp);
            // On failure tmp stays null, so result becomes null rather than empty. On success it
            // is the string cast from ObjResult.
            result = (string)tmp;
            return retCode;
        }

        /// <summary>
        /// 拡張クエリ（コマンド名とパラメータリスト型）<BR/>
        /// </summary>
        public int SendQryExt(string target,string cmd,ArrayList param,out object result)
		{
			result = null;
			int retCode = (int)ResType.ERROR;
            try
            {
                string output;
                // Object型をstringのArrayListに変換する
                RemoteLib.ArrayListToString(param, out output);
                CmdInfo info = CreateCmdInfo("QRYEXT");
                // The out argument to BeginInvoke is not filled here. OnQryAsyncCallback stores
                // the object from EndInvoke in ObjResult, and this method casts it to string
                // before returning it as object.
                m_QryExtEvent.BeginInvoke(ApplicationName, target, cmd, output, out result, m_QryCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                if (retCode == (int)ResType.NO_ERROR)
                {
                    result = (string)info.RetInfos[0].ObjResult;
                }
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
		}

        /// <summary>
		/// クエリESR<BR/>
		/// </summary>
        public int SendQryEsr(string target, out string result)
        {
            // result stays empty unless the query succeeds. The answer is taken from ObjResult
            // after the wait.
            result = "";
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("QRYESR");
                m_QryEsrEvent.BeginInvoke(ApplicationName, target, out result, m_QryCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                if (retCode == (int)ResType.NO_ERROR)
                {
                    result = (string)info.RetInfos[0].ObjResult;
                }
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

		/// <summary>
		/// クエリOPC<BR/>
		/// </summary>
        public int SendQryOpc(string target, out string result)
        {
            // Same as SendQryEsr, but with the OPC query delegate.
            result = "";
            int retCode = (int)ResType.ERROR;
            try
            {
                CmdInfo info = CreateCmdInfo("QRYOPC");
                m_QryOpcEvent.BeginInvoke(ApplicationName, target, out result, m_QryCallback, info);
                info.RetInfos[0].WaitEvent();
                retCode = info.RetInfos[0].IntReturn;
                if (retCode == (int)ResType.NO_ERROR)
                {
                    result = (string)info.RetInfos[0].ObjResult;
                }
                info.Dispose();
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            return retCode;
        }

        #endregion
        #region リモートコールバック関数
        private void OnCmdAsyncCallback(IAsyncResult asyncResult)
        {
            // AsyncState is the CmdInfo passed to BeginInvoke. AsyncDelegate is the delegate that
            // started the call; it is reachable because a delegate's BeginInvoke returns a
            // System.Runtime.Remoting.Messaging.AsyncResult.
            CmdInfo cmdInfo = (CmdInfo)asyncResult.AsyncState;
            Object obj = ((System.Runtime.Remoting.Messaging.AsyncResult)asyncResult).AsyncDelegate;

            try
            {
            // Delegate Equals compares target and method, so each branch matches only the field
            // that started the call. The ten delegates listed are the ones started with
            // m_CmdCallback. If none matches, RetInfos[0] is left untouched.
            if (obj.Equals(m_CmdConnectEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdConnectEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdSysEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdSysEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdWndStatEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdWndStatEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdLocalEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdLocalEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdOpcEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdOpcEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdWaiEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdWaiEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdClsEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdClsEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdCalEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdCalEvent.EndInvoke(asyncResult);
            }
            else if (obj.Equals(m_CmdExtEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdExtEvent.EndInvoke( asyncResult );
            }
            else if (obj.Equals(m_CmdExtTimeoutEvent))
            {
                cmdInfo.RetInfos[0].IntReturn = m_CmdExtTimeoutEvent.EndInvoke(asyncResult);
            }
            }
            catch
            {
                // EndInvoke rethrows exceptions from the remote method, so the waiting caller
                // reads ERROR for a failed call.
                cmdInfo.RetInfos[0].IntReturn = (int)ResType.ERROR;
            }
        }

        private void OnQryAsyncCallback(IAsyncResult asyncResult)
        {
            // Runs after a query delegate completes. retCode starts at NO_ERROR, so if no branch
            // matches, the caller receives NO_ERROR with a null ObjResult.
            CmdInfo info = (CmdInfo)asyncResult.AsyncState;
            Object obj = ((System.Runtime.Remoting.Messaging.AsyncResult)asyncResult).AsyncDelegate;
            Object objResult = null;
            string strResult = null;
            int retCode = (int)ResType.NO_ERROR;
            try
            {
            if (obj.Equals(m_QrySysEvent))
            {
                // For a delegate's EndInvoke the out parameter comes before the IAsyncResult.
                // String answers go through strResult and are stored as object.
                retCode = m_QrySysEvent.EndInvoke(out strResult, asyncResult);
                objResult = strResult;
            }

            else if (obj.Equals(m_QrySvDirEvent))
            {
                retCode = m_QrySvDirEvent.EndInvoke(out strResult, asyncResult);
                objResult = strResult;
            }
            else if (obj.Equals(m_QryExtEvent))
            {
                // The extended query already yields an object, so no string step is needed.
                retCode = m_QryExtEvent.EndInvoke(out objResult, asyncResult);
            }
            else if (obj.Equals(m_QryEsrEvent))
            {
                retCode = m_QryEsrEvent.EndInvoke(out strResult, asyncResult);
                objResult = strResult;
            }
            else if (obj.Equals(m_QryOpcEvent))
            {
                retCode = m_QryOpcEvent.EndInvoke(out strResult, asyncResult);
                objResult = strResult;
            }
            }
            catch
            {
                retCode = (int)ResType.ERROR;
            }
            // ObjResult is written only on success, and it is written before IntReturn is set.
            if (retCode == (int)ResType.NO_ERROR)
            {
                info.RetInfos[0].ObjResult = objResult;
            }
            info.RetInfos[0].IntReturn = retCode;
        }

        /// <summary>
        /// Each call creates a fresh CmdInfo from the command label, null, 0 and a one-item list
        /// holding MGR. Callers use only RetInfos[0] and dispose the CmdInfo after reading it.
        /// lock(this) serialises creations on this instance.
        /// </summary>
        private CmdInfo CreateCmdInfo(string cmd)
        {
            CmdInfo cmdInfo;
            lock (this)
            {
                ArrayList al = new ArrayList();
                al.Add("MGR");

                cmdInfo = new CmdInfo(cmd, null, 0, al);

                // The list is emptied right after the CmdInfo constructor returns and is not used
                // again here.
                al.Clear();
            }
            return cmdInfo;
        }
        #endregion
        #endregion
    }
}
