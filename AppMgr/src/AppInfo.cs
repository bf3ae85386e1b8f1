/*
 * Holds the registration and runtime state of one managed application: its identity strings, menu
 * position, token list, status, window state, process, command lists and two signalling events.
 * The two constructors fill the same fields. The longer one also takes a window state and a
 * z-order. The shorter one starts with no window state, a z-order of 0, and every passed token
 * marked as not held. Both try to load the file's shell icon through shell32 and user32 calls, and
 * they log and fall back to null if that fails. The token methods read and change the hold flag on
 * each TokenInfo in the list, and most mutable properties read and write their fields under a lock
 * on the instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using LogWrapper;
using AppMainPlatform.Scpi;

namespace AppMgr {
	public class AppInfo {
        #region win32api
        //icon取得用win32API
        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// Releases the icon handle that SHGetFileInfo hands back; the constructors call it only
        /// after the icon has been copied into a bitmap.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Field order and the fixed string sizes of 260 and 80 follow the Win32 SHFILEINFO layout,
        /// so Marshal.SizeOf gives the byte count passed as cbSizeFileInfo.
        /// </summary>
        private struct SHFILEINFO {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
        /// <summary>
        /// These are flags for uFlags. Only SHGFI_ICON is passed, and because SHGFI_LARGEICON is
        /// zero, that call yields the large icon.
        /// </summary>
        private const uint SHGFI_ICON = 0x000000100;     // アイコン リソースの取得
        private const uint SHGFI_LARGEICON = 0x000000000;     // 大きいアイコン
        private const uint SHGFI_SMALLICON = 0x000000001;     // 小さいアイコン
        #endregion

        private string m_name;
        private string m_type;
        private string m_path;
        private string m_version;
        private string m_typename;
        private string m_menuname;
        private string m_username;
        /// <summary>
        /// This is the instance's own list of TokenInfo entries; it stays null when a constructor
        /// is given no list.
        /// </summary>
        private ArrayList m_res;
        private eAPPSTAT m_stat;
        private eWNDSTAT m_wnd;
		private int m_zorder;
		private bool m_wnddisp;
        private int m_menupage;
        private int m_menuno;
        private eSysMode m_sysmode;
        private string m_receiver;
        private string m_portno;
        private Process m_proc;
        private bool m_WarmupSendFlag;
        /// <summary>
        /// Decides whether the stat setter turns UNLOAD or ABORT back into ADDIN; the constructors
        /// set it from whether the starting status is ADDIN.
        /// </summary>
        private bool m_AddIn;
        private IDictionary m_CmdList;
        private TreeMgr m_CmdListScpi;
        private CalInfoList m_CalInfoList;
        private bool m_errdlg;
        private Image m_iconImage;
        private AutoResetEvent m_event1;
        private AutoResetEvent m_event2;

		public AppInfo(string name, string type, string path, string typename, string menuname, string version,
                       string uname, ArrayList res, eAPPSTAT stat, eWNDSTAT wnd, string portno,
                       int menupage, int menuno, int zorder) {
			
            m_name = name;
			m_type = type;
			m_path = path;
            m_typename = typename;
            m_username = uname;
            m_menuname = menuname;
			// A null or empty version leaves m_version null, so the version property returns null
			// rather than an empty string.
			if(version != null && version.Length > 0) {
				m_version = version;
			}									
			if(res != null) {
                // Only the list is copied, not the TokenInfo objects, so later adds or removes on
                // the caller's list do not reach token, but the hold flags are shared.
                m_res = new ArrayList(res);
			}
            m_menupage = menupage;
            m_menuno = menuno;
            m_stat = stat;
			m_wnd = wnd;
            m_zorder = zorder;
            m_portno = portno;
            m_wnddisp = true;
            m_receiver = null;
            m_sysmode = eSysMode.NONE;

            m_event1 = new AutoResetEvent(false);
            m_event2 = new AutoResetEvent(false);
            m_WarmupSendFlag = false; //Warmup中かどうかフラグ
            //Add-In
            if (stat == eAPPSTAT.ADDIN) {
                m_AddIn = true;
            }
            else {
                m_AddIn = false;
            }
            //SCPIコマンドリスト
            m_CmdList = null;
            m_CmdListScpi = null;
            //CalInfoList
            m_CalInfoList = null;
            //エラーダイヤログ無効
            m_errdlg = false;
            //アイコン取得
            try {
                SHFILEINFO fileInfo = new SHFILEINFO();
                // With SHGFI_ICON, a nonzero return means success, and fileInfo.hIcon then holds
                // an icon handle that the caller must destroy.
                IntPtr ret = SHGetFileInfo(m_path, 0, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), SHGFI_ICON);
                if (ret != IntPtr.Zero) {
                    // Icon.FromHandle does not take ownership of the handle, so the bitmap copy
                    // has to be made before DestroyIcon frees it; swapping these two lines would
                    // convert an already destroyed icon.
                    m_iconImage = Icon.FromHandle(fileInfo.hIcon).ToBitmap();
                    DestroyIcon(fileInfo.hIcon);
                }
                else {
                    m_iconImage = null;
                }
            }
            catch {
                // Any exception from the interop calls or the bitmap conversion is logged here and
                // leaves no icon, so an icon failure never stops construction.
                LogWrapperCS lw = new LogWrapperCS();
                lw.ErrorLogCS("888", "AppInfo.cs", 192, "Get Icon resource error.");
                m_iconImage = null;
            }
        }

        public AppInfo(string name, string type, string path, string typename, string menuname, string version,
                      string uname, ArrayList res, eAPPSTAT stat, string portno,
                      int menupage, int menuno) {

            m_name = name;
            m_type = type;
            m_path = path;
            m_typename = typename;
            m_username = uname;
            m_menuname = menuname;
            if (version != null && version.Length > 0) {
                m_version = version;
            }
            if (res != null) {
                m_res = new ArrayList(res);
                // TokenInfo is changed through the cast, so it is a reference type. This loop
                // therefore also clears hold on the objects in the caller's list, and the new
                // registration starts holding no tokens.
                for(int i = 0 ; i < m_res.Count ; i++) {
                    ((TokenInfo)m_res[i]).hold = false;
                }
            }
            m_menupage = menupage;
            m_menuno = menuno;
            m_stat = stat;
            // Without window arguments, this registration starts with no window state and a
            // z-order of 0.
            m_wnd = eWNDSTAT.NONE;
            m_zorder = 0;
            m_portno = portno;
            m_wnddisp = true;
            m_receiver = null;
            m_sysmode = eSysMode.NONE;

            m_event1 = new AutoResetEvent(false);
            m_event2 = new AutoResetEvent(false);
            m_WarmupSendFlag = false; //Warmup中かどうかフラグ
            //Add-In
            if (stat == eAPPSTAT.ADDIN) {
                m_AddIn = true;
            }
            else {
                m_AddIn = false;
            }
            //SCPIコマンドリスト
            m_CmdList = null;
            m_CmdListScpi = null;
            //CalInfoList
            m_CalInfoList = null;
            //エラーダイヤログ無効
            m_errdlg = false;
            //アイコン取得
            try {
                SHFILEINFO fileInfo = new SHFILEINFO();
                IntPtr ret = SHGetFileInfo(m_path, 0, ref fileInfo, (uint)Marshal.SizeOf(fileInfo), SHGFI_ICON);
                if (ret != IntPtr.Zero) {
                    m_iconImage = Icon.FromHandle(fileInfo.hIcon).ToBitmap();
                    DestroyIcon(fileInfo.hIcon);
                }
                else {
                    m_iconImage = null;
                }
            }
            catch {
                LogWrapperCS lw = new LogWrapperCS();
                lw.ErrorLogCS("888", "AppInfo.cs", 278, "Get Icon resource error."); 
                m_iconImage = null;
            }
        }
		#region Token
		public bool HasToken() {
			// Returns true for an empty list or when every token is held, and stops at the first
			// one not held. For example, [A held, B not held] gives false after checking B. token
			// must not be null.
			bool ret = true;
			if(token.Count == 0) {
				return ret;
			}

			for(int i = 0 ; i < token.Count ; i ++) {				
				if(!(((TokenInfo)token[i]).hold)) {	//Resourceが不足していたらnot okay
					ret = false;
					break;
				}
			}
			return ret;
		}
		public bool HasToken(out ArrayList reslist) {
			// Unlike HasToken(), this scans the whole list and reports every token not held. For
			// example, [A held, B not, C not] returns false with reslist [B, C]; an empty list
			// returns true with an empty reslist.
			reslist = new ArrayList();
			bool ret = true;
			for(int i = 0 ; i < token.Count ; i ++) {				//このapplicationがもっているResourceを一通り見る
				TokenInfo tkinfo = ((TokenInfo)token[i]);
				if(!(tkinfo.hold)) {	//Resourceが不足していたらnot okay
                    reslist.Add(tkinfo.name);
                    ret = false;
				}
			}
			return ret;
		}
		//Release されたリソースだけ返す
		public void ReleaseToken(out ArrayList tokens) {
			// Each held token is switched to not held, and only those names are returned. For
			// example, [A held, B not held] returns [A], and afterwards neither is held.
			tokens = new ArrayList();
			for(int i = 0 ; i < token.Count ; i ++) {
				TokenInfo tknf = ((TokenInfo)token[i]);
				if(tknf.hold) {
					tknf.hold = false;
					tokens.Add(tknf.name);
				}
			}
		}

		#endregion

		#region property

		public string name {
			get {
				return m_name;
			}
		}

        public string type {
			get {
				return m_type;
			}
		}

        public string path
        {
            get {
				return m_path;
			}			
		}

        public string username
        {
            get {
                return m_username;
            }
        }

        public string menuname
        {
            get {
                return m_menuname;
            }
        }
		
		//このApplicationのインストールされているversion
		public string version {
			get {
				return m_version;
			}
		}
		//このアプリケーションのTokenリスト
		public ArrayList token {
			// Returns the live list rather than a copy, so a caller who edits it edits this
			// instance's tokens.
			get {
				return m_res;
			}
			// The old list is emptied in place, so a reference taken earlier from the getter now
			// sees no tokens. A copy of value is then kept, and value must not be null because
			// ArrayList's copy constructor throws on null.
			set {
				if(m_res != null) {
					m_res.Clear();
				}
                m_res = new ArrayList(value);
			}
		}
        //このアプリケーションのメニュー (page番号)
        public int menupage
        {
            get
            {
                return m_menupage;
            }
            set
            {
                m_menupage = value;
            }
        }
        //このアプリケーションのメニュー (No)
        public int menuno
        {
            get
            {
                return m_menuno;
            }
            set
            {
                m_menuno = value;
            }
        }
        //このアプリケーションのステイタス
        public eAPPSTAT stat {
			get {
				// The locked accessors all lock on the instance itself, so any other code that
				// locks the same AppInfo object also excludes them.
				lock(this) {
					return m_stat;
				}
			}
            set
            {
                lock (this) {
                    // For an add-in, a request to unload or abort returns the status to ADDIN. For
                    // example, with AddIn true and value ABORT, stat then reads ADDIN; with AddIn
                    // false, ABORT is stored.
                    if ((value == eAPPSTAT.UNLOAD) ||
                        (value == eAPPSTAT.ABORT)) {
                        if (m_AddIn) {
                            m_stat = eAPPSTAT.ADDIN;
                            return;
                        }
                    }
                    m_stat = value;
                }
			}
		}
		//このアプリケーションのwindow状態
		public eWNDSTAT wnd {
			get {
				lock(this) {
					return m_wnd;
				}
			}
			set {
				lock(this) {
					m_wnd = value;
				}
			}
		}
		//floating windowのzorder
		public int zorder {
			get {
				lock(this) {
					return m_zorder;
				}
			}
			set {
				lock(this) {
					m_zorder = value;
				}
			}
		}
        //今表示しているwindowかどうか
        public bool wnddisp {
			get {
				lock(this) {
					return m_wnddisp;
				}
			}
			set {
				lock(this) {
					m_wnddisp = value;
				}
			}
		}
        //Port番号
        public string portno {
			get {
				return m_portno;
			}
		}
		//本コマンド受入れ可能なapplication
		public string receiver {
			get {
				lock(this) {
					return m_receiver;
				}
			}
			set {
                lock (this) {
                    // An empty string is stored as null, so readers only have to test receiver for
                    // null.
                    if (value == null || value.Length == 0) {
                        m_receiver = null;
                    }
                    else {
                        m_receiver = value;
                    }
                }
			}
		}

        //プロセスにはイベントを通知して操作する場合はAutoResetEventを使用
        //イベントを生成する際に、初期状態をシグナル状態にするかどうかのフラグを渡す
        //イベントが起こっていない状態で通常状態のイベント(AppInfo.appevent)を設定
        //AppInfoWindow終了時点でSetすることで、WaitOneを通過するのでApplicationの開始待ち状態を脱出

        //WindowState変更、SYSTEMMODE変更等、比較的アプリケーション側の反応に時間を要するmessageのイベント
        public AutoResetEvent appevent {
			get {
				lock(this) {
					return m_event1;
				}
			}
            // Replacing the event only changes which object later Set and WaitOne calls use;
            // threads already waiting on the old event are not released by this assignment.
            set {
                lock (this) {
                    m_event1 = value;
                }
            }
		}

        //Appwindowhandleからのmessageのイベント
        public AutoResetEvent wndevent {
			get {
				lock(this) {
					return m_event2;
				}
			}
			set {
				lock(this) {
					m_event2 = value;
				}
			}
		}

        //SYSTEMMODEステイタス
        public eSysMode sysmode {
            get {
                lock (this) {
                    return m_sysmode;
                }
            }
            set {
                lock (this) {
                    m_sysmode = value;
                }
            }
        }

        //プロセス
        public Process proc {
            get {
                lock (this) {
                    return m_proc;
                }
            }
            set {
                lock (this) {
                    m_proc = value;
                }
            }
        }

        //Warmup中かどうかフラグ
        public bool WarmupSendFlag {
            get {
                lock (this) {
                    return m_WarmupSendFlag;
                }
            }
            set {
                lock (this) {
                    m_WarmupSendFlag = value;
                }
            }
        }

        //Add-in Flag
        public bool AddIn {
            get {
                return m_AddIn;
            }
            // Changing this flag changes how later UNLOAD or ABORT assignments to stat are
            // handled; the current stat value is not touched.
            set {
                m_AddIn = value;
            }
        }

        //Heart beat関連
        public string typename {
            get {
                return m_typename;
            }
        }

        //登録されているSCPIコマンドリスト
        //key:SCPIコマンド名
        //data:deviceaddress
        //SCPIコマンドを受け付けるタイミングでTreeMgr.SetSCPITree()で設定される
        //設定されたdeviceaddressにしたがって、各アプリケーションにメッセージをサービスする
        //cmdlistは、SCPIコマンドでのCALを実施するタイミングで再設定される
        public IDictionary cmdlist {
            get {
                lock (this) {
                    // The lock covers only the read of the field; the returned dictionary is the
                    // same object, and its contents are not guarded by this lock.
                    return m_CmdList;
                }
            }
            set {
                lock (this) {
                    m_CmdList = value;
                }
            }
        }

        //CALInfomationリスト
        public CalInfoList callist {
            get {
                lock (this) {
                    return m_CalInfoList;
                }
            }
            set {
                lock (this) {
                    m_CalInfoList = value;
                }
            }
        }

        //エラー表示のフラグをクリアして、エラー通知受付フラグを有効
        public bool errdlg {
            get {
                lock (this) {
                    return m_errdlg;
                }
            }
            set {
                lock (this) {
                    m_errdlg = value;
                }
            }
        }

        //IconImage
        public Image IconImage {
            get {
                return null;
            }
        }

        //登録されているSCPIコマンドリスト
        //key:SCPIコマンド名
        //data:deviceaddress
        //SCPIコマンドを受け付けるタイミングでTreeMgr.SetSCPITree()で設定される
        //設定されたdeviceaddressにしたがって、各アプリケーションにメッセージをサービスする
        //cmdlistScpiは、SCPIコマンドでのCALを実施するタイミングで再設定される
        public TreeMgr cmdlistScpi {
            get {
                lock (this) {
                    return m_CmdListScpi;
                }
            }
            set {
                lock (this) {
                    m_CmdListScpi = value;
                }
            }
        }

        #endregion
    }
}
