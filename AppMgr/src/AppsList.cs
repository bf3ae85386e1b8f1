/*
 * Keeps AppInfo entries in a Hashtable keyed by application name, alongside an ArrayList of names
 * that gives the window stacking order, with index 0 at the front. RefreshZOrder rebuilds that
 * list from the loaded entries' zorder values. MoveZOrderTop, MoveZOrderLast and RemoveZOrder
 * reorder the list and renumber each listed entry's zorder to match its index, also updating wnd
 * or stat. Add and Remove change only the table, so the order list reflects them only after one of
 * those rebuilds. Name lookups, name lists and the enumerator read the table, while the int
 * indexer and Count read the order list.
 */
using System;
using System.Collections;

namespace AppMgr
{
	/// <summary>
	/// AppsListNN 巒楹珂乾衵源巋踱掛佷
	/// </summary>
	public class AppsList : System.Collections.IEnumerable
	{
		/// <summary>
		/// Pairs a name with its zorder so RefreshZOrder can sort names in a scratch list.
		/// </summary>
		private struct OrderEnt
		{
			public int		order;
			public string	name;

			public OrderEnt( int order, string name )
			{
				this.order	= order;
				this.name	= name;
			}
		}

		/// <summary>
		/// Application name to AppInfo; entries stay here whatever their stat, including after
		/// RemoveZOrder.
		/// </summary>
		private IDictionary		m_AppsList;
		/// <summary>
		/// Names in front-to-back order; after any reorder method, each listed entry's zorder
		/// equals its index.
		/// </summary>
		private ArrayList		m_AppZOrder;
		private int				m_MaxApps;

		public AppInfo this[ string key ]
		{
			get
			{
				lock( this ){
					// A null key returns whichever entry the Hashtable enumerates first, or null
					// when the table is empty; the loop body returns on its first pass.
					if( key == null ){
						// 餌誧gfx巐劀趼腓堿隅衄,怐踱峈珂乾怮郔
						//
						System.Collections.IDictionaryEnumerator ite = m_AppsList.GetEnumerator();
						while( ite.MoveNext() ){
							return (AppInfo)ite.Value;
						}
						return null;
					}
					// Hashtable gives null for an unknown name rather than throwing.
					return (AppInfo)m_AppsList[ key ];
				}
			}
		}

		/// <summary>
		/// ZOrder趼腓堿隅腕炵郔
		/// </summary>
		public AppInfo this[ int idx ]
		{
			get
			{
				lock( this ){
					// Out-of-range indexes give null instead of an exception.
					if( idx >= 0 && idx < m_AppZOrder.Count ){
						string appname = (string)m_AppZOrder[idx];
						return (AppInfo)m_AppsList[ appname ];
					}
				}
				return null;
			}
		}


		public int MaxApps
		{
			get{ return m_MaxApps; }
			set
			{
				// Once any entry has been added, new values are silently ignored.
				if( m_AppsList.Count == 0 ){
					m_MaxApps = value;
				}
			}
		}
		public int Count
		{
			// Counts the order list, not the table, so apps that are not loaded, or were added
			// since the last rebuild, are not included.
			get{ return m_AppZOrder.Count; }
		}

		/// <summary>
		/// 璣счパ苤
		/// </summary>
		public AppsList()
		{
			m_AppsList	= new Hashtable();
			m_AppZOrder	= new ArrayList();
			m_MaxApps	= 0;
		}

		/// <summary>
		/// ぷ賸ヶ跡け
		/// </summary>
		public AppsList( AppsList apps )
		{
			//	巋踱毎Hashtable, ArrayList腕戙び芓聘锛麼芅桉競
			//
			m_AppsList	= new Hashtable( apps.m_AppsList );
			// Both containers are new, but the AppInfo objects are shared, so zorder, wnd and stat
			// changes made through either list show in the other.
			m_AppZOrder	= new ArrayList( apps.m_AppZOrder );
			m_MaxApps	= apps.MaxApps;

		}

		/// <summary>
		/// Apps巋踱摩衵理郔,ぃドзゎ炎弇
		/// </summary>
		/// <param name="app">AppInfo</param>
		public void Add( AppInfo app )
		{
			// Hashtable.Add throws ArgumentException on a duplicate name.
			m_AppsList.Add( app.name, app );
		}

		/// <summary>
		/// Clear()
		/// </summary>
		public void Clear()
		{
			m_AppsList.Clear();
			m_AppZOrder.Clear();
		}

		/// <summary>
		/// Remove
		/// <param name="appname">keyname</param>
		/// </summary>
		public void Remove( string appname )
		{
			// A missing name is ignored by Hashtable.Remove.
			m_AppsList.Remove( appname );
		}
		/// <summary>
		/// Contains
		/// </summary>
		public bool Contains( Object key )
		{
			return m_AppsList.Contains( key );
		}

		/// <summary>
		/// Z羆竒岈祥刲隅腕俓
		/// </summary>
		public void RefreshZOrder()
		{
			ArrayList	list	= new ArrayList();
			lock( this ){
				foreach( DictionaryEntry de in m_AppsList ){
					AppInfo app = (AppInfo)de.Value;
					if( app.stat == eAPPSTAT.LOAD ){
						// ZOrder峈祥佖隅眻耨符腕隅郔苤腕
						//
						OrderEnt	ent_new = new OrderEnt( app.zorder, app.name );
						int i;
						// Insertion sort by zorder; strict less-than places a new entry after any
						// already listed with an equal zorder, so ties keep their enumeration
						// order. Example: zorders 5, 2, 2 met in that order give 2, 2, 5.
						for( i = 0 ; i < list.Count ; i++ ){
							OrderEnt	ent_cmp = (OrderEnt)(list[i]);
							if( ent_new.order < ent_cmp.order ){
								list.Insert( i, ent_new );
								break;
							}
						}
						if( i >= list.Count ){
							list.Add( ent_new );
						}
					}
				}
				// ZOrder祥腕-> ArrayList
				//
				m_AppZOrder.Clear();
				// Renumbers from 0 so gaps and ties vanish: the 2, 2, 5 list above becomes 0, 1,
				// 2.
				for( int i = 0 ; i < list.Count ; i++ ){
					OrderEnt each = (OrderEnt)list[i];
					m_AppZOrder.Add( each.name );
					((AppInfo)(m_AppsList[each.name])).zorder = i;
				}
			}
		}

		/// <summary>
		/// お逄旯腕Top隅峈辣
		/// </summary>
		/// <param name="appname">键和苤</param>
		public void MoveZOrderTop( string appname )
		{
			ArrayList	new_zorder	= new ArrayList();
			int order = 0;
			lock( this ){
				// The name must be in the table, or app is null and the next line throws; it goes
				// to index 0 even if it was not in the order list before.
				AppInfo	app	= (AppInfo)m_AppsList[appname];
				if( app.wnd != eWNDSTAT.MIN_TEMP ){
					app.wnd		= eWNDSTAT.ACT;
				}
				app.zorder	= order++;
				
				new_zorder.Add( appname );

				for( int i = 0 ; i < m_AppZOrder.Count ; i++ ){
					string	key		= (string)m_AppZOrder[i];
					if( key != appname ){
						app		= (AppInfo)m_AppsList[key];
						// Every other entry drops to INACT unless minimized (MIN or MIN_TEMP), and
						// is renumbered from 1 in its old relative order.
						if( app.wnd != eWNDSTAT.MIN && app.wnd != eWNDSTAT.MIN_TEMP ){
							app.wnd		= eWNDSTAT.INACT;
						}
						app.zorder	= order++;
						new_zorder.Add( key );
					}
				}
				m_AppZOrder.Clear();
				m_AppZOrder = new ArrayList( new_zorder );
			}
		}

		/// <summary>
		/// お逄旯腕Last隅峈辣
		/// </summary>
		/// <param name="appname">键和苤</param>
		public void MoveZOrderLast( string appname )
		{
			ArrayList	new_zorder	= new ArrayList();
			int order = 0;
			lock( this ){
				// Other entries keep their relative order and are renumbered from 0, then the
				// named one is appended with the next number and marked MIN. Example: order A, B,
				// C with B moved gives A=0, C=1, B=2.
				for( int i = 0 ; i < m_AppZOrder.Count ; i++ ){
					string	key		= (string)m_AppZOrder[i];
					if( key != appname ){
						AppInfo	app		= (AppInfo)m_AppsList[key];
						app.zorder	= order++;
						new_zorder.Add( key );
					}
				}

				AppInfo app_l;
				app_l = (AppInfo)m_AppsList[appname];

				app_l.wnd	= eWNDSTAT.MIN;

				app_l.zorder	= order;
				new_zorder.Add( appname );
				m_AppZOrder.Clear();
				m_AppZOrder = new ArrayList( new_zorder );
			}

		}

		/// <summary>
		/// 趼腓腕揣だ
		///     刲隅/趼腓腕
		/// </summary>
		public void RemoveZOrder( string appname )
		{
			ArrayList	new_zorder	= new ArrayList();
			int order = 0;
			lock( this ){
				for( int i = 0 ; i < m_AppZOrder.Count ; i++ ){
					string	key		= (string)m_AppZOrder[i];
					if( key != appname ){
						AppInfo	app		= (AppInfo)m_AppsList[key];
						app.zorder	= order++;
						new_zorder.Add( key );
					}
				}
				m_AppZOrder.Clear();
				m_AppZOrder = new ArrayList( new_zorder );

				AppInfo app_l = (AppInfo)m_AppsList[appname];
				// LOAD and UNLOADING become UNLOAD, other stat values are kept, and wnd is set
				// INACT; the name must exist in the table.
				if(app_l.stat == eAPPSTAT.LOAD || app_l.stat == eAPPSTAT.UNLOADING){
					app_l.stat = eAPPSTAT.UNLOAD;
				}
				app_l.wnd = eWNDSTAT.INACT;

			}
		}

		/// <summary>
		/// tokens但网埃隅妾盾笱北false
		/// ArrayList峈false腕嶝盄腕眒隅
		/// true腕隅眒ぷ隅傖
		/// </summary>
		/// <param name="appname">appname</param>
		/// <param name="tokens">bool array</param>
		/// <returns></returns>
		public bool HasToken( string appname, ArrayList tokens )
		{
			// Appends the name of each token whose hold is false to the caller's list without
			// clearing it, and returns false if there was at least one; an app with no tokens
			// yields true.
			bool res = true;
			lock( this ){
				AppInfo app = (AppInfo)m_AppsList[ appname ];
				for( int i = 0 ; i < app.token.Count ; i++ ){
					TokenInfo	t = (TokenInfo)app.token[i];
					if( t.hold == false ){
						tokens.Add( t.name );
						res	= false;
					}
				}
			}
			return res;
		}

		/// <summary>
		/// 苤鏵
		/// </summary>
		/// <returns></returns>
		public ArrayList GetAppsList()
		{
			ArrayList applist = new ArrayList();
			lock( this ){
				foreach( DictionaryEntry de in m_AppsList ){
					AppInfo app = (AppInfo)de.Value;
					// Only loaded entries that have a path, in Hashtable order.
					if( app.path != null && app.stat == eAPPSTAT.LOAD ){
						applist.Add( app.name );
					}
				}
			}
			return applist;
		}
		/// <summary>
		/// с嚙論恅韷
		/// </summary>
		/// <returns></returns>
		public ArrayList GetAllApps()
		{
			ArrayList applist = new ArrayList();
			lock( this ){
				foreach( DictionaryEntry de in m_AppsList ){
					AppInfo app = (AppInfo)de.Value;
					// Every entry regardless of stat or path.
					applist.Add( app.name );
				}
			}
			return applist;
		}

		// 珂乾腕腌苤硒唇俓(苤腕場宎峈AppPath)
		public ArrayList GetExesList()
		{
			ArrayList ret = new ArrayList();
			lock( this ){
				foreach( DictionaryEntry de in m_AppsList ){
					AppInfo	app	= (AppInfo)de.Value;
					string	path	= app.path;
					if( path != null && app.stat == eAPPSTAT.LOAD ){
						// Takes the text after the last backslash and cuts it at its first dot: a
						// path ending in bin\Tool.exe gives Tool, and my.tool.exe gives my. A file
						// name with no dot makes Substring throw.
						string	exe = path.Substring( path.LastIndexOf('\\') + 1 );
						exe = exe.Substring( 0, exe.IndexOf('.') );
						ret.Add( exe );
					}
				}
			}
			return ret;
		}

		// ApplicationName -> Execution program name
		public string GetExeName( string appname )
		{
			string ret		= null;
			lock( this ){
				if( m_AppsList.Contains( appname ) ){
					string	path = ((AppInfo)m_AppsList[appname]).path;
					if( path != null ){
						// Same extraction as GetExesList for one name; null when the name is
						// unknown or has no path.
						ret		= path.Substring( path.LastIndexOf('\\') + 1 );
						ret		= ret.Substring( 0, ret.IndexOf('.') );
					}
				}
			}
			return ret;
		}

		// ApplicationName -> Execution path
		public string GetExeDirectory( string appname )
		{
			string ret		= null;
			lock( this ){
				if( m_AppsList.Contains( appname ) ){
					string	path = ((AppInfo)m_AppsList[appname]).path;
					if( path != null ){
						// Everything before the last backslash, without that backslash: a path
						// ending in bin\Tool.exe gives the text up to bin. A path with no
						// backslash makes Substring throw.
						ret	= path.Substring( 0, path.LastIndexOf('\\') );
					}
				}
			}
			return ret;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new AppEnumerator( this );
		}

		public class AppEnumerator : System.Collections.IEnumerator
		{
			private AppsList		m_Apps;
			private IDictionaryEnumerator	m_IE;

			public AppEnumerator( AppsList apps )
			{
				m_Apps		= apps;
				m_IE		= apps.m_AppsList.GetEnumerator();
			}

			public void Reset()
			{
				// Starts a fresh table enumerator, so entries added since construction are seen.
				m_IE	= m_Apps.m_AppsList.GetEnumerator();
			}
			public object Current
			{
				get
				{
					return (AppInfo)((DictionaryEntry)m_IE.Current).Value;
				}
			}
			public bool MoveNext()
			{
				// Skips entries whose stat is not LOAD, so foreach over the list visits only
				// loaded apps, in Hashtable order.
				while( m_IE.MoveNext() ){
					if( ((AppInfo)((DictionaryEntry)m_IE.Current).Value).stat == eAPPSTAT.LOAD ){
						return true;
					}
				}
				return false;
			}
		}

	}

}
