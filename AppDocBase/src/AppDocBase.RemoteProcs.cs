/*
 * Handles three remote procedures through BaseRemoteProcess hooks. Measurement end sends a CONF
 * status command before the base control step. Trigger slope and source turn stored numeric codes
 * into text query replies, and source setup reroutes immediate triggers to another parameter.
 */
using AppMainPlatform;


namespace AppDocBase
{
	#region class RemoteProcSysMeasEnd
	public class RemoteProcSysMeasEnd : BaseRemoteProcess
	{
		public RemoteProcSysMeasEnd(long ID)
			: base(ID, ParamType.NUMERIC, QueryFormat.NONE, 0)
		{
		}

		protected override RemoteProcReturnStatus PreControl(DocMsg msg)
		{
			EsrControl.Instance().SendESR(StackCommandType.CONF);

			return base.PreControl(msg);
		}
	}
	#endregion


	#region class RemoteProcTrigSlop
	public class RemoteProcTrigSlop : BaseRemoteProcess
	{
		public RemoteProcTrigSlop(long ID)
			: base(ID, ParamType.NUMERIC, QueryFormat.NONE, 0)
		{
		}

		protected override RemoteProcReturnStatus	PreQuery(DocMsg msg,
									ref string szQuery)
		{
			long slopCode = m_ParamCtrl.GetParamValue(m_ID);

			// Only 0 reads POS; any other code, such as 1, reads NEG.
			if(slopCode == 0)
				szQuery = "POS";
			else
				szQuery = "NEG";

			return RemoteProcReturnStatus.SUCCESS;
		}
	}
	#endregion


	#region class RemoteProcTrigSour
	public class RemoteProcTrigSour : BaseRemoteProcess
	{
		public RemoteProcTrigSour(long ID)
			: base(ID, ParamType.NUMERIC, QueryFormat.NONE, 0)
		{
		}

		protected override RemoteProcReturnStatus	PreSetup(DocMsg msg)
		{
			RemoteProcReturnStatus rstProcStatus = base.PreSetup(msg);
			long triggerCode = (long)msg.Obj;

			if(triggerCode == 10) // Immediate trigger
			{
				// Code 10 is rewritten to value 1 under parameter 0x74, after base setup has
				// already run on the original message.
				msg.ID = 0x00000074;
				msg.Obj = (long)1;
			}

			return rstProcStatus;
		}

		protected override RemoteProcReturnStatus	PreQuery(DocMsg msg,
									ref string szQuery)
		{
			// A 1 under 0x74 overrides this ID's code; otherwise 0 gives EXT and anything else
			// gives SG.
			long triggerCode = m_ParamCtrl.GetParamValue(0x00000074);

			if(triggerCode == 1)
				szQuery = "IMM";
			else
			{
				triggerCode = m_ParamCtrl.GetParamValue(m_ID);

				if(triggerCode == 0)
					szQuery = "EXT";
				else
					szQuery = "SG";
			}

			return RemoteProcReturnStatus.SUCCESS;
		}
	}
	#endregion
}
