/*
 * Forwards remote-interface notifications to whatever handlers callers have stored in the public
 * delegate fields. Each Send or Notify method first checks its delegate for null, then calls it in
 * one of four ways: directly, fire-and-forget through BeginInvoke, BeginInvoke followed at once by
 * EndInvoke, or on its own thread with a timed join. Query results go to RecvQryResult while
 * holding a lock on this instance. The same lock guards a stored list of query results that
 * GetNextQryResult hands out one at a time and clears once they are all read.
 */
using System;
using System.Collections;
using System.Threading;

namespace AppMgrInterface
{
	public class UserRemoteInterface
	{
		#region Delegates
		/// <summary>
		/// Every handler returns an int; some methods below pass it back to their caller and others
		/// ignore it.
		/// </summary>
		public delegate int VoidEventHandler();
		public delegate int QryResultEventHandler(int size, char[] result);
		public delegate int RemoteAddrEventHandler(RemoteAddr remoteaddr);
		public delegate int StringEventHandler(string param);
		public delegate int UpdateRegisterEventHandler(byte esr, byte ese,
													   byte stb, byte sre);
		#endregion

		#region Delegate members
		public VoidEventHandler OpenRemote;
		public VoidEventHandler CloseRemote;
		public VoidEventHandler ClearDevice;
		public VoidEventHandler ClearSTB;
		public VoidEventHandler CmdRst;
		public VoidEventHandler CmdCls;
		public VoidEventHandler NotifyClsEvent;
		public VoidEventHandler EsrQyeEvent;
		public VoidEventHandler EsrQyeEventNoMsg;
		public VoidEventHandler LocalLockoutEvent;
		public VoidEventHandler Localized;
		public QryResultEventHandler RecvQryResult;
		public QryResultEventHandler RecvQryStbResult;
		public RemoteAddrEventHandler UpdateRemoteAddr;
		public UpdateRegisterEventHandler UpdateRegister;
		public VoidEventHandler TerminateEvent;
		public VoidEventHandler ReadyEvent;
		public StringEventHandler UpdateTerminator;
		#endregion

		#region class QueryResult
		/// <summary>
		/// Read-only record of one stored query: its name, size, result object and type code,
		/// handed back through GetNextQryResult.
		/// </summary>
		private class QueryResult
		{
			#region Private data
			private string	m_QryName;
			private int		m_Size;
			private object	m_QueryResult;
			private int		m_DataType;		
			#endregion

			public QueryResult(string name, int size, object result, int type)
			{
				m_QryName			= name;
				m_Size				= size;
				m_QueryResult		= result;
				m_DataType			= type;
			}

			public string QryName
			{
				get								{ return (m_QryName); }
			}
			public int Size
			{
				get								{ return (m_Size); }
			}
			public object Result
			{
				get								{ return (m_QueryResult); }
			}
			public int DataType
			{
				get								{ return (m_DataType); }
			}
		};
		#endregion
	
		#region Messages
		/// <summary>
		/// Calls ReadyEvent on the calling thread and returns its value, or 1 when no handler is
		/// set.
		/// </summary>
		public int NotifyReady()
		{
			int	RetVal = 1;
		
			if (ReadyEvent != null)
			{
				new SingleEvent();

				RetVal = ReadyEvent();
			}
			return (RetVal);
		}
		/// <summary>
		/// Async callback: takes the SingleEvent passed as the async state and stores ReadyEvent's
		/// return value in it.
		/// </summary>
		private void OnReadyCallback(IAsyncResult ar)
		{
			SingleEvent SEvent = (SingleEvent)ar.AsyncState;
		
			if (SEvent != null)
			{
				SEvent.RetVal = ReadyEvent.EndInvoke(ar);
			}
		}

		/// <summary>
		/// Runs the handler asynchronously and returns at once, without collecting its result.
		/// </summary>
		public void SendEsrQye()
		{
			if (EsrQyeEvent != null)
			{
				EsrQyeEvent.BeginInvoke(null, null);
			}
		}

		public void SendEsrQyeNoMsg()
		{
			if (EsrQyeEventNoMsg != null)
			{
				EsrQyeEventNoMsg.BeginInvoke(null, null);
			}
		}

		public void SendLocalLockout()
		{
			if (LocalLockoutEvent != null)
			{
				LocalLockoutEvent();
			}
		}
	
		public void NotifyCls()
		{
			if (NotifyClsEvent != null)
			{
				NotifyClsEvent();
			}
		}

		/// <summary>
		/// Runs Localized on its own thread and waits up to 5000 ms. It returns 0 if that thread
		/// finished in time, 5 if it was still running, and 1 if no handler is set. After a timeout
		/// the thread keeps running and its result is never read.
		/// </summary>
		public int SendLocalized()
		{
			int returnVal	= 1;
		
			if (Localized != null)
			{
				Thread localizedThread = new Thread(new ThreadStart(this.SendLocalizedThread));

				localizedThread.Start();

				// Wait 5 Sec. for a return		
				if (localizedThread.Join(5000))
				{
					returnVal = 0;
				}
				else
				{
					returnVal = 5;
				}
			}
			return (returnVal);
		}

		/// <summary>
		/// The delegate is checked again because it is a public field and may change after
		/// SendLocalized's check. Highest priority applies only to this worker thread.
		/// </summary>
		private void SendLocalizedThread()
		{
			if (Localized != null)
			{
				Thread.CurrentThread.Priority = ThreadPriority.Highest;
				Localized();
			}
		}

		/// <summary>
		/// The size passed is the string's length, so "1.5" is sent as size 3. The lock serializes
		/// this call with the other overload and with the query-list members.
		/// </summary>
		public void SendQryResult(string cmd, string data)
		{
			if (RecvQryResult != null)
			{
				lock(this)
				{
					char [] qryData = data.ToCharArray();
					RecvQryResult(qryData.Length, qryData);
				}
			}
		}

		/// <summary>
		/// The caller's size is passed unchanged and is not checked against data.Length.
		/// </summary>
		public void SendQryResult(string cmd, int size, char[] data)
		{
			if (RecvQryResult != null)
			{
				lock(this)
				{
					RecvQryResult(size, data);
				}
			}
		}
	
		/// <summary>
		/// Unlike SendQryResult, this call is not made under the lock.
		/// </summary>
		public void SendQryStbResult(string data)
		{
			if (RecvQryStbResult != null)
			{
				char [] qryData = data.ToCharArray();
				RecvQryStbResult(qryData.Length, qryData);
			}
		}

		// Accessors
		public int QryResultCount
		{
			get
			{
				lock (this)
				{
					return (m_QryList.Count);
				}
			}
		}

		/// <summary>
		/// Outputs are set to null and 0 first, so they are defined when it returns false. With two
		/// stored entries, three calls return true, true, then false, and the third call also
		/// empties the list and resets the index.
		/// </summary>
		public bool GetNextQryResult(out string cmd, out int size,
									 out object result, out int datatype)
		{
			bool RetVal	= false;
		
			cmd			= null;
			size		= 0;
			result		= null;
			datatype	= 0;
		
			lock(this)
			{
				if (m_QryListIdx < m_QryList.Count)
				{
					QueryResult QryRes = (QueryResult)m_QryList[m_QryListIdx++];
					cmd				= QryRes.QryName;
					size			= QryRes.Size;
					result			= QryRes.Result;
					datatype		= QryRes.DataType;	
					RetVal			= true;
				}
				else
				{
					ClearQryResult();	// Auto-clear
					RetVal			= false;
				}
			}
		
			return (RetVal);
		}

		/// <summary>
		/// lock(this) is reentrant, so GetNextQryResult can call this while already holding the
		/// lock.
		/// </summary>
		public void ClearQryResult()
		{
			lock (this)
			{
				if (m_QryList != null)
				{
					m_QryList.Clear();
				}
				m_QryListIdx	= 0;
			}
		}

		public void SendUpdateRegister(byte esr, byte ese, byte stb, byte sre)
		{
			if (UpdateRegister != null)
			{
				UpdateRegister(esr, ese, stb, sre);
			}
		}

		public void SendRemoteAddr(RemoteAddr addr)
		{
			if (UpdateRemoteAddr != null)
			{
				UpdateRemoteAddr.BeginInvoke(addr, null, null);
			}
		}

		public void SendTerminator(string term)
		{
			if (UpdateTerminator != null)
			{
				UpdateTerminator.BeginInvoke(term, null, null);
			}
		}
	
		/// <summary>
		/// Starts the handler asynchronously but blocks at once in EndInvoke, so the caller still
		/// waits for its return value.
		/// </summary>
		public int SendTerminate()
		{
			int	RetVal = 1;
		
			if (TerminateEvent != null)
			{
				IAsyncResult ar = TerminateEvent.BeginInvoke(null, null);

				RetVal = TerminateEvent.EndInvoke(ar);
			}
			return (RetVal);
		}

		/// <summary>
		/// Passes a 5000 timeout to SingleEvent.Wait and returns its result unchanged.
		/// </summary>
		private int WaitEvent(SingleEvent ev)
		{
			return (ev.Wait(5000));
		}
		#endregion

		#region Private data
		/// <summary>
		/// Stored QueryResult entries, and the index of the next one GetNextQryResult returns. Both
		/// are accessed under lock(this).
		/// </summary>
		private ArrayList	m_QryList;
		private int			m_QryListIdx;
		#endregion
	}
}
