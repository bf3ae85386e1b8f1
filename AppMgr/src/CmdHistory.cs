/*
 * Counts SA commands that were sent but not yet answered, keyed by the string name-command, so a
 * caller can tell when none are outstanding. Stack raises the count for a command, or for that
 * command on every application when the name is ALL. The two Remove overloads and Clear lower or
 * drop counts under a lock on this instance and set the shared event's return value when the table
 * empties. WaitForNoOperationPendingOn blocks on that event while entries remain.
 */
using System.Collections;
using AppMgrInterface;

namespace AppMgr
{
	/// <summary>
	/// SAコマンドの重複送信によるエラーを回避する為、
	/// 送信した SA コマンドを覚えておく為のクラス。
	/// </summary>
	public class CmdHistory
	{
		private Hashtable	m_History = null;
		private SingleEvent	m_Event = null;
		private AppMgrMain	m_Main = null;

		public CmdHistory()
		{
			m_History = new Hashtable();
			m_Event = new SingleEvent();
			m_Main = AppMgrMain.GetInstance();
		}
		/// Hashtable オブジェクトの解放
		public void Dispose()
		{
			if (m_History != null)
				m_History.Clear();
		}

		/// <param name="aplname">SA名</param>
		/// <param name="cmd">コマンド</param>
		public void Stack(string aplname, string cmd)
		{
			// ALL expands to one key per application in the document: apps A and B with cmd X give
			// A-X and B-X.
			ArrayList	appList = new ArrayList();
			if (aplname == "ALL")
			{
				foreach (AppInfo app in m_Main.Doc.Apps)
				{
					appList.Add(app.name + "-" + cmd);
				}
			}
			else
			{
				appList.Add(aplname + "-" + cmd);
			}

			lock(this)
			{
				foreach(string aplcmd in appList)
				{
					object	currstack;
					currstack = m_History[aplcmd];
					// Repeated sends of the same key share one entry whose count rises, so two
					// sends give 2.
					if(currstack == null)
					{
						int count = 1;
						m_History.Add(aplcmd, count);
					}
					else
					{
						int	count = (int)currstack;
						m_History[aplcmd] = ++count;
					}
				}
			}
			// Reset runs after the counts are raised, outside the lock.
			m_Event.Reset();
		}

		/// <summary>
		/// 履歴から指定した SA 名、コマンドを削除する。
		/// </summary>
		/// <param name="aplname">SA 名</param>
		/// <param name="cmd">コマンド名</param>
		/// <param name="found">削除の対象になったか</param>
		/// <returns>no more entry で true</returns>
		public bool Remove(string aplname, string cmd, out bool found)
		{
			found = false;
			lock(this)
			{
				if (m_History == null)
				{
					return false;
				}

				string	strCommand = aplname + "-" + cmd;
				object	stackingLevel;
				stackingLevel = m_History[strCommand];
				if (stackingLevel != null)
				{
					found = true;
					int	level = (int)stackingLevel;
					// A count above 1 is lowered, and the last pending send removes the key.
					if (level > 1)
					{
						m_History[strCommand] = --level;
					}
					else
					{
						// コマンドに対する要求が無いので、削除
						m_History.Remove(strCommand);
					}
				}

				// まだ要求が残っているかどうか
				if (m_History.Count > 0)
				{
					// Other commands are still pending, so the event gets no return value yet.
					return false;
				}

				// Only the call that empties the table sets Finish, swaps in a fresh table and
				// returns true.
				m_Event.RetVal = (int)SingleEvent.EventReturn.Finish;

				m_History.Clear();
				m_History = new Hashtable();

				return true;
			}
		}
		public void Remove(string aplname)
		{
			lock(this)
			{
				// One entry is removed per pass and the scan restarts, because changing a
				// Hashtable while enumerating it invalidates the enumerator.
				while (m_History.Count > 0)
				{
					// 直前のコマンドを探す
					bool found = false;
					foreach(DictionaryEntry dent in m_History)
					{
						string	command = (string)dent.Key;
						int	index = command.IndexOf("-");
						// The application name is the text before the first hyphen of the key.
						string	name = command.Substring(0, index);
						if (name == aplname)
						{
							m_History.Remove(command);
							found = true;
							break;
						}
					}
					if (found == false)
					{
						break;
					}
				}
				if (m_History.Count == 0)
				{
					// Cancel is set only when these removals left no entries at all.
					m_Event.RetVal = (int)SingleEvent.EventReturn.Cancel;
				}
			}
		}

		/// <summary>
		/// hashtable に残っている処理が無くなるのを待つ。
		/// （ダイアログの戻りコード受信イベントを待つ）
		/// </summary>
		/// <param name="bWait">wait フラグ</param>
		/// <returns>no more entry で true</returns>
		public bool WaitForNoOperationPendingOn(bool bWait)
		{
			if (History.Count > 0)
			{
				if (bWait)
				{
					// Waits with -1 as the timeout. Only a Finish result returns true; a Timeout
					// result also shows an error before returning false.
					int	eventCount = m_Event.Wait(-1);
					if (eventCount == (int)SingleEvent.EventReturn.Finish)
					{
						return true;
					}
					else
					{
						if (eventCount == (int)SingleEvent.EventReturn.Timeout)
						{
							m_Main.ShowError("The time-out error occurred.", "OCAS to OCIS");
						}
					}
				}
				// With bWait false, pending entries give false at once.
				return false;
			}
			return true;
		}

		public void Clear()
		{
			lock (this)
			{
				// The return value is set to Cancel only when something was pending.
				if (m_History.Count > 0)
				{
					m_History.Clear();

					// ダイアログの戻り値を取れなくするため
					m_Event.RetVal = (int)SingleEvent.EventReturn.Cancel;
				}
			}
		}

		public Hashtable History
		{
			get
			{
				lock (this)
				{
					// The lock covers only reading the reference; callers then use the returned
					// table outside it.
					return m_History;
				}
			}
		}

	}
}
