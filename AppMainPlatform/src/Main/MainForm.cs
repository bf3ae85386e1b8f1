using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppMgrRemote;
using DCNTL.Library;

namespace AppMainPlatform.Main
{
    /// <summary>
    /// The platform window of an application: loads the application's view and document
    /// assemblies by path (their global ViewInterface and DocumentInterface), builds the
    /// document and the view, hosts the soft keys (F1-F8) and the card keys, keeps the menu
    /// stack, routes keys, knob and dialog keys, and links the application to the application
    /// manager (AppMgr): its requests go to the document, the results of its remote commands
    /// and the status registers go back to it.
    /// </summary>
    public class MainForm : Platform
    {
        private const string MgrName = "MGR";

        protected EventCollection m_Events;
        private FunctionButtonControl m_FunctionButtonControl;
        private SubForm m_SubForm;
        /// <summary>Menus to go back to (LoadLastMenu), the last one on top.</summary>
        private readonly ArrayList m_MenuBackup = new ArrayList();
        private bool m_Linked;

        public MainForm(string ViewDllName, string DocDllName, BaseAppInfo AppInfo, string[] args)
            : base(ViewDllName, DocDllName, AppInfo, args)
        {
            InitializeComponent();
            // The window's handle first: every view message (BaseView.MessageInfterface), also
            // the document thread's echoes while the pair is built, then goes to this thread.
            IntPtr handle = Handle;
            m_Events = new EventCollection();
            m_Events.KeyEvent = new KeyEventHandler(OnAppKeyDown);
            m_Events.DialogKeyDelegate = new ProcessDialogKeyDelegate(OnDialogKey);
            m_Events.WheelEvent = new MouseEventHandler(OnAppMouseWheel);
            m_Events.ChildDialog = new ChildDialogDelegate(OnChildDialog);
            try
            {
                SaRunStatus = RunStatus.ON_INIT;
                DataLib = new CDCntlLib();
                SaException = new ErrException(this, m_Events);
                SaEntryInfo = new PlatformEntry(this);
                SaWndStatMgr = OnCreateWndStatManager();
                m_FunctionButtonControl = new FunctionButtonControl(m_Events, this);
                Controls.Add(m_FunctionButtonControl);
                m_SubForm = new SubForm(m_Events, this);

                LoadApplication(ViewDllName, DocDllName);

                Active.pViewIF.Attach(Active.pView);
                LoadMenu(TopMenu);
                InitializeComplete();
                SaRunStatus = RunStatus.NORMAL;
            }
            catch (Exception e)
            {
                // The application cannot run: the error is shown and the window goes away.
                OutputEventLog(LogWrapperPlatform.EventType.Other, ToString(), "MainForm -> " + e);
                if (SaException != null)
                    SaException.ErrorSet(e);
                Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(104, 533);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(858, 0);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = AppInfo.FullName;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnAppKeyDown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the document (its parameters and message thread) and the view; the view's
        /// parameters take the document's values before its menus are built.
        /// </summary>
        private void LoadApplication(string ViewDllName, string DocDllName)
        {
            Active.pDocAsm = Assembly.LoadFrom(DocDllName);
            Active.pDocIF = (IDocument)Active.pDocAsm.CreateInstance("DocumentInterface");
            Active.pViewAsm = Assembly.LoadFrom(ViewDllName);
            Active.pViewIF = (IView)Active.pViewAsm.CreateInstance("ViewInterface");

            Active.pDocument = Active.pDocIF.Build();
            Active.pDocIF.SetPlatform(Active.pDocument, this);

            Active.pView = Active.pViewIF.Build(m_Events);
            ((BaseView)Active.pView).SaPlatform = this;
            // Handled here and now (SendToView would queue it behind the constructor).
            ((BaseView)Active.pView).MessageHandler(DocumentValues());
            Active.pViewIF.SetPlatform(Active.pView, this);
            if (SaMainForm != null)
            {
                SaMainForm.VisibleChanged += new EventHandler(OnMainWindowShown);
                SaMainForm.Activated += new EventHandler(OnMainWindowShown);
            }

            if (TopMenu == null)
            {
                // The first menu of the application (slots 0-11 are the platform's).
                MenuInfo[] menus = ((BaseView)Active.pView).GetMenuArray();
                for (int i = 12; i < menus.Length && TopMenu == null; i++)
                    TopMenu = menus[i];
            }
        }

        /// <summary>The card keys are shown with the soft keys, over the application's main window.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (m_SubForm == null || m_SubForm.IsDisposed)
                return;
            if (Visible)
            {
                m_SubForm.Show(SaMainForm != null ? (Form)SaMainForm : this);
                BeginInvoke(new MethodInvoker(RaiseCardKeys));
            }
            else
                m_SubForm.Hide();
        }

        /// <summary>
        /// The card keys stay above the application's main window, as an owned window does on
        /// Windows (without a window manager the main window, shown later, would cover them).
        /// </summary>
        private void RaiseCardKeys()
        {
            if (m_SubForm != null && !m_SubForm.IsDisposed && m_SubForm.Visible)
                m_SubForm.BringToFront();
        }

        private void OnMainWindowShown(object sender, EventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new MethodInvoker(RaiseCardKeys));
        }

        private ViewMsg DocumentValues()
        {
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.SYSTEM;
            msg.ID = (long)ViewMsgID.DOC_REQVAL;
            msg.Obj = ((BaseDocument)Active.pDocument).GetParamArray();
            return msg;
        }

        protected virtual WndStatManager OnCreateWndStatManager()
        {
            return new WndStatManager(this);
        }

        /// <summary>
        /// Links an application to AppMgr (the configuration is linked by its host through
        /// ConfigInterface): once the window is up it connects; without AppMgr the application
        /// runs on its own and gives itself the token and the end of the boot.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_Linked || AppInfo.ShortName == "CONFIG")
                return;
            m_Linked = true;
            if (!AutoConnectAppMgr)
            {
                RunWithoutAppMgr();
                return;
            }
            RcvEventAppMgr = new RecvMgrEvent();
            RcvEventAppMgr.CmdReady += OnCmdReady;
            RcvEventAppMgr.CmdRemote += OnCmdRemote;
            RcvEventAppMgr.CmdRelease += OnCmdRelease;
            RcvEventAppMgr.CmdAbort += OnCmdAbort;
            RcvEventAppMgr.CmdWndStat += OnCmdWndStat;
            RcvEventAppMgr.CmdDisplay += OnCmdDisplay;
            RcvEventAppMgr.CmdRemDisp += OnCmdDisplay;
            RcvEventAppMgr.CmdSystem += OnCmdSystem;
            RcvEventAppMgr.CmdPreset += OnCmdPreset;
            RcvEventAppMgr.CmdSvPrm += OnCmdSvPrm;
            RcvEventAppMgr.CmdRcPrm += OnCmdRcPrm;
            RcvEventAppMgr.CmdLocal += OnCmdLocal;
            RcvEventAppMgr.CmdTerminate += OnCmdTerminate;
            RcvEventAppMgr.CmdCancel += OnCmdCancel;
            RcvEventAppMgr.CmdWarmUp += OnCmdWarmUp;
            RcvEventAppMgr.CmdEndWarmUp += OnCmdEndWarmUp;
            RcvEventAppMgr.CmdCls += OnCmdCls;
            RcvEventAppMgr.CmdLockPanelKey += OnCmdLockPanelKey;
            RcvEventAppMgr.CmdUnlockPanelKey += OnCmdUnlockPanelKey;
            RcvEventAppMgr.CmdCloseSubWnd += OnCmdCloseSubWnd;
            RcvEventAppMgr.CmdExt += OnCmdExt;
            RcvEventAppMgr.QryExt += OnQryExt;
            RcvEventAppMgr.CmdRmtLangMode += OnCmdRmtLangMode;
            RcvEventAppMgr.CmdMeasResMode += OnCmdMeasResMode;
            // CONNECT waits for AppMgr's answer, so it is sent beside the UI thread.
            new Thread(delegate()
            {
                if (AppSend.SendCmdConnect(MgrName, "", "") == 0)
                    AppMgrStat = AppMgrStatus.PREREMOTE;
                else
                    RunWithoutAppMgr();
            }) { IsBackground = true, Name = "AppMgrConnect" }.Start();
        }

        private void RunWithoutAppMgr()
        {
            OutputEventLog(LogWrapperPlatform.EventType.Dialog, AppInfo.ShortName, "No application manager: running on its own");
            OnCmdReady(AppInfo.ShortName);
            NotifyDocument(DocMsgType.SYS_BOOTEND, 0, "BOOT_END");
        }

        #region document and view
        public override bool SendToView(ViewMsg msg)
        {
            if (Active.pViewIF == null || Active.pView == null)
                return false;
            return Active.pViewIF.SendCommand(Active.pView, msg);
        }

        public override ReturnStatus SendToDocument(DocMsg msg)
        {
            if (Active.pDocIF == null)
                return ReturnStatus.FAILURE;
            return Active.pDocIF.SendCommand(Active.pDocument, msg);
        }

        public override ReturnStatus SendToDocumentVal(DocMsgKind msgKind, DocMsgType type, long msgID, long sendValue, bool sync, SenderName sender)
        {
            return SendToDocumentObj(msgKind, type, msgID, sendValue, sync, sender);
        }

        public override ReturnStatus SendToDocumentObj(DocMsgKind msgKind, DocMsgType type, long msgID, object sendObject, bool sync, SenderName sender)
        {
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = msgKind;
            msg.Type = type;
            msg.ID = msgID;
            msg.Obj = sendObject;
            msg.Sync = sync;
            msg.Sender = sender;
            return SendToDocument(msg);
        }

        /// <summary>An AppMgr request to the document (BaseDocument.OnNotifyAppMgr).</summary>
        private int NotifyDocument(DocMsgType type, long id, object obj)
        {
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SYSTEM;
            msg.Type = type;
            msg.ID = id;
            msg.Obj = obj;
            return Active.pDocIF.NotifyAppMgr(Active.pDocument, msg) == ReturnStatus.SUCCESS ? 0 : 1;
        }

        private int QueueDocument(DocMsgKind kind, DocMsgType type, object obj)
        {
            return SendToDocumentObj(kind, type, 0, obj, true, SenderName.View) == ReturnStatus.SUCCESS ? 0 : 1;
        }
        #endregion

        #region menus
        public override void LoadMenu(MenuInfo menu)
        {
            if (menu == null)
                return;
            this.InvokeIfRequired(delegate()
            {
                if (CurrentMenu != null && CurrentMenu != menu)
                    CurrentMenu.RemoveFromView();
                if (CurrentMenu != menu)
                    menu.LastMenu = CurrentMenu;
                CurrentMenu = menu;
                menu.BeforeLoadMenu();
                menu = CurrentMenu;            // a menu may send the load on to another (its BackMenu)
                menu.AddToView();
                m_FunctionButtonControl.SetMenu(menu);
                m_SubForm.CardButton.SetMenu(menu);
                menu.AfterLoadMenu();
            });
        }

        public override void SetFunctionButton(long ButtonID, ButtonInfo buttonInfo)
        {
            this.BeginInvokeIfRequired(delegate()
            {
                if (ButtonID < 8)
                    m_FunctionButtonControl.SetFunctionButton(ButtonID, buttonInfo);
                else
                    m_SubForm.SetFunctionButton(ButtonID - 8, buttonInfo);
            });
        }

        public override void BackupMenu()
        {
            if (CurrentMenu == null)
                return;
            m_MenuBackup.Add(CurrentMenu);
            if (m_MenuBackup.Count > SaMenuBackupCount)
                m_MenuBackup.RemoveAt(0);
        }

        public override void LoadLastMenu()
        {
            MenuInfo menu = TopMenu;
            if (m_MenuBackup.Count > 0)
            {
                menu = (MenuInfo)m_MenuBackup[m_MenuBackup.Count - 1];
                m_MenuBackup.RemoveAt(m_MenuBackup.Count - 1);
            }
            LoadMenu(menu);
        }

        /// <summary>Goes back to the last menu of the application itself, past the platform's common menus.</summary>
        public override void LoadLastAppMenu()
        {
            MenuInfo[] menus = ((BaseView)Active.pView).GetMenuArray();
            MenuInfo menu = TopMenu;
            while (m_MenuBackup.Count > 0)
            {
                MenuInfo last = (MenuInfo)m_MenuBackup[m_MenuBackup.Count - 1];
                m_MenuBackup.RemoveAt(m_MenuBackup.Count - 1);
                if (Array.IndexOf(menus, last) < 0 || Array.IndexOf(menus, last) >= 12)
                {
                    menu = last;
                    break;
                }
            }
            LoadMenu(menu);
        }

        public override void ClearBackupMenu(MenuInfo removeMenu)
        {
            m_MenuBackup.Remove(removeMenu);
        }

        public override void UpdateMenuAppliName()
        {
            this.BeginInvokeIfRequired(delegate() { m_FunctionButtonControl.UpdateAppliName(); });
        }

        public override void UpdateMenuDisp()
        {
            if (CurrentMenu != null)
                LoadMenu(CurrentMenu);
        }

        public override void MenuButtonVisible(bool visible)
        {
            this.BeginInvokeIfRequired(delegate()
            {
                m_FunctionButtonControl.Visible = visible;
                m_SubForm.Visible = visible;
            });
        }
        #endregion

        #region dialogs and messages
        public override void OpenDialog(Form dialog)
        {
            if (dialog == null)
                return;
            this.InvokeIfRequired(delegate()
            {
                if (CurrentDialog != null && CurrentDialog != dialog && !CurrentDialog.IsDisposed)
                    CurrentDialog.Close();
                BackupMenu();
                CurrentDialog = dialog;
                dialog.Closed += new EventHandler(OnDialogClosed);
                dialog.Show();
                dialog.Activate();
            });
        }

        public override void OpenDialogOnButton(Form dialog, Button button)
        {
            if (dialog != null && button != null)
            {
                // Beside the key, on the left of the soft keys, within the screen.
                Point key = button.PointToScreen(Point.Empty);
                dialog.Location = new Point(Math.Max(0, Left - dialog.Width),
                    Math.Max(0, Math.Min(key.Y, Screen.PrimaryScreen.Bounds.Height - dialog.Height)));
            }
            OpenDialog(dialog);
        }

        public override void OpenDialogOnButton(Form dialog, FKeyID buttonID)
        {
            OpenDialogOnButton(dialog, m_FunctionButtonControl.GetButtonFromID((long)buttonID));
        }

        public override void CloseDialog()
        {
            this.InvokeIfRequired(delegate()
            {
                if (CurrentDialog != null && !CurrentDialog.IsDisposed)
                    CurrentDialog.Close();
            });
        }

        private void OnDialogClosed(object sender, EventArgs e)
        {
            if (CurrentDialog == sender)
                CurrentDialog = null;
        }

        /// <summary>
        /// A ten-key or unit key on the entry opens the numeric entry dialog of the entry
        /// parameter (a list parameter opens the list dialog), which takes the key first.
        /// </summary>
        public override void OpenEntryDialog(ViewParamEntry param, MenuInfo menu, Keys key, long nDialog)
        {
            SaBaseDialog dialog;
            if (nDialog == (long)InputEntryDialog.List)
                dialog = new listDialog(m_Events, this, param, menu);
            else
                dialog = new numDialog(m_Events, this, param, menu);
            OpenDialog(dialog);
            dialog.KeyEvents(key);
        }

        public override void SetLastError(MessageInfo mes, bool bError)
        {
            if (bError)
                LastError = mes;
            else
                LastMessage = mes;
        }

        public override void DisplayMessage(MessageBase msgdlg)
        {
            this.InvokeIfRequired(delegate()
            {
                CurrentMsgClose();
                CurrentMsg = msgdlg;
                msgdlg.DisplayMessage();
                OnBeep(msgdlg.MessageType);
            });
        }

        public override void DisplayLastMessage()
        {
            DisplayLastMessage(true);
        }

        public override void DisplayLastMessage(bool bError)
        {
            this.InvokeIfRequired(delegate()
            {
                if (bError && LastError != null)
                    DisplayMessage(new MsgError(this, m_Events, LastError));
                else if (!bError && LastMessage != null)
                    DisplayMessage(new MsgInformation(this, m_Events, LastMessage));
            });
        }

        public override void ClearLastMessage()
        {
            LastError = null;
            LastMessage = null;
        }

        public void CurrentMsgClose()
        {
            if (CurrentMsg != null && !CurrentMsg.IsDisposed)
                CurrentMsg.Close();
            CurrentMsg = null;
        }

        /// <summary>Sounds the buzzer for an error or exception message.</summary>
        public void OnBeep(string messageType)
        {
            if (messageType == "ERROR" || messageType == "EXCEPTION")
                IFCommonWrapperPlatform.Instance().BuzzerCS(0, 1);
        }

        /// <summary>
        /// Copies the application's main window into a numbered picture in the screen copy
        /// folder of the selected device.
        /// </summary>
        protected virtual bool OnScreenCopy()
        {
            try
            {
                Form window = SaMainForm != null ? (Form)SaMainForm : this;
                long drive = (long)((BaseDocument)Active.pDocument).GetParamArray()[5].BaseValue;
                string folder = FileControl.GetFolderPath(this, drive, FileControl.UserSubFolder.USERSAVE_FOLDER, false);
                folder = folder.Substring(0, folder.TrimEnd('\\').LastIndexOf('\\') + 1) + "Screenshot\\";
                System.IO.Directory.CreateDirectory(folder);
                string name;
                if (!NumberChain.GetNextFileNameForSave("Screen", folder, ".png", out name))
                    return false;
                using (Bitmap picture = new Bitmap(window.Width, window.Height))
                {
                    using (Graphics g = Graphics.FromImage(picture))
                        g.CopyFromScreen(window.Location, Point.Empty, window.Size);   // DrawToBitmap leaves out the child controls under Mono
                    picture.Save(folder + name + ".png", System.Drawing.Imaging.ImageFormat.Png);
                }
                return true;
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Other, ToString(), "OnScreenCopy -> " + e.Message);
                return false;
            }
        }
        #endregion

        #region keys and knob
        /// <summary>
        /// F1-F8 press the soft keys, Print Screen copies the screen; other keys (except those
        /// typed in a dialog, which it handles itself) go to the view and on to the open dialog
        /// or the entry.
        /// </summary>
        public override void OnAppKeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key >= Keys.F1 && key <= Keys.F8)
            {
                m_FunctionButtonControl.OnFunctionButtonClick(key - Keys.F1);
                e.Handled = true;
                return;
            }
            if (key == Keys.PrintScreen)
            {
                OnScreenCopy();
                return;
            }
            if (sender is SaBaseDialog && sender != SaMainForm)
                return;
            SendViewEvent(ScpiEventSubId.KEYDOWN, (int)key);
            SendViewEvent(ScpiEventSubId.DIALOGCLOSEKEYDOWN, (int)key);
        }

        /// <summary>The knob steps the open dialog's value, or else the entry parameter.</summary>
        public override void OnAppMouseWheel(object sender, MouseEventArgs e)
        {
            if (sender is SaBaseDialog && sender != SaMainForm)
                return;
            long delta = e.Delta / 120;
            SendViewEvent(ScpiEventSubId.WHEEL, delta);
            if (CurrentDialog is SaBaseDialog)
                ((SaBaseDialog)CurrentDialog).OnMouseWheel(sender, e);
            else if (SaEntryInfo is PlatformEntry)
                ((PlatformEntry)SaEntryInfo).WheelEvent(delta);
        }

        private void SendViewEvent(ScpiEventSubId id, object value)
        {
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.MESSAGE;
            msg.ID = (long)id;
            msg.Obj = value;
            SendToView(msg);
        }

        private bool OnDialogKey(Keys keyData)
        {
            return Active.pView == null || ((BaseView)Active.pView).BeforeProcessDialogKey(keyData);
        }

        /// <summary>The soft keys follow the application's main window when it is minimised or restored.</summary>
        private void OnChildDialog(bool visible)
        {
            // A main dialog built while the application is built (its first size change) does
            // not show the window: the program (Application.Run) or AppMgr (ReqOpen) does.
            if (SaRunStatus == RunStatus.ON_INIT)
                return;
            Visible = visible;
            m_SubForm.MaxMinInterlockingMovement(visible);
        }
        #endregion

        #region status registers (held here, reported to AppMgr)
        protected override void SetESRENDImpl(byte nValue) { ESRENDImpl = nValue; }
        protected override void SetESRERRImpl(byte nValue) { ESRERRImpl = nValue; }
        protected override void SetESR2Impl(byte nValue) { ESR2Impl = nValue; }
        protected override void SetESR3Impl(byte nValue) { ESR3Impl = nValue; }
        protected override void SetESEENDImpl(byte nValue) { ESEENDImpl = nValue; }
        protected override void SetESEERRImpl(byte nValue) { ESEERRImpl = nValue; }
        protected override void SetESE2Impl(byte nValue) { ESE2Impl = nValue; }
        protected override void SetESE3Impl(byte nValue) { ESE3Impl = nValue; }

        public override void ClearStatusRegisters()
        {
            ESRENDImpl = ESRERRImpl = ESR2Impl = ESR3Impl = 0;
            ScpiErrEvtCode = Scpi.ErrorEventCode.NoError;
        }

        public override void ClearMaskRegisters()
        {
            ESEENDImpl = ESEERRImpl = ESE2Impl = ESE3Impl = 0;
        }

        /// <summary>The standard event bits of a remote command's result, for AppMgr.</summary>
        public override void SendESR(string cmd, int register)
        {
            if (AppMgrStat == AppMgrStatus.PREREMOTE && AppInfo.ShortName != "CONFIG")
                AppSend.SendCmdEsr(MgrName, cmd, register.ToString());
        }

        public override void RiseConditionBit(string statusRegName, int bitPattern)
        {
            if (AppMgrStat == AppMgrStatus.PREREMOTE && AppInfo.ShortName != "CONFIG")
                AppSend.SendCmdCond(MgrName, statusRegName, bitPattern.ToString(), true);
        }

        public override void FallConditionBit(string statusRegName, int bitPattern)
        {
            if (AppMgrStat == AppMgrStatus.PREREMOTE && AppInfo.ShortName != "CONFIG")
                AppSend.SendCmdCond(MgrName, statusRegName, bitPattern.ToString(), false);
        }

        /// <summary>The error of the command being run; it is queued when the command ends.</summary>
        public override void SetScpiErrorEventCode(Scpi.ErrorEventCode code)
        {
            ScpiErrEvtCode = code;
        }

        public override void SendScpiErrorEventQueue(Scpi.ErrorEventCode code, string addstr)
        {
            if (AppMgrStat != AppMgrStatus.PREREMOTE)
                return;
            if (AppInfo.ShortName != "CONFIG")
                AppSend.SendCmdSystErr(MgrName, ((int)code).ToString(), addstr);
            else
                AppMgrInterface.SendErrorEventQueue("CONFIG", MgrName, ((int)code).ToString(), addstr);
        }
        #endregion

        #region AppMgr requests (RecvMgrEvent shapes; 0 = done)
        public int OnCmdReady(string sender)
        {
            Token = true;
            return NotifyDocument(DocMsgType.SYS_READY, 0, null);
        }

        public int OnCmdRemote(string sender)
        {
            RaiseRemoteLocalChangeEvent(RemoteLocalType.Remote);
            return NotifyDocument(DocMsgType.SYS_REMOTE, 0, null);
        }

        public int OnCmdLocal(string sender)
        {
            RaiseRemoteLocalChangeEvent(RemoteLocalType.Local);
            int ret = NotifyDocument(DocMsgType.SYS_LOCAL, 0, null);
            this.BeginInvokeIfRequired(delegate() { ((BaseView)Active.pView).OnCmdLocalPostProcess(); });
            return ret;
        }

        public int OnCmdRelease(string sender)
        {
            Token = false;
            return QueueDocument(DocMsgKind.SYSTEM, DocMsgType.SYS_RELEASE, null);
        }

        public int OnCmdAbort(string sender)
        {
            return NotifyDocument(DocMsgType.SYS_ABORT, 0, null);
        }

        /// <summary>AppMgr sets the window state ("ACT", "INACT", "MIN"); ACT and MIN are answered.</summary>
        public int OnCmdWndStat(string sender, string param)
        {
            SaWndStatMgr.CmdWndStat = true;
            SaWndStatMode = param == "ACT" ? WndStatMode.ACT : param == "MIN" ? WndStatMode.MIN : WndStatMode.INACT;
            int ret = NotifyDocument(DocMsgType.SYS_WNDSTAT, 0, param);
            if (param == "ACT" || param == "MIN")
                new Thread(delegate() { AppSend.SendCmdWndStat(MgrName, param); }) { IsBackground = true }.Start();
            return ret;
        }

        public int OnCmdDisplay(string sender, string param)
        {
            return NotifyDocument(DocMsgType.SYS_DISPLAY, 0, param);
        }

        /// <summary>System notices: BOOT_END, MAINTEON/OFF, SYSTEM_CHANGE, UNLOAD, CARD_MENU_EVENT (a card key of the configuration).</summary>
        public int OnCmdSystem(string sender, string param)
        {
            string[] item = param.Split(new char[] { ',' }, 2);
            switch (item[0])
            {
                case "BOOT_END":
                    return NotifyDocument(DocMsgType.SYS_BOOTEND, 0, param);
                case "MAINTEON":
                case "MAINTEOFF":
                    return NotifyDocument(DocMsgType.SYS_MAINTE, 0, param);
                case "UNLOAD":
                    return NotifyDocument(DocMsgType.SYS_UNLOAD_APP, 0, param);
                case "CARD_MENU_EVENT":
                    this.BeginInvokeIfRequired(delegate() { m_SubForm.CardButton.OnCardMenuEventRecived(item.Length > 1 ? item[1] : ""); });
                    return 0;
                default:
                    return NotifyDocument(DocMsgType.SYS_SYSTEM_CHANGE, 0, param);
            }
        }

        public int OnCmdPreset(string sender, string param)
        {
            return NotifyDocument(DocMsgType.SYS_INIT, 1, param);
        }

        public int OnCmdSvPrm(string sender, string param)
        {
            return NotifyDocument(DocMsgType.SYS_SAVE_PARAM, 0, param);
        }

        public int OnCmdRcPrm(string sender, string param, string receiver)
        {
            return NotifyDocument(DocMsgType.SYS_LOAD_PARAM, 1, param);
        }

        public int OnCmdTerminate(string sender)
        {
            SaRunStatus = RunStatus.SHUTDOWN;
            int ret = NotifyDocument(DocMsgType.SYS_TERMINATE, 0, null);
            this.BeginInvokeIfRequired(delegate() { Close(); });
            return ret;
        }

        public int OnCmdCancel(string sender)
        {
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.CONTROL;
            msg.Type = DocMsgType.CTRL_CANCEL_MEASUREMENT;
            return Active.pDocIF.NotifyAppMgr(Active.pDocument, msg) == ReturnStatus.SUCCESS ? 0 : 1;
        }

        public int OnCmdWarmUp(string sender)
        {
            return SendToDocumentVal(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, 3, (long)WarmUpStatusType.Show, true, SenderName.View) == ReturnStatus.SUCCESS ? 0 : 1;
        }

        public int OnCmdEndWarmUp(string sender)
        {
            return SendToDocumentVal(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, 3, (long)WarmUpStatusType.Hide, true, SenderName.View) == ReturnStatus.SUCCESS ? 0 : 1;
        }

        public int OnCmdCls(string sender)
        {
            return QueueDocument(DocMsgKind.SYSTEM, DocMsgType.SYS_CLS, null);
        }

        public int OnCmdLockPanelKey(string sender)
        {
            return QueueDocument(DocMsgKind.SYSTEM, DocMsgType.SYS_APP_LOCK, true);
        }

        public int OnCmdUnlockPanelKey(string sender)
        {
            return QueueDocument(DocMsgKind.SYSTEM, DocMsgType.SYS_APP_LOCK, false);
        }

        public int OnCmdCloseSubWnd(string sender, string param)
        {
            return NotifyDocument(DocMsgType.SYS_SUBWNDCLOSE, 0, param);
        }

        public int OnCmdRmtLangMode(string sender, string param)
        {
            return NotifyDocument(DocMsgType.SYS_RMT_LANG_MODE, 0, param);
        }

        public int OnCmdMeasResMode(string sender, string param)
        {
            return NotifyDocument(DocMsgType.SYS_MEAS_RES_MODE, 0, param);
        }

        /// <summary>A remote command of the application.</summary>
        public int OnCmdExt(string sender, string cmd, ArrayList param)
        {
            object result;
            return ExecuteRemote(cmd, param, out result);
        }

        /// <summary>A remote query of the application; the answer is the document's reply.</summary>
        public int OnQryExt(string sender, string cmd, ArrayList param, out object result)
        {
            return ExecuteRemote(cmd, param, out result);
        }

        /// <summary>
        /// Runs a remote line through the application's command table and document, queues the
        /// SCPI error it caused and reports its standard event bits to AppMgr.
        /// </summary>
        private int ExecuteRemote(string cmd, ArrayList param, out object result)
        {
            result = null;
            if (Remote == null)
                return 1;
            ScpiErrEvtCode = Scpi.ErrorEventCode.NoError;
            DocMsg msg;
            int parse = Remote.Parse(this, cmd, param, out msg);
            int esr;
            if (parse == 0)
            {
                msg.Sender = SenderName.Remote;
                msg.Sync = true;
                Remote.LastQueryResult = "";
                ReturnStatus ret = SendToDocument(msg);
                result = Remote.LastQueryResult;
                esr = EventBits(ScpiErrEvtCode, ret);
            }
            else
            {
                ErrorControlCommon.SendErrorOnRemote(ParseError((BaseRemote.RmtReturnStatus)parse));
                esr = Remote.SetESR(this, cmd, param, parse);
            }
            if (ScpiErrEvtCode != Scpi.ErrorEventCode.NoError)
                SendScpiErrorEventQueue(ScpiErrEvtCode, cmd);
            SendESR(cmd, esr);
            return 0;
        }

        private static ErrorCode ParseError(BaseRemote.RmtReturnStatus parse)
        {
            switch (parse)
            {
                case BaseRemote.RmtReturnStatus.INVALID_CMD: return ErrorCode.RMT_Undefine_Cmd;
                case BaseRemote.RmtReturnStatus.INVALID_PARAM_CNT: return ErrorCode.RMT_InsufficientData;
                case BaseRemote.RmtReturnStatus.INVALID_PARAM_STR: return ErrorCode.RMT_InvalidStringData;
                case BaseRemote.RmtReturnStatus.INVALID_PARAM_NUM: return ErrorCode.RMT_InvalidNumericData;
                case BaseRemote.RmtReturnStatus.INVALID_PARAM_RANGE: return ErrorCode.Out_of_Range;
                default: return ErrorCode.RMT_ParameterError;
            }
        }

        /// <summary>
        /// IEEE 488.2 event bits of a command's error: command (-1xx) 32, execution (-2xx) 16,
        /// device (-3xx and the instrument's own) 8, query (-4xx) 4; none is 1 (operation complete).
        /// </summary>
        private static int EventBits(Scpi.ErrorEventCode code, ReturnStatus ret)
        {
            int number = (int)code;
            if (number == 0)
                return ret == ReturnStatus.SUCCESS ? 1 : 16;
            if (number <= -100 && number > -200) return 32;
            if (number <= -200 && number > -300) return 16;
            if (number <= -400 && number > -500) return 4;
            return 8;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_SubForm != null)
                m_SubForm.Dispose();
            // The application's main window is owned by this one (SaMainBaseDialog.InitDialog); Mono's
            // Form.Dispose leaves owned forms, and their graphs, to the finalizer.
            if (disposing && SaMainForm != null)
                SaMainForm.Dispose();
            MenuInfo.Stop();                   // the card page listener is a foreground thread
            base.Dispose(disposing);
        }
    }
}
