/*
 * Lists the files of one directory whose extensions appear in a caller-supplied list, and lets the
 * user delete, protect, move or copy the checked files. After construction the caller sets Title,
 * DriveIdName, ReadFilePath and ReadFileExts, then calls InitializeDialog. InitializeDialog
 * validates those settings, fills the list through AddFileExtsList, sorts it, trims it to a
 * configured maximum and converts sizes to kilobytes. No file is changed here directly: each
 * action builds a synchronous DocMsg control command and sends it to the document side through
 * SaPlatform. Protect, move and copy first show a confirmation box whose left button calls
 * OnChangeProtection, OnMoveToUsb or OnCopyToHdd. FuncBtn5 stores the destination drive in
 * m_CopyToDevice, and the move callback reads it from there.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using AppMainPlatform;            // プラットフォームのインターフェース
using ConfigLib;

namespace ConfigView
{
	/// <summary>
	/// FileOperationDialog の概要の説明です
	/// </summary>
	public class ConfigFileOperationDialog : FileListDialogBase
	{
		private System.ComponentModel.IContainer components = null;					
				// 必要なデザイナ変数です。

		private ArrayList m_ReadFileExts = null;
		
		// ソートのキー値
		private int indexName = 0;
		/// <summary>
		/// Column positions of the date, size and protect subitems. InitializeDialog recomputes
		/// them from the FileParam_ flags, and OnChangeProtection uses indexProt to update the
		/// protect cell.
		/// </summary>
		private int indexTime = 0;
		private int indexSize = 0;
		private int indexProt = 0;

		//protect 文字列定義
		private const string protectOn = "On";
		/// <summary>
		/// AddFileExtsList writes protectOn or "-" for a file, and InitializeDialog turns "-" into
		/// protectOff. OnChangeProtection writes either constant after reading the attribute back
		/// from disk.
		/// </summary>
		private const string protectOff = "Off";
		
		//ファイルの場所
		private FileKind fileKind;

		/// <summary>
		/// Sent as the second element of the delete, move and copy request payloads.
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
		/// Extensions to list, compared case-insensitively against FileInfo.Extension. That value
		/// includes the leading dot, so entries need the dot to match. A null or empty list skips
		/// AddFileExtsList entirely.
		/// </summary>
		public ArrayList ReadFileExts
		{
			get
			{
				return m_ReadFileExts;
			}
			set
			{
				m_ReadFileExts = value;
			}
		}

		//移動コピー先
		private string m_CopyToDevice = "";

		/// <summary>
		/// Kept because every confirmation box is built with the event collection.
		/// </summary>
		private EventCollection m_Events = null;
		/// <summary>
		/// Parameter table indexed by PARAM_INDEX_CNFG. Entry ID_345 caps the list length, and
		/// ID_348 names the drive that FuncBtn5 compares with the default device.
		/// </summary>
		private ParamBaseView[] m_ParamArray = null;
		
		/// <summary>
		/// Turns on the date, size and protect flags so every row carries all three subitems, and
		/// leaves Title, DriveIdName, ReadFilePath and ReadFileExts empty. InitializeDialog refuses
		/// an empty title, drive or path, so the caller must assign them between construction and
		/// that call.
		/// </summary>
		public ConfigFileOperationDialog( EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo menu, Form ParentDialog )
			: base(events, platform, menu, ParentDialog)
		{
			// デザイナ情報と要求情報を関連付けます。
			InitializeComponent();			

			m_Events = events;

			m_ParamArray = paramArray;

			// 出力用ユーザ操作用のダイヤログのインスタンス化:画面タイトル文字列の設定
			TitleString = "File Operation";
			// コントール:タイトルの設定
			Title = "";				// 最初は、何も設定しないよ

			// コントール:拡張子を隠す設定
			FileParam_ExtHide = false;

			// コントール:各種属性の表示設定 (日付、サイズ、プロテクト)
			FileParam_DateTime = true;
			FileParam_Size = true;
			FileParam_Protect = true;
			
			// ドライブ情報の設定
			DriveIdName = "";
			
			// ファイル情報の取得先設定
			ReadFilePath = "";

			// ファイル情報の拡張子の設定
			ReadFileExt = "";
			ReadFileExts = null;
		}

		/// <summary>
		/// Shows an error and returns false when a setting is invalid, the directory is missing,
		/// the list ends up empty or a size cell cannot be parsed. Otherwise it returns true, with
		/// the list holding the sorted, trimmed and reformatted rows.
		/// </summary>
		public bool InitializeDialog()
		{
			// タイトルの設定
			if( Title == null || Title.Length == 0 )
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_049);
				return false;
			}
			// The drive id must be exactly two characters long; null or any other length is
			// refused.
			if( DriveIdName == null || DriveIdName.Length != 2 )
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_054);
				return false;
			}

			// The path must be longer than two characters, so a bare two-character value is
			// refused before the directory check.
			if( ReadFilePath == null || ReadFilePath.Length <= 2 )
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_049);
				return false;
			}
			if( Directory.Exists(ReadFilePath) != true )
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_104);
				return false;
			}
			
			// 親クラスの処理をコール
			Initialize();

			// ファイル一覧表示
			if( m_ReadFileExts != null && m_ReadFileExts.Count != 0 )
			{

				// 既存ファイルの一覧表示
				AddFileExtsList();

				// ソート実施
				listView.Sorting = SortOrder.Ascending;
				// Sorting happens before the trim below, so the rows kept are the first ones in
				// ascending order.
				listView.Sort();
			}

			// リストに表示するファイルがなければエラー
			if( listView.Items.Count == 0)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_104);
				return false;
			}


			// Maximum row count, taken from parameter ID_345. Example: 150 matching files with a
			// maximum of 100 give lCount 100, and the last 50 rows in sort order are dropped; 30
			// files give lCount 30.
			long maxFileListCount = (long)((ParamBase)m_ParamArray[(long)PARAM_INDEX_CNFG.ID_345]).BaseValue;
			int lCount;

			if (listView.Items.Count > maxFileListCount)
			{
				lCount = (int)maxFileListCount;
			}
			else
			{
				lCount = listView.Items.Count;
			}

			// リストの整形　List → Array → List
			ListViewItem[] lvAfter = new ListViewItem[listView.Items.Count];
			// The rows are copied out to an array and only the first lCount are kept, because the
			// list is cleared and refilled with them further down.
			ListViewItem[] lItems = new ListViewItem[lCount ];
			listView.Items.CopyTo(lvAfter, 0);
			Array.Copy(lvAfter, lItems, lCount);

			// With all three flags true, as the constructor sets them, the indices come out 0, 1,
			// 2 and 3. This matches the order in which AddFileExtsList appends the date, size and
			// protect subitems.
			indexName = 0;
			indexTime = 0;
			indexSize = 0;
			indexProt = 0;
			// List　column 表示位置
			if( FileParam_DateTime == true )
			{
				indexTime = indexName + 1;
			}
			if( FileParam_Size == true )
			{
				indexSize = indexTime + 1;
			}
			if( FileParam_Protect == true )
			{
				indexProt = indexSize + 1;
			}

			// 名称リストのカラム
			listView.Columns[indexName].Text = "Name";
			listView.Columns[indexName].TextAlign = HorizontalAlignment.Left;
			listView.Columns[indexName].Width = 340;

			// 時刻リストのカラム
			listView.Columns[indexTime].Text = "Date         Time";
			listView.Columns[indexTime].TextAlign = HorizontalAlignment.Left;
			listView.Columns[indexTime].Width = 170;

			// サイズリストのカラム
			listView.Columns[indexSize].Text = "Size[KB]";
			listView.Columns[indexSize].TextAlign = HorizontalAlignment.Right;

			// リード・オンリー
			listView.Columns[indexProt].Text = "Protect";
			listView.Columns[indexProt].TextAlign = HorizontalAlignment.Center;

			for(int i=0;i<lCount;i++)
			{
				long kb;

				// file size [Bytes]→[KBytes]
				try
				{
					// Sizes arrive in bytes and are rounded up to whole kilobytes. Example: 2049
					// bytes gives 2049 / 1024 = 2 with remainder 1, so 3 KB; 2048 gives exactly 2;
					// 0 stays 0. Text that is not a number makes long.Parse throw, and the whole
					// setup fails.
					kb = long.Parse(lItems[i].SubItems[indexSize].Text) / 1024;
					if( long.Parse(lItems[i].SubItems[indexSize].Text) % 1024 > 0 )
					{
						kb++;
					}
				}
				catch
				{
					ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_049);
					return false;
				}
				lItems[i].SubItems[indexSize].Text = kb.ToString();

				//protect
				if( lItems[i].SubItems[indexProt].Text == "-" )
				{
					lItems[i].SubItems[indexProt].Text = protectOff;
				}
			}

			// The list is refilled between BeginUpdate and EndUpdate so it redraws only once.
			listView.BeginUpdate();
			// リストの端から端までクリアーします。
			listView.Items.Clear();				// 初期化

			// 各データの表示処理
			listView.Items.AddRange(lItems);

			listView.EndUpdate();

			// 終了
			return true;
		}

		/// <summary>
		/// Rebuilds the list from the directory. For each extension in m_ReadFileExts in turn, it
		/// scans every file in ReadFilePath and adds a row for each match, with subitems only for
		/// the enabled FileParam_ flags. Rows come out grouped in the order of the extension list;
		/// InitializeDialog sorts them afterwards.
		/// </summary>
		protected void AddFileExtsList()
		{
			// Decendent file list items
			ArrayList lvItem = new ArrayList();

			DirectoryInfo dInfo = new DirectoryInfo(ReadFilePath);
			
			if(dInfo.Exists)
			{
				for( int i=0;i<m_ReadFileExts.Count;i++)
				{
					string strExt = (string)m_ReadFileExts[i];

					// Get file list
					FileInfo[] fileInfos = dInfo.GetFiles();

					for(int j=0;j<fileInfos.Length;j++)
					{
						FileInfo fInfo = fileInfos[j];
					
						// Both sides are lowered, so ".XML" matches ".xml".
						if( fInfo.Extension.ToLower() == strExt.ToLower() )
						{
							// 拡張子をカットした表示名を残すかどうか
							ListViewItem item;
							// With the extension hidden, the row text no longer names the file on
							// disk. That is why the protect, move and copy callbacks refuse to run
							// in that mode.
							if( FileParam_ExtHide == true )
							{
								item = new ListViewItem( Path.GetFileNameWithoutExtension(fInfo.Name) );
							}
							else
							{
								item = new ListViewItem( fInfo.Name );
							}
			
							// Add date subitem
							if( FileParam_DateTime == true )
							{
								item.SubItems.Add( fInfo.LastWriteTime.ToString() );
							}

							// Add size subitem
							if( FileParam_Size == true )
							{
								item.SubItems.Add( fInfo.Length.ToString() );
							}
						
							// Add protect subitem (File.Attribute = ReadOnly)
							if( FileParam_Protect == true )
							{
								// Read-only files get protectOn and all others get "-", which
								// InitializeDialog later shows as protectOff.
								item.SubItems.Add( ( fInfo.Attributes & FileAttributes.ReadOnly ) != 0 ? protectOn : "-" );
							}
						
							lvItem.Add(item);
						}
					}
				}
			}

			// Add items to file list
			// Make item array from array list;

			ListViewItem[] items;
			// AddRange takes an array, so the ArrayList is copied into one.
			items = new ListViewItem[lvItem.Count];
			for(int i=0;i<lvItem.Count;i++)
			{
				items[i] = (ListViewItem)lvItem[i];
			}
			listView.BeginUpdate();
			// Any rows already in the list are dropped, so only the matching files remain.
			listView.Items.Clear();
			listView.Items.AddRange(items);

			listView.EndUpdate();

		}

		/// <summary>
		/// プロテクト機能
		/// </summary>
		protected override void FuncBtn4()
		{
			// Protect button: it needs at least one checked row and then asks for confirmation.
			// The change itself happens only in OnChangeProtection, which the confirm box calls
			// with its choice; the left button is labelled Change.
			ConfirmMsgDelegate pLeftFunc;
			MessageInfo protectMesseage = null;
			MsgConfirm pObj = null;

			// 確認画面が表示中の場合閉じる
			if(base.SaPlatform.CurrentMsg != null){
				// Closes any confirmation still open, so only the new one is shown.
				base.SaPlatform.CurrentMsg.Close();
			}
			
			// チェックボックスが未選択はエラー
			if (this.listView.CheckedItems.Count == 0)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_090);
				return;
			}
			
			// 保存
			protectMesseage = new MessageInfo("Do you change the protection of the selected file?");
			pLeftFunc = new ConfirmMsgDelegate(OnChangeProtection);
			pObj = new MsgConfirm(SaPlatform, m_Events);
			pObj.SetMessage(protectMesseage, pLeftFunc, "Change", "Cancel", true );
			SaPlatform.DisplayMessage(pObj);
		}

		/// <summary>
		/// Runs over the checked rows in list order. For each one it asks the document side
		/// synchronously to change the file's protection, then reads the file's attributes back
		/// from disk to set the protect cell. A failed request or attribute read stops the loop;
		/// earlier rows are already changed and later rows are left untouched.
		/// </summary>
		private void OnChangeProtection(bool LeftSelect)
		{
			if (LeftSelect)
			{
				if (this.FileParam_ExtHide == true)
				{
					ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_049);
				}
				else
				{
					foreach (ListViewItem item in listView.Items)
					{
						if (item.Checked)
						{
							// The row text is the full file name here, because the
							// hidden-extension case was refused above.
							string strSrc = Path.Combine(ReadFilePath, item.Text);

							DocMsg m = new DocMsg();
							m.SaDocMsgKind = DocMsgKind.CONTROL;
							m.Type = DocMsgType.CTRL_APP_CMD;
							m.ID = FileControl.REQ_FL_CHANGE_PROTECT;
							m.Obj = strSrc;
							m.Sync = true;
							m.Sender = SenderName.View;
							if (SaPlatform.SendToDocument(m) != ReturnStatus.SUCCESS)
							{
								return;
							}
							
							// ability to be Read and Write
							try
							{
								// The cell shows the attribute actually found on disk, not an
								// assumed toggle.
								item.SubItems[indexProt].Text = (( File.GetAttributes(strSrc) & FileAttributes.ReadOnly ) != 0 ? protectOn : protectOff );
							}
							catch
							{
								ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_049);
								return;
							}

						}
					}
				}
			}
			return;
		}

		/// <summary>
		/// Move/copy button: it first checks that both the default device and the drive named by
		/// parameter ID_348 answer REQ_FL_INITIALIZE. When the parameter names the default device,
		/// the files are moved to the first other drive SearchDevice finds; otherwise they are
		/// copied to drive "D". The confirmation text is an error-table message followed by the
		/// drive, for example " (E:)".
		/// </summary>
		protected override void FuncBtn5()
		{
			MessageInfo moveCopyMessage = null;
			MsgConfirm pObj = null;

			// 確認画面が表示中の場合閉じる
			if(base.SaPlatform.CurrentMsg != null){
				base.SaPlatform.CurrentMsg.Close();
			}

			// チェックボックスが未選択はエラー
			if (this.listView.CheckedItems.Count == 0)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_090);
				return;
			} 

			// USB, HDD の存在確認
			string defaultDevice = FoConf.defaultDevice;
			if (SaPlatform.SendToDocumentObj(DocMsgKind.CONTROL, DocMsgType.CTRL_APP_CMD, FileControl.REQ_FL_INITIALIZE, defaultDevice, true, SenderName.View) != ReturnStatus.SUCCESS)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_054);
				return;
			}
			// GetDriveNameFromParameter turns a two-character drive name into a single letter, so
			// it can be compared with FoConf.defaultDevice.
			string targetDevice = GetDriveNameFromParameter(m_ParamArray[(long)PARAM_INDEX_CNFG.ID_348]);
			if (SaPlatform.SendToDocumentObj(DocMsgKind.CONTROL, DocMsgType.CTRL_APP_CMD, FileControl.REQ_FL_INITIALIZE, targetDevice, true, SenderName.View) != ReturnStatus.SUCCESS)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_054);
				return;
			}

			if (targetDevice == FoConf.defaultDevice)
			{
				// 指定されているデバイスが内蔵HDDであったらUSBメモリに移動する
				string device = SearchDevice();

				// An empty result means no drive from E onward is present, so nothing can receive
				// the move.
				if (device.CompareTo("") == 0)
				{
					ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_091);
					return;
				}

				// Stored in a field because OnMoveToUsb runs later, from the confirm box, and
				// reads the drive from there.
				m_CopyToDevice = device;

				string messageBody = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ERROR_CODE_045);
				messageBody = messageBody + " (" + device + ":)";
				
				moveCopyMessage = new MessageInfo(messageBody);
				ConfirmMsgDelegate pLeftFunc = new ConfirmMsgDelegate(OnMoveToUsb);
				pObj = new MsgConfirm(SaPlatform, m_Events);
				pObj.SetMessage(moveCopyMessage, pLeftFunc, "Move", "Cancel", true);
			}
			else
			{
				// 指定されているデバイスが内蔵HDDではなかったら内蔵HDDにコピーする
				m_CopyToDevice = "D";

				// The drive appears only in the message here; OnCopyToHdd does not send
				// m_CopyToDevice.
				string messageBody = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.ERROR_CODE_046) + " ("+m_CopyToDevice+":)";

				moveCopyMessage = new MessageInfo(messageBody);
				ConfirmMsgDelegate pLeftFunc = new ConfirmMsgDelegate(OnCopyToHdd);
				pObj = new MsgConfirm(SaPlatform, m_Events);
				pObj.SetMessage(moveCopyMessage, pLeftFunc, "Copy", "Cancel", true);

			}
			SaPlatform.DisplayMessage(pObj);

		}
		/// <summary>
		/// For each checked row it sends a synchronous REQ_FL_MOVE_FILE carrying the path,
		/// TargetFileKind and destination drive. A row is removed, and the disk size text
		/// refreshed, only when the source file is gone afterwards. A failed request returns at
		/// once and skips the closing notice.
		/// </summary>
		private void OnMoveToUsb(bool LeftSelect)
		{
			if (LeftSelect == false)
			{
				return;
			}
			if (this.FileParam_ExtHide == true)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_049);
			}
			else
			{
				foreach (ListViewItem item in listView.Items)
				{
					if (item.Checked)
					{
						string strSrc = Path.Combine(ReadFilePath, item.Text);

						ArrayList data = new ArrayList();
						data.Add(strSrc);
						data.Add(this.TargetFileKind);
						data.Add(m_CopyToDevice);

						DocMsg m = new DocMsg();
						m.SaDocMsgKind = DocMsgKind.CONTROL;
						m.Type = DocMsgType.CTRL_APP_CMD;
						m.ID = FileControl.REQ_FL_MOVE_FILE;
						m.Obj = data;
						m.Sync = true;
						m.Sender = SenderName.View;
						if (SaPlatform.SendToDocument(m) != ReturnStatus.SUCCESS)
						{
							return;
						}
						if (File.Exists(strSrc) != true)
						{
							item.Remove();
							UpdateDiskSizeText();
							// After a removal, the focused row is reselected so that a row stays
							// highlighted.
							if (listView.Items.Count != 0 && listView.FocusedItem != null)
							{
								listView.FocusedItem.Selected = true;
							}
						}
						
					}
				}
				// Reached only after every checked row was sent successfully.
				ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.ERROR_CODE_137);
			}
		}
		
		/// <summary>
		/// Same loop as OnMoveToUsb, but it sends REQ_FL_COPY_FILE with no drive in the payload.
		/// Rows stay in the list because the source files remain.
		/// </summary>
		private void OnCopyToHdd(bool LeftSelect)
		{
			if (LeftSelect == false)
			{
				return;
			}
			if (this.FileParam_ExtHide == true)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_049);
			}
			else
			{
				foreach (ListViewItem item in listView.Items)
				{
					if (item.Checked)
					{
						string strSrc = Path.Combine(ReadFilePath, item.Text);

						ArrayList data = new ArrayList();
						data.Add(strSrc);
						data.Add(this.TargetFileKind);

						DocMsg m = new DocMsg();
						m.SaDocMsgKind = DocMsgKind.CONTROL;
						m.Type = DocMsgType.CTRL_APP_CMD;
						m.ID = FileControl.REQ_FL_COPY_FILE;
						m.Obj = data;
						m.Sync = true;
						m.Sender = SenderName.View;
						if (SaPlatform.SendToDocument(m) != ReturnStatus.SUCCESS)
						{
							return;
						}
					}
				}
				ErrorMessageShow.Instance().WarningShow(ErrorCodeId_Config.ERROR_CODE_136);
			}
		}

		/// <summary>
		/// Returns the first letter, in alphabetical order from E onward, that is a logical drive,
		/// or "" when none is. The loop starts at index 3, so A, B and D are never returned.
		/// </summary>
		private string SearchDevice()
		{
			string device = "";

			// 割り当て可能なドライブレター
			string[] letters = { "A", "B", "D", "E", "F", "G", "H", "I",
								"J", "K", "L", "M", "N", "O", "P", "Q", "R",
								"S", "T", "U", "V", "W", "X", "Y", "Z" };

			for (int i = 3; i < letters.GetLength(0); i++)
			{
				if (IsExistDriveLetter(letters[i]) == true)
				{
					device = letters[i];
					break;
				}
			}
			return device;
		}

		/// <summary>
		/// Matches the first character of each logical drive root, ignoring case. If the drive list
		/// cannot be read, the letter counts as absent.
		/// </summary>
		private bool IsExistDriveLetter(string dlStr)
		{
			string[] drives = null;
			try
			{
				drives = Environment.GetLogicalDrives();
			}
			catch
			{
				return false;
			}
			foreach (string device in drives)
			{
				if (device.Substring(0, 1).ToLower() == dlStr.ToLower())
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Looks up the name at the parameter's BaseValue in FileControl.DriveNameAll. A
		/// two-character name keeps only its first character, so "E:" becomes "E"; names of other
		/// lengths pass through unchanged.
		/// </summary>
		private string GetDriveNameFromParameter(ParamBaseView param)
		{
			string device = (string)FileControl.DriveNameAll[(long)((ParamBase)param).BaseValue];
			if (device.Length == 2)
			{
				device = device.Substring(0, 1);
			}
			return device;
		}

		/// <summary>
		/// Finds the position in driveList of the drive named by index, falling back to the
		/// position of the default drive. If neither name is in driveList,
		/// FileControl.DefaultDriveIndex itself is returned. Example: driveList {"C:", "E:"} with
		/// index naming "E:" gives 1.
		/// </summary>
		private int GetNewIndex(string[] driveList, long index)
		{
			int new_index = (int)FileControl.DefaultDriveIndex;
			string desirable_device = (String)FileControl.DriveNameAll[(int)index];
			string default_device = (String)FileControl.DriveNameAll[(int)FileControl.DefaultDriveIndex];
			int i;
			for (i = 0; i < driveList.Length; i++)
			{
				if (driveList[i] == desirable_device)
				{
					new_index = i;
					break;
				}
			}
			// i reaches driveList.Length only when the first loop found no match.
			if (i >= driveList.Length)
			{
				for (i = 0; i < driveList.Length; i++)
				{
					if (driveList[i] == default_device)
					{
						new_index = i;
						break;
					}
				}
			}
			return new_index;
		}

		/// <summary>
		/// Sends a synchronous delete request carrying the path and TargetFileKind, and returns
		/// true only when the document side reports SUCCESS.
		/// </summary>
		protected override bool FileDelete(string delFilePath)
		{
			// File Delete
			string strDel = delFilePath;

			ArrayList data = new ArrayList();
			data.Add(strDel);
			data.Add(this.TargetFileKind);
			
			DocMsg m = new DocMsg();
			m.SaDocMsgKind = DocMsgKind.CONTROL;
			m.Type = DocMsgType.CTRL_APP_CMD;
			m.ID = FileControl.REQ_FL_DELETE_FILE;
			m.Obj = data;
			m.Sync = true;
			m.Sender = SenderName.View;
			
			if (SaPlatform.SendToDocument(m) != ReturnStatus.SUCCESS)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// [Back]ボタン押下時処理
		/// </summary>
		// キャンセルボタン
		private void buttonBase1_Click(object sender, System.EventArgs e)
		{
			// 終了			
			this.Close();
		}


		/// <summary>
		/// リストビュー関係
		/// ソート機能
		/// </summary>
		public class SortableItem : System.Collections.IComparer
		{
			/// <summary>
			/// Index of the subitem whose text Compare orders by.
			/// </summary>
			private int _Col;

			public SortableItem(int Col)
			{
				_Col = Col;
			}

			/// <summary>
			/// Orders rows by the text of column _Col in descending order by negating the string
			/// comparison, so "b" comes before "a".
			/// </summary>
			public int Compare(object x, object y)
			{
				ListViewItem item_x = x as ListViewItem;
				ListViewItem item_y = y as ListViewItem;

				// x、y 降順で比較
				return (-1 * item_x.SubItems[_Col].Text.CompareTo(item_y.SubItems[_Col].Text));
			}
		}
 
		/// <summary>
		/// ダイアログロード初期
		/// </summary>
		// Load 時の表示アイテム
		private void ConfigFileOperationDialog_Load(object sender, System.EventArgs e)
		{
			// リストビューにあるアイテム数分ループ
			for (int i = 0; i < listView.Items.Count; i++)
			{
				// 最初の要素なら選択、それ以外は非選択状態にする
				if (listView.Items[i].Index == 0)
				{
					// The row at index 0 starts selected and every other row starts deselected.
					listView.Items[i].Selected = true;
				}
				else
				{
					listView.Items[i].Selected = false;
				}
			}
		}
		
		/// <summary>
		/// 使用しているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(664, 32);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(647, 24);
			// 
			// listView1
			// 
			this.listView1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(647, 365);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Location = new System.Drawing.Point(580, 491);
			this.m_btnCancel.Name = "m_btnCancel";
			// 
			// m_lblIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// ConfigFileOperationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.ClientSize = new System.Drawing.Size(696, 533);
			this.Name = "ConfigFileOperationDialog";
			this.ReadFileExt = "";
			this.ReadFilePath = "";
			this.Title = "";
			this.m_titleBar = "";
			this.Load += new System.EventHandler(this.ConfigFileOperationDialog_Load);
			this.Leave += new System.EventHandler(this.ConfigFileOperationDialog_Leave);
			this.ResumeLayout(false);

		}
		
		#region ConfigFileOperationDialog_Leave
		private void ConfigFileOperationDialog_Leave(object sender, System.EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Each function button handler runs the base handler first and then reactivates this
		/// dialog so it keeps focus.
		/// </summary>
		public override void OnDialogFunctionButton1_Down()
		{
			base.OnDialogFunctionButton1_Down();
			this.Activate();
		}
		public override void OnDialogFunctionButton2_Down()
		{
			base.OnDialogFunctionButton2_Down();
			this.Activate();
		}
		public override void OnDialogFunctionButton3_Down()
		{
			base.OnDialogFunctionButton3_Down();
			this.Activate();
		}
		/// <summary>
		/// Moves the dialog to the top-left corner of the screen after the base load handling.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			base.Left = 0;
			base.Top = 0;
		}
	}
}
