/*
 * Save menu that adds a Save All Results function on top of MenuSave1. Initialize binds button 2
 * to the save-as-type parameter and subscribes OnChangeSaveAsType, so button 5's label shows xml
 * or csv; BeforeLoadMenu applies the current value once. Pressing button 5 closes any open dialog
 * and runs OnFileSave. OnFileSave picks the extension, asks for the next file name, checks that
 * the target can be written and then opens a ResultAllDialog on F5.
 */
using System;
using System.Windows.Forms;
using AppLibBase;
using AppMainPlatform;

namespace AppViewBase.Menu
{
   /// <summary>
   /// セーブメニュー
   /// </summary>
   public class MenuSave : MenuSave1
   {
      #region フィールド
      /// <summary>
      /// 全Result画面 ダイアログフォーム
      /// </summary>
      protected ResultAllDialog m_dlgResultAll = null;
      #endregion

      /// <summary>
      ///　コンストラクタ
      ///　</summary>
      /// <param name="platform">プラットフォーム</param>
      /// <param name="paramArray">メニューパラメタ</param>
      public MenuSave(Platform platform, ParamBaseView[] paramArray, EventCollection events)
         : base(platform, paramArray, events)
      {
      }

      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="menuArray">メニューテーブル</param>
      public override void Initialize(MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);

         ParamBaseView[] paraArray = GetParamArray();
         Button2 = new ButtonInfo(paraArray[ParameterId.ViewSaveLoadSaveFileSaveAsType], ButtonType.Radio);
         Button5 = new ButtonInfo("Save All\nResults", ButtonType.DisplayDialog, null, SaveDialogMenu);

         paraArray[ParameterId.ViewSaveLoadSaveFileSaveAsType].AddAfterNotification(OnChangeSaveAsType);
         // The RESULT slot of FileHeader is set to the result-all header, which
         // OnFunctionButton5_Down passes to OnFileSave as the file-name header.
         FileHeader[(int)SaveType.RESULT] = BaseAppDefine.FILE_RESULTALL_HEADER;
      }
      /// <summary>
      /// BeforeLoadメニュー処理
      /// </summary>
      public override void BeforeLoadMenu()
      {
         base.BeforeLoadMenu();
         ParamBaseView[] paraArray = GetParamArray();
         // Called directly with the current value so that button 5's text matches even before any
         // change notification arrives.
         OnChangeSaveAsType(ParameterId.ViewSaveLoadSaveFileSaveAsType,
                            paraArray[ParameterId.ViewSaveLoadSaveFileSaveAsType].BaseValue);
      }

      /// <summary>
      /// Function5Button押下処理
      /// </summary>
      public override void OnFunctionButton5_Down()
      {
         base.OnFunctionButton5_Down();
         
         if(SaPlatform == null)
         {
            return;
         }
         SaPlatform.CloseDialog();
         OnFileSave( FileHeader[( int ) SaveType.RESULT] );
      }

      #region Protected Methods
      /// <summary>
      /// 保存形式変更時の通知先
      /// </summary>
      /// <param name="nId">パラメータID</param>
      /// <param name="newValue">値</param>
      protected virtual void OnChangeSaveAsType(long nId, object newValue)
      {
         // newValue is unboxed as a long; any value other than XML or CSV leaves button 5's text
         // as it was.
         long saveType = (long)newValue;

         switch (saveType)
         {
            case (long)SaveFileFormatType.XML:
               Button5.ButtonText = "Save All Results\nxml DATA";      //xml
               break;
            case (long)SaveFileFormatType.CSV:
               Button5.ButtonText = "Save All Results\ncsv DATA";      //csv
               break;
            default:
               break;
         }
      }

      /// <summary>
      /// 保存処理
      /// </summary>
      /// <param name="strHeader">保存時のファイル名</param>
      protected virtual void OnFileSave(string strHeader)
      {
         try
         {
            ParamBaseView[] paraArray = GetParamArray();

            string strSep;

            string strPath = CreateFolderPath();

            // デフォルトはxmlで、設定値によりcsvも指定する
            string sExt = ".xml";
            // Any type other than CSV, XML included, saves with the .xml extension.
            if ( (long)paraArray[ ParameterId.ViewSaveLoadSaveFileSaveAsType ].BaseValue == ( int ) SaveFileFormatType.CSV )
            {
               sExt = ".csv";
            }

            // GetNextFileNameForSave returns the name part in strSep, and OverFileNumber later
            // receives the inverse of its result.
            bool bSepFlg = !BaseNumberChain.GetNextFileNameForSave( strHeader, strPath, sExt, out strSep );
            //書き込み可否チェック
            FileControl.ErrorCodeId retCode = FileControl.IsWritableStatus( strPath + strSep + sExt );

            // The check covers the full target name, for example strPath + strSep + ".csv". Each
            // of the three failures sends its own SaveRecall error, and no dialog opens.
            switch (retCode)
            {
               case FileControl.ErrorCodeId.FILE_ACCESS:
                  ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
                  break;
               case FileControl.ErrorCodeId.DISK_FULL:
                  ErrorControlCommon.SendError(ErrorCode.SaveRecall_EmptyCapacity);
                  break;
               case FileControl.ErrorCodeId.WRITE_DISABLED:
                  ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
                  break;
               default:
                  // Every other status opens the dialog. A temporary string parameter carries the
                  // chosen name, with FILENAME_LENGTH as its length argument, and the title adds
                  // the drive name looked up by the device-list value.
                  ViewParamString tmpFileName = new ViewParamString(0, 3);
                  tmpFileName.ParameterSetString( strHeader, false, strSep, 0, BaseAppDefine.FILENAME_LENGTH, string.Empty);

                  long deviceList = (long)((ParamBaseView)DeviceList).BaseValue;
                  m_dlgResultAll = new ResultAllDialog(Events, SaPlatform, SaveDialogMenu, tmpFileName, DeviceList);
                  m_dlgResultAll.Title = tmpFileName.strTitle + "  (" + FileControl.DriveNameAll[deviceList] + ")";
                  m_dlgResultAll.Ext = sExt;
                  m_dlgResultAll.OverFileNumber = bSepFlg;
                  m_dlgResultAll.SaveFolder = strPath;
                  SaPlatform.OpenDialogOnButton(m_dlgResultAll, FKeyID.F5);
                  break;
            }
         }
         catch (Exception ex)
         {
            // Exceptions are written to the event log instead of propagating to the button
            // handler.
            SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ERROR, this.ToString(), "OnFileSave -> " + ex.Message);
         }
      }

      /// <summary>
      /// 保存ディレクトリのパスを作るメソッド
      /// </summary>
      /// <returns>パス</returns>
      protected virtual string CreateFolderPath()
      {
         // The device-list parameter's value selects the drive, both here and for the dialog title
         // in OnFileSave.
         long deviceList = (long)((ParamBaseView)DeviceList).BaseValue;

         //このアプリのパスを取得
         string path = FileControl.GetFolderPath( SaPlatform, deviceList, FileControl.UserSubFolder.DigitizeData, true );

         return path;
      }
      #endregion
   }
}
