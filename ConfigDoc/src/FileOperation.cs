/*
 * Copies, moves, deletes and read-only-protects instrument data files for both the panel (View)
 * and remote callers, and clears calibration, user, last-parameter and log data on a system reset.
 * The copy/move, delete and protect entry points set the Win32 error mode, call a private _Sub
 * worker, then restore the previous mode. The workers first check drives, paths and extensions and
 * work out the companion files or folders that go with the main file's kind: recall lists, log
 * folders, screen captures and .xml/.wvd side files. Only then do they touch the disk, main file
 * first and companions after. Failures go through the Send...WithEnControlFrom helpers, which pick
 * the panel or remote channel from enControlFrom. The reset methods instead count failures in
 * m_LogFileCount and keep the last failing path in m_LogFileFullName; nothing here resets either.
 */
namespace ConfigDoc
{
    using System;
    using System.IO;
    using System.Collections;
	using System.Runtime.InteropServices;
	using AppMainPlatform;
	using AppMainPlatform.ConfigXml;
	using ConfigLib;
    
    /// <summary>
    /// Keeps no state between file operations except the reset failure counter and path; the size
    /// limits and ON/OFF word tables are fixed per instance.
    /// </summary>
    public class FileOperation
    {
		/// <summary>
		/// Path of the most recent item a reset step failed on: a file, or a whole folder when the
		/// failure was at folder level. Each failure overwrites it, so after several failures only
		/// the last one is kept.
		/// </summary>
		string	m_LogFileFullName = "";
		/// <summary>
		/// Number of failures recorded by the reset helpers; it only grows, by one per failing file
		/// or failing folder scan.
		/// </summary>
		int		m_LogFileCount = 0;

		/// <summary>
		/// Upper bound on how many names GetFileList puts into its reply; longer lists are cut
		/// after this many sorted entries, and the reported count is the cut count.
		/// </summary>
		int		m_ListMax = 1000;
		/// <summary>
		/// Longest file name, in characters, that IsFileNameLength accepts.
		/// </summary>
		int		m_FileMaxLenth = 32;

		/// <summary>
		/// Panel words for the protect state. A word's index is cast straight to enFileStatus, so
		/// OFF must stay at 0 and ON at 1 to match the enum's values. These are also the words
		/// FileOperationProtectRemoteQuery reports.
		/// </summary>
		string[]	m_FileStatus = {"OFF",	"ON"};
		/// <summary>
		/// Remote spellings of the same two states, aligned by index with m_FileStatus: "0" maps to
		/// (enFileStatus)0 and "1" to (enFileStatus)1.
		/// </summary>
		string[]	m_FileStatusScpi = {"0", "1"};

		// P/Invoke 宣言
        [DllImport("kernel32.dll", SetLastError=true)] 
        public static extern uint SetErrorMode(uint uMode);

        /// <summary>
        /// Read by callers after a reset to show which path failed; it stays empty until a reset
        /// step records a failure.
        /// </summary>
        public string LogFileFullName
        {
            get
            {
                return m_LogFileFullName;
            }
        }
        /// <summary>
        /// Total reset failures recorded since this object was created; zero means no reset step
        /// has recorded a failure.
        /// </summary>
        public int LogFileCount
        {
            get
            {
                return m_LogFileCount;
            }
        }
        /// <summary>
        /// 標準コントラクタ
        /// </summary>
        public FileOperation()
		{
		}
        /// <summary>
        /// 利用可能なドライブ文字をすべて取得する
        /// </summary>
        /// <returns>取得ドライブ配列</returns>
        public string[] GetDriveLetterAll()
        {
            // Fixed list of letters, not read from the machine, and C is not among them. Use
            // IsExistDriveLetter to test whether a drive is actually present.
            string[] strData = {"A", "B", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"};
            return strData;
        }
        /// <summary>
        /// ファイル操作の実行(パネル操作用)
        /// </summary>
        /// <param name="param">パラメータ構造体(移動/コピー,元ファイル,先頭ファイル)</param>
        /// <returns>true:正常終了,false:異常終了</returns>
		public bool ExeFileOperation( StFileOperation param )
		{
            // SetErrorMode returns the mode in force before the call. That value is kept here and
            // put back after the worker runs, so the changed mode lasts only for this operation.
            // The mode is process-wide, so other threads see it while the worker runs.
            UInt32 oldflag = 0;
            // ひょっとするとここに入れる処理が失敗するかもしれない
            // しかし、たいしたことはないと考える
            oldflag = SetErrorMode(0x0001);

            // View routes every error and warning from the worker to the panel channel
            // (SendError/SendMessage).
            bool flag = ExeFileOperation_Sub(enControlFrom.View, param);

            // フラグを元に戻す
            SetErrorMode(oldflag);
            // ここまで
            
            return flag;
		}
        /// <summary>
        /// ファイル操作の実行(リモート用)
        /// </summary>
        /// <param name="param">パラメータ構造体(移動/コピー,元ファイル,先頭ファイル)</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool ExeFileOperationRemote(StFileOperation param)
        {
            // Same sequence as ExeFileOperation; only the channel differs, because with Remote the
            // messages go through the _ForRemote senders.
            UInt32 oldflag = 0;
            // ひょっとするとここに入れる処理が失敗するかもしれない
            // しかし、たいしたことはないと考える
            oldflag = SetErrorMode(0x0001);

            bool flag = ExeFileOperation_Sub(enControlFrom.Remote, param);

            // フラグを元に戻す
            SetErrorMode(oldflag);
            // ここまで

            return flag;
        }
        /// <summary>
        /// ファイル操作の実行
        /// </summary>
        /// <param name="param">パラメータ構造体(移動/コピー,元ファイル,先頭ファイル)</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        private bool ExeFileOperation_Sub(enControlFrom enFrom, StFileOperation param)
		{
			// Starts true and is cleared by warnings about missing companion files or folders. A
			// warning does not stop the operation: the main file is still moved or copied, and
			// false is returned only at the end. Hard errors found during validation return false
			// at once, before anything on disk has changed.
			bool	ret = true;
			// ドライブ存在チェック
			string	strDriveSrc = null;
			string	strDriveDst = null;
			try
			{
                // A relative or empty path gives no drive letter, and Substring(0, 1) then throws. A
                // null path also throws here. Both land in the catch and are reported as an error,
                // so the drive check below only ever sees one letter.
                strDriveSrc = FileControl.GetDriveName(param.strSrcFilePath).Substring(0, 1);
                strDriveDst = FileControl.GetDriveName(param.strDstFilePath).Substring(0, 1);
			}
			catch
			{
				SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationLastParam);
				return	false;
			}

            // Both drive letters must appear in Environment.GetLogicalDrives. A missing source or
            // destination drive fails before any file-level check.
            if (!IsExistDriveLetter(strDriveSrc) || !IsExistDriveLetter(strDriveDst))
            {
                SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.SaveFileOperationDriveNotFound );
                return	false;
            }


			string	srcFilePath = param.strSrcFilePath;
			string	dstFilePath = param.strDstFilePath;
			// Case-insensitive comparison of the raw strings, so "d:\A.xml" and "D:\a.XML" count
			// as the same file and are refused. Without this, the overwrite step would delete the
			// existing destination, which is the source itself, before trying to move it.
			if( srcFilePath.ToUpper().CompareTo( dstFilePath.ToUpper() ) == 0 )
			{
				SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.CannotSelectSameFilePath );
				return false;
			}
			// The path as given must exist before any extension rewriting. For Digitizer, both
			// that path and its .dgz sibling, checked next, must exist.
			if( !File.Exists( srcFilePath ) )
			{
				//"%1"のファイルが不正です。[TR:指定されたファイルが存在しないと思われます。]
				SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.LoadFailedFileIllegal );
				return false;
			}
			else
			{
                if (param.fileKind == FileKind.Digitizer)
                {
                    // For Digitizer the main file becomes the same-named .dgz on both sides. For
                    // example, "D:\w\a.xml" becomes "D:\w\a.dgz", and the .xml is then handled as
                    // the companion in the switch below.
                    srcFilePath = Path.ChangeExtension(srcFilePath, ".dgz");
                    dstFilePath = Path.ChangeExtension(dstFilePath, ".dgz");
                    if (!File.Exists(srcFilePath))
                    {
                        SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationNoFileExists);
                        return false;
                    }
                }
                
                // Runs on the possibly rewritten path, so a Digitizer request always passes the
                // .dgz test here. Other kinds must carry their own extension (see
                // CheckFileExtension).
                if( !(CheckFileExtension( param.fileKind, srcFilePath )))
				{  //"%1"のファイルが不正です。[拡張子が違います]
					SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.LoadFailedFileIllegalCheck );
					return false;
				}
				// xmlファイルの検索
				string	srcXmPath = "";
				string	dstXmPath = "";

				string	srcDtPath = "";
				string	dstDtPath = "";

				// Parallel arrays of companion paths for ParameterSave: entry i in the source
				// folder pairs with entry i in the destination folder. They stay null when the
				// recall list is empty.
				string[]			recallFullPathArrSrc = null;
				string[]			recallFullPathArrDst = null;


				// ログオブジェクト
				string			SystemInfoXml = "";
				string			LogDir = "";

                // 別ファイルがない場合,継続する。
                ArrayList arrList = null;
                SaveRecallXml saveRecallInstance = null;
				SystemInfoXml	systemInfoInstance = null;

				// Validation pass: for each kind, works out the companion file
				// (srcXmPath/dstXmPath) or companion folder (srcDtPath/dstDtPath) and checks it.
				// Nothing is moved or copied inside this switch, so every early return here leaves
				// the disk untouched. An empty path string means no companion, and the second
				// switch below skips it.
				switch( param.fileKind )
				{
					// ステート
					case FileKind.ParameterSave:
                        // The main .xml lists the other files saved with it; each listed name is
                        // taken relative to the main file's folder.
                        saveRecallInstance = new SaveRecallXml( srcFilePath );
						arrList = new ArrayList();
						// 同時保存ファイルを取得
						if( saveRecallInstance.GetFileList( ref arrList ) )
						{
							// 同時保存が存在
                            if (arrList.Count > 0)
                            {
                                recallFullPathArrSrc = new string[arrList.Count];
                                recallFullPathArrDst = new string[arrList.Count];
                                for (int i = 0; i < arrList.Count; i++)
                                {
                                    // Same file name in both folders. For example, source
                                    // "D:\s\p.xml" listing "p_1.dat" pairs "D:\s\p_1.dat" with
                                    // "<destination folder>\p_1.dat".
                                    recallFullPathArrSrc[i] = Path.Combine(Path.GetDirectoryName(srcFilePath), (string)arrList[i]);
                                    recallFullPathArrDst[i] = Path.Combine(Path.GetDirectoryName(dstFilePath), (string)arrList[i]);
                                    // A listed name such as "..\x.dat", or an absolute path (which
                                    // Path.Combine returns unchanged), would resolve outside the
                                    // folder. IsPathInFolder refuses it on either side, and the
                                    // whole operation stops with an error.
                                    if (!IsPathInFolder(Path.GetDirectoryName(srcFilePath), recallFullPathArrSrc[i]) ||
                                        !IsPathInFolder(Path.GetDirectoryName(dstFilePath), recallFullPathArrDst[i]))
                                    {
                                        SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.GetFileList);
                                        return false;
                                    }
                                    // A missing listed file only raises a warning and the loop
                                    // goes on. Later, ForcedOverwriteMoveCopyFile skips it without
                                    // error because its source does not exist.
                                    if (!File.Exists(recallFullPathArrSrc[i]))
                                    {
                                        SendWarningMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationNoFileExists);
                                        ret = false;
                                    }

                                }
                            }
						}
						else
						{
							// Unlike delete, copy/move treats an unreadable recall list as a hard
							// error.
							SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
							return false;
						}
						break;

					case FileKind.Copy:
						// A Copy file is an image (.bmp/.png) whose same-named .xml, if present,
						// names a log folder to carry along. Without the .xml, only the image is
						// handled.
						if( File.Exists( Path.ChangeExtension( srcFilePath, ".xml" ) ) )
						{
							srcXmPath = Path.ChangeExtension( srcFilePath, ".xml" );
							dstXmPath = Path.ChangeExtension( dstFilePath, ".xml" );

							systemInfoInstance = new SystemInfoXml( srcXmPath );
							SystemInfoXml = "";
							// Once the .xml exists, it must yield a non-empty log folder name; a
							// failed read or an empty name is a hard error.
							if( systemInfoInstance.GetLogInformation( ref SystemInfoXml ) )
							{
								if( SystemInfoXml.Length != 0 )
								{
									// For example, image "D:\c\shot.png" with log name "shotlog"
									// gives source folder "D:\c\shotlog" and destination
									// "<destination folder>\shotlog".
									LogDir = Path.Combine(  Path.GetDirectoryName( srcFilePath ), SystemInfoXml );
									srcDtPath = LogDir;
									dstDtPath = Path.Combine( Path.GetDirectoryName( dstFilePath ), SystemInfoXml );
									if( !IsPathInFolder( Path.GetDirectoryName( srcFilePath ), srcDtPath ) ||
										!IsPathInFolder( Path.GetDirectoryName( dstFilePath ), dstDtPath ) )
									{
										SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
										return false;
									}
									// A missing log folder only raises a warning. The image and
									// its .xml are still processed, and
									// ForcedOverwriteMoveCopyDirectory skips the absent folder.
									if( !Directory.Exists( LogDir ) )
									{
                                        SendWarningMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationOneFolderOnlyAvailable);
										ret = false;
									}
								}
								else
								{
									SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
									return false;
								}
							}
							else
							{
								SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
								return false;
							}
						}
                        break;

                    case FileKind.Trace:
                        break;

                    case FileKind.Digitizer:
                        // The .xml beside the .dgz is an optional companion. If it is missing, the
                        // .dgz is still processed, but the result is false.
                        if (File.Exists(Path.ChangeExtension(srcFilePath, ".xml")))
                        {
                            srcXmPath = Path.ChangeExtension(srcFilePath, ".xml");
                            dstXmPath = Path.ChangeExtension(dstFilePath, ".xml");
                        }
                        else
                        {
                            SendWarningMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationNoFileExists);
                            ret = false;
                        }
                        break;

                    case FileKind.SgWave:
                        // SgWave's main file is a .wvi and its companion the same-named .wvd,
                        // handled like the Digitizer .xml.
                        if (File.Exists(Path.ChangeExtension(srcFilePath, ".wvd")))
                        {
                            srcXmPath = Path.ChangeExtension(srcFilePath, ".wvd");
                            dstXmPath = Path.ChangeExtension(dstFilePath, ".wvd");
                        }
                        else
                        {
                            SendWarningMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationNoFileExists);
                            ret = false;
                        }

                        break;

                    case FileKind.Correction:
                        break;

					case FileKind.SystemInformation:
						// Here the main file is itself the .xml. It names a log folder (required,
						// non-empty) and optionally a screen capture file, both resolved in the
						// main file's folder.
						systemInfoInstance = new SystemInfoXml( srcFilePath );
						SystemInfoXml = "";
						if( systemInfoInstance.GetLogInformation( ref SystemInfoXml ) )
						{
							if( SystemInfoXml.Length != 0 )
							{
								LogDir = Path.Combine(  Path.GetDirectoryName( srcFilePath ), SystemInfoXml );
								srcDtPath = LogDir;
								dstDtPath = Path.Combine( Path.GetDirectoryName( dstFilePath ), SystemInfoXml );
								if( !IsPathInFolder( Path.GetDirectoryName( srcFilePath ), srcDtPath ) ||
									!IsPathInFolder( Path.GetDirectoryName( dstFilePath ), dstDtPath ) )
								{
									SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
									return false;
								}
								if( !Directory.Exists( LogDir ) )
								{
                                    SendWarningMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationOneFolderOnlyAvailable);
									ret = false;
								}
							}
							else
							{
								SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
								return false;
							}
						}
						else
						{
							SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
							return false;
						}

						SystemInfoXml = "";
						// srcXmPath/dstXmPath are reused for the capture file, so the
						// Copy/SystemInformation branch below moves it as an ordinary companion
						// file.
						if( systemInfoInstance.GetScreenCapureFile( ref SystemInfoXml ))
						{
							// An empty capture name is accepted and simply means there is no
							// capture file; only a failed read is an error.
							if( SystemInfoXml.Length != 0 )
							{
								srcXmPath = Path.Combine(  Path.GetDirectoryName( srcFilePath ), SystemInfoXml );
								dstXmPath = Path.Combine( Path.GetDirectoryName( dstFilePath ), SystemInfoXml );
								if( !IsPathInFolder( Path.GetDirectoryName( srcFilePath ), srcXmPath ) ||
									!IsPathInFolder( Path.GetDirectoryName( dstFilePath ), dstXmPath ) )
								{
									SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
									return false;
								}
								if( !File.Exists( srcXmPath ) )
								{
                                    SendWarningMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationNoFileExists);
									ret = false;
								}
							}
						}
						else
						{
							SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.GetFileList );
							return false;
						}
						break;
					default:
						break;
				}
				// とりあえず行ってみる
				// 大丈夫か調べる
				// 出力先のファイルが読み込み専用
				try
				{
					// The final mode is used for the main file and every companion, so they are
					// all moved or all copied.
					ExeMode mode;
					if( param.exeMode == ExeMode.Move )
					{
						// A read-only source is copied instead of moved, leaving the protected
						// original in place even though the caller asked for Move.
						if( ( File.GetAttributes( srcFilePath ) & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly )
						{ 
							// Full Copy
							mode = ExeMode.Copy;
						}
						else
						{
							mode = ExeMode.Move;
						}
					}
					else
					{
						mode = ExeMode.Copy;
					}

					// ディレクトリがなければ作成する
					if( !Directory.Exists( Path.GetDirectoryName( dstFilePath ) ) )
					{
						// CreateDirectory builds every missing level of the destination path in
						// one call.
						Directory.CreateDirectory( Path.GetDirectoryName( dstFilePath ) );
					}

					if( File.Exists( dstFilePath ) )
					{
						// A read-only destination is refused rather than overwritten. Companion
						// destinations get no such check, and ForcedOverwriteMoveCopyFile
						// overwrites them even if they are read-only.
						if( ( File.GetAttributes( dstFilePath ) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly )
						{
							SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.LoadFileOperationReadOnly );
						
							return false;
						}
					}
					// 強制上書倍移動
					ForcedOverwriteMoveCopyFile( srcFilePath, dstFilePath, mode );

					// Companions follow the main file in the same mode.
					// ForcedOverwriteMoveCopyFile/Directory skip a missing source, which is how
					// the gaps warned about above pass through without error.
					switch( param.fileKind )
					{
						case FileKind.ParameterSave:
							// Null means the recall list was empty, so only the main .xml is
							// handled.
							if( recallFullPathArrSrc != null )
							{
								for( int i = 0; i < recallFullPathArrDst.Length; i++ )
								{
									ForcedOverwriteMoveCopyFile( recallFullPathArrSrc[i], recallFullPathArrDst[i], mode );
								}
							}
							break;

						case FileKind.Copy:
						case FileKind.SystemInformation:
							// The length checks skip companions that validation did not set, for
							// example a Copy image with no .xml, or a SystemInformation file with
							// no capture name.
							if( dstXmPath.Length != 0 )
							{
								ForcedOverwriteMoveCopyFile( srcXmPath, dstXmPath, mode );
							}
							if( dstDtPath.Length != 0 )
							{
								ForcedOverwriteMoveCopyDirectory( srcDtPath, dstDtPath, mode );
							}
							break;
						case FileKind.Digitizer:
						case FileKind.SgWave:
							if( dstXmPath.Length != 0 )
							{
								ForcedOverwriteMoveCopyFile( srcXmPath, dstXmPath, mode );
							}
							break;
                        case FileKind.Correction:
                        case FileKind.Trace:
                            break;
					}
				}
				catch
				{
					// Any I/O failure after validation lands here. Steps already done are not
					// undone, so the main file may already be at the destination when this error
					// is sent.
					SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.FileOperationFailedCommand );
					
					return false;
				}
				// True only if no warning was raised. False here means the main file was handled
				// but some companion was missing.
				return ret;
			}
		}
        /// <summary>
        /// ファイル操作削除の実行
        /// </summary>
        /// <param name="rmFilePath">削除したいファイルパス</param>
        /// <param name="fileKind">ファイル操作種類</param>
        /// <returns>true:正常,false:異常</returns>
        public bool ExeFileOperationDelete(string rmFilePath, FileKind fileKind)
        {
            // Panel entry point; the same as calling ExeFileOperationDeleteSelectSender with View.
            return ExeFileOperationDeleteSelectSender(enControlFrom.View, rmFilePath, fileKind);
        }

        /// <summary>
        /// ファイル操作削除の実行
        /// </summary>
        /// <param name="rmFilePath">削除したいファイルパス</param>
        /// <param name="fileKind">ファイル操作種類</param>
        /// <returns>true:正常,false:異常</returns>
		public bool ExeFileOperationDeleteSelectSender( enControlFrom enFrom, string rmFilePath, FileKind fileKind )
		{
            // ひょっとするとここに入れる処理が失敗するかもしれない
            // しかし、たいしたことはないと考える
            UInt32 oldflag = 0;
            // Same save and restore of the error mode as the copy/move entry points, around the
            // delete worker.
            oldflag = SetErrorMode(0x0001);
			
            bool flag = ExeFileOperationDeleteSelectSender_Sub( enFrom, rmFilePath, fileKind );
            
            // フラグを元に戻す
            SetErrorMode(oldflag);
            // ここまで

			return flag;
		}
        /// <summary>
        /// ファイル操作削除の実行
        /// </summary>
        /// <param name="enFrom">ビューかリモートか</param>
        /// <param name="rmFilePath">削除したいファイルパス</param>
        /// <param name="fileKind">ファイル操作種類</param>
        /// <returns></returns>
		private bool ExeFileOperationDeleteSelectSender_Sub( enControlFrom enFrom, string rmFilePath, FileKind fileKind )
		{
			// Digitizer skips the extension check, so any extension is accepted for it here; every
			// other kind must pass CheckFileExtension.
			if( !(CheckFileExtension( fileKind, rmFilePath )) && FileKind.Digitizer != fileKind )
			{  
				SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.LoadFailedFileIllegalCheck );
				return false;
			}

            // Existence rules differ by caller. See IsFileExite for the Digitizer-from-remote
            // case, where the given file itself may be absent.
            bool isExist = IsFileExite(fileKind, enFrom, rmFilePath);
            if (isExist == false)
            {
                // Passes two ids: the panel gets LoadFailedFileIllegal, and a remote caller gets
                // GetFilePathNotExist.
                SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.LoadFailedFileIllegal, ErrorCodeId_Config.GetFilePathNotExist);
                return false;
            }
            // 別属性を持つファイルを取得
			string		srcXmPath = "";

			string		srcDtPath  = "";

            string[]	recallFullPathArrSrc = null;

            // システム情報情報名
            string		SystemInfoXml = "";
			string		LogDir  = "";
            string		captureName = "";

			ArrayList			arrList = null;
			SaveRecallXml		saveRecallInstance = null;
			SystemInfoXml		systemInfoInstance = null;

			// Collects the companions to delete, with the same IsPathInFolder guard as copy/move.
			// It is more lenient there: a failed recall-list read just means no companions rather
			// than an error.
			switch( fileKind )
			{
                // ステート
                case FileKind.ParameterSave:
                    // Each listed name is resolved in the main file's folder. Missing listed files
                    // are not checked here, and ForcedDeleteFile later passes over them.
                    saveRecallInstance = new SaveRecallXml(rmFilePath);
                    arrList = new ArrayList();
                    // 同時保存ファイルを取得
                    if (saveRecallInstance.GetFileList(ref arrList))
                    {
                        // 同時保存が存在
                        if (arrList.Count > 0)
                        {
                            recallFullPathArrSrc = new string[arrList.Count];
                            for (int i = 0; i < arrList.Count; i++)
                            {
                                recallFullPathArrSrc[i] = Path.Combine(Path.GetDirectoryName(rmFilePath), (string)arrList[i]);
                                // A name that resolves outside the folder, such as "..\other.xml",
                                // stops the delete before anything is removed.
                                if (!IsPathInFolder(Path.GetDirectoryName(rmFilePath), recallFullPathArrSrc[i]))
                                {
                                    SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.GetFileList);
                                    return false;
                                }
                            }
                        }
                    }
                    break;

                case FileKind.Copy:
                    // Same .xml and log-folder lookup as for copy. A failed read still deletes the
                    // .xml but no log folder, while an empty name is an error.
                    if (File.Exists(Path.ChangeExtension(rmFilePath, ".xml")))
                    {
                        srcXmPath = Path.ChangeExtension(rmFilePath, ".xml");

                        systemInfoInstance = new SystemInfoXml(srcXmPath);
                        SystemInfoXml = "";
                        if (systemInfoInstance.GetLogInformation(ref SystemInfoXml))
                        {
                            if (SystemInfoXml.Length != 0)
                            {
                                LogDir = Path.Combine(Path.GetDirectoryName(rmFilePath), SystemInfoXml);
                                if (!IsPathInFolder(Path.GetDirectoryName(rmFilePath), LogDir))
                                {
                                    SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.GetFileList);
                                    return false;
                                }
                                srcDtPath = LogDir;
                            }
                            else
                            {
                                SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.GetFileList);
                                return false;
                            }
                        }
                    }
                    break;

                case FileKind.Trace:
                    break;

                case FileKind.Digitizer:
                    // The Digitizer companion .xml. If rmFilePath is itself that .xml, this points
                    // at the same file, which ForcedDeleteFile then finds already gone.
                    if (File.Exists(Path.ChangeExtension(rmFilePath, ".xml")))
                    {
                        srcXmPath = Path.ChangeExtension(rmFilePath, ".xml");
                    }
                    break;

                case FileKind.SgWave:
                    if (File.Exists(Path.ChangeExtension(rmFilePath, ".wvd")))
                    {
                        srcXmPath = Path.ChangeExtension(rmFilePath, ".wvd");
                    }

                    break;

                case FileKind.Correction:
                    break;

                case FileKind.SystemInformation:
                    // The log folder and capture file are read from the main .xml. A failed log
                    // read is passed over without a message, and the capture lookup still runs.
                    systemInfoInstance = new SystemInfoXml(rmFilePath);
                    SystemInfoXml = "";
                    if (systemInfoInstance.GetLogInformation(ref SystemInfoXml))
                    {
                        if (SystemInfoXml.Length != 0)
                        {
                            LogDir = Path.Combine(Path.GetDirectoryName(rmFilePath), SystemInfoXml);
                            if (!IsPathInFolder(Path.GetDirectoryName(rmFilePath), LogDir))
                            {
                                SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.GetFileList);
                                return false;
                            }
                            srcDtPath = LogDir;
                        }
                        else
                        {
                            SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.GetFileList);
                            return false;
                        }
                    }

                    // A capture name that resolves outside the folder aborts the delete even
                    // though the log folder was accepted; nothing has been deleted yet at this
                    // point.
                    captureName = "";
                    if (systemInfoInstance.GetScreenCapureFile(ref captureName))
                    {
                        if (captureName.Length != 0)
                        {
                            srcXmPath = Path.Combine(Path.GetDirectoryName(rmFilePath), captureName);
                            if (!IsPathInFolder(Path.GetDirectoryName(rmFilePath), srcXmPath))
                            {
                                SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.GetFileList);
                                return false;
                            }
                        }
                    }

                    break;
				default:
					break;
			}

            

            // 削除実行
            try
            {
                // xmlファイルが存在なく、GPIBリモート時はdgzファイル削除を実行しない
                if (!System.IO.File.Exists(rmFilePath) && (FileKind.Digitizer == fileKind && enControlFrom.Remote == enFrom))
                {
                    // dgzファイルは条件付でファイル存在確認をしない
                }
                else
                {
                    // A read-only main file refuses the whole delete, and its companions are not
                    // touched. Companions themselves are not checked and are force-deleted below.
                    if ((File.GetAttributes(rmFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationReadOnly);
                        return false;
                    }
                    ForcedDeleteFile(rmFilePath);
                    // 再度存在確認 
                    // 恐らく通常ないとは思うが・・・
                    if (File.Exists(rmFilePath))
                    {
                        // Existence is re-checked after the delete; if the file is still there,
                        // failure is reported and the companions are left in place.
                        SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.SaveFileOperationCommandFailed );
                        return false;
                    }
                }
                // Companions go only after the main file is confirmed deleted, or after it was
                // skipped in the Digitizer remote case.
                switch (fileKind)
                {
                    case FileKind.ParameterSave:
                        if (recallFullPathArrSrc != null)
                        {
                            for (int i = 0; i < recallFullPathArrSrc.Length; i++)
                            {
                                // ForcedDeleteFile clears read-only and ignores names that no
                                // longer exist.
                                ForcedDeleteFile(recallFullPathArrSrc[i]);
                            }
                        }
                        break;

                    case FileKind.Copy:
                    case FileKind.SystemInformation:
                        if (srcXmPath.Length != 0)
                        {
                            ForcedDeleteFile(srcXmPath);
                        }
                        if (srcDtPath.Length != 0)
                        {
                            // Removes the log folder with everything under it, read-only items
                            // included.
                            ForcedDeleteDirectory(srcDtPath);
                        }
                        break;

                    case FileKind.Digitizer:
                    case FileKind.SgWave:
                        if (srcXmPath.Length != 0)
                        {
                            ForcedDeleteFile(srcXmPath);
                        }
                        break;
                }
            }
            catch
            {
                SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.SaveFileOperationCommandFailed );
                return false;
            }
			return true;
		}
        /// <summary>
        /// 削除するファイルが、ファイルが存在するかチェックする
        /// GPIBリモート時は、dgzファイルが存在し、xmlファイルが存在しない
        /// パターンも正しいとする。
        /// </summary>
        /// <param name="fileKind"></param>
        /// <param name="enFrom"></param>
        /// <param name="rmFilePath"></param>
        /// <returns></returns>
        private bool IsFileExite(FileKind fileKind, enControlFrom enFrom, string rmFilePath)
        { 
            // 波形ファイル保存情報ファイルは、GPIBのリモート時
            // dgzは存在するが、xmlファイルが存在しない場合は
            // dgzの存在チェックを流す
            if (FileKind.Digitizer == fileKind && enControlFrom.Remote == enFrom)
            { 
                // ファイルの存在チェックを行わない
            }
            else
            {
                // 保存情報ファイル : xmlファイル存在チェックを行う
                if (!File.Exists(rmFilePath))
                {
                    // Every caller except Digitizer-from-remote needs the given file itself. When
                    // it is present, the check below passes at once.
                    return false;
                }
            }



            // 存在している場合そのまま、それ以外は、dgzファイルが存在するか確認する
            if (File.Exists(rmFilePath))
            {
                // そのまま
            }
            else if (!(File.Exists(Path.ChangeExtension(rmFilePath, ".dgz"))))
            {
                // Reached only when the file is missing, that is, in the Digitizer remote case,
                // where the .dgz sibling decides. For example, "a.xml" absent but "a.dgz" present
                // gives true.
                return false;
            }
            return true;
        }
        /// <summary>
        /// パスが指定フォルダの配下にあるかチェックする。
        /// </summary>
        /// <param name="folder">基準フォルダ</param>
        /// <param name="path">チェックするパス</param>
        /// <returns>true:配下,false:配下でない</returns>
        private static bool IsPathInFolder(string folder, string path)
        {
            try
            {
                // Normalising both paths resolves ".." and relative parts before comparing. The
                // trailing separator keeps "D:\data" from matching "D:\database\f". An empty
                // folder means the current directory.
                string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                // Example: folder "D:\s" and path "D:\s\..\x.txt" give full "D:\x.txt" against
                // base "D:\s\", so false. The folder itself ("D:\s") is also false because it
                // lacks the trailing separator. Any exception from a malformed path yields false.
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 文字列が存在するドライブ文字に一致するかチェックする。
        /// </summary>
        /// <param name="dlStr">ドライブ文字列</param>
        /// <returns>true:一致,false:不一致</returns>
        public bool IsExistDriveLetter(string dlStr)
        {
            string[] matches = null;
            try
            {
                // Entries look like "C:\". A failure to list the drives counts as the drive not
                // existing.
                matches = System.Environment.GetLogicalDrives();
            }
            catch
            {
                return false;
            }

            foreach (string ld in matches)
            {
                // Compares only the first character, case-insensitively, so "d" matches "D:\".
                // dlStr must be the bare letter, because "D:" never equals a single character.
                if (ld.Substring(0, 1).ToLower() == dlStr.ToLower())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 指定したパスの拡張子が該当するファイルかどうかを
        /// チェックする。
        /// </summary>
        /// <param name="fileKind">ファイル操作種類</param>
        /// <param name="srcFilePath">チェックするファイルパス</param>
        /// <returns>true:正しい,false:異常</returns>
        private bool CheckFileExtension(FileKind fileKind, string srcFilePath)
        {
            // Kinds not listed here accept any extension. The comparison lowercases, so ".XML"
            // counts as ".xml".
            bool ret = true;
            switch (fileKind)
            {
                case FileKind.ParameterSave:
                    if (Path.GetExtension(srcFilePath).ToLower() != ".xml")
                    {
                        ret = false;
                    }
                    break;
                case FileKind.Copy:
                    if (Path.GetExtension(srcFilePath).ToLower() != ".bmp" && Path.GetExtension(srcFilePath).ToLower() != ".png")
                    {
                        ret = false;
                    }
                    break;
            
                case FileKind.Trace:
                case FileKind.Correction:
                    // Trace and Correction accept any extension but refuse a name with none, such
                    // as "trace1".
                    if (Path.GetExtension(srcFilePath).ToLower() == "")
                    {
                        ret = false;
                    }
                    break;
                case FileKind.Digitizer:
                    if (Path.GetExtension(srcFilePath).ToLower() != ".dgz")
                    {
                        ret = false;
                    }
                    break;
                case FileKind.SgWave:
                    if (Path.GetExtension(srcFilePath).ToLower() != ".wvi")
                    {
                        ret = false;
                    }
                    break;

                case FileKind.SystemInformation:
                    if (Path.GetExtension(srcFilePath).ToLower() != ".xml")
                    {
                        ret = false;
                    }
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// コピー/移動を指定して、強制的にファイルを上書き
        /// </summary>
        /// <param name="srcPath">移動元パス</param>
        /// <param name="dstPath">移動先パス</param>
        /// <param name="mode">モード</param>
        private void ForcedOverwriteMoveCopyFile(string srcPath, string dstPath, ExeMode mode)
        {	// srcPathは取得ずみなので
            // Companion paths reach here unchecked, so a missing source does nothing instead of
            // raising an error. This is what lets missing companions that were only warned about
            // pass through.
            if (!File.Exists(srcPath))
            {
                // この時点でエラーになることはない
                // コピー元が存在しないことはありえない
                return;
            }
            // 読み取り専用ファイルが存在する場合は消す
            if (File.Exists(dstPath))
            {
                // 読み取り属性を属性を元にもどしたほうがいい
                File.SetAttributes(dstPath, FileAttributes.Normal);
                // An existing destination is cleared first, read-only included, because File.Move
                // and the two-argument File.Copy both throw when the destination exists.
                File.Delete(dstPath);
            }
            // 移動実行
            switch (mode)
            {
                case ExeMode.Move:
                    File.Move(srcPath, dstPath);
                    break;
                case ExeMode.Copy:
                    File.Copy(srcPath, dstPath);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// コピー/移動を指定して、強制的にディレクトリを上書削除
        /// </summary>
        /// <param name="srcPath">移動元パス</param>
        /// <param name="dstPath">移動先パス</param>
        /// <param name="mode">モード</param>
        private void ForcedOverwriteMoveCopyDirectory(string srcPath, string dstPath, ExeMode mode)
        {	// srcPathは取得ずみなので
            // A missing source folder does nothing, the same as in the file version.
            if (!Directory.Exists(srcPath))
            {
                // この時点でエラーになることはない
                // コピー元が存在しないことはありえない
                return;
            }
            // 移動先のディレクトリが存在する場合は消す
            if (Directory.Exists(dstPath))
            {
                // The old destination tree is removed completely rather than merged, so files
                // present only at the destination are lost.
                ForcedDeleteDirectory(dstPath);
            }
            // 移動実行
            switch (mode)
            {
                case ExeMode.Move:
                    // Move is done as copy and then delete of the source tree, so if the copy
                    // throws, the source is still whole.
                    CopyDirectory(srcPath, dstPath);
                    ForcedDeleteDirectory(srcPath);
                    break;
                case ExeMode.Copy:
                    CopyDirectory(srcPath, dstPath);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// ファイルの強制削除
        /// 属性を「標準」に戻して削除
        /// </summary>
        /// <param name="filePath">削除するファイルのパス</param>
        private void ForcedDeleteFile(string filePath)
        {	// srcPathは取得ずみなので
            // Path-based variant used by delete. A missing file is not an error and nothing is
            // returned; errors from Delete propagate to the caller's catch.
            FileInfo fi = new FileInfo(filePath);
            if (fi.Exists)
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
                fi.Delete();
            }
        }
        /// <summary>
        /// FileInfo variant that reports its result: true when the file was absent or is gone
        /// afterwards, false when it still exists. Attributes are set to Normal unconditionally, so
        /// flags such as Hidden are cleared too.
        /// </summary>
        public bool ForcedDeleteFile(System.IO.FileInfo fi)
        {
            bool flag = true;
            if (fi.Exists)
            {
                fi.Attributes = FileAttributes.Normal;
                fi.Delete();

                // A new FileInfo is created so that existence is read from disk again instead of
                // from fi's earlier state.
                System.IO.FileInfo fic = new System.IO.FileInfo(fi.FullName);
                if (fic.Exists)
                {
                    return false;
                }
            }
            return flag;
        }
        /// <summary>
        /// ディレクトリの強制削除
        /// 属性を「標準」に戻して削除
        /// </summary>
        /// <param name="dirPath">削除するディレクトリのパス</param>
		public void ForcedDeleteDirectory( string dirPath )
		{	// dirPathは取得ずみなので
			// Works bottom-up. Subfolders are emptied and deleted by the recursive calls; at this
			// level only the read-only flags on files are cleared before Delete(true) removes the
			// rest. Throws if dirPath does not exist.
			DirectoryInfo di = new DirectoryInfo( dirPath );
			// ディレクト以下のファイルの属性をNormalにする
			foreach( FileInfo files in di.GetFiles() )
			{
				if( ( files.Attributes & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly )
				{
					files.Attributes = FileAttributes.Normal;
				}
			}
			// ディレクト以下のディレクトリを削除
			foreach( DirectoryInfo dir in di.GetDirectories() )
			{
				// Each subfolder is deleted by this call, so the final Delete(true) only has this
				// level's files left.
				ForcedDeleteDirectory( dir.FullName );
			}

			// 属性が読み込み専用ならば
			// 属性をクリアする
			if( ( di.Attributes & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly )
			{
				// ディレクトリの場合DirectoryAttributes.Normalが使えないので、DirectoryAttributes.Directoryにする
				// Directoryは0(ゼロ)なので、これで属性をクリアできる
				di.Attributes = FileAttributes.Directory;
			}
			// Recursive delete; it relies on the read-only flags cleared above.
			di.Delete( true );
		}
        /// <summary>
        /// ディレクトリのコピーをする(再帰的に呼び出し)
        /// </summary>
        /// <param name="srcPath">移動元のディレクトリのパス</param>
        /// <param name="dstPath">移動先のディレクトリのパス</param>
        private void CopyDirectory(string srcPath, string dstPath)
        {
            // コピー先のディレクトリがなければ作成する
            if (!System.IO.Directory.Exists(dstPath))
            {
                // Attributes are copied from the source only when the folder is newly created; a
                // destination that already exists keeps its own.
                System.IO.Directory.CreateDirectory(dstPath);
                System.IO.File.SetAttributes(dstPath, System.IO.File.GetAttributes(srcPath));
            }

            // ファイルのコピー
            foreach (string fileName in System.IO.Directory.GetFiles(srcPath))
            {
                // 移動先
                string fileDstPath = System.IO.Path.Combine(dstPath, System.IO.Path.GetFileName(fileName));
                // コピー実行
                System.IO.File.Copy(fileName, fileDstPath);
            }

            // ディレクトリのコピー（再帰を使用）
            foreach (string dirName in System.IO.Directory.GetDirectories(srcPath))
            {
                // 移動先
                string dirDstPath = System.IO.Path.Combine(dstPath, System.IO.Path.GetFileName(dirName));
                // コピー実行
                CopyDirectory(dirName, dirDstPath);
            }
        }
        /// <summary>
        /// システム/物理的なフォルダも含めて、ファイルをすべて削除する
        /// （正規ルートでのファイル取得で復元できる状態のみを残しておく
        /// Configuration.cs, EmulationMain.cs呼出し
        /// エミュレーションから利用する
        /// </summary>
        /// <returns></returns>
		public bool ResetSystemWithFile()
		{
			// Runs every reset step even if an earlier one fails, then combines the results.
			// Failures also leave details in LogFileCount and LogFileFullName.
			bool	retStatus;
			bool	retCalibration;
			bool	retUserDataPathRoot;
            bool retLastParam = true;
			bool	retLogFiles;

			// キャリブレーションファイル
			retCalibration = ResetCalibration();

			// ユーザーデーターのフォルダ
			retUserDataPathRoot = ResetUserDataPathRoot();

			//直前のパラメータをリセットする
			retLastParam = ResetLastParameter();

			// ログファイル
			retLogFiles = ResetLogFiles();

			// Non-short-circuit & on values already computed; the result is true only when all
			// four steps succeeded.
			retStatus = retCalibration
				& retUserDataPathRoot
				& retLogFiles
				& retLastParam;



			return retStatus;
		}

        /// <summary>
        /// キャリブレーションファイルをリセット
        /// </summary>
		public bool ResetCalibration()
		{
			bool	ret = true;

			// Deletes .xml files whose names start with FoConf's calibration prefix, in the
			// calibration folder only and not in its subfolders.
			string	files = FoConf.fileName_Calibration + "*.xml";

			ret = ForcedDeleteMutiFiles( FoConf.pathCalibration, files );

			return ret;
		}
        /// <summary>
        /// 直前のパラメータをリセットする
        /// LastParameter以下のフォルダを、パラメータ設定フォルダを除いて削除する
        /// </summary>
        public bool ResetLastParameter()
        {
            bool ret = true;
            try
            {
                //LastParameter以下のフォルダを削除する
                string pathLast = FoConf.pathLastParam; //LastParameter

                // パラメータ設定フォルダは残しておく
                string pathParamConfig = FoConf.pathParamConfig;

                // Only subfolders are deleted, so files directly in the folder stay; the one equal
                // to pathParamConfig is kept.
                foreach (string target in System.IO.Directory.GetDirectories(pathLast))
                {
                    // Exact string comparison after turning '/' into '\'. A difference in letter
                    // case or a trailing separator makes the folder to keep not match, and it is
                    // deleted.
                    if (target.Replace('/', '\\').CompareTo(pathParamConfig) != 0)
                    {
                        ForcedDeleteDirectory(target);
                    }
                }
            }
            catch
            {
                // Any failure, including a missing folder, stops the remaining deletions. The path
                // recorded is the user-data root, not pathLast.
                m_LogFileCount++;
                m_LogFileFullName = FoConf.pathUserDataRoot;    // User
                return false;
            }
            return ret;
        }
        /// <summary>
        /// 指定ディレクトリのサブディレクトリを再帰的に取得する
        /// </summary>
        /// <param name="searchDir">対象ディレクトリ</param>
        /// <param name="findDirs">取得したサブディレクトリパスリスト</param>
        private void GetSubDirectories(string searchDir, ref ArrayList findDirs)
        {
            try
            {
                // Collects every folder below searchDir depth-first, each parent before its
                // children. A folder that cannot be listed contributes no subfolders and is
                // counted as a failure, while the rest of the walk continues.
                foreach (string dir in System.IO.Directory.GetDirectories(searchDir))
                {
                    findDirs.Add(dir);
                    GetSubDirectories(dir, ref findDirs);
                }
            }
            catch
            {
                m_LogFileCount++;
                m_LogFileFullName = searchDir;
            }
        }
        /// <summary>
        /// ユーザーデーターのフォルダをリセット
        /// </summary>
        public bool ResetUserDataPathRoot()
        {
            bool ret = true;
            try
            {
                string pathUserRoot = FoConf.pathUserDataRoot;
                // ForcedDeleteDirectory removes the root folder itself along with everything under
                // it, not just its contents. A missing root counts as success.
                if (Directory.Exists(pathUserRoot))
                {
                    // User以下のフォルダを削除する
                    ForcedDeleteDirectory(pathUserRoot);
                }
            }
            catch
            {
                m_LogFileCount++;
                m_LogFileFullName = FoConf.pathUserDataRoot;    // User
                return false;
            }

            return ret;
        }
        /// <summary>
        /// ログファイルをリセット
		/// LogFileフォルダに記録されているファイルの拡張子が
		/// LOGファイルの場合削除する。
        /// </summary>
		public bool ResetLogFiles()
		{
			// Only *.log files directly in the log folder are deleted; other files and subfolders
			// stay.
			return ForcedDeleteMutiFiles( FoConf.pathLogFiles, "*.log" );
		}
        /// <summary>
        /// ファイルをリセットする汎用地震。
        /// ファイル個別にのエラーをカウントする必要がないので・・・
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="fileNames"></param>
        /// <returns></returns>
		public bool ForcedDeleteMutiFiles( string pathName, string fileNames )
		{
			bool	ret = true;
			try
			{
				DirectoryInfo	di = new DirectoryInfo( pathName );

				bool	interRet = true;
				// GetFiles with a pattern searches only this folder. A failing file is recorded
				// and the loop continues, so one file that cannot be deleted does not stop the
				// rest.
				foreach( FileInfo fi in di.GetFiles( fileNames ) )
				{
					// Each failing file adds one to m_LogFileCount and overwrites
					// m_LogFileFullName, so only the last failing path is kept.
					interRet = ForcedDeleteFileForReset( fi );
					if( !interRet )
					{
						// エラーカウンターを上げる
						m_LogFileCount++;
						// エラーメッセージを表示するために住所を書いておく
						m_LogFileFullName = fi.FullName;
						// 一つでもエラーがあれば、全部落ちます。
						ret = false;
					}
				}
			}
			catch
			{
				// エラーカウンターを上げる
				m_LogFileCount++;
				// エラーメッセージを表示するために住所を書いておく
				m_LogFileFullName = pathName;
			}
			return ret;
		}
        /// <summary>
        /// リセット用にファイルを強制削除する
        /// </summary>
        /// <param name="fi">削除するファイル</param>
        /// <returns>true:正常,false:異常</returns>
		private bool ForcedDeleteFileForReset( System.IO.FileInfo fi )
		{
			bool	ret = true;
			try
			{
                // Setting Normal replaces every attribute, which clears read-only before the
                // delete; any exception turns into false.
                fi.Attributes = FileAttributes.Normal;
                File.Delete(fi.FullName);
			}
			catch
			{
				return false;
			}
			return ret;
		}
        /// <summary>
        /// ファイルの属性に対して対象ファイルかどうかを返す。
        /// リモートで利用するものなので、下記のみを使うようにする
        /// </summary>
		public ReturnStatus FileOperationProtectRemote( enControlFrom enFrom, string filePath, enFileStatus enStatus )
		{
			// フラグを解除してから処理を行う
            UInt32 oldflag = 0;
            // The protect setting runs under the same temporary error mode as the file operations,
            // and the mode is restored afterwards.
            oldflag = SetErrorMode(0x0001);

            ReturnStatus status = FileOperationProtectRemote_Sub(enFrom, filePath, enStatus);

            // フラグを元に戻す
            SetErrorMode(oldflag);
           
            return status;
		}
        /// <summary>
        /// PATHが存在するか確認して
        /// ファイルに属性を読み込み専用にする
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private ReturnStatus FileOperationProtectRemote_Sub(enControlFrom enFrom, string filePath, enFileStatus enStatus)
        { 
			// A missing file is reported with LoadFileOperationNoFileExists through the caller's
			// channel.
			FileInfo	fi = new FileInfo( filePath );
			// ファイルが存在しなければ
			if( !fi.Exists )
			{	// エラー
				SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.LoadFileOperationNoFileExists );
				return ReturnStatus.ERROR;
			}
			// ファイルの属性で処理を行う
			try
			{	// ファイルが存在した場合だけ存在エラー
				if( enStatus == enFileStatus.ON )
				{	// 属性は読み込み専用
					// Assigning replaces all attributes: turning protection ON leaves only
					// ReadOnly, and OFF leaves only Normal, so flags such as Hidden or Archive are
					// dropped either way.
					fi.Attributes = FileAttributes.ReadOnly;
				}
				else
				{	// 属性は標準
					fi.Attributes = FileAttributes.Normal;
				}
			}
			catch
			{
                SendErrorMessageWithEnControlFrom(enFrom, ErrorCodeId_Config.LoadFileOperationCommandFailed);
				return ReturnStatus.ERROR;
			}
			return ReturnStatus.OK;
        }
        /// <summary>
        /// 保護機能のステータスを調べる
        /// 0:OK
        /// 1:error
        /// </summary>
        /// <param name="dirPath">通常ファイルのパス</param>
        /// <param name="strStatus">ファイル属性</param>
        /// <returns></returns>
		public ReturnStatus FileOperationProtectRemoteQuery( enControlFrom enFrom, string filePath, out string strStatus )
        {
			strStatus = "";
			FileInfo	fi = new FileInfo( filePath );
			// ファイルが存在しなければ
			if( !fi.Exists )
			{	// エラー
				SendErrorMessageWithEnControlFrom( enFrom, ErrorCodeId_Config.LoadFileOperationNoFileExists );
				return ReturnStatus.ERROR;
			}

			// Reports in the m_FileStatus words: "ON" for read-only and "OFF" otherwise. strStatus
			// stays empty when the file is missing and ERROR is returned.
			if( ( fi.Attributes & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly )
			{
				strStatus = "ON";
			}
			else
			{
				strStatus = "OFF";
			}

			return ReturnStatus.OK;
        }
        /// <summary>
        /// パネルで動いているFileOperationクラス用
        /// ファイルの属性を調べて、ON/OFFを調べる
        /// </summary>
        /// <param name="strpParam"></param>
        /// <param name="status"></param>
        /// <returns></returns>
		public bool IsFileStatusParam( string strParam, out enFileStatus enStatus )
		{
			// enStatus is OFF on every false return; null or empty input is rejected before any
			// lookup.
			enStatus = enFileStatus.OFF;

			if( strParam == null || strParam.Length == 0 )
			{
				return false;
			}
			for( int i = 0; i < m_FileStatus.Length; i++ )
			{
				if( strParam.ToUpper().CompareTo( m_FileStatus[i] ) == 0 )
				{
					// Case-insensitive, so "on", "On" and "ON" all give (enFileStatus)1. Anything
					// else, including "1", returns false.
					enStatus = (enFileStatus)i;
					return true; 
				}
			}
			return false;
		}
        /// <summary>
        /// Scpiで動くFileOperationクラスのために
        /// ファイルの属性を調べて、ON/OFFを調べる
        /// </summary>
        /// <param name="strParam"></param>
        /// <param name="status"></param>
        /// <returns></returns>
		public bool IsFileStatusParamScpi( string strParam, out enFileStatus enStatus )
		{
			enStatus = enFileStatus.OFF;

			if( strParam == null || strParam.Length == 0 )
			{
				return false;
			}
			for( int i = 0; i < m_FileStatusScpi.Length; i++ )
			{
				if( strParam.ToUpper().CompareTo( m_FileStatusScpi[i] ) == 0 )
				{
					// "1" gives (enFileStatus)1 and "0" gives (enFileStatus)0; words such as "ON"
					// are not accepted on this path.
					enStatus = (enFileStatus)i;
					return true; 
				}
			}
			return false;
		}
		// 可変個数ループ
		/// <summary>
        ///  移動先のファイルパスに存在する拡張子ごとのファイルリストを作成して
        ///  戻り先の情報に挿入する
        /// </summary>
        /// <param name="strReadFilePath">移動先フォルダパス</param>
        /// <param name="strExt">拡張子リスト</param>
        /// <param name="strRet">戻り値</param>
        /// <returns></returns>
		public ReturnStatus  GetFileList( string strReadFilePath, string[] strExt, out string  strRet )
		{
            // Builds a reply string "count,name1,name2,..." from the unique base names, extension
            // removed, of files in the folder whose extension is in strExt.
            ArrayList	strRetList = new ArrayList();
			strRet = "";
			string		strFileName;	// 探したいファイル名

			// 指定されたフィルダ存在しなければ、
			// "0"を返して、OKを返す
			if( !Directory.Exists( strReadFilePath ) )
			{
				// A missing folder is not an error; the reply is just "0".
				strRet = "0";	//"0"だけ返す
				return ReturnStatus.OK;
			}


			DirectoryInfo	di = new DirectoryInfo( strReadFilePath );
			FileInfo[]	fiList = di.GetFiles();
			int			allFileListCount = fiList.Length;

			// 拡張子でファイルを探す
			for( int j = 0; j < strExt.Length; j++ )
			{  
				foreach( FileInfo fi in fiList )
				{  // 拡張子に対して比較
					// Extensions must include the dot, as FileInfo.Extension does, for example
					// ".csv"; case is ignored.
					if( fi.Extension.ToUpper().CompareTo( strExt[j].ToUpper() ) == 0 )
					{  // ファイル名取得
						// Dropping the extension makes "a.csv" and "a.txt" the same name, so it is
						// listed once.
						strFileName = Path.ChangeExtension( fi.Name, null ); // 拡張子を削除 
						// すでにリストアップされているのかを確認する
						int		overlength = strRetList.IndexOf( strFileName, 0 );
						// A linear search per file, so the cost grows with the square of the
						// number of names.
						if( overlength < 0 )
						{  // リストにない
							strRetList.Add( strFileName );
						}
					}
				}
			}
			// ソート処理
			strRetList.Sort();
			// 返却リストを""で連結して、リターンさせる
			int	retLen = strRetList.Count;
			// The list is sorted first and then cut: with 1200 matches, the reply reports 1000 and
			// lists the first 1000 in sort order.
			if( m_ListMax < retLen )
			{  // リストを返却する長さの範囲を超えていた場合
				retLen = m_ListMax;
			}

			// Zero matches give "0" with no trailing comma; otherwise the count is followed by a
			// comma. For example, files b.txt, a.TXT and a.csv with {".txt", ".csv"} give "2,a,b".
			if( retLen == 0 )
			{  // 行数記入
				strRet = retLen.ToString();
			}
			else
			{  // 行数記入
				strRet = strRet + retLen + ",";
			}
			// リストの中身を連結
			for( int i = 0; i < retLen; i++ )
			{  
				strRet += strRetList[i];
				// 最終行以外なら
				if( i < ( retLen - 1 ) )
				{  // コンマ区切り
					strRet = strRet + ",";
				}
			}

            return ReturnStatus.OK;
        }
        /// <summary>
        /// ファイルの管理用クラスのファイル名に対して
        /// 利用可能な文字かどうかをチェック
        /// -------------------------------------------------------
        /// 0x30 - 0x39: "0" （文字程度）〜"9" （文字程度）
        /// 0x41 - 0x5A: "A" （文字程度）〜"Z" （文字程度）
        /// 0x21, 0x23, 0x24, 0x25, 0x26, 0x28, 0x29, 0x2B, 0x2D, 0x3D, 0x5F, 0x5B, 0x5D, 0x5E, 0x7E, 0x20: 記号
        /// ---------------------------------------------------------
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool IsFileNameForRemote(string filename)
        {
            if (filename == null)
            {
                return false;
            }

            // Upper-casing first lets lowercase letters pass the A–Z range. Any character outside
            // the digits, A–Z and the symbols below fails the name; '.' is not among them, so
            // "data.xml" fails while "DATA_01" passes.
            string strUpper = filename.ToUpper();
            // Symbols allowed in remote file names, space included.
            char[] symbol = 
			{
				'!',
				'#',
				'$',
				'%',
				'&',
				'(',
				')',
				'+',
				'-',
				'=',
				'_',
				'[',
				']',
				'^',
				'~',
				' '
			};
            for (int i = 0; i < strUpper.Length; i++)
			{
				int matche = Array.IndexOf( symbol, strUpper[i] );

				if( matche >= 0 ||
					( strUpper[i] >= '0'	&&  strUpper[i] <= '9' ) ||
					( strUpper[i] >= 'A'	&&  strUpper[i] <= 'Z' ) )
				{
					// 何もしない
				}
				else
				{
					return false;

				}
			}
			// An empty name has no character to reject and returns true; length is checked
			// separately by IsFileNameLength.
			return true;
        }
        /// <summary>
        /// サーバー示すフルパスからファイル名を確認する
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileNameForRemote_FullPath(string filePath)
        {
            bool flag = false;

            if (filePath == null)
            {
                return false;
            }
			try
			{
				// Only the final path component is tested, so folder names may hold any
				// characters; a path that GetFileName cannot parse gives false.
				string fileName = Path.GetFileName( filePath );
				flag = IsFileNameForRemote( fileName );
			}
			catch
			{
				return false;
			}
			return flag;
		}
        /// <summary>
        /// ファイル名の長さが範囲内かチェックする
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
		public bool IsFileNameLength( string strFileName )
		{
			// Accepts 1 to m_FileMaxLenth characters: with 32, a 32-character name passes and a
			// 33-character one fails.
			if( strFileName == null || strFileName.Length == 0 || strFileName.Length > m_FileMaxLenth )
			{
				return false;
			}
			return true;
		}

        #region エラー

        public void SendErrorMessageWithEnControlFrom(enControlFrom enFrom, ErrorCodeId_Config idErrorSame)
        {
            // Uses the same id for both channels; the three-argument form lets panel and remote
            // callers get different ids.
            SendErrorMessageWithEnControlFrom(enFrom, idErrorSame, idErrorSame);
        }
        public void SendErrorMessageWithEnControlFrom(enControlFrom enFrom, ErrorCodeId_Config idErrorView, ErrorCodeId_Config idErrorRemote)
        {
            // Anything other than View is treated as remote.
            if (enFrom == enControlFrom.View)
            {
				ErrorControlConfig.SendError( idErrorView );
            }
            else
            {
				ErrorControlConfig.SendError_ForRemote( idErrorRemote );
            }
        }
        public void SendWarningMessageWithEnControlFrom(enControlFrom enFrom, ErrorCodeId_Config idErrorSame)
        {
            // Warnings go through SendMessage rather than SendError; the workers use them for
            // missing companions that do not stop the operation.
            SendWarningMessageWithEnControlFrom(enFrom, idErrorSame, idErrorSame);
        }
        public void SendWarningMessageWithEnControlFrom(enControlFrom enFrom, ErrorCodeId_Config idErrorView, ErrorCodeId_Config idErrorRemote)
        {
            // Same channel choice as for errors: View goes to the panel, anything else to the
            // remote message sender.
            if (enFrom == enControlFrom.View)
            {
				ErrorControlConfig.SendMessage( idErrorView );
            }
            else
            {
				ErrorControlConfig.SendMessage_ForRemote( idErrorRemote );
            }
        }
		#endregion
	}
}
