using System.Threading;
using AppMainPlatform;

namespace AppMgr
{
	/// <summary>
	/// CommandAccepter command execution issued command
	/// Class of the content to hold. 
	/// </summary>
	public class CmdEntry
	{
		#region fields
		/// <summary>
		///Command issuer
		/// </summary>
		private string m_Sender;
		///<summary>
		/// The residence of the order
		/// </summary>
		private string m_Receiver;
		/// <summary>
		/// Command execution mode
		/// </summary>
		private eCmdMode m_CmdMode;
		/// <summary>
		/// Class for event
		/// </summary>
		private AppMgrInterface.SingleEvent m_Event;
		/// <summary>
		/// Timer instance of timeout measurement
		/// </summary>
		private Timer m_Timer;
		/// <summary>
		/// carries bad command string
		/// </summary>
		private string m_CommandString;
		#endregion

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public CmdEntry(string sender, string receiver, eCmdMode cmdmode)
		{
			m_Sender = sender;
			m_Receiver = receiver;
			m_CmdMode = cmdmode;
			m_Event = null;
			m_Timer = null;
			m_CommandString = null;
		}
		#endregion

		#region fumctions
		/// <summary>
		/// Checking whether the same element
		/// </summary>
		/// <param name="sender">Command issuer</param>
		/// <param name="receiver">The residence of the order</param>
		/// <param name="cmdmode">Command execution mode</param>
		/// <param name="cmdstring">Command string, compared in CMDEXT mode</param>
		/// <returns>
		/// true if the entry matches
		/// </returns>
		public bool IsSameEntry(string sender,
			string receiver, eCmdMode cmdmode, string cmdstring)
		{
			bool ret = false;
			if((sender == m_Sender) && (receiver == m_Receiver) && (cmdmode == m_CmdMode))
			{
				// In CMDEXT mode the command string must also match, and a null argument never
				// matches. Other modes ignore cmdstring.
				if(cmdmode == eCmdMode.CMDEXT)
				{
					// An entry whose stored CommandString is null therefore never matches in
					// CMDEXT mode.
					if((cmdstring != null) && (cmdstring == m_CommandString))
					{
						ret = true;
					}
				}
				else
				{
					ret = true;
				}
			}
			return ret;
		}
		/// <summary>
		/// Obtain the command issuer
		/// </summary>
		public string Sender
		{
			get
			{
				return m_Sender;
			}
		}
		/// <summary>
		/// Obtain residence destination of the order
		/// </summary>
		public string Receiver
		{
			get
			{
				return m_Receiver;
			}
			set
			{
				// The receiver can change after construction, which affects later IsSameEntry
				// matches.
				m_Receiver = value;
			}
		}
		/// <summary>
		/// Get command execution mode
		/// </summary>
		public eCmdMode CmdMode
		{
			get
			{
				return m_CmdMode;
			}
		}
		/// <summary>
		/// Event objects about the command
		/// </summary>
		public AppMgrInterface.SingleEvent Event
		{
			get
			{
				return m_Event;
			}
			set
			{
				m_Event = value;
			}
		}
		/// <summary>
		/// Timer instance to measure the command timeout
		/// </summary>
		public Timer Timer
		{
			// The timer is null until set by the owner, and this class does not dispose it.
			get
			{
				return m_Timer;
			}
			set
			{
				m_Timer = value;
			}
		}
		/// <summary>
		/// Slot in which to store the bad command string
		/// </summary>
		public string CommandString
		{
			get
			{
				return m_CommandString;
			}
			set
			{
				m_CommandString = value;
			}
		}
		#endregion
	}
}
