/*
 * Holds a command name and its parameter strings and formats them as text for error queues and
 * messages. Every constructor copies the given list or array into a new ArrayList, so later
 * changes to the caller's collection do not affect it.
 */
using System.Collections;

namespace AppMgr
{
	public struct CmdString
	{
		private string m_Cmd;
		private ArrayList m_Param;
		private bool m_isParamModeScpi;

		public CmdString(string cmd,
			ArrayList param)
		{
			m_Cmd = cmd;
			m_Param = new ArrayList(param);
			m_isParamModeScpi = false;
		}

		public CmdString(string cmd, params string[] param)
		{
			m_Cmd = cmd;
			m_Param = new ArrayList();
			for(int i = 0; i < param.Length; i++)
			{
				m_Param.Add( param[i]);
			}
			m_isParamModeScpi = false;
		}

		public CmdString(string cmd,
			bool isParamModeScpi, ArrayList param)
		{
			m_Cmd = cmd;
			m_Param = new ArrayList(param);
			m_isParamModeScpi = isParamModeScpi;
		}

		public CmdString(string cmd,
			bool isParamModeScpi,
			params string[] param)
		{
			m_Cmd = cmd;
			m_Param = new ArrayList();
			for(int i = 0; i < param.Length; i++)
			{
				m_Param.Add( param[i]);
			}
			m_isParamModeScpi = isParamModeScpi;
		}

		/// <summary>
		/// Space before first parameter only when cmd is non-empty; commas separate parameters;
		/// null or empty parameters add nothing but keep their comma. E.g. "A" with "1", null, "3"
		/// gives "A 1,,3"; null cmd, no parameters gives null.
		/// </summary>
		public string MakeCmdString()
		{
			string strcmd = null;
			if(m_Cmd != null)
			{
				strcmd += m_Cmd;
			}
			for(int i = 0; i < m_Param.Count; i++)
			{
				if( (i == 0) && (strcmd != null) && (0 < strcmd.Length))
				{
					strcmd += " ";
				}
				else if(i > 0)
				{
					strcmd += ",";
				}
				string str = (string)(m_Param[i]);
				if((str != null) && (0 < str.Length))
				{
					strcmd += str;
				}
			}
			return strcmd;
		}

		public string MakeBracketCmdString()
		{
			string strcmd = MakeCmdString();
			// A null result from MakeCmdString yields "[]", since string concatenation treats null
			// as empty.
			return "[" + strcmd + "]";
		}

		public string MakeParseCmdString()
		{
			string strcmd = MakeCmdString();
			return strcmd;
		}

		public string Cmd()
		{
			return m_Cmd;
		}

		/// <summary>
		/// An index outside 0 to Count-1 returns null instead of throwing.
		/// </summary>
		public string Param(int idx)
		{
			string str = null;
			if(( 0 <= idx) && (idx < m_Param.Count))
			{
				str = (string)(m_Param[idx]);
			}
			return str;
		}

		public bool GetParamModeScpi()
		{
			return m_isParamModeScpi;
		}
	}
}
