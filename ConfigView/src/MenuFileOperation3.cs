/*
 * Menu page whose function buttons 1 to 7 each open a file-operation dialog on a subfolder named
 * after the button's label. Every handler derives the drive name from the parameter at
 * ParamID.ID_FUN2_FO_DL in two ways and stops with FILE_OPERATION_ERROR if they differ. Otherwise
 * it builds a ConfigFileOperationDialog from the drive, ReadDirectoryPath, the label, DialogTitle,
 * TargetFileKind and ReadFileExtensions, and attaches it to the pressed button only if
 * InitializeDialog returns true. Initialize must run first, since it stores the menu array the
 * handlers index. It also nulls all eight buttons, so they must be assigned again before a handler
 * reads a label.
 */
using System;
using System.Collections;
using System.IO;
using DCNTL.Library;
using AppMainPlatform;
using ConfigLib;

namespace ConfigView
{
    /// <summary>
    /// ファイル処理メニュークラス
    /// </summary>
    public class MenuFileOperation3 : MenuConfigBase
    {
        /// <summary>
        /// Most recently built dialog; every handler replaces it, so it refers to the dialog of the
        /// last button pressed, whether or not that dialog initialized.
        /// </summary>
        ConfigFileOperationDialog foDlg = null;

        /// <summary>
        /// Copied into the Title of each dialog a handler builds; null until DialogTitle is set,
        /// and a change only affects dialogs built afterwards.
        /// </summary>
        private string dlgTitle = null;

        /// <summary>
        /// ダイアログのTitle属性
        /// </summary>
        public string DialogTitle
        {
            get
            {
                return dlgTitle;
            }
            set
            {
                dlgTitle = value;
            }
        }

        /// <summary>
        /// Joined to the drive name by plain string concatenation, with no separator added, before
        /// the button label is combined onto it: drive "D:" and "\Apps" give "D:\Apps". A null
        /// value adds nothing, leaving just the drive name.
        /// </summary>
        private string readDirPath = null;

        /// <summary>
        /// ファイルリストボックスへ表示するファイルを読み込む
        /// フォルダのパスを指定する場合使用する
        /// </summary>
        public string ReadDirectoryPath
        {
            get
            {
                return readDirPath;
            }
            set
            {
                readDirPath = value;
            }
        }

        /// <summary>
        /// Handed to each new dialog as its TargetFileKind; keeps the enum's default value until
        /// set.
        /// </summary>
        private FileKind fileKind;

        /// <summary>
        /// 処理対象の相手先ファイル形式
        /// </summary>
        public FileKind TargetFileKind
        {
            get
            {
                return fileKind;
            }
            set
            {
                fileKind = value;
            }
        }

        /// <summary>
        /// List of extensions handed to each new dialog's ReadFileExts; null until
        /// ReadFileExtensions is set.
        /// </summary>
        private ArrayList fileExts = null;

        /// <summary>
        /// 相手先ファイル拡張子
        /// </summary>
        public ArrayList ReadFileExtensions
        {
            get
            {
                return fileExts;
            }
            set
            {
                fileExts = value;
            }
        }

        /// <summary>
        /// Event collection passed to every ConfigFileOperationDialog constructor.
        /// </summary>
        private EventCollection m_Events = null;
        /// <summary>
        /// Shared parameter array; the handlers read the drive setting at ParamID.ID_FUN2_FO_DL
        /// from it and also pass the whole array to each dialog.
        /// </summary>
        private ParamBaseView[] m_ParamArray = null;
        /// <summary>
        /// Filled by Initialize and null before that; the handlers index it at MenuName.FILE_LIST
        /// to get the dialog's menu.
        /// </summary>
        private MenuInfo[] m_MenuArray = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuFileOperation3(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            // The same array goes to the base constructor and is kept here for the handlers and
            // the dialogs.
            m_Events = events;
            m_ParamArray = paramArray;
        }

        /// <summary>
        /// 設定処理する
        /// </summary>
        /// <param name="menuArray"></param>
        /// <remarks>
        /// Platformクラスから呼び出される
        /// １つのメニュークラスに対して１回だけ呼び出される
        /// </remarks>
        public override void Initialize(MenuInfo[] menuArray)
        {
            // Runs before the assignments below, so their values are the ones left in place.
            base.Initialize(menuArray);
            m_MenuArray = menuArray;

            menuTitle = "Application Select";
            EraseDialog = true;
            // This page is the second of two; Next leads to the entry at MenuName.NEXT_MENU_FILE
            // and there is no Back menu.
            PageMax = 2;
            PageNo = 2;
            NextMenu = menuArray[(int)MenuName.NEXT_MENU_FILE];
            BackMenu = null;
            // All eight function buttons start empty; the handlers below dereference Button1 to
            // Button7, so those must be assigned after this method.
            Button1 = null;
            Button2 = null;
            Button3 = null;
            Button4 = null;
            Button5 = null;
            Button6 = null;
            Button7 = null;
            Button8 = null;
        }

        /// <summary>
        /// ファンクション②ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// ファンクション②ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton1()
        {
            //設定ドライブと乖離がないことをチェック
            FoParamControl paramControl = new FoParamControl();
            // Drive name taken from the parameter object, with a colon added, e.g. "D:".
            string drvName = paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) + ":";
            // Second derivation of the same drive: the parameter's numeric BaseValue is cast to
            // long, then to int, converted to a drive string and also suffixed with a colon.
            long val = (long)m_ParamArray[(int)ParamID.ID_FUN2_FO_DL].BaseValue;
            string val2 = FoParamControl.ConvertDlCodeToDlStr((int)val) + ":";
            // Any difference between the two names means the setting and its value disagree, so no
            // dialog is built.
            if (drvName.CompareTo(val2) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow( ErrorCodeId_Config.FILE_OPERATION_ERROR);
                // Clears any dialog left on the button by an earlier press, so the button carries
                // no dialog after the error.
                Button1.Dialog = null;
                return;
            }

            // Subfolder path: line breaks in the label become spaces before combining, e.g.
            // "D:\Apps" with label "Tool" + NewLine + "A" gives "D:\Apps\Tool A"; Path.Combine
            // inserts the separator.
            string path = Path.Combine(drvName + readDirPath, Button1.ButtonText.Replace(Environment.NewLine, " "));
            // A fresh dialog is built on every press; it receives the file-list menu entry and the
            // platform's main form.
            foDlg = new ConfigFileOperationDialog(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)MenuName.FILE_LIST], SaPlatform.SaMainForm);
            foDlg.TargetFileKind = fileKind;
            foDlg.Title = dlgTitle;
            foDlg.DriveIdName = drvName;
            // A trailing separator is appended, so ReadFilePath always ends in one, e.g.
            // "D:\Apps\Tool A\".
            foDlg.ReadFilePath = path + Path.DirectorySeparatorChar;
            foDlg.ReadFileExts = fileExts;

            // The dialog is attached only when its initialization succeeds; on failure the button
            // is left with no dialog.
            if (foDlg.InitializeDialog())
            {
                Button1.Dialog = foDlg;
            }
            else
            {
                Button1.Dialog = null;
            }
        }

        /// <summary>
        /// ファンクション③ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// ファンクション③ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton2()
        {
            //設定ドライブと乖離がないことをチェック
            FoParamControl paramControl = new FoParamControl();
            // Same drive check as OnFunctionButton1; only the button whose label and Dialog are
            // used differs.
            string drvName = paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) + ":";
            long val = (long)m_ParamArray[(int)ParamID.ID_FUN2_FO_DL].BaseValue;
            string val2 = FoParamControl.ConvertDlCodeToDlStr((int)val) + ":";
            if (drvName.CompareTo(val2) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow( ErrorCodeId_Config.FILE_OPERATION_ERROR);
                Button2.Dialog = null;
                return;
            }

            // The subfolder is named by Button2's label, with line breaks turned into spaces.
            string path = Path.Combine(drvName + readDirPath, Button2.ButtonText.Replace(Environment.NewLine, " "));
            foDlg = new ConfigFileOperationDialog(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)MenuName.FILE_LIST], SaPlatform.SaMainForm);
            foDlg.TargetFileKind = fileKind;
            foDlg.Title = dlgTitle;
            foDlg.DriveIdName = drvName;
            foDlg.ReadFilePath = path + Path.DirectorySeparatorChar;
            foDlg.ReadFileExts = fileExts;

            // Button2 holds the dialog only if it initialized.
            if (foDlg.InitializeDialog())
            {
                Button2.Dialog = foDlg;
            }
            else
            {
                Button2.Dialog = null;
            }
        }

        /// <summary>
        /// ファンクション④ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// ファンクション④ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton3()
        {
            //処理対象の相手先フォルダファイルリストを表示する
            //設定ドライブと乖離がないことをチェック
            FoParamControl paramControl = new FoParamControl();
            // Same drive consistency check as the other handlers, applied before Button3's dialog
            // is built.
            string drvName = paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) + ":";
            long val = (long)m_ParamArray[(int)ParamID.ID_FUN2_FO_DL].BaseValue;
            string val2 = FoParamControl.ConvertDlCodeToDlStr((int)val) + ":";
            if (drvName.CompareTo(val2) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FILE_OPERATION_ERROR);
                Button3.Dialog = null;
                return;
            }

            // Path built from Button3's label the same way as in OnFunctionButton1.
            string path = Path.Combine(drvName + readDirPath, Button3.ButtonText.Replace(Environment.NewLine, " "));
            foDlg = new ConfigFileOperationDialog(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)MenuName.FILE_LIST], SaPlatform.SaMainForm);
            foDlg.TargetFileKind = fileKind;
            foDlg.Title = dlgTitle;
            foDlg.DriveIdName = drvName;
            foDlg.ReadFilePath = path + Path.DirectorySeparatorChar;
            foDlg.ReadFileExts = fileExts;

            if (foDlg.InitializeDialog())
            {
                Button3.Dialog = foDlg;
            }
            else
            {
                Button3.Dialog = null;
            }
        }

        /// <summary>
        /// ファンクション⑤ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// ファンクション⑤ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton4()
        {
            //処理対象の相手先フォルダファイルリストを表示する
            //設定ドライブと乖離がないことをチェック
            FoParamControl paramControl = new FoParamControl();
            // Repeats the drive check for Button4; a mismatch clears Button4's dialog and shows
            // FILE_OPERATION_ERROR.
            string drvName = paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) + ":";
            long val = (long)m_ParamArray[(int)ParamID.ID_FUN2_FO_DL].BaseValue;
            string val2 = FoParamControl.ConvertDlCodeToDlStr((int)val) + ":";
            if (drvName.CompareTo(val2) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FILE_OPERATION_ERROR);
                Button4.Dialog = null;
                return;
            }

            string path = Path.Combine(drvName + readDirPath, Button4.ButtonText.Replace(Environment.NewLine, " "));
            foDlg = new ConfigFileOperationDialog(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)MenuName.FILE_LIST], SaPlatform.SaMainForm);
            foDlg.TargetFileKind = fileKind;
            foDlg.Title = dlgTitle;
            foDlg.DriveIdName = drvName;
            foDlg.ReadFilePath = path + Path.DirectorySeparatorChar;
            foDlg.ReadFileExts = fileExts;

            // Button4 keeps the new dialog only if InitializeDialog returns true.
            if (foDlg.InitializeDialog())
            {
                Button4.Dialog = foDlg;
            }
            else
            {
                Button4.Dialog = null;
            }
        }

        /// <summary>
        /// ファンクション⑥ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// ファンクション⑥ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton5()
        {
            //処理対象の相手先フォルダファイルリストを表示する
            //設定ドライブと乖離がないことをチェック
            FoParamControl paramControl = new FoParamControl();
            // Drive check for Button5, identical to the other handlers.
            string drvName = paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) + ":";
            long val = (long)m_ParamArray[(int)ParamID.ID_FUN2_FO_DL].BaseValue;
            string val2 = FoParamControl.ConvertDlCodeToDlStr((int)val) + ":";
            if (drvName.CompareTo(val2) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FILE_OPERATION_ERROR);
                Button5.Dialog = null;
                return;
            }

            // Button5's label names the subfolder under the drive and ReadDirectoryPath.
            string path = Path.Combine(drvName + readDirPath, Button5.ButtonText.Replace(Environment.NewLine, " "));
            foDlg = new ConfigFileOperationDialog(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)MenuName.FILE_LIST], SaPlatform.SaMainForm);
            foDlg.TargetFileKind = fileKind;
            foDlg.Title = dlgTitle;
            foDlg.DriveIdName = drvName;
            foDlg.ReadFilePath = path + Path.DirectorySeparatorChar;
            foDlg.ReadFileExts = fileExts;

            if (foDlg.InitializeDialog())
            {
                Button5.Dialog = foDlg;
            }
            else
            {
                Button5.Dialog = null;
            }
        }

        /// <summary>
        /// ファンクション⑦ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// ファンクション⑦ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton6()
        {
            //処理対象の相手先フォルダファイルリストを表示する
            //設定ドライブと乖離がないことをチェック
            FoParamControl paramControl = new FoParamControl();
            // Drive check for Button6, identical to the other handlers.
            string drvName = paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) + ":";
            long val = (long)m_ParamArray[(int)ParamID.ID_FUN2_FO_DL].BaseValue;
            string val2 = FoParamControl.ConvertDlCodeToDlStr((int)val) + ":";
            if (drvName.CompareTo(val2) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FILE_OPERATION_ERROR);
                Button6.Dialog = null;
                return;
            }

            string path = Path.Combine(drvName + readDirPath, Button6.ButtonText.Replace(Environment.NewLine, " "));
            foDlg = new ConfigFileOperationDialog(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)MenuName.FILE_LIST], SaPlatform.SaMainForm);
            foDlg.TargetFileKind = fileKind;
            foDlg.Title = dlgTitle;
            foDlg.DriveIdName = drvName;
            foDlg.ReadFilePath = path + Path.DirectorySeparatorChar;
            foDlg.ReadFileExts = fileExts;

            // Button6 gets the dialog on success and null on failure.
            if (foDlg.InitializeDialog())
            {
                Button6.Dialog = foDlg;
            }
            else
            {
                Button6.Dialog = null;
            }
        }

        /// <summary>
        /// ファンクション⑧ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// ファンクション⑧ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton7()
        {
            //処理対象の相手先フォルダファイルリストを表示する
            //設定ドライブと乖離がないことをチェック
            FoParamControl paramControl = new FoParamControl();
            // Drive check for Button7, identical to the other handlers.
            string drvName = paramControl.GetDriveNameFromParameter(m_ParamArray[(int)ParamID.ID_FUN2_FO_DL]) + ":";
            long val = (long)m_ParamArray[(int)ParamID.ID_FUN2_FO_DL].BaseValue;
            string val2 = FoParamControl.ConvertDlCodeToDlStr((int)val) + ":";
            if (drvName.CompareTo(val2) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FILE_OPERATION_ERROR);
                Button7.Dialog = null;
                return;
            }

            // Button7's label names the subfolder; the dialog is stored in the shared foDlg field
            // as in every other handler.
            string path = Path.Combine(drvName + readDirPath, Button7.ButtonText.Replace(Environment.NewLine, " "));
            foDlg = new ConfigFileOperationDialog(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)MenuName.FILE_LIST], SaPlatform.SaMainForm);
            foDlg.TargetFileKind = fileKind;
            foDlg.Title = dlgTitle;
            foDlg.DriveIdName = drvName;
            foDlg.ReadFilePath = path + Path.DirectorySeparatorChar;
            foDlg.ReadFileExts = fileExts;

            if (foDlg.InitializeDialog())
            {
                Button7.Dialog = foDlg;
            }
            else
            {
                Button7.Dialog = null;
            }
        }
    }
}
