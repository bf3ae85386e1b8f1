/*
 * Holds one permission rule for remote commands: which platform state to inspect, the value that
 * state must equal, and whether a match permits or refuses the command. CheckStatus reads the
 * state from the Platform passed to it, not from SaPlatform.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;

namespace AppMainPlatform
{
	public class RemoteCommandCheckStatus
	{
		private Platform m_Platform;
		private Target m_TargetFlag;
		private object m_FlagValue;
		private Process m_ResultJudgment;

		public Platform SaPlatform
		{
			set{ m_Platform = value; }
			get{ return m_Platform; }
		}

		public Target TargetFlag
		{
			set{ m_TargetFlag = value; }
			get{ return m_TargetFlag; }
		}

		public object FlagValue
		{
			set{ m_FlagValue = value; }
			get{ return m_FlagValue; }
		}

		public Process ResultJudgment
		{
			set{ m_ResultJudgment = value; }
			get{ return m_ResultJudgment; }
		}


		public RemoteCommandCheckStatus()
		{
			// With NOT_PERMISSION and a null FlagValue, CheckStatus returns false until the rule
			// is configured.
			m_Platform = null;
			m_TargetFlag = Target.PLATFORM_MAINTE;
			m_FlagValue = null;
			m_ResultJudgment = Process.NOT_PERMISSION;
		}

		public RemoteCommandCheckStatus( Target TargetFlag, object FlagValue, Process ResultJudgment)
		{
			m_TargetFlag = TargetFlag;
			m_FlagValue = FlagValue;
			m_ResultJudgment = ResultJudgment;
		}

		/// <summary>
		/// Checks whether the command may run in the current state.
		/// </summary>
		/// <returns>true : the command may run		false : the command may not run</returns>
		public virtual bool CheckStatus(Platform platform)
		{
			bool res = true;

			object left = null;
			bool equal;

			switch( m_TargetFlag )
			{
				case Target.PLATFORM_MAINTE:
					left = platform.SaRunMode;
					break;

				default:
					res = false;
					break;
			}

			equal = false;
			// Equals on the boxed RunMode matches only another RunMode of the same value; a plain
			// int such as 0 does not compare equal.
			if( left.Equals( m_FlagValue ) )
			{
				equal = true;
			}

			// The result is true only when the state matches and ResultJudgment is PERMISSION; a
			// match under NOT_PERMISSION and any mismatch both give false.
			if( equal )
			{
				if( m_ResultJudgment != Process.PERMISSION )
				{
					res = false;
				}
			}
			else
			{
				res = false;
			}

			return res;
		}

		public enum Target
		{
			PLATFORM_MAINTE = 0,
			ENUM_END
		}

		public enum Process
		{
			PERMISSION = 0,
			NOT_PERMISSION = 1
		}
	}

}
