/*
 * Preset and reboot menu. Button 1 runs a panel preset on a worker thread, and a flag ignores
 * further presses until that thread has sent a SYS_INIT document message, waited two seconds and
 * loaded a menu from the active view. Button 6 shows a Yes/No confirmation. On Yes, OnReboot
 * enables the shutdown privilege on the process token and sends a reboot request by a route that
 * depends on the application's short name. Close returns to the last application menu.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;	// Allows us to call unmanaged code.

namespace AppMainPlatform
{
	public class MenuInitialize : MenuInfo
	{
		#region WinAPI
		// The structure that we send to the shutdown API.
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		public struct LUID_AND_ATTRIBUTES
		{
			public long Luid;
			public int Attributes;
		};

		// The shutdown flags.
		[System.Flags]
		public enum RebootFlg : int
		{
			Reboot    = 0x00000002,		// Shut down and restart.
		};
		
		/// <summary>
		/// These structs follow the Win32 token privilege layout with 4-byte packing and room for
		/// exactly one privilege, which is all SetShutdownPrivilege fills in.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, Pack = 4 )]
		public struct TOKEN_PRIVILEGES
		{
			public int PrivilegeCount;
			public LUID_AND_ATTRIBUTES Privileges;
		};
		
		// The internal shutdown API function.
		[DllImport("user32.dll", SetLastError = true)]
		static extern bool ExitWindowsEx(int flag, int reserved);
		// The API to get the process token.
		[DllImport("advapi32.dll", SetLastError = true)]
		static extern bool OpenProcessToken(IntPtr ProcessHandle, Int32 DesiredAccess, ref IntPtr TokenHandle);
		// The API to find the privilege we need.
		[DllImport("advapi32.dll", SetLastError = true)]
		static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);
		// The API to finally set the needed privilege.
		[DllImport("advapi32.dll", SetLastError = true)]
		static extern bool AdjustTokenPrivileges(IntPtr TokenHandle, 
			bool DisableAllPrivileges, ref TOKEN_PRIVILEGES NewState,
			Int32 BufferLength, IntPtr PreviousState, IntPtr ReturnLength);

		#endregion

		#region Private Member

		private EventCollection m_Events;
		/// <summary>
		/// Set when a preset starts and cleared by the worker thread at its end, so a second press
		/// cannot start another preset thread while one runs.
		/// </summary>
		private bool m_IsExecutePreset = false;

		#endregion

		#region Property Routine

		public EventCollection Events
		{
			get { return m_Events; }
			set { m_Events = value; }
		}

		#endregion

		#region constructor

		/// <Override />
		public MenuInitialize(Platform platform, ParamBaseView[] paramArray) :
			base(platform, paramArray)
		{
			m_Events = null;

			menuTitle = "Preset";

			PageNo = 1;
			PageMax = 1;

			this.NextMenu = null;

			TreeTopMenuID = 4;

			Button1 = new ButtonInfo("Preset", ButtonType.BUTTON_TYPE_EXECUTE);
			Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
		}

		/// <summary>
		/// Initializes a new instance of the MenuInitialize class.
		/// </summary>
		/// <param name="platform">The platform.</param>
		/// <param name="paramArray">The param array.</param>
		/// <param name="events">The events.</param>
		public MenuInitialize(Platform platform, ParamBaseView[] paramArray, EventCollection events) :
			base(platform, paramArray)
		{
			// Same setup as the two-argument constructor, but it keeps the event collection that
			// the reboot confirmation is built with; the other constructor leaves it null.
			m_Events = events;

			menuTitle = "Preset";

			PageNo = 1;
			PageMax = 1;

			this.NextMenu = null;

			TreeTopMenuID = 4;

			Button1 = new ButtonInfo("Preset", ButtonType.BUTTON_TYPE_EXECUTE);
			Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
		}

		#endregion

		#region public method

		/// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			//no code required
		}

		/// <Override />
		public override void OnFunctionButton1_Down()
		{
			// A press while a preset is running returns here without calling the base handler.
			if (m_IsExecutePreset)
				return;

			m_IsExecutePreset = true;
			// The preset runs on its own thread so the two-second wait in ExecutePreset does not
			// hold up the caller.
			Thread thread = new Thread(new ThreadStart(ExecutePreset));
			thread.Start();

			base.OnFunctionButton1_Down();
		}

		/// <Override />
		public override void OnFunctionButton6_Down()
		{
			ConfirmMsgDelegate confirmAction = new ConfirmMsgDelegate(OnReboot);

			MessageInfo infoMessage =
				new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.SYS_REBOOT));

			MsgConfirm confirmMessage = new MsgConfirm(SaPlatform, m_Events);
			// SetMessage receives the reboot text, the callback and the two labels. OnReboot acts
			// only when its argument is true, so No does nothing.
			confirmMessage.SetMessage(infoMessage, confirmAction, "Yes", "No", true);
			
			ViewMsg view = new ViewMsg();
			view.SaViewMsgType = ViewMsgType.CONFIRM;
			view.Obj = confirmMessage;

			SaPlatform.SendToView(view);
			
			base.OnFunctionButton6_Down();
		}

		/// <Override />
		public override void OnFunctionButton8_Down()
		{
			SaPlatform.LoadLastAppMenu();
		}

		#endregion

		#region static method

		/// <summary>
		/// Enables the shutdown privilege on the token of the current process.
		/// </summary>
		private static void SetShutdownPrivilege()
		{
			IntPtr procHandle = System.Diagnostics.Process.GetCurrentProcess().Handle;
			IntPtr TokenHandle = IntPtr.Zero;

			OpenProcessToken( procHandle, 0x00000020 | 0x00000008, ref TokenHandle );

			long Luid = 0;
			LookupPrivilegeValue( null, "SeShutdownPrivilege", ref Luid );
			TOKEN_PRIVILEGES TP = new TOKEN_PRIVILEGES();
			TP.PrivilegeCount = 1;
			TP.Privileges = new LUID_AND_ATTRIBUTES();
			TP.Privileges.Luid = Luid;
			TP.Privileges.Attributes = 0x00000002;
			AdjustTokenPrivileges( TokenHandle, false, ref TP, 0,
				IntPtr.Zero, IntPtr.Zero );
		}

		#endregion

		#region private method

		private void OnReboot(bool LeftSelect)
		{
			if (LeftSelect)			// Yes をクリック
			{
				try
				{
					SetShutdownPrivilege();
				}
				catch (Exception ex)
				{
					// A failure while enabling the privilege is recorded but does not stop the
					// reboot request below.
					SaPlatform.SaException.ErrorSet( ex );
				}
				
				// The reboot request is sent only when AppMgrStat is 0, but the last menu is
				// loaded in either case.
				if ( SaPlatform.AppMgrStat == 0 )
				{
					string strAppName = SaPlatform.AppInfo.ShortName;
					// The CONFIG application routes the reboot through the manager interface with
					// CONFIG and MGR. Every other application sends its own short name through
					// AppSend.
					if ( SaPlatform.AppInfo.ShortName != "CONFIG" )
						SaPlatform.AppSend.SendCmdReboot(strAppName);

					else
						SaPlatform.AppMgrInterface.SendReboot( 
							"CONFIG", "MGR");
				}
				
				SaPlatform.LoadLastMenu();
			}
		}

		private void ExecutePreset()
		{
		    SaPlatform.AppSyncCtrl.ResetStatusOnPreset("SINGLE");

			DocMsg docMsg = new DocMsg();
			docMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
			docMsg.Type	= DocMsgType.SYS_INIT;
			docMsg.ID	= 1;
			docMsg.Obj	= "PANEL_PRESET,CURRENT";
			// Sync is set to false for this message; the only pacing before the menu reload is the
			// fixed two-second sleep that follows.
			docMsg.Sync = false;

			this.SaPlatform.SendToDocument(docMsg);

			Thread.Sleep(2000);

			MenuInfo menuInfo = ((BaseView)this.SaPlatform.Active.pView).GetMenuArray()[13];
			this.SaPlatform.LoadMenu(menuInfo);

			// Cleared only after the menu load, so button 1 stays blocked for the whole run of the
			// preset.
			m_IsExecutePreset = false;
			
		}
		#endregion
	}
}
