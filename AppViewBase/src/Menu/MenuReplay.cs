/*
 * Replay menu for choosing a storage device, an application folder and then a digitize-data file.
 * Initialize caches the menu table, the file-list menu and the selected-device and selected-app
 * parameters, then builds the device-select dialog. It also subscribes SetButtonText to the
 * app-name parameter, so buttons 2 and 7 are enabled only while an application is chosen. Select
 * File goes through OnButton7, which checks disk, folder and files before building a fresh
 * DigitizeDataListDialog for each opening. Close returns to the last application menu.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
   /// <summary>
   /// リプレイメニュー
   /// </summary>
   public class MenuReplay : MenuInfo
   {
      #region フィールド
      /// <summary>イベント</summary>
      protected EventCollection m_event = null;
      /// <summary>パラメタ</summary>
      protected ParamBaseView[] m_ParamArray = null;
      /// <summary>デバイス選択ダイアログ</summary>
      protected DeviceSelectDialogReplay m_DeviceSelectDialog = null;
      /// <summary>ディジタイズデータダイアログ</summary>
      protected DigitizeDataListDialog m_FileList = null;
      /// <summary>ファイルリストメニュー</summary>
      protected MenuFileListDialogBase m_FileListMenu = null;
      /// <summary>メニューテーブル</summary>
      protected MenuInfo[] m_MenuArray = null;
      /// <summary>選択中のデバイス ViewParamDevice型</summary>
      protected AppViewParamDevice m_SelectDevice = null;
      /// <summary>選択中のアプリケーション名</summary>
      protected ViewParamString m_SelectAppName = null;
      #endregion

      /// <summary>
      ///　コンストラクタ
      ///　</summary>
      /// <param name="platform">プラットフォーム</param>
      /// <param name="paramArray">メニューパラメタ</param>
      public MenuReplay(Platform platform, ParamBaseView[] paramArray, EventCollection events)
         : base(platform, paramArray)
      {
         menuTitle = "Replay";
         PageNo = 1;
         PageMax = 1;
         m_event = events;
         m_ParamArray = paramArray;
      }

      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="menuArray">メニューテーブル</param>
      public override void Initialize(MenuInfo[] menuArray)
      {
         // The menu table and the two selection parameters are cached because the button handlers
         // and notifications read them later, outside Initialize.
         m_MenuArray = menuArray;
         m_FileListMenu = (MenuFileListDialogBase)m_MenuArray[(int)MenuInfoId.MenuReplayFileListDialog];
         m_SelectDevice = (AppViewParamDevice)m_ParamArray[(int)ParameterId.ViewReplayDeviceSelectedDevice];
         m_SelectAppName = (ViewParamString)m_ParamArray[(int)ParameterId.ViewReplayDeviceSelectedAppName];

         base.Initialize(m_MenuArray);
         NextMenu = null;

         MenuInfo deviceSelectMenu = m_MenuArray[(int)MenuInfoId.MenuReplayDeviceSelect];
         // The dialog is given this menu and the selected-device parameter; its SelectDeviceText
         // supplies button 1's label here and again in BeforeLoadMenu.
         m_DeviceSelectDialog = new DeviceSelectDialogReplay(SaPlatform, m_ParamArray, deviceSelectMenu, this, m_event, m_SelectDevice);

         Button1 = new ButtonInfo(m_DeviceSelectDialog.SelectDeviceText, ButtonType.None, deviceSelectMenu);
         Button2 = new ButtonInfo("Application", ButtonType.None, deviceSelectMenu);
         Button3 = null;
         Button4 = null;
         Button5 = null;
         Button6 = null;
         // m_FileList is still null at this point; ViewFileSelectDialog assigns each newly built
         // dialog to Button7.Dialog instead.
         Button7 = new ButtonInfo("Select File", ButtonType.DisplayDialog, m_FileList, m_FileListMenu);
         Button8 = new ButtonInfo("Close", ButtonType.None);

         // Buttons 2 and 7 carry message 49 as their error text, the same message
         // FileListDialogViewCheck sends when no files are found.
         string buttonMsg = BaseMessageControl.GetMessage(49);
         Button2.ErrorMessage = buttonMsg;
         Button7.ErrorMessage = buttonMsg;

         Button7.AddNotification(OnButton7);

         // Each change of the selected app name re-runs SetButtonText, which keeps button 2's text
         // and the enabled state of buttons 2 and 7 in step.
         m_SelectAppName.AddAfterNotification(SetButtonText);
      }

      /// <summary>
      /// Beforeメニュー
      /// </summary>
      public override void BeforeLoadMenu()
      {
         base.BeforeLoadMenu();
         Button1.ButtonText = m_DeviceSelectDialog.SelectDeviceText;
         // SetButtonText ignores its arguments, so 0 and null only satisfy the notification
         // signature.
         SetButtonText(0, null);
      }

      /// <summary>
      /// Function1Button押下処理
      /// </summary>
      public override void OnFunctionButton1_Down()
      {
         // Only opens the device-select dialog; the base handler is not called here.
         m_DeviceSelectDialog.OpenDialog();
      }

      /// <summary>
      /// Function2Button押下処理
      /// </summary>
      public override void OnFunctionButton2_Down()
      {
         // The folder dialog starts at the device's digitize-data save root without an application
         // name appended, and it is given m_SelectAppName.
         string drive = m_SelectDevice.DriveLetter + DigitizeDataFileInfo.DigitizeDataSavePath;
         DgtzDataFolderSelectDialog dlg = new DgtzDataFolderSelectDialog(m_event, SaPlatform, m_MenuArray[(int)MenuInfoId.MenuReplayDeviceSelect], m_SelectAppName, drive);
         SaPlatform.OpenDialogOnButton(dlg, FKeyID.F2);
      }

      /// <summary>
      /// Function8Button押下処理
      /// </summary>
      public override void OnFunctionButton8_Down()
      {
         SaPlatform.LoadLastAppMenu();
      }

      /// <summary>
      /// Select Fileボタン押下処理
      /// </summary>
      /// <param name="val">パラメータ値</param>
      private bool OnButton7(long val)
      {
         // Single selection without check boxes; a false result means the checks failed and no
         // dialog was prepared.
         return ViewFileSelectDialog(false, false, Button7);
      }

      #region Notification
      /// <summary>
      /// ボタンに表示するテキストをセットする
      /// </summary>
      public void SetButtonText( long ID , object obj )
      {
         // The stored app name is mapped between the SHORT and LONG name types, and an empty
         // result is treated as no application selected.
         string selectApp = DigitizeDataFileInfo.GetDigitizeApplicationName( ( APP_DIGITIZE_APP_NAME_TYPE ) APP_DIGITIZE_APP_NAME_TYPE.SHORT ,
                                                                              ( APP_DIGITIZE_APP_NAME_TYPE ) APP_DIGITIZE_APP_NAME_TYPE.LONG , m_SelectAppName.Value );

         bool enable = true;
         // Example: with an empty name, button 2 reads Application with *** on the next line, and
         // buttons 2 and 7 are both disabled.
         if ( string.Compare( selectApp , string.Empty , true ) == 0 )
         {
            selectApp = "***";
            enable = false;
         }

         Button2.Enabled = enable;
         Button7.Enabled = enable;

         Button2.ButtonText = "Application" + "\n" + selectApp;
      }
      #endregion

      #region Private メソッド
      /// <summary>
      /// ファイル選択ダイアログを表示する
      /// </summary>
      /// <param name="MultiSelect">複数選択identifier</param>
      /// <param name="CheckBox">チェックボックスターミネーター</param>
      /// <param name="Button">ボタンインフォメーション</param>
      /// <returns>成功（true）・失敗（false）</returns>
      private bool ViewFileSelectDialog( bool MultiSelect, bool CheckBox,
                                ButtonInfo Button )
      {
         if( m_SelectAppName.Value.Length <= 0  )
         {
            return false;
         }

         if( !FileListDialogViewCheck() )
         {
            return false;
         }

         string appName = m_SelectAppName.Value;
         // Both the data-file and the parameter-file extensions are listed; MainFileIndex 0 below
         // refers to the data-file pattern at index 0.
         string[] searchPatternList = new string[2];
         searchPatternList[0]="*" +  DigitizeDataFileInfo.DigitizeDataFileExtension;
         searchPatternList[1]="*" + DigitizeDataFileInfo.DigitizeParamFileEntension;
         m_FileListMenu.BackMenu = this;
         this.m_FileList = new DigitizeDataListDialog(this.m_event, SaPlatform, m_FileListMenu);
         this.m_FileList.MultiSelect = MultiSelect;
         this.m_FileList.CheckBox = CheckBox;

         // Files are read from drive letter + save path + app name, the same folder that
         // FileListDialogViewCheck has just verified.
         this.m_FileList.ReadFilePath = m_SelectDevice.DriveLetter + DigitizeDataFileInfo.DigitizeDataSavePath + appName;
         this.m_FileList.DriveIdName = m_SelectDevice.DriveLetter;
         this.m_FileList.SearchPatternList = searchPatternList;
         this.m_FileList.MainFileIndex = 0;
         this.m_FileList.Closed += new EventHandler(OnFileSelectDialogClosed);   //ダイアログは使いまわさず開くたびに生成して閉じたらnullにします

         this.m_FileList.ListInit();

         EraseDialog = false;
         m_FileListMenu.SetParameter(this.m_FileList);
         SaPlatform.MenuButtonVisible(false);
         Button.Dialog = this.m_FileList;
         return true;
      }
      /// <summary>
      /// ファイル選択ダイアログ表示チェック
      /// </summary>
      /// <returns>成功（true）・失敗（false）</returns>
      private bool FileListDialogViewCheck()
      {
         //ファイルドライブ存在チェック
         if ( !FileControl.IsExistDisk( m_SelectDevice.DriveLetter.ToCharArray()[0].ToString() ) )
         {
            // Only the first character of DriveLetter is passed to the disk check.
            ErrorControlCommon.SendError( ErrorCode.SaveRecall_NoDisk );
            return false;
         }

         string appName = m_SelectAppName.Value;
         string saveFolder = m_SelectDevice.DriveLetter + DigitizeDataFileInfo.DigitizeDataSavePath + appName;

         DirectoryInfo di = new DirectoryInfo( saveFolder );
         if ( !di.Exists )
         {
            // A missing application folder is reported as SaveRecall_NoFolder, separate from a
            // missing disk.
            ErrorControlCommon.SendError( ErrorCode.SaveRecall_NoFolder );
            return false;
         }

         string[] searchPatternList = new string[2];
         searchPatternList[0] = "*" + DigitizeDataFileInfo.DigitizeDataFileExtension;
         searchPatternList[1] = "*" + DigitizeDataFileInfo.DigitizeParamFileEntension;
         FileInfo[] dir = DigitizeDataFileInfo.GetDataFileList( saveFolder , searchPatternList );

         // A null list and an empty list are treated alike: message 49 is sent and no dialog is
         // built.
         if ( dir == null || dir.Length == 0 )
         {
            BaseMessageControl.SendErrorMessage( 49 );
            return false;
         }

         return true;
      }

      /// <summary>
      /// ファイル選択ダイアログを閉じた時
      /// </summary>
      /// <param name="sender">イベント発生者</param>
      /// <param name="e">EventArgsを格納する参照</param>
      private void OnFileSelectDialogClosed( object sender, EventArgs e )
      {
         // Clearing the field lets the next Select File press build a new dialog.
         this.m_FileList = null;
      }
      #endregion

   }
}
