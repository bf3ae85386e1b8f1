/*
 * Runs the menu for saving captured data: the user picks a device, names the file and starts the
 * write. OnFunctionButton7_Down resolves the folder and name and checks both the .dgz and .xml
 * targets. If either file exists it asks before overwriting; otherwise ExecDigitize posts a
 * control command to the document. Progress returns through the after-notification on parameter
 * 0x81, which opens the progress dialog at 0 and closes it at its maximum or on a negative value.
 * m_stFileName is shared by the file-name notification, the save path and the progress text.
 */
namespace AppViewBase.Menu
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using AppDocBase;
    using AppLibBase;
    using AppMainPlatform;

    public class MenuSaveCapturedData : MenuInfo
    {
        protected ParamBaseView[] m_paramArray;
        protected EventCollection m_event = null;
        protected DeviceSelectDialog m_DeviceSelectDialog = null;
        protected AppViewParamDevice m_SelectDevice = null;
        protected ViewParamString m_FileNameParam = null;
        protected StringDialog m_StringDlg = null;
        protected ProgressSaveCapturedData m_ProgressSaveCapturedDataDlg = null;
        protected MenuInfo m_SaveDialogMenu = null;
        protected MenuInfo m_ProgressDialogMenu = null;
        /// <summary>
        /// Written by OnFileNameChanged and OnFunctionButton7_Down, and read by ExecDigitize and
        /// the progress dialog's text line.
        /// </summary>
        protected string m_stFileName = string.Empty;
        /// <summary>
        /// Keeps the untouched title so OpenFileNameDialog can append the drive each time without
        /// piling up suffixes.
        /// </summary>
        protected string m_stSaveFileNameTitle = null;
        protected ViewParamInteger m_ViewParamInteger1 = null;
        protected ViewParamInteger m_ViewParamInteger2 = null;
        protected ViewParamString ViewParamString1 = null;
        protected ViewParamString ViewParamString2 = null;
        /// <summary>
        /// Passed as the third constructor argument of m_ViewParamInteger2; as a field initializer,
        /// it is set before the constructor body uses it.
        /// </summary>
        protected long m_ProgressStep = 10L;
        public bool UpdateDeviceButtonText = true;

        /// <summary>
        /// Expects paramArray to hold a device parameter at 0x7e, a string parameter at 0x7f and an
        /// integer parameter at 0x81, because the casts below fail on any other type.
        /// </summary>
        public MenuSaveCapturedData(Platform platform, ParamBaseView[] paramArray, EventCollection events) : base(platform, paramArray)
        {
            this.m_paramArray = paramArray;
            this.menuTitle = "Save Captured Data";
            this.m_event = events;
            this.PageNo = 1;
            this.PageMax = 1;
            this.m_SelectDevice = (AppViewParamDevice) paramArray[0x7e];
            this.m_FileNameParam = (ViewParamString) paramArray[0x7f];
            this.m_stSaveFileNameTitle = this.m_FileNameParam.strTitle;
            this.m_ViewParamInteger1 = (ViewParamInteger) paramArray[0x81];
            this.m_ViewParamInteger2 = new ViewParamInteger(2L, 2L, this.m_ProgressStep);
            this.ViewParamString1 = new ViewParamString(3L, 3L);
            this.ViewParamString2 = new ViewParamString(4L, 4L);
            this.m_ViewParamInteger2.ParameterSetNumVal("", false, 0L, 0L, 0x65L, 1L, "%");
            this.ViewParamString1.ParameterSetString("", false, "Digitize Progress", 0L, 100L, null);
            // These handlers tie the menu to parameter changes: values on 0x81 open or close the
            // progress dialog, and edits on 0x7f update m_stFileName.
            paramArray[0x81].AddAfterNotification(new AfterFuncDelegate(this.ProgressSaveCapturedDataDlgDelete));
            paramArray[0x7f].AddAfterNotification(new AfterFuncDelegate(this.OnFileNameChanged));
        }

        /// <summary>
        /// Looks up sibling menus by index: 0x26 for the file-name dialog, 0x27 for the progress
        /// dialog, and 2 as the device dialog's parent. Button handlers use m_DeviceSelectDialog,
        /// so this must run before any of them.
        /// </summary>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = base.GetParamArray();
            this.m_ProgressDialogMenu = menuArray[0x27];
            this.m_SaveDialogMenu = menuArray[0x26];
            MenuInfo parentMenu = menuArray[2];
            this.m_DeviceSelectDialog = new DeviceSelectDialog(base.SaPlatform, paramArray, parentMenu, this, this.m_event, this.m_SelectDevice);
            // The text is taken now and refreshed in BeforeLoadMenu, so a device chosen later
            // shows on the next load.
            base.Button1 = new ButtonInfo(this.m_DeviceSelectDialog.SelectDeviceText, ButtonType.None, parentMenu);
            base.Button2 = new ButtonInfo("File Name", ButtonType.DisplayDialog, (Form) null, menuArray[0x26]);
            base.Button3 = new ButtonInfo(paramArray[0x80], ButtonType.Entry, menuArray[30]);
            base.Button7 = new ButtonInfo("Exec Digitize", ButtonType.NonConfig);
            base.Button8 = new ButtonInfo("Close", ButtonType.None);
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            base.Button1.ButtonText = this.m_DeviceSelectDialog.SelectDeviceText;
        }

        public override void OnFunctionButton1_Down()
        {
            this.m_DeviceSelectDialog.OpenDialog();
        }

        public override void OnFunctionButton2_Down()
        {
            // Reopening is skipped while the file-name dialog is already current; any other dialog
            // is closed first so the new one takes its place.
            if ((base.SaPlatform.CurrentDialog == null) || !base.SaPlatform.CurrentDialog.Equals(this.m_StringDlg))
            {
                base.SaPlatform.CloseDialog();
                this.OpenFileNameDialog(BaseAppDefine.FILE_DIGITIZE_HEADER);
            }
        }

        /// <summary>
        /// An empty stored name is replaced by the default name for the selected device. A missing
        /// folder, a full folder, a read-only file or an access error sends the matching error and
        /// aborts. An existing file only marks the overwrite prompt, and any other status falls
        /// through as writable.
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            string fileName = (string) this.m_FileNameParam.BaseValue;
            long baseValue = (long) this.m_paramArray[0x7e].BaseValue;
            string folderPath = FileControl.GetFolderPath(base.SaPlatform, baseValue, FileControl.UserSubFolder.Digitize, true);
            if (fileName.CompareTo(string.Empty) == 0)
            {
                fileName = AppBaseDocument.Instance().MeasCtrl.SetDefaultDigitizeFileName(baseValue);
            }
            bool flag = false;
            // Example: folder path F and name A give F + "A.dgz" here and F + "A.xml" below; if
            // only the .xml exists, flag is still set and the user is asked once.
            FileControl.ErrorCodeId id = FileControl.IsWritableStatus(folderPath + fileName + ".dgz");
            switch (id)
            {
                case FileControl.ErrorCodeId.FileNotFound:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFolder);
                    return;

                case FileControl.ErrorCodeId.FullOfFiles:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_FileMaxFull);
                    return;

                case FileControl.ErrorCodeId.PermissionDenied:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
                    return;

                case FileControl.ErrorCodeId.FileExists:
                    flag = true;
                    break;

                case FileControl.ErrorCodeId.FileAccessError:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
                    return;
            }
            id = FileControl.IsWritableStatus(folderPath + fileName + ".xml");
            switch (id)
            {
                case FileControl.ErrorCodeId.FileNotFound:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFolder);
                    return;

                case FileControl.ErrorCodeId.FullOfFiles:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_FileMaxFull);
                    return;

                case FileControl.ErrorCodeId.PermissionDenied:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
                    return;

                case FileControl.ErrorCodeId.FileExists:
                    flag = true;
                    break;

                case FileControl.ErrorCodeId.FileAccessError:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
                    return;
            }
            // Stored before branching so that both the direct save and the later confirmation
            // callback use this name.
            this.m_stFileName = fileName;
            if (flag)
            {
                MessageInfo message = new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.Confirmation_FileOverwrite));
                MsgConfirm confirm = new MsgConfirm(base.SaPlatform, this.m_event);
                // The answer is handled later in OnOverwriteFile, so this method returns before
                // any save has begun.
                confirm.SetMessage(message, new ConfirmMsgDelegate(this.OnOverwriteFile), "Yes", "No", false);
                base.SaPlatform.DisplayMessage(confirm);
            }
            else
            {
                this.ExecDigitize();
            }
            // Reached only when no check aborted, whether the save has started or a confirmation
            // is still pending.
            base.OnFunctionButton7_Down();
        }

        public override void OnFunctionButton8_Down()
        {
            base.SaPlatform.LoadLastAppMenu();
        }

        protected virtual void OpenFileNameDialog(string strHeader)
        {
            string[] driveNameAll = FileControl.DriveNameAll;
            // The device parameter's Value indexes FileControl.DriveNameAll directly.
            long index = this.m_SelectDevice.Value;
            if (!this.IsExistDrive(driveNameAll[index]))
            {
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFolder);
            }
            else
            {
                string strCaptureFolder = this.m_FileNameParam.Value;
                // An empty name is replaced by the device's default digitize name before the
                // dialog is seeded with it.
                if (string.Compare(strCaptureFolder, string.Empty) == 0)
                {
                    long baseValue = (long) this.m_paramArray[0x7e].BaseValue;
                    strCaptureFolder = AppBaseDocument.Instance().MeasCtrl.SetDefaultDigitizeFileName(baseValue);
                }
                // Example: saved title T and drive entry X give "T  (X)", however often the dialog
                // is reopened.
                this.m_FileNameParam.strTitle = this.m_stSaveFileNameTitle + "  (" + driveNameAll[index] + ")";
                long num3 = (long) this.m_SelectDevice.BaseValue;
                this.m_StringDlg = new FileNameSaveCapturedData(this, this.m_event, base.SaPlatform, this.m_SaveDialogMenu, this.m_FileNameParam, strCaptureFolder);
                base.SaPlatform.OpenDialogOnButton(this.m_StringDlg, FKeyID.F2);
            }
        }

        /// <summary>
        /// After-notification for 0x7f; obj must be a string or the cast throws.
        /// </summary>
        public void OnFileNameChanged(long ID, object obj)
        {
            this.m_stFileName = (string) obj;
        }

        /// <summary>
        /// Handles progress on 0x81, and obj must be a boxed long. At 0 it disables the context
        /// menu and opens a new progress dialog on F4. A value equal to ObjMax from
        /// DocParamControl, or any negative value, closes it. Example: with ObjMax 100, values 1 to
        /// 99 do nothing here.
        /// </summary>
        public void ProgressSaveCapturedDataDlgDelete(long ID, object obj)
        {
            DocParamControl control = DocParamControl.Instance();
            long num2 = (long) obj;
            long num3 = (long) control.ParamArray[0x81].ObjMax;
            if (num2 == 0L)
            {
                base.SaPlatform.ContextMenuEnable = false;
                this.DispProgressDlg();
                base.SaPlatform.OpenDialogOnButton(this.m_ProgressSaveCapturedDataDlg, FKeyID.F4);
            }
            else if ((num2 == num3) || (num2 < 0L))
            {
                this.CloseDigitizeProgressDialog();
            }
        }

        /// <summary>
        /// Relies on m_StringDlg having been created by OpenFileNameDialog.
        /// </summary>
        public void OnFileNameSaveCapturedDataFunctionButton8_Down()
        {
            this.m_StringDlg.Close();
        }

        /// <summary>
        /// A drive counts as present only when its name exists as a directory.
        /// </summary>
        protected virtual bool IsExistDrive(string stTextList)
        {
            bool flag = false;
            if (System.IO.Directory.Exists(stTextList))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Resets the shared progress value to 0 and sets the second text line to the file name
        /// plus "  Writing..." before building the dialog.
        /// </summary>
        protected virtual void DispProgressDlg()
        {
            this.m_ViewParamInteger1.Value = 0L;
            this.m_ViewParamInteger2.Resolution = 0L;
            this.ViewParamString2.ParameterSetString("", false, this.m_stFileName + "  Writing...", 0L, 100L, null);
            this.m_ProgressSaveCapturedDataDlg = new ProgressSaveCapturedData(this.m_event, base.SaPlatform, this.m_ProgressDialogMenu, this.m_ViewParamInteger1, null, this.ViewParamString1, this.ViewParamString2, true, true, this.m_paramArray);
        }

        /// <summary>
        /// Handles the case where no progress dialog exists. It re-enables the context menu only in
        /// local operation, then forwards any interrupted hard key.
        /// </summary>
        protected virtual void CloseDigitizeProgressDialog()
        {
            if (this.m_ProgressSaveCapturedDataDlg != null)
            {
                this.m_ProgressSaveCapturedDataDlg.CloseDialog();
                this.m_ProgressSaveCapturedDataDlg = null;
            }
            if (base.SaPlatform.RemoteLocalStatus == RemoteLocalType.LOCAL)
            {
                base.SaPlatform.ContextMenuEnable = true;
            }
            this.SendToViewDigitizeCancelHardKey();
        }

        protected virtual void SendToViewDigitizeCancelHardKey()
        {
            // Sends the recorded key type to the view as a hard-key message and clears the flag so
            // it is forwarded once.
            if (AppBaseView.Instance().KeyInterrupted)
            {
                ViewMsg msg = new ViewMsg();
                msg.SaViewMsgType = ViewMsgType.HARDKEY;
                msg.ID = (long) AppBaseView.Instance().KeyTypeInterrupted;
                base.SaPlatform.SendToView(msg);
                AppBaseView.Instance().KeyInterrupted = false;
            }
        }

        protected virtual void OnOverwriteFile(bool bLeft)
        {
            if (bLeft)
            {
                this.ExecDigitize();
            }
        }

        /// <summary>
        /// Posts CTRL_APP_CMD with ID 0x74 to the document, carrying a list in fixed order: 0, the
        /// device base value, then m_stFileName.
        /// </summary>
        protected virtual void ExecDigitize()
        {
            long baseValue = (long) this.m_paramArray[0x7e].BaseValue;
            ArrayList recvArray = new ArrayList();
            recvArray.Add(0L);
            recvArray.Add(baseValue);
            recvArray.Add(this.m_stFileName);
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.CONTROL;
            msg.Type = DocMsgType.CTRL_APP_CMD;
            msg.ID = 0x74L;
            msg.Obj = recvArray;
            msg.Sender = SenderName.VIEW;
            base.SaPlatform.SendToDocument(msg);
        }
    }
}
