using System.Collections;
using AppConfig;
using AppMainPlatform;
using ConfigLib;

namespace ConfigDocView.Tests
{
    // The configuration pair as the platform hosts it: DocumentInterface/ViewInterface build the
    // document and the view on one platform, view requests go to the document's queue and the
    // document's messages to the view; remote lines go through the document's ConfigRemote table.
    public class ConfigHost : Platform
    {
        public readonly IDocument DocIF = new DocumentInterface();
        public readonly IView ViewIF = new ViewInterface();
        public object Doc;
        public object View;
        public readonly EventCollection Events = new EventCollection { KeyEvent = delegate { }, WheelEvent = delegate { } };

        public ConfigHost() : this(true) { }

        public ConfigHost(bool withView)
            : base("", "", new BaseAppInfo("Configuration", "Configuration", "CONFIG", "1.0", ""))
        {
            SaWndStatMode = WndStatMode.ACT;
            DCNTL.Library.CDCntlLib dataLib = CDataLib.Instance().Obj;
            AppMgrInterface.ConfigInterface configIF = new AppMgrInterface.ConfigInterface();
            ConfigIF.GetInstance().SetDataCntlLibInstance(ref dataLib);
            ConfigIF.GetInstance().SetConfigIFInstance(ref configIF);
            DataLib = dataLib;
            AppMgrInterface = configIF;
            Doc = DocIF.Build();
            DocIF.SetPlatform(Doc, this);
            if (!withView)
            {
                return;
            }
            SaEntryInfo = new PlatformEntry(this);
            View = ViewIF.Build(Events);
            ViewIF.SetPlatform(View, this);
            // The platform hands the document's values to the view once both are built.
            SendToView(new ViewMsg { SaViewMsgType = ViewMsgType.SYSTEM, ID = (long)ViewMsgID.DOC_REQVAL, Obj = ((BaseDocument)Doc).GetParamArray() });
        }

        public override ReturnStatus SendToDocument(DocMsg msg)
        {
            return DocIF.SendCommand(Doc, msg);
        }

        public override ReturnStatus SendToDocumentObj(DocMsgKind kind, DocMsgType type, long id, object obj, bool sync, SenderName sender)
        {
            return SendToDocument(new DocMsg { SaDocMsgKind = kind, Type = type, ID = id, Obj = obj, Sync = sync, Sender = sender });
        }

        public override bool SendToView(ViewMsg msg)
        {
            return View == null || ViewIF.SendCommand(View, msg);
        }

        public override void LoadMenu(MenuInfo menu)
        {
            CurrentMenu = menu;
        }

        public override void OpenDialog(System.Windows.Forms.Form dialog)
        {
            CurrentDialog = dialog;
        }

        public override void OpenDialogOnButton(System.Windows.Forms.Form dialog, System.Windows.Forms.Button button)
        {
            OpenDialog(dialog);
        }

        /// <summary>The last MenuButtonVisible call (the soft keys shown or hidden).</summary>
        public bool KeysVisible = true;

        public override void MenuButtonVisible(bool visible)
        {
            KeysVisible = visible;
        }

        /// <summary>A configuration command (ConfigLib.DcntId) to the document, as the view sends it.</summary>
        public ReturnStatus Command(DcntId id, object obj)
        {
            return SendToDocument(new DocMsg { SaDocMsgKind = DocMsgKind.CONTROL, Type = DocMsgType.CTRL_APP_CMD, ID = (long)id, Obj = obj, Sync = true, Sender = SenderName.View });
        }

        /// <summary>AppMgr's remote language change (as AppConfigMain passes it on).</summary>
        public void LangMode(string mode)
        {
            DocIF.NotifyAppMgr(Doc, new DocMsg { SaDocMsgKind = DocMsgKind.SYSTEM, Type = DocMsgType.SYS_RMT_LANG_MODE, Obj = mode });
        }

        /// <summary>One remote line ("header param,param"); returns the query answer.</summary>
        public string Scpi(string header, params string[] param)
        {
            DocMsg msg;
            int ret = Remote.Parse(this, header, new ArrayList(param), out msg);
            if (ret != 0)
            {
                return "parse error " + ret;
            }
            msg.Sender = SenderName.Remote;
            msg.Sync = true;
            Remote.LastQueryResult = "";
            ReturnStatus status = SendToDocument(msg);
            return status == ReturnStatus.SUCCESS ? Remote.LastQueryResult : "error";
        }
    }
}
