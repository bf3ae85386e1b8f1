using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using AppMainPlatform.Main;
using AppMgrInterface;
using ConfigLib;
using DCNTL.Library;

namespace AppConfig
{
    /// <summary>
    /// The configuration application inside AppMgr's process. It checks the application list and
    /// writes the version file, hosts ConfigView.dll and ConfigDoc.dll (beside this assembly) on
    /// the platform's MainForm, hidden until AppMgr opens it, and answers AppMgr's requests on the
    /// ConfigInterface by handing them to the configuration document and view.
    /// </summary>
    public class AppConfigMain
    {
        private const string CONFIG = "CONFIG";
        private const string MGR = "MGR";

        private ConfigInterface m_ConfigInterface;
        private CDCntlLib m_DataCntlLib;
        private ConfigVersionInfo m_VersionInfo;
        private MainForm m_Form;
        private bool m_BootError;

        /// <summary>The application switch file (the application list AppMgr reads and updates).</summary>
        public static string AplListPath
        {
            get { return ApplicationSwitchBase.GetApplicationSwitchFilePath(); }
        }

        /// <summary>The optical unit's service reported an error at start.</summary>
        public bool BootError
        {
            get { return m_BootError; }
        }

        public AppConfigMain(ConfigInterface configInterface)
        {
            m_ConfigInterface = configInterface;
            m_DataCntlLib = CDataLib.Instance().Obj;
            ConfigIF configIF = ConfigIF.GetInstance();
            configIF.SetDataCntlLibInstance(ref m_DataCntlLib);
            configIF.SetConfigIFInstance(ref m_ConfigInterface);
            XML_INSTALL_BASIC_DATA stBasicData = new XML_INSTALL_BASIC_DATA();
            if (ReadConfigSaSetupXml.Instance().GetBasicData(ref stBasicData))
            {
                configIF.SetCompany(ref stBasicData.strCompany);
                configIF.SetSoftVersion(ref stBasicData.strVersion);
            }

            new AppSwitchCheck().AppSwitchFileCheckAndNormalize();
            m_VersionInfo = new ConfigVersionInfo(m_DataCntlLib);
            configIF.SetConfigVersionInfoInstance(ref m_VersionInfo);
            uint unLastError = 0;
            m_BootError = !m_VersionInfo.GetServiceError(ref unLastError) || unLastError != 0;

            string dir = Path.GetDirectoryName(typeof(AppConfigMain).Assembly.Location);
            BaseAppInfo appInfo = new BaseAppInfo("Configuration", "Configuration", CONFIG,
                configIF.GetSoftVersion(), ConfigCommonXmlString.Xml_FileName_LastParamConfigXsl);
            m_Form = new MainForm(Path.Combine(dir, "ConfigView.dll"), Path.Combine(dir, "ConfigDoc.dll"), appInfo, new string[0]);
            m_Form.AppMgrInterface = m_ConfigInterface;
            m_Form.AppMgrStat = AppMgrStatus.PREREMOTE;
            // The window handle is made now, on AppMgr's thread, whose message loop runs the view's work.
            IntPtr hWnd = m_Form.Handle;

            // The version file is written once the document has set up the error messages.
            m_VersionInfo.CreatVersionXml();
            ErrorControlConfig.FatalEvent += delegate { m_ConfigInterface.SendFatal(CONFIG, MGR); };
            Subscribe();

            // Boot: the last parameter file is read (or made) and its settings applied.
            Command(DcntId.APP_CMD_ID_LASTPARAM_XML_INITIALIZE_PARAMETER, null);
            Command(DcntId.APP_CMD_ID_LASTPARAM_XML_SET_PARAMETER, null);
        }

        private void Subscribe()
        {
            ConfigInterface ci = m_ConfigInterface;
            ci.RemoteModeEvent += (s, r) => m_Form.OnCmdRemote(s);
            ci.LocalModeEvent += (s, r) => m_Form.OnCmdLocal(s);
            ci.PresetEvent += (s, r, detail) => m_Form.OnCmdPreset(s, detail);
            ci.SvPrmEvent += (s, r, path) => m_Form.OnCmdSvPrm(s, path);
            ci.RcPrmEvent += (s, r, path) => m_Form.OnCmdRcPrm(s, path, r);
            ci.CheckRcPrmFileEvent += (s, r, path) => Command(DcntId.APP_CMD_ID_RCPRM_CHECK, path);
            ci.CancelEvent += (s, r) => Command(DcntId.APP_CMD_ID_EXE_CANCEL, null);
            ci.MainteEvent += (s, r, param) => Command(DcntId.APP_CMD_ID_EXE_MAINTENANCE, param);
            ci.DisplayEvent += (s, r, val) => m_Form.OnCmdDisplay(s, val);
            ci.RemDispEvent += (s, r, val) => m_Form.OnCmdDisplay(s, val);
            ci.CloseSubWndEvent += (s, r) => m_Form.OnCmdCloseSubWnd(s, "");
            ci.SetLangModeEvent += (s, r, lang) => m_Form.OnCmdRmtLangMode(s, lang);
            ci.MeasResModeEvent += (s, r, mode) => m_Form.OnCmdMeasResMode(s, mode);
            // AppMgr locks the keys around the requests of the configuration's own document, which
            // waits for AppMgr meanwhile: the lock is queued to the document without waiting.
            ci.LockPanelKeyEvent += (s, r) => Result(m_Form.SendToDocumentObj(DocMsgKind.SYSTEM, DocMsgType.SYS_APP_LOCK, 0, true, false, SenderName.View));
            ci.UnlockPanelKeyEvent += (s, r) => Result(m_Form.SendToDocumentObj(DocMsgKind.SYSTEM, DocMsgType.SYS_APP_LOCK, 0, false, false, SenderName.View));
            ci.PmodEvent += (s, r, format, inf) => Command(DcntId.APP_CMD_ID_EXE_PMOD, new ArrayList { format, inf });
            ci.PrintEvent += (string s, string r, string fname, string drive, out string msg1, out string msg2, ref int errCode) =>
                CopyScreen(DcntId.APP_CMD_ID_EXE_COPY_SCREEN, fname, drive, out msg1, out msg2, ref errCode);
            ci.PrintScreenEvent += (string s, string r, string fname, string drive, out string msg1, out string msg2, ref int errCode) =>
                CopyScreen(DcntId.APP_CMD_ID_EXE_COPY_SCREEN_EVENT, fname, drive, out msg1, out msg2, ref errCode);
            ci.ReqOpenEvent += (s, r, window) => ToView(ViewMsgId.ConfigWindowOpen, window);
            ci.ReqCloseEvent += (s, r) => ToView(ViewMsgId.ConfigWindowClose, null);
            ci.CmdExtEvent += (s, r, cmd, param) => m_Form.OnCmdExt(s, cmd, param);
            ci.QryExtEvent += (string s, string r, string cmd, ArrayList param, out object result) => m_Form.OnQryExt(s, cmd, param, out result);
            ci.QryIdnEvent += QryIdn;
            ci.QryPmodEvent += QryPmod;
            ci.QryRemoteAddrEvent += QryRemoteAddr;
            ci.QryMeasResModeEvent += (string s, string r, out string mode) =>
            {
                mode = "";
                return new LastParamConfigXml().GetMeasResMode(ref mode) ? 0 : 1;
            };
            ci.GetBeepModeEvent += (s, r) =>
            {
                INFO_SOUND enSound = INFO_SOUND.Off;
                return m_DataCntlLib.PropertyCopySetupInfo.GetSoundInfo(ref enSound) && enSound == INFO_SOUND.On ? 1 : 0;
            };
            ci.TerminateEvent += Terminate;
        }

        private static int Result(ReturnStatus status)
        {
            return status == ReturnStatus.SUCCESS ? 0 : 1;
        }

        /// <summary>A configuration command (ConfigLib.DcntId) through the document's queue.</summary>
        private int Command(DcntId id, object obj)
        {
            return Result(m_Form.SendToDocumentObj(DocMsgKind.CONTROL, DocMsgType.CTRL_APP_CMD, (long)id, obj, true, SenderName.View));
        }

        /// <summary>
        /// A notification to the view, queued to the window's thread: AppMgr may be asking from
        /// that very thread and waits for the answer.
        /// </summary>
        private int ToView(ViewMsgId id, object obj)
        {
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.SYNC;
            msg.ID = (long)id;
            msg.Obj = obj;
            m_Form.BeginInvoke(new Func<ViewMsg, bool>(m_Form.SendToView), msg);
            return 0;
        }

        /// <summary>
        /// Screen copy: the check (Print) and the copy (PrintScreen). The document leaves its
        /// message and the table index of the error; AppMgr gets the SCPI code of that error.
        /// </summary>
        private int CopyScreen(DcntId id, string fname, string drive, out string msg1, out string msg2, ref int errCode)
        {
            int ret = Command(id, new ArrayList { fname, drive });
            int index;
            ErrorControlConfig.GetErrorMessageOnly(out msg1, out msg2, out index);
            errCode = (int)ErrorControlConfig.GetScpiErrorEventCode((ErrorCodeId_Config)index);
            return ret;
        }

        /// <summary>*IDN?: company, model, serial number and software version.</summary>
        private int QryIdn(string sender, string receiver, out string result)
        {
            result = "";
            DCNT_PRODUCT_INFO_ITEM stProduct = new DCNT_PRODUCT_INFO_ITEM();
            if (!m_DataCntlLib.PropertyProductInfo.GetProductInfo(ref stProduct))
            {
                return 1;
            }
            ConfigIF configIF = ConfigIF.GetInstance();
            result = string.Join(",", new string[] { configIF.GetCompany(), stProduct.strModelName, stProduct.strSerialNum, configIF.GetSoftVersion() });
            return 0;
        }

        /// <summary>The screen copy format held by DCntl: BMP or PNG.</summary>
        private int QryPmod(string sender, string receiver, out string result)
        {
            PICTURE_CLASSIF enClassif = PICTURE_CLASSIF.BITMAPS;
            bool ok = m_DataCntlLib.PropertyCopySetupInfo.GetPicClassif(ref enClassif);
            result = enClassif == PICTURE_CLASSIF.PNG ? "PNG" : "BMP";
            return ok ? 0 : 1;
        }

        /// <summary>
        /// The remote interface settings of the last parameters: USB function, USB serial number,
        /// GPIB address, terminator and remote language.
        /// </summary>
        private int QryRemoteAddr(string sender, string receiver, out string usbfunc, out string usbtype, out string portno, out string term, out string lang)
        {
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            bool ok = new LastParamConfigXml().GetInterface(ref stInterface);
            usbtype = "";
            ok = m_DataCntlLib.PropertyProductInfo.GetProductUsbSerialNumber(ref usbtype) && ok;
            usbfunc = stInterface.strUsbInterfaceValue;
            portno = stInterface.strGpibAddressValue;
            term = stInterface.strTerminatorValue;
            lang = stInterface.strRmtLangModeValue;
            return ok ? 0 : 1;
        }

        /// <summary>
        /// End of the system: the system information is written, the document saves its last
        /// parameters and stops, the running time is counted, and the window closes. With
        /// bKillForce the process ends here (AppMgr's own end).
        /// </summary>
        private int Terminate(string sender, string receiver, bool bKillForce)
        {
            Command(DcntId.APP_CMD_ID_SYSTEMINFO_XML_WRITE, null);
            int ret = m_Form.OnCmdTerminate(sender);
            ConfigIF.GetInstance().EndTimeDataCntlWrite();
            m_VersionInfo.Terminate();
            if (bKillForce)
            {
                Process.GetCurrentProcess().Kill();
            }
            return ret;
        }
    }
}
