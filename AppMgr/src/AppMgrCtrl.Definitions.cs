/*
 * Maps drive tokens given to SCPI file commands onto drive names, runs two SCPI command handlers
 * that forward a file name and drive to the configuration interface, and declares shared static
 * state, enums, interop structs, user-folder path pieces and menu-position holders for the
 * AppMgrCtrl partial class. Both handlers follow the same order. CheckCmdStart must succeed first,
 * then the command is forwarded. On failure they set the register's execution-error state, queue
 * an error event carrying the plain command text, and show the bracketed command text with a
 * message. CheckCmdEnd runs in finally.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using AppMainPlatform;
using AppMainPlatform.Scpi;

namespace AppMgr
{
	public partial class AppMgrCtrl
	{
		public enum enControlFrom {View, Remote}

		public static string m_CommandString = null;
		/// <summary>
		/// These counters are static, so they are shared by every AppMgrCtrl instance; both SCPI
		/// handlers below reset m_SCPICmdToConfig to 0 on entry.
		/// </summary>
		public static int m_SCPICmdToConfig = 0;
		public static int m_SCPICmdToApllication = 0;
		public static int m_ScpiParamNum = 0;

		/// <summary>
		/// After START each value is a distinct power of two, so several steps can be combined into
		/// one int, e.g. SAVE_MGR_PARAM plus RELEASE_TOKEN gives 3.
		/// </summary>
		private enum eRCPRM_PROGRESS {
			START = 0,
			SAVE_MGR_PARAM	= 1,
			RELEASE_TOKEN	= 2,
			ADD_APPS_LIST	= 4, 
			CONFIG_RCPRM	= 8,
			NEW_MGR_PARAM	= 16, 
			APP_RCPRM		= 32,
			GIVE_TOKEN		= 64,
			WND_ORDER		= 128};

		// *--------------------------------------------------------------------------------------
		// PROCEDURE : modDrives(string drive)
		//
		// ABSTRACT  : board drive set
		// ARGMENT   : drive       (I )  drive
		// DATE      : 2009/09/18
		// COMPILER  : Visual C# .NET 
		// *--------------------------------------------------------------------------------------*/
		public string modDrives(string drive)
		{
			// The first chain only matches exact strings that end in ":\\", e.g. "C:\\" becomes
			// "C" and "INTERNAL:\\" becomes "INT"; input such as "C:" or "c:\\" matches nothing
			// and reaches the switch unchanged.
			if (drive == "A:\\".ToString()) drive = "A";
			else if (drive == "B:\\".ToString()) drive = "B";
			else if (drive == "C:\\".ToString()) drive = "C";
			else if (drive == "D:\\".ToString()) drive = "D";
			else if (drive == "E:\\".ToString()) drive = "E";
			else if (drive == "F:\\".ToString()) drive = "F";
			else if (drive == "G:\\".ToString()) drive = "G";
			else if (drive == "H:\\".ToString()) drive = "H";
			else if (drive == "I:\\".ToString()) drive = "I";
			else if (drive == "J:\\".ToString()) drive = "J";
			else if (drive == "K:\\".ToString()) drive = "K";
			else if (drive == "L:\\".ToString()) drive = "L";
			else if (drive == "M:\\".ToString()) drive = "M";
			else if (drive == "N:\\".ToString()) drive = "N";
			else if (drive == "O:\\".ToString()) drive = "O";
			else if (drive == "P:\\".ToString()) drive = "P";
			else if (drive == "Q:\\".ToString()) drive = "Q";
			else if (drive == "R:\\".ToString()) drive = "R";
			else if (drive == "S:\\".ToString()) drive = "S";
			else if (drive == "T:\\".ToString()) drive = "T";
			else if (drive == "U:\\".ToString()) drive = "U";
			else if (drive == "V:\\".ToString()) drive = "V";
			else if (drive == "W:\\".ToString()) drive = "W";
			else if (drive == "X:\\".ToString()) drive = "X";
			else if (drive == "Y:\\".ToString()) drive = "Y";
			else if (drive == "Z:\\".ToString()) drive = "Z";
			else if (drive == "INT:\\".ToString()) drive = "INT";
			else if (drive == "INTERNAL:\\".ToString()) drive = "INT";
			else if (drive == "EXT:\\".ToString()) drive = "EXT";
			else if (drive == "EXTERNAL:\\".ToString()) drive = "EXT";
			else if (drive == "FLOP:\\".ToString()) drive = "FLOP";
			else if (drive == "FLOPPY:\\".ToString()) drive = "FLOP";
			else if (drive == "FSH1:\\".ToString()) drive = "FSH1";
			else if (drive == "FSH2:\\".ToString()) drive = "FSH2";
			else if (drive == "FSH3:\\".ToString()) drive = "FSH3";
			else if (drive == "FSH4:\\".ToString()) drive = "FSH4";

			// INT and INTERNAL become "D", the external and floppy aliases search the logical
			// drives, and FSH1 to FSH3 stay as they are; any value not listed, including single
			// letters and FSH4, is returned unchanged.
			switch(drive)
			{
				case "EXT":
				case "EXTERNAL":
				case "FLOP":
				case "FLOPPY":
					string[] strn;
					strn = Directory.GetLogicalDrives();
					// Takes the first logical drive whose name contains any letter E to Z, e.g.
					// drives "C:\\", "D:\\", "F:\\" give "F"; if none qualifies, drive keeps its
					// alias value such as "EXT" or "FLOPPY".
					for(int cnt = 0; cnt < strn.GetLength(0); cnt++)
					{
						if(strn[cnt].IndexOf("E") >= 0){ drive = "E"; break; }
						else if(strn[cnt].IndexOf("F") >= 0){ drive = "F"; break; }
						else if(strn[cnt].IndexOf("G") >= 0){ drive = "G"; break; }
						else if(strn[cnt].IndexOf("H") >= 0){ drive = "H"; break; }
						else if(strn[cnt].IndexOf("I") >= 0){ drive = "I"; break; }
						else if(strn[cnt].IndexOf("J") >= 0){ drive = "J"; break; }
						else if(strn[cnt].IndexOf("K") >= 0){ drive = "K"; break; }
						else if(strn[cnt].IndexOf("L") >= 0){ drive = "L"; break; }
						else if(strn[cnt].IndexOf("M") >= 0){ drive = "M"; break; }
						else if(strn[cnt].IndexOf("N") >= 0){ drive = "N"; break; }
						else if(strn[cnt].IndexOf("O") >= 0){ drive = "O"; break; }
						else if(strn[cnt].IndexOf("P") >= 0){ drive = "P"; break; }
						else if(strn[cnt].IndexOf("Q") >= 0){ drive = "Q"; break; }
						else if(strn[cnt].IndexOf("R") >= 0){ drive = "R"; break; }
						else if(strn[cnt].IndexOf("S") >= 0){ drive = "S"; break; }
						else if(strn[cnt].IndexOf("T") >= 0){ drive = "T"; break; }
						else if(strn[cnt].IndexOf("U") >= 0){ drive = "U"; break; }
						else if(strn[cnt].IndexOf("V") >= 0){ drive = "V"; break; }
						else if(strn[cnt].IndexOf("W") >= 0){ drive = "W"; break; }
						else if(strn[cnt].IndexOf("X") >= 0){ drive = "X"; break; }
						else if(strn[cnt].IndexOf("Y") >= 0){ drive = "Y"; break; }
						else if(strn[cnt].IndexOf("Z") >= 0){ drive = "Z"; break; }
					}
					break;
				case "FSH1":
					break;
				case "FSH2":
					break;
				case "FSH3":
					break;
				case "INT":
				case "INTERNAL":	drive = "D";	break;
			}
			return drive;
		}
		
		/*
		 * %%%%%%%%%%%%%%%%%%%%%%%%%%%%% SCPI %%%%%%%%%%%%%%%%%%%%%%%%%%%%%
		 */

		public int OnCmdSvcsvScpi(string sender, string receiver,
			string fname, string drive)
		{
			// Returns 0 on success and nonzero on failure; when CheckCmdStart refuses, its code is
			// returned before the try block, so CheckCmdEnd is not called for that case.
			m_SCPICmdToConfig = 0;
			int rc = 0;
			rc = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CMDCONF);
			if (rc != 0)
				return rc;
			try
			{
				CloseAppErrWnd();
				int errflg;
				string dlg;
				string msg;
				int errcode = 0;
				// errcode starts at 0 and is passed by ref; whatever the interface leaves in it is
				// later cast to ErrorEventCode for the error queue.
				rc = m_ConfigInterface.SendSvcsv(sender, m_ConfigName,
					fname, drive, out dlg, out msg, ref errcode);
				if ((rc == 0) && (dlg != null))
				{
					int dlglen = dlg.Length;
					dlg = null;
				}
				// errflg is 1 only when SendSvcsv returned 0; otherwise the error block below runs
				// and shows the command error.
				errflg = (rc == 0) ? 1 : 0;
				if (errflg == 0)
				{
					// The event queue gets the unbracketed command string, while the on-screen
					// error uses the bracketed form built from the same command.
					m_Register.SetExeError();
					string strcmd = m_Main.Doc.CmdString.MakeCmdString();
					SetErrorEventQueue((ErrorEventCode)errcode, strcmd);
					if (rc != 0)
					{
						m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), "command error. ");
					}
					else
					{
						if ((msg == null) || (msg.Length == 0))
						{
							msg = "command error. ";
						}
						m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), msg);
						rc = 1;
					}
				}
			}
			catch (System.Exception ex)
			{
				m_Register.SetExeError();
				string strcmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue(ErrorEventCode.ExecutionError, strcmd);
				// A nonzero rc from the interface call is kept; otherwise rc is forced to 1, so
				// the caller sees a failure after any exception.
				if (rc == 0)
				{
					rc = 1;
				}
				// Exceptions are reported through ShowErrorFromRemote with the exception text
				// appended, unlike the ShowError used on the ordinary failure path.
				m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message);
			}
			finally
			{
				// Runs whether or not an exception was thrown, so every accepted CheckCmdStart is
				// paired with CheckCmdEnd.
				m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CMDCONF);
			}
			return rc;
		}

		/// <summary>
		/// Success needs two steps. SendPrint must return 0 with an empty dlg. Then
		/// SendPrintScreen, called with the same arguments after the copying notice, must also
		/// return 0 with an empty dlg. Any other outcome leaves result false and takes the error
		/// path.
		/// </summary>
		public int OnCmdPrintScpi(string sender, string receiver,
			string fname, string drive)
		{
			m_SCPICmdToConfig = 0;
			int rc = 0;
			rc = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CMDCONF);
			if (rc != 0)
				return rc;
			try
			{
				CloseAppErrWnd();
				bool result = false;
				string dlg;
				string msg;
				int errcode = 0;
				rc = m_ConfigInterface.SendPrint(sender, m_ConfigName,
					fname, drive, out dlg, out msg, ref errcode);
				if (rc == 0)
				{
					if ((dlg == null) || (dlg.Length == 0))
					{
						string strnotice = "Now Copying...";
						m_Main.ShowNotice(strnotice);
						rc = m_ConfigInterface.SendPrintScreen(sender, m_ConfigName,
							fname, drive, out dlg, out msg, ref errcode);
						if (rc == 0)
						{
							if ((dlg == null) || (dlg.Length == 0))
							{
								// The success message is built from the SaveRecall_SuccessSave id
								// together with the msg returned by SendPrintScreen.
								m_Main.ShowInformation(ErrorControlAppMgr.GetErrorMessage(
									ErrorCodeId_AppMgr.SaveRecall_SuccessSave, msg));
								result = true;
							}
						}
					}
				}
				if (!result)
				{
					m_Register.SetExeError();
					string strcmd = m_Main.Doc.CmdString.MakeCmdString();
					SetErrorEventQueue((ErrorEventCode)errcode, strcmd);
					if (rc != 0)
					{
						m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), "command error. ");
					}
					else
					{
						// Here rc is 0 but a dlg came back, e.g. SendPrint returns 0 with a
						// non-empty dlg; the interface message or a default is shown and rc
						// becomes 1 so the caller sees failure.
						if ((msg == null) || (msg.Length == 0))
						{
							msg = "command error. ";
						}
						m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), msg);
						rc = 1;
					}
				}
			}
			catch (System.Exception ex)
			{
				m_Register.SetExeError();
				string strcmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue(ErrorEventCode.ExecutionError, strcmd);
				if (rc == 0)
				{
					rc = 1;
				}
				m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message);
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CMDCONF);
			}
			return rc;
		}

		public static int m_isMMEMorySTOReTRACe = 0;
		public static int m_SCPIAppMgrCmdTblSearch = 0;

		/// <summary>
		/// Both members have the value 32.
		/// </summary>
		[Flags] public enum OptionCount {HardMax = 32, SoftMax = 32}

		/// <summary>
		/// Members are numbered 0 to 6 in sequence.
		/// </summary>
		[Flags] public enum FileKind
		{
			ParameterSave = 0,
			Copy = 1,
			Trace = 2,
			Digitizer = 3,
			SgWave = 4,
			Correction = 5,
			SystemInformation = 6
		}

		/// <summary>
		/// With Pack=4 the 8-byte Luid is followed by the 4-byte Attributes with no padding, 12
		/// bytes in all; TOKEN_PRIVILEGES puts one such entry inline after the count, the Win32
		/// layout for a single privilege.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=4)]
		public struct LUID_AND_ATTRIBUTES
		{
			public long Luid;
			public int Attributes;
		};

		[StructLayout(LayoutKind.Sequential, Pack=4)]
		public struct TOKEN_PRIVILEGES
		{
			public int PrivilegeCount;
			public LUID_AND_ATTRIBUTES Privileges;
		};

		/// <summary>
		/// The base folder and every sub folder string end with "/", so a sub folder and then a
		/// file name can be appended without adding a separator.
		/// </summary>
		private static string m_UserFolder = "/Rendalor Corporation/Optical Spectrum Analyzer/User Data/";
		private static string m_SubFolderCopyFile = "Copy Files/";
		private static string m_SubFolderCorrection = "Corrections/";
		private static string m_SubFolderDigitizedData = "Digitized Data/";
		private static string m_SubFolderMeasResults = "Measurement Results/";
		private static string m_SubFolderParamSetting = "All Trace Data/";
		private static string m_SubFolderTraceData = "Trace Data/";

		/// <summary>
		/// None is 0 and the other six members count up from 1, one for each sub folder string
		/// above.
		/// </summary>
		[Flags]
		public enum UserSubFolder
		{
			None = 0,
			CopyFiles,
			Corrections,
			DigitizedData,
			MeasResults,
			ParameterSetting,
			TraceData
		}

		private static int m_MaxFileNum = 999;

		public class MenuPos
		{
			public int menupage;
			public int menuno;

			public MenuPos(int pageno, int menuno)
			{
				menupage = pageno;
				this.menuno = menuno;
			}
		}

		/// <summary>
		/// The menu's name, image and old position are set at construction; newPos stays null until
		/// NewMenuPos is called.
		/// </summary>
		public class PairOfMenuPos
		{
			public string menuname;
			public Image image;
			public MenuPos oldPos;
			public MenuPos newPos;

			public PairOfMenuPos(string menuname, Image image, int oldpage, int oldno)
			{
				this.menuname = menuname;
				this.image = image;
				oldPos = new MenuPos(oldpage, oldno);
			}

			public void NewMenuPos(int newpage, int newno)
			{
				newPos = new MenuPos(newpage, newno);
			}
		}

		public delegate int CmdHandler(string sender, string receiver);

		private delegate void VoidHandler();
	}
}
