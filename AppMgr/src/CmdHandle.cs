/*
 * Pairs a command operation code with the CmdCheckDelegate that checks it; both are fixed at
 * construction and read-only.
 */
using AppMainPlatform;

namespace AppMgr
{
	public class CmdHandle
	{
		eCmdOpe m_Ope;
		private CmdCheckDelegate m_Proc;

		public CmdHandle(eCmdOpe ope, CmdCheckDelegate del)
		{
			m_Ope = ope;
			m_Proc = del;
		}

		public eCmdOpe Ope
		{
			get
			{
				return m_Ope;
			}
		}

		/// <summary>
		/// Command check procedure
		/// </summary>
		public CmdCheckDelegate Proc
		{
			get
			{
				return m_Proc;
			}
		}
	}
}
