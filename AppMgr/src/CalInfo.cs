/*
 * Holds menu entries, each tying a menu page and number to a name and two function numbers, and
 * looks them up by position or by UserName. CalInfo is set once in its constructor, which copies
 * the token list. CalInfoList is an ArrayList of CalInfo whose searches scan linearly and return
 * the first match, or null or -1 when none matches.
 */
using System.Collections;

namespace AppMgr
{
	// CalInfo, CalInfoList
	// 怀菜蚕彆眳漲腕脹聮笱隅
	//
	public class CalInfo
	{
		private string		m_Name;
		private string		m_UserName;
		private string		m_Title;
		private int			m_MenuPage;
		private int			m_MenuNo;
		private int			m_MeasFuncNo;
		private int			m_WriteFuncNo;
		private ArrayList	m_Tokens;

		public CalInfo( string name, string username, string title, int menupage, int menuno, int mfuncno, int wfuncno,  ArrayList tokens )
		{
			m_Name			= name;
			m_UserName		= username;
			m_Title			= title;
			m_MenuPage		= menupage;
			m_MenuNo		= menuno;
			m_MeasFuncNo	= mfuncno;
			m_WriteFuncNo	= wfuncno;
			// The caller's list is copied, but Tokens hands out this copy itself, so changes made
			// through it persist.
			m_Tokens		= new System.Collections.ArrayList( tokens );
		}
		public string Name
		{
			get{ return m_Name; }
		}
		public string UserName
		{
			get{ return m_UserName; }
		}
		public string Title
		{
			get{ return m_Title; }
		}
		public int MenuPage
		{
			get{ return m_MenuPage; }
		}
		public int MenuNo
		{
			get{ return m_MenuNo; }
		}
		public int MeasFuncNo
		{
			get{ return m_MeasFuncNo; }
		}
		public int WriteFuncNo
		{
			get{ return m_WriteFuncNo; }
		}
		public ArrayList Tokens
		{
			get{ return m_Tokens; }
		}
	}

	public class CalInfoList : System.Collections.ArrayList
	{
		public CalInfoList() : base()
		{
		}
		public CalInfoList( CalInfoList list ) : base( list )
		{
		}

		public int MenuPageCount()
		{
			// Highest MenuPage found; 0 for an empty list or when no page exceeds 0. Every element
			// must be a CalInfo, or the cast throws.
			int	max	= 0;
			for( int i = 0 ; i < this.Count ; i++ ){
				CalInfo	ent	= (CalInfo)this[i];
				if( max < ent.MenuPage ){
					max	= ent.MenuPage;
				}
			}
			return max;
		}
		public string GetCalFuncName( int menupage, int menuno )
		{
			for( int i = 0 ; i < this.Count ; i++ ){
				CalInfo	ent	= (CalInfo)this[i];
				if( ent.MenuPage == menupage && ent.MenuNo == menuno ){
					return ent.UserName;
				}
			}
			return null;
		}
		public int GetCalFuncNo( int menupage, int menuno, bool bwrite )
		{
			int ret = -1;
			for( int i = 0 ; i < this.Count ; i++ ){
				CalInfo	ent	= (CalInfo)this[i];
				if( ent.MenuPage == menupage && ent.MenuNo == menuno ){
					// bwrite picks WriteFuncNo, otherwise MeasFuncNo; -1 means no entry at that
					// page and number.
					ret = (bwrite)? ent.WriteFuncNo: ent.MeasFuncNo;
					break;
				}
			}
			return ret;
		}
		public int GetCalFuncNo( string username, bool bwrite )
		{
			int ret = -1;
			for( int i = 0 ; i < this.Count ; i++ ){
				CalInfo	ent	= (CalInfo)this[i];
				if( ent.UserName == username ){
					ret = (bwrite)? ent.WriteFuncNo: ent.MeasFuncNo;
					break;
				}
			}
			return ret;
		}
		public ArrayList GetUseTokens( string funcname )
		{
			for( int i = 0 ; i < this.Count ; i++ ){
				CalInfo	ent	= (CalInfo)this[i];
				if( ent.UserName == funcname ){
					// Returns the entry's own token list, not a copy.
					return ent.Tokens;
				}
			}
			return null;
		}
		public bool HasFunctionName( string funcname )
		{
			for( int i = 0 ; i < this.Count ; i++ ){
				CalInfo	ent	= (CalInfo)this[i];
				if( ent.UserName == funcname ){
					return true;
				}
			}
			return false;
		}
	}
}
