/*
 * Parameter documents for list-valued and numeric settings. DocParamList keeps a chosen list index
 * in BaseValue and shows or saves the matching string. DocParamListNum maps a raw number onto an
 * index of a numeric table. DocParamListUnique keeps a unique ID instead of an index and finds the
 * string at the ID's position. DocParamNum keeps a long that is scaled by a resolution for
 * display. Each type is set up through its ParameterSet… override, which fills its own fields
 * before calling the base. SavePrameter and RecallParameter move the value to and from its display
 * string, and RangeCheck validates candidates. SetList, SetUniqueIDList and SetListItemEnable copy
 * the array, publish it through UpdateDocumentParam and then raise a change event; a handler
 * exception is logged, not thrown.
 */
using System;
using System.Xml;
using LogWrapper;

namespace AppMainPlatform
{
	/// <summary>データ型がリストのパラメータを表すクラス</summary>
	public class DocParamList : ParamBaseDoc
	{
		#region Member
		/// <summary>
		/// Min and Max are list indices, not values, and both start at 1. Unlike DocParamNum, these
		/// setters neither clamp Value nor publish the change.
		/// </summary>
		private long m_Min = 1;
		private long m_Max = 1;
		/// <summary>
		/// Private copy of the display strings: entry i is the text for index i. It stays null
		/// until a non-null list is copied in.
		/// </summary>
		private string[] m_List;
		/// <summary>パラメータの下限値番号</summary>
		public long Min
		{
			get	{ return m_Min; }
			set	{ m_Min = value; }
		}
		/// <summary>パラメータの上限値番号</summary>
		public long Max
		{
			get	{ return m_Max; }
			set	{ m_Max = value; }
		}
		/// <summary>パラメータ値番号</summary>
		public long Value
		{
			get
			{
				// An unset value reads as index 0. A set value must be a boxed long, or the cast
				// throws.
				if ( BaseValue != null )
				{
					return (long)BaseValue;
				}
				return 0;
			}
			set
			{
				BaseValue = value;
			}
		}
		/// <summary>パラメータの上限値（オブジェクト）</summary>
		public override object ObjMax
		{
			get
			{
				return Max;
			}
			set
			{
				Max = (long)value;
			}
		}
		/// <summary>パラメータの下限値（オブジェクト）</summary>
		public override object ObjMin
		{
			get
			{
				return Min;
			}
			set
			{
				Min = (long)value;
			}
		}
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="Id">リソースＩＤ</param>
		/// <param name="savetitle">強制的に保存するパラメータ（ファイル名用）</param>
		/// <param name="save">設定内容ファイルに保存する</param>
		/// <param name="powerdownsave">PowerDown時に保存する</param>
		public DocParamList( long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel ):
			base( Id, savetitle, save, powerdownsave )
		{
			// The base constructor takes no level, so the level is stored here once the base has
			// run.
			SaIniLevel = inilevel;
		}

		#endregion

		#region 内部関数

		/// <summary>
		/// 単独パラメータ用リストセット
		/// </summary>
		/// <param name="title">パラメータ名</param>
		/// <param name="sameset">複数設定</param>
		/// <param name="defval">デフォルト値</param>
		/// <param name="min">下限値</param>
		/// <param name="max">上限値</param>
		/// <param name="list">リスト</param>
		public override void ParameterSetList( string title,bool sameset,long defval,long min,long max,string[] list)
		{
			// Range and list are stored before the base call, so they are already in place for
			// whatever the base does with them.
			m_Min = min;
			m_Max = max;
			CopyList( list );

			base.ParameterSetList( title, sameset, defval, min, max, list);
		}

		/// <summary>リストを取得する</summary>
		/// <returns>リスト</returns>
		public override string[] GetList()
		{
			// Returns the internal array itself, not a copy, so a caller that edits it changes
			// this parameter.
			return m_List;
		}

		/// <summary>リストを設定する</summary>
		/// <param name="list">リスト</param>
		public void SetList( string[] list )
		{
			// The copy must exist before it is published and passed to listeners; both receive the
			// same internal array.
			CopyList( list );
			UpdateDocumentParam( TargetProperty.LIST, m_List );
			RaiseParameterListChanged( m_List );
		}

		/// <summary>
		/// リストのコピー
		/// </summary>
		/// <param name="list">リスト</param>
		public void CopyList( string[] list )
		{
			// A null argument leaves the existing list as it is rather than clearing it.
			if( list != null )
			{
				int nSize = list.Length;
				// Copied element by element into a fresh array, so later changes to the caller's
				// array do not reach m_List.
				m_List = new string[ nSize ];
				for( int i = 0; i < nSize; i++ )
				{
					m_List[i] = list[i];
				}
			}
		}

		/// <summary>
		/// パラメータ毎のドキュメントへの設定(XML作成)
		/// </summary>
		/// <param name="writer">XMLライタ</param>
		/// <param name="SaveType">保存する要因番号</param>
		/// <returns>(true:保存した,false:保存しなかった)</returns>
		public override bool SavePrameter( XmlTextWriter writer, bool SaveType )
		{
			string[] ListStr = null;
			bool bResult = false;

			// SaveTypeで、個別設定ファイル準備か、シャットダウン時か判断
			if( SaveType == true &&
				Save == false )
			{
				// SaveType true means a settings-file save and false means a power-down save. A
				// parameter not flagged for the current kind returns true with nothing written.
				return true;
			}
			// SaveTypeで、個別設定ファイル準備か、シャットダウン時か判断
			if( SaveType == false &&
				PowerDownSave == false )
			{
				return true;
			}
			// IntのBaseValueがあるか
			if( BaseValue != null )
			{
				ListStr = GetList();
				writer.WriteStartElement("Attribute");											// ドキュメント生成
				writer.WriteAttributeString( "Name", strSaveTitle );							// Name="タイトル" 生成
				// The entry is picked by the value's hash code. For a boxed long between 0 and
				// int.MaxValue that hash equals the value, so value 2 writes ListStr[2].
				writer.WriteAttributeString( "Value", ListStr[BaseValue.GetHashCode()] );		// Value=値 [文字列]生成 
				writer.WriteEndElement();
				bResult = true;
			}

			// False only when no value has been set.
			return bResult;
		}

		/// <summary>
		/// 保存された値からパラメータを復元する
		/// </summary>
		/// <param name="Name">パラメータ名</param>
		/// <param name="Val">保存値</param>
		/// <returns>復元した場合は true</returns>
		public override bool RecallParameter(string Name, string Val)
		{
			string[] tmplist;
			bool bResult = false;

			// リスト取得
			tmplist = GetList();
			if( tmplist != null )
			{
				// The first exact, case-sensitive match wins, and Name is not consulted. With list
				// {"A","B","A"} and Val "A", the value becomes 0 and the old value moves to
				// PreSave.
				for( long index = 0; index < tmplist.Length; index++ )
				{
					if( tmplist[index] == Val )
					{
						PreSave = BaseValue;
						// The loop variable is a long, so BaseValue receives a boxed long, which
						// is the type Value's cast expects.
						BaseValue = index;
						bResult = true;
						break;
					}
				}
			}
			// A null list or a string that matches nothing returns false and leaves the value
			// untouched.
			return bResult;
		}

		/// <summary>
		/// 範囲チェック(15)-(補正値の有無を返却する)
		/// </summary>
		/// <param name="id">リソースＩＤ</param>
		/// <param name="obj">判定対象オブジェクト</param>
		/// <returns>範囲チェック結果</returns>
		public override RangeErrCode RangeCheck( long id, object obj )
		{
			// Passes a local copy to the ref overload, so any value an override rewrites is
			// dropped here. Virtual dispatch reaches the subclass override.
			return RangeCheck( id, ref obj );
		}
		public override RangeErrCode RangeCheck( long id, ref object obj )
		{
			if( obj != null )
			{
				// Bounds are inclusive: with Min 0 and Max 2, a value of 2 is Ok and 3 is
				// OutofOverRange. A non-long object makes the cast throw.
				if( (long)obj > Max )
				{
					return RangeErrCode.OutofOverRange;	// 範囲オーバー				
				}
				else if( (long)obj < Min )
				{
					return RangeErrCode.OutofUnderRange;	// 範囲アンダー
				}
				else
				{
					return RangeErrCode.Ok;	// 正常
				}
			}
			return RangeErrCode.NoObject;	// objnull
		}

		/// <summary>
		/// リソースIDを文字列に変換する
		/// </summary>
		/// <returns>文字列化したリソースID</returns>
		public override string[] GetQryString()
		{
			if( m_List == null )
			{
				return null;
			}
			// Returns a one-element array with the text at the current index. An unset value reads
			// as 0 and so gives the first entry.
			return (new string[]{ m_List[Value] });
		}

		/// <summary>
		/// 表示用Maxを変更する
		/// </summary>
		protected override void UpdateRangeMaxMinString()
		{
			// 処理追加 List型で数値がリストの順番になっていないものに対して
			// 独自にMin-Max変換用の文字列を作れるようにインスタンスを作成
			// もし既存処理であった場合、既存処理に戻す
			// ただし、m_List.Length必ずではDocParamListUniqueと異なってしまい
			// 例外処理が発生してしまうんで、m_List.Lengthとして利用するのは
			// m_Min, m_Maxの値の確認もしておく
			if( m_List != null && m_Max < m_List.Length &&
				m_Min >= 0)
			{
				// Min and Max are used as indices: list {"Low","Mid","High"} with Min 0 and Max 2
				// shows High and Low. The guard tests only Max against the length and only Min
				// against zero; otherwise the base formatting is used.
				RangeMaxString = (String)m_List[m_Max];
				RangeMinString = (String)m_List[m_Min];
			}
			else
			{
				base.UpdateRangeMaxMinString();
			}
		}

		#endregion

		#region パラメータリストチェンジ通知

		/// <summary>パラメータリストチェンジ通知デリゲート</summary>
		public delegate void ParameterListChangedEventHandler( object sender, string[] newList );
		/// <summary>パラメータリストチェンジ通知イベント</summary>
		public event ParameterListChangedEventHandler ParameterListChanged;

		/// <summary>
		/// パラメータリストチェンジ通知デリゲート.
		/// </summary>
		/// <param name="newList">新Range</param>
		protected void RaiseParameterListChanged( string[] newList )
		{
			try
			{
				// 通知確認
				if( ParameterListChanged != null )
				{
					ParameterListChanged( this, newList );
				}
			}
			catch( Exception ex )
			{
				// A handler's exception is logged as a dialog event and swallowed, so SetList
				// still returns normally.
				LogWrapperPlatform.Instance().EventLogPlatform( LogWrapperPlatform.EventType.Dialog, 
																ToString(),
																"RaiseParameterListChanged -> " + ex.Message );
			}
		}

		#endregion
	}

	/// <summary>データ型がリストのパラメータを表すクラス</summary>
	public class DocParamListNum : DocParamList
	{
		#region Member

		/// <summary>
		/// RangeCheck reads this table as ascending: entry i is the upper end of the interval that
		/// starts just above entry i-1.
		/// </summary>
		private long[]		m_NumList;		// 値をもつリスト

		/// <summary>
		/// Stored and returned by reference, with no copy, unlike CopyList.
		/// </summary>
		public long[] GetNumList() { return m_NumList; }
		public void SetNumList(long[] numList) { m_NumList = numList; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="Id">リソースＩＤ</param>
		/// <param name="savetitle">強制的に保存するパラメータ（ファイル名用）</param>
		/// <param name="save">設定内容ファイルに保存する</param>
		/// <param name="powerdownsave">PowerDown時に保存する</param>
		public DocParamListNum( long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel ):
			base( Id, savetitle, save, powerdownsave, inilevel )
		{
		}

		#endregion

		/// <summary>
		/// 単独パラメータ用リストセット
		/// </summary>
		/// <param name="title">パラメータ名</param>
		/// <param name="sameset">複数設定</param>
		/// <param name="defval">デフォルト値</param>
		/// <param name="min">下限値</param>
		/// <param name="max">上限値</param>
		/// <param name="list">リスト</param>
		/// <param name="NumList">数値リスト</param>
		public override void ParameterSetListNum( string title,bool sameset,long defval,long min ,long max , string[]list , long[] NumList)
		{
			// Here Min and Max are indices into NumList; RangeCheck uses them to look up the
			// numeric bounds.
			Min = min;
			Max = max;
			CopyList( list );
			// The table is kept by reference.
			m_NumList = NumList;
			base.ParameterSetListNum(title, sameset, defval, min, max, list, NumList);
		}

		#region 関数

		/// <summary>
		/// 範囲チェック(15)-(補正値の有無を返却する)
		/// </summary>
		/// <param name="id">リソースＩＤ</param>
		/// <param name="obj">判定対象オブジェクト</param>
		/// <returns>範囲チェック結果</returns>
		public override RangeErrCode RangeCheck( long id, object obj )
		{
			return RangeCheck( id, ref obj );
		}
		public override RangeErrCode RangeCheck( long id, ref object obj )
		{
			// 'as long?' gives null both for null and for any non-long object, so both report
			// NoObject.
			if( obj as long?==null )
			{
				return RangeErrCode.NoObject;
			}
			// Min未満で無効扱い(範囲外でエラー扱い)
			if( (long)obj < m_NumList[Min] )
			{
				// The bounds are the table entries at the Min and Max indices, not Min and Max
				// themselves.
				return RangeErrCode.OutofUnderRange;
			}
			// Max超過で無効扱い(範囲外でエラー扱い)
			if( (long)obj > m_NumList[Max] )
			{
				return RangeErrCode.OutofOverRange;
			}
			// 指定値を探し、不定値を設定
			long index = -1;
			// Each value rounds up to the next table entry. With NumList {10, 20, 50}, 30 misses
			// (10,20] at i=0 and hits (20,50] at i=1, giving index 2. 20 hits (10,20] and gives 1.
			// 10 equals entry 0 and gives 0. In a strictly ascending table, only entry 0 needs the
			// exact-match test.
			for( long i = 0; i < m_NumList.Length-1; i++ )
			{
				// 定義値間の設定値
				if((long)obj > m_NumList[i] && (long)obj <= m_NumList[i+1])
				{
					index = i + 1;
					break;
				}
				// 丁度定義値の場合には、そのまま設定
				if( (long)obj == m_NumList[i] )
				{
					index = i;
					break;
				}
			}

			// On success obj is replaced with the boxed index, so a ref caller gets an index back,
			// not the raw number.
			if( index > -1 )
			{
				// 定義値に値.
				obj = index;		
			}
			else
			{
				// Reached when no interval or exact match is found. With a one-entry table the
				// loop never runs, so every value ends here.
				return RangeErrCode.OutofUnderRange;
			}
			// チェック結果が正常
			return RangeErrCode.Ok;	
		}
		#endregion
	}

	/// <summary>データ型がリストのパラメータを表すクラス[uniqueID付き]</summary>
	public class DocParamListUnique : DocParamList
	{
		#region Member

		/// <summary>
		/// Parallel to m_List: m_nUniqueID[i] is the ID whose text is m_List[i]. Value holds an ID,
		/// not an index.
		/// </summary>
		private long[]		m_nUniqueID;	// uniqueID保持用
		/// <summary>
		/// Per-position enable flags. When null, RangeCheck treats every entry as enabled.
		/// </summary>
		private bool[]		m_bListItemEnable;	// リストアイテム有効/無効(atで有効/無効を設定するため使用)

		public delegate void UniqueIDChangedEventHandler( object sender, long[] newList );
		public event UniqueIDChangedEventHandler UniqueIDChanged;

		public delegate void ListItemEnableChangedEventHandler( object sender, bool[] newList );
		public event ListItemEnableChangedEventHandler ListItemEnableChanged;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="Id">リソースＩＤ</param>
		/// <param name="savetitle">強制的に保存するパラメータ（ファイル名用）</param>
		/// <param name="save">設定内容ファイルに保存する</param>
		/// <param name="powerdownsave">PowerDown時に保存する</param>
		public DocParamListUnique( long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel ):
			base(Id, savetitle, save, powerdownsave, inilevel)
		{
		}

		#endregion

		/// <summary>
		/// 単独パラメータ用リストセット
		/// </summary>
		/// <param name="title">パラメータ名</param>
		/// <param name="sameset">複数設定</param>
		/// <param name="defval">デフォルト値</param>
		/// <param name="list">リスト</param>
		/// <param name="uniqueID">uniqueID保持用</param>
		/// <param name="enable">リストアイテム有効/無効(atで表示/無効等の設定をするため)</param>
		public override void ParameterSetListUnique( string title,bool sameset,long defval, string[] list, long[] uniqueID, bool[] enable)
		{
			// Lookups go by ID, so the numeric range is opened to the whole long range. These
			// setters do not touch Value.
			Min = long.MinValue;
			Max = long.MaxValue;
			CopyList( list );
			CopyUniqueIDList( uniqueID );
			CopyListItemEnable( enable );

			base.ParameterSetListUnique(title,sameset,defval,list,uniqueID, enable);
		}

		#region 関数
		/// <summary>UniqueIDリストを取得する</summary>
		/// <returns>リスト</returns>
		public long[] GetUniqueIDList()
		{
			// Returns the internal array, not a copy.
			return m_nUniqueID;
		}

		/// <summary>UniqueIDリストを設定する</summary>
		/// <param name="uniqueID">リスト</param>
		public void SetUniqueIDList( long[] uniqueID )
		{
			// Same order as SetList: copy, then publish, then notify.
			CopyUniqueIDList( uniqueID );
			UpdateDocumentParam( TargetProperty.LIST_ID, m_nUniqueID );
			RaiseUniqueIDChanged( m_nUniqueID );
		}

		/// <summary>
		/// リストのコピー
		/// </summary>
		/// <param name="uniqueID">リスト</param>
		public void CopyUniqueIDList( long[] uniqueID )
		{
			// A null argument keeps the previous IDs.
			if( uniqueID != null )
			{
				int nSize = uniqueID.Length;
				m_nUniqueID = new long[ nSize ];
				for( int i = 0; i < nSize; i++ )
				{
					m_nUniqueID[i] = uniqueID[i];
				}
			}
		}

		/// <summary>ListItemEnableリストを設定する</summary>
		/// <param name="list">リスト</param>
		public void SetListItemEnable( bool[] list )
		{
			CopyListItemEnable( list );
			UpdateDocumentParam( TargetProperty.LIST_ITEM_ENABLE, m_bListItemEnable );
			RaiseListItemEnableChanged( m_bListItemEnable );
		}
		/// <summary>ListItemEnableリストを取得する</summary>
		/// <returns>リスト</returns>
		public bool[] GetListItemEnable()
		{
			return m_bListItemEnable;
		}
		/// <summary>
		/// リストのコピー
		/// </summary>
		/// <param name="list">リスト</param>
		public void CopyListItemEnable( bool[] list )
		{
			// Unlike the other two copy methods, null clears the flags, and RangeCheck then reads
			// that as all enabled.
			if (list == null)
			{
				m_bListItemEnable = null;
				return;
			}

			int nSize = list.Length;
			m_bListItemEnable = new bool[ nSize ];
			for( int i = 0; i < nSize; i++ )
			{
				m_bListItemEnable[i] = list[i];
			}
		}

		/// <summary>
		/// パラメータ毎のドキュメントへの設定(XML作成)
		/// </summary>
		/// <param name="writer">XMLライタ</param>
		/// <param name="SaveType">保存する要因番号</param>
		/// <returns>(true:保存した,false:保存しなかった)</returns>
		public override bool SavePrameter( XmlTextWriter writer, bool SaveType )
		{
			string[] ListStr = null;
			bool bResult = false;

			// SaveTypeで、個別設定ファイル準備か、シャットダウン時か判断
			if( SaveType == true &&
				Save == false )
			{
				return true;
			}
			// SaveTypeで、個別設定ファイル準備か、シャットダウン時か判断
			if( SaveType == false &&
				PowerDownSave == false )
			{
				return true;
			}
			// IntのBaseValueがあるか
			if( BaseValue != null )
			{
				// 保存されていたUniqueID順に値を探します
				for( int index = 0; index < m_nUniqueID.Length; index++ )
				{
					// The loop does not stop at a match, so every position whose ID equals the
					// value writes its own Attribute element, with the text from that same
					// position. IDs {7, 3, 9} with value 3 write list entry 1. The ID array must
					// have been set.
					if( m_nUniqueID[index] == Value ) 
					{
						//UniqueIDが番号がリストの順番を考慮する必要があるため必ず順番は一致しない
						ListStr = GetList();
						writer.WriteStartElement("Attribute");											// ドキュメント生成
						writer.WriteAttributeString( "Name", strSaveTitle );							// Name="タイトル" 生成
						writer.WriteAttributeString( "Value", ListStr[index] );				// Value=値 [文字列]生成 
						writer.WriteEndElement();
						bResult = true;
					}
				}
			}

			return bResult;
		}

		/// <summary>
		/// 保存された値からパラメータを復元する
		/// </summary>
		/// <param name="Name">パラメータ名</param>
		/// <param name="Val">保存値</param>
		/// <returns>復元した場合は true</returns>
		public override bool RecallParameter(string Name, string Val)
		{
			string[] tmplist;
			bool bResult = false;

			// リスト取得
			tmplist = GetList();
			if( tmplist != null )
			{
				for( int index = 0; index < tmplist.Length; index++ )
				{
					if( tmplist[index] == Val )
					{
						PreSave = BaseValue;
						// Stores the ID at the matching position rather than the index. List
						// {"A","B"} with IDs {7,3} and Val "B" sets the value to 3.
						BaseValue = (long)m_nUniqueID[index];
						bResult = true;
						break;
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// 範囲チェック
		/// </summary>
 		/// <param name="id">リソースＩＤ</param>
		/// <param name="obj">判定対象オブジェクト</param>
		/// <returns>範囲チェック結果</returns>
		public override RangeErrCode RangeCheck( long id, ref object obj )
		{
			// A non-long candidate, including null, gives DisableString here rather than NoObject.
			if( !( obj is long ) )					// 現在設定値がLongでない
			{
				return RangeErrCode.DisableString;
			}
			long targetid = (long)obj;
			// Ok needs a position whose ID matches and whose enable flag is true or absent. A
			// matching ID that is disabled falls through to OutofRange.
			for( int index = 0; index < m_nUniqueID.Length; index++ )
			{
				// 設定値が有効範囲内
				if( ( m_nUniqueID[index] == targetid ) && 
					( m_bListItemEnable == null || m_bListItemEnable[index] == true ) )
				{
					return RangeErrCode.Ok;
				}
			}
			// 設定値が無効値のため処理不可
			return RangeErrCode.OutofRange;
		}

		/// <summary>
		/// リソースIDを文字列に変換する
		/// </summary>
		/// <returns>文字列化したリソースID</returns>
		public override string[] GetQryString()
		{
			if( GetList() == null  )
			{
				return null;
			}
			// If no ID matches the value, the single element stays null.
			string[] s = new string[1];
			for ( int i = 0; i < m_nUniqueID.Length; i++ )
			{
				if ( m_nUniqueID[i] == Value )
				{
					s[0] = GetList()[ i ];
					break;
				}
			}
			return s;
		}

		/// <summary>
		/// 表示用Maxを変更する
		/// </summary>
		protected override void UpdateRangeMaxMinString()
		{
			// Max shows the list entry at the last ID position and Min the first entry, so the
			// range follows list order, not ID size. Both arrays must be set.
			RangeMaxString = GetList()[m_nUniqueID.Length-1];
			RangeMinString = GetList()[0];
		}
		#endregion

		#region UniqueIDチェンジ通知

		/// <summary>
		/// UniqueIDチェンジ通知デリゲート.
		/// </summary>
		/// <param name="newList">新Range</param>
		protected void RaiseUniqueIDChanged( long[] newList )
		{
			try
			{
				// 通知確認
				if( UniqueIDChanged != null )
				{
					UniqueIDChanged( this, newList );
				}
			}
			catch( Exception ex )
			{
				// Logged and swallowed, as in RaiseParameterListChanged.
				LogWrapperPlatform.Instance().EventLogPlatform( LogWrapperPlatform.EventType.Dialog,
																ToString(),
																"RaiseUniqueIDChanged -> " + ex.Message );
			}
		}

		#endregion

		#region ListItemEnableチェンジ通知
		/// <summary>
		/// ListItemEnableチェンジ通知デリゲート.
		/// </summary>
		/// <param name="newList">新Range</param>
		protected void RaiseListItemEnableChanged( bool[] newList )
		{
			try
			{
				// 通知確認
				if( ListItemEnableChanged != null )
				{
					ListItemEnableChanged( this, newList );
				}
			}
			catch( Exception ex )
			{
				LogWrapperPlatform.Instance().EventLogPlatform( LogWrapperPlatform.EventType.Dialog,
																ToString(),
																"RaiseListItemEnableChanged -> " + ex.Message );
			}
		}

		#endregion
	}

	/// <summary>データ型が数値のパラメータを表すクラス</summary>
	public class DocParamNum : ParamBaseDoc
	{
		#region Member
		/// <summary>
		/// Both start at the full long range, so every long passes RangeCheck until a range is set.
		/// </summary>
		protected long m_Min = long.MinValue, m_Max = long.MaxValue;	// 下限値				// 上限値
		/// <summary>
		/// Positive: each displayed unit is this many stored units, so the value is divided.
		/// Negative: the value is multiplied by its magnitude. Zero: shown raw.
		/// </summary>
		private long m_Resolution;		// (単位当たりの)分解能
		private string m_Unit;			// 単位

		/// <summary>
		/// Only stored and returned in this file, like UpDownStep.
		/// </summary>
		private double m_OriginValue;	// 値計算時の元の値。設定値など。小数値の経過を引き継ぐのに使用
		private NumTypeEnum m_NumType;	// リストタイプ（10,2,16進法)

		private long m_UpDownStep;		// UpDownの時に使用する刻み値。UpDownを使用するとき設定してください。

		/// <summary>単位当たりの数値</summary>
		public virtual long Resolution
		{
			get	{ return m_Resolution; }
			set
			{
				m_Resolution = value;
				// Each change is published through UpdateDocumentParam, unlike
				// ParameterSetNumDisp, which writes the field directly.
				UpdateDocumentParam( TargetProperty.RESOLUTION, value );
			}
		}
		/// <summary>単位</summary>
		public virtual string Unit
		{
			get { return m_Unit; }
			set
			{
				m_Unit = value;
				UpdateDocumentParam( TargetProperty.UNIT, value );
			}
		}
		/// <summary>パラメータの値</summary>
		public virtual long Value
		{
			get
			{
				if ( BaseValue != null )
				{
					return (long)BaseValue;
				}
				return 0;
			}
			set
			{
				BaseValue = value;
			}
		}
		/// <summary>パラメータのデフォルト値</summary>
		public virtual long paramDefault
		{
			get
			{
				if ( BaseDefault != null )
				{
					return (long)BaseDefault;
				}
				return 0;
			}
			set
			{
				BaseDefault = value;
			}
		}
		/// <summary>パラメータの下限値</summary>
		public virtual long Min
		{
			get	{ return m_Min; }
			set
			{
				m_Min = value;
				// Raising Min above the current value pulls the value up: with Value 3, setting
				// Min to 5 makes Value 5. The clamp runs before the new bound is published.
				if ( Value < value )
				{
					Value = value;
				}
				UpdateDocumentParam( TargetProperty.MIN, value );
			}
		}
		/// <summary>パラメータの上限値</summary>
		public virtual long Max
		{
			get	{ return m_Max; }
			set
			{
				m_Max = value;
				// Lowering Max below the current value pulls the value down: with Value 120,
				// setting Max to 100 makes Value 100.
				if ( Value > value )
				{
					Value = value;
				}
				UpdateDocumentParam( TargetProperty.MAX, value );
			}
		}
		/// <summary>パラメータの上限値（オブジェクト）</summary>
		public override object ObjMax
		{
			get
			{
				return Max;
			}
			set
			{
				Max = (long)value;
			}
		}
		/// <summary>パラメータの下限値（オブジェクト）</summary>
		public override object ObjMin
		{
			get
			{
				return Min;
			}
			set
			{
				Min = (long)value;
			}
		}
		/// <summary>値計算時の変数返却用内部変数</summary>
		public double OriginValue
		{
			set
			{
				m_OriginValue = value;
			}
			get
			{
				return m_OriginValue;
			}
		}
		/// <summary>パラメータのリスト表示タイプ（10進,2進,16進)</summary>
		public NumTypeEnum NumType
		{
			set
			{
				m_NumType = value;
			}
			get
			{
				return m_NumType;
			}
		}

		/// <summary>UpDownボタン使用時の刻み値。</summary>
		/// <value>UpDown使用時の刻み値。</value>
		public long UpDownStep
		{
			get { return m_UpDownStep; }
			set	{ m_UpDownStep = value;	}
		}

		#endregion //Member

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="Id">リソースＩＤ</param>
		/// <param name="savetitle">強制的に保存するパラメータ（ファイル名用）</param>
		/// <param name="save">設定内容ファイルに保存する</param>
		/// <param name="powerdownsave">PowerDown時に保存する</param>
		public DocParamNum( long Id, string savetitle, bool save, bool powerdownsave ):
			base( Id, savetitle, save, powerdownsave )
		{
		}

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="Id">リソースＩＤ</param>
		/// <param name="savetitle">強制的に保存するパラメータ（ファイル名用）</param>
		/// <param name="save">設定内容ファイルに保存する</param>
		/// <param name="powerdownsave">PowerDown時に保存する</param>
		public DocParamNum( long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel ):
			base( Id, savetitle, save, powerdownsave )
		{
			SaIniLevel = inilevel;
		}

		#endregion

		#region 個別型インスタンス生成

		/// <summary>
		/// パラメータ単独型のパラメータ表示パラメータをセットします.
		/// </summary>
		/// <param name="title">パラメータ名</param>
		/// <param name="sameset">複数設定.</param>
		/// <param name="defval">デフォルト値.</param>
		/// <param name="reso">分解能.</param>
		/// <param name="unit">単位.</param>
		public override void ParameterSetNumDisp( string title,bool sameset, long defval ,long reso ,string unit )
		{
			// The fields are set directly, so nothing is published here.
			m_Resolution = reso;
			m_Unit = unit;
			base.ParameterSetNumDisp(title,sameset,defval,reso,unit);
		}

		/// <summary>
		/// パラメータ単独型の数値値型パラメータをセットします.
		/// </summary>
		/// <param name="title">パラメータ名</param>
		/// <param name="sameset">複数設定.</param>
		/// <param name="defval">デフォルト値.</param>
		/// <param name="min">下限値.</param>
		/// <param name="max">上限値.</param>
		/// <param name="reso">分解能.</param>
		/// <param name="unit">単位.</param>
		public override void ParameterSetNumVal( string title,bool sameset, long defval ,long min ,long max, long reso ,string unit )
		{
			// The fields are set directly, bypassing the setters, so Value is not clamped and
			// nothing is published.
			m_Min = min;
			m_Max = max;
			m_Resolution = reso;
			m_Unit = unit;
			base.ParameterSetNumVal(title,sameset,defval,min,max,reso,unit);
		}
		#endregion

		#region 関数

		/// <summary>
		/// 保存された値からパラメータを復元する
		/// </summary>
		/// <param name="Name">パラメータ名</param>
		/// <param name="Val">保存値</param>
		/// <returns>復元した場合は true</returns>
		public override bool RecallParameter(string Name, string Val)
		{
			long tmpval;

			// Val must be non-null and pass IsNumericValue before Int64.Parse; Name is ignored.
			// The restored value is not range-checked.
			if (( Val!=null) && (IsNumericValue(Val)))
			{
				tmpval=Int64.Parse(Val);
				PreSave = BaseValue;
				BaseValue = tmpval;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 範囲チェック(15)-(補正値の有無を返却する)
		/// </summary>
		/// <param name="id">リソースＩＤ</param>
		/// <param name="obj">判定対象オブジェクト</param>
		/// <returns>範囲チェック結果</returns>
		public override RangeErrCode RangeCheck( long id, object obj )
		{
			return RangeCheck( id, ref obj );
		}
		public override RangeErrCode RangeCheck( long id, ref object obj )
		{
			// obj.Typeがlong型
			if( obj == null )
			{
				return RangeErrCode.NoObject;
			}
			if( !( obj is long ) )
			{
				// Any non-long object also gets NoObject, so a boxed int fails here.
				return RangeErrCode.NoObject;
			}

			else if( (long)obj > Max )
			{
				// Bounds are inclusive on both ends.
				return RangeErrCode.OutofOverRange;	// 範囲オーバー				
			}
			else if( (long)obj < Min )
			{
				return RangeErrCode.OutofUnderRange;	// 範囲アンダー
			}
			return RangeErrCode.Ok;	// 正常
		}

		/// <summary>
		/// リソースIDを文字列に変換する
		/// </summary>
		/// <returns>文字列化したリソースID</returns>
		public override string[] GetQryString()
		{
			string[] s = new string[1];

			// Value 1234 with Resolution 100 shows "12.34"; Value 5 with Resolution -10 shows
			// "50"; Resolution 0 shows "1234" unchanged.
			if ( Resolution == 0 )
			{
				s[0] = Value.ToString();
			}
			else if ( Resolution > 0 )
			{
				s[0] = (((decimal)Value)/(decimal)Resolution).ToString();
			}
			else if ( Resolution < 0 )
			{
				s[0] = (((decimal)Value)*(decimal)Math.Abs(Resolution)).ToString();
			}

			return s;
		}

		/// <summary>
		/// 範囲を変更する
		/// </summary>
		public virtual void SetRange(long nMax, long nMin, bool bAutoValue)
		{
			// Unchanged bounds return at once: nothing is published, DoAfterDelegates does not run
			// and nothing is logged.
			if( m_Max == nMax && m_Min == nMin)
			{
				// Max, Minが同じであれば何もしない
				return;
			}
			// 詳細パラメータ決定
			m_Max = nMax;
			m_Min = nMin;

			// Both fields are written directly before either is published, so the Min/Max setters'
			// clamping does not run. Correction happens below only when bAutoValue is set.
			UpdateDocumentParam( TargetProperty.MAX, m_Max );
			UpdateDocumentParam( TargetProperty.MIN, m_Min );

			// Runs before the value correction below, so it sees the value as it was.
			DoAfterDelegates();

			if( bAutoValue )
			{
				// ValueがMax,Minを超えている場合は補正
				object tmpobj = Value;
				// RangeCheck is virtual, so a subclass's check decides the correction. With range
				// 0..100 and Value 150, the result is OutofOverRange and Value becomes 100.
				RangeErrCode res = this.RangeCheck( ID,  ref tmpobj );
				//現在値補正
				if( res == RangeErrCode.OutofOverRange )
				{
					// MAXオーバー時はMax
					Value = m_Max;
				}
				else if( res == RangeErrCode.OutofUnderRange )
				{
					// MinUer時はMin
					Value = m_Min;
				}
			}
			// Logged on every actual range change, whether or not the value was corrected.
			LogWrapperPlatform.Instance().EventLogPlatform( LogWrapperPlatform.EventType.Dialog, "ID=" + ID.ToString(), "Max=" + m_Max.ToString() + " | Min=" + m_Min + " | Value=" + Value.ToString());
		}

		/// <summary>
		/// NumTypeに指定されたタイプに基づいて表示用Max,Min文字列を更新します。
		/// </summary>
		protected override void UpdateRangeMaxMinString()
		{
			// m_NumType is INT (0) when never set. Any other value leaves the strings as they
			// were.
			switch (m_NumType)
			{		
				// たいていはこの処理
				case NumTypeEnum.INT:
					OnUpdateRangeMaxMinStringInt();
					break;
				case NumTypeEnum.BIN:
					OnUpdateRangeMaxMinStringBin();
					break;
				case NumTypeEnum.HEX:
					OnUpdateRangeMaxMinStringHex();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// スペースの挿入を含めた
		/// RangeMaxおよびRangeMinの設定を行う関数(10進)
		/// </summary>
		protected virtual void OnUpdateRangeMaxMinStringInt()
		{
			try
			{
				//各数値設定
				double dmax = 0;
				double dmin = 0;
				//分解能の確認
				if ( Resolution == 0 )
				{
					// With Resolution 0 the bounds are used raw. Otherwise they are scaled as in
					// GetQryString: Max 5000 with Resolution 100 becomes 50.
					dmax = double.Parse(ObjMax.ToString());
					dmin = double.Parse(ObjMin.ToString());
				}
				else
				{
					dmax = double.Parse(((double)(Resolution > 0 ? Convert.ToDouble(ObjMax) / Convert.ToDouble(Resolution) : Convert.ToDouble(ObjMax) * Math.Abs(Convert.ToDouble(Resolution)))).ToString());
					dmin = double.Parse(((double)(Resolution > 0 ? Convert.ToDouble(ObjMin) / Convert.ToDouble(Resolution) : Convert.ToDouble(ObjMin) * Math.Abs(Convert.ToDouble(Resolution)))).ToString());
				}
				//正負チェック
				string max_sign = "";
				string min_sign = "";
				// The sign is split off and only the magnitude is formatted; the sign is put back
				// in front at the end.
				if( dmax < 0 ) { max_sign = "-"; }
				if( dmin < 0 ) { min_sign = "-"; }
				//正負チェック 及び絶対値変換
				dmax = Math.Abs(dmax);
				dmin = Math.Abs(dmin);
				//接頭辞取得変数
				int maxfigure = 0;
				int minfigure = 0;

				//Maxの桁により桁変換
				int max_digit = dmax.ToString().Length;
				int min_digit = dmin.ToString().Length;

				//文字列に変換	
				string max_str = DisplayValueHandling.CreateNumStringByFloating( dmax , max_digit , Resolution , out maxfigure , DisplayValueHandling.SpaceCharacter.NOT_INSERT );
				string min_str = DisplayValueHandling.CreateNumStringByFloating( dmin , min_digit , Resolution , out minfigure , DisplayValueHandling.SpaceCharacter.NOT_INSERT );

				//Unitに対するフィギュアが必ず 分解能と等しくならないので
				//Unitに基づいてフィギュア再検証
				DisplayValueHandling.AdjustmentSuffix( ref min_str , ref minfigure , this.Unit );

				//接尾辞変換
				DisplayValueHandling.SuffixConvert( ref max_str , maxfigure , minfigure );
				//値が小数であるか
				if(max_str.IndexOf(SaCurrentCulture.NumberDecimalSeparator()) != -1 )
				{
					//するならば
					//Maxの小数部から0をはずす
					while( max_str.EndsWith("0") )
					{
						// Trailing zeros and then a bare separator are removed only when a
						// separator is present: 12.50 becomes 12.5 and 3.000 becomes 3, while 100
						// stays 100.
						max_str = max_str.Remove( max_str.Length-1 , 1 );
					}
					//小数点を記述しているのであれば除去する
					if( max_str.EndsWith(SaCurrentCulture.NumberDecimalSeparator()) )
					{
						max_str = max_str.Remove( max_str.Length-1 , 1 );
					}
				}
				if(min_str.IndexOf(SaCurrentCulture.NumberDecimalSeparator()) != -1 )
				{
					//するならば
					//Minの小数部から0をはずす
					while( min_str.EndsWith("0") )
					{
						min_str = min_str.Remove( min_str.Length-1 , 1 );
					}
					//小数点を記述しているのであれば除去する
					if( min_str.EndsWith(SaCurrentCulture.NumberDecimalSeparator()) )
					{
						min_str = min_str.Remove( min_str.Length-1 , 1 );
					}
				}

				// The display step is 1/Resolution, so Resolution 100 gives 0.01. GetDigitNum uses
				// it to cut both strings.
				if( Resolution != 0 )
				{
					//分解能により値の変換を行う

					decimal tmp_resolution = decimal.One / (decimal)Resolution;
					//最小の分解能取得
					string resolution = tmp_resolution.ToString();
					//取得した分解能に添ったカット処理
					DisplayValueHandling.SuffixConvert( ref resolution , 8 , minfigure );
					//切り捨て
					max_str = DisplayValueHandling.GetDigitNum( max_str ,resolution  );
					//切り捨て
					min_str = DisplayValueHandling.GetDigitNum( min_str ,resolution  );
				}

				//表示する桁数の確認
				if( max_str.Length >= 6 )
				{
					// Strings of six or more characters have spaces inserted by
					// InsertSpaceinFractionalPart.
					max_str = DisplayValueHandling.InsertSpaceinFractionalPart( max_str , " " , true , true );
				}
				//表示する桁数の確認
				if( min_str.Length >= 6 )
				{
					min_str = DisplayValueHandling.InsertSpaceinFractionalPart( min_str , " " , true , true );
				}


				// 10進定義
				RangeMaxString = max_sign + max_str + " " + DisplayValueHandling.GetDigitUnit( minfigure );
				// Both strings take the unit chosen for minfigure, so Max and Min share one unit
				// suffix.
				RangeMinString = min_sign + min_str + " " + DisplayValueHandling.GetDigitUnit( minfigure );
			}
			catch( Exception ex )
			{
				// On any failure the error is logged and RangeMaxString and RangeMinString keep
				// their previous text.
				LogWrapperPlatform.Instance().EventLogPlatform( LogWrapperPlatform.EventType.Dialog, 
																ToString(),
																"UpdateRangeMaxMinString -> " + ex.Message );
			}
		}

		/// <summary>
		/// RangeMaxおよびRangeMinの設定を行う関数(2進)
		/// </summary>
		protected virtual void OnUpdateRangeMaxMinStringBin()
		{
			string strMax = Convert.ToString( (long)ObjMax, 2 );
			string strMin = Convert.ToString( (long)ObjMin, 2 );

			string maxsign = "";
			string minsign = "";

			//負のフィギュアであるかを調べる
			if( strMax.StartsWith( "-" )  || strMax.StartsWith( "+" ) ) { 
				maxsign = strMax.Substring( 0 , 1 );
				strMax = strMax.Remove( 0 , 1 );
			}
			// MINが符号付きであるかを検証する
			if( strMin.StartsWith("-") || strMin.StartsWith("+")) { 
				minsign = strMin.Substring(0,1);
				strMin = strMin.Remove(0,1);
			}

			//Maxの4bitパディングを行う
			if ( strMax.Length % 4 != 0 )
			{
				//4×nビットになるように調整する
				int tmp = strMax.Length + ( 4 - strMax.Length % 4 );
				//足りないところを0で補填する
				strMax = strMax.PadLeft( tmp, '0' );
			}
			//Minの4bitパディングを行う
			if ( strMin.Length % 4 != 0 )
			{
				//4×nビットになるように調整する
				int tmp = strMin.Length + ( 4 - strMin.Length % 4 );
				//足りないところを0で補填する
				strMin = strMin.PadLeft( tmp, '0' );
			}

			// Digits are left-padded to a multiple of four and grouped: 37 is 100101, which pads
			// to 00100101 and shows as "#B 0010 0101" followed by the unit.
			string s, t;
			s = "";
			t = "";
			while ( strMax.Length != 0 )
			{
				s += strMax.Substring( 0, 4 ) + " ";
				strMax = strMax.Remove( 0, 4 );
			}
			while ( strMin.Length != 0 )
			{
				t += strMin.Substring( 0, 4 ) + " ";
				strMin = strMin.Remove( 0, 4 );
			}
			//2進定義
			strMax = s.Trim();
			strMin = t.Trim();
			// A null Unit is joined as an empty string.
			RangeMaxString = "#B " + maxsign + strMax + " " + this.Unit;
			RangeMinString = "#B " + minsign + strMin + " " + this.Unit;
		}

		/// <summary>
		/// RangeMaxおよびRangeMinの設定を行う関数(16進)
		/// </summary>
		protected virtual void OnUpdateRangeMaxMinStringHex()
		{
			// Hex digits are upper-cased and padded to an even count: 255 shows as "FF" and 4095
			// as "0F FF", each after "#H ".
			string strMax = Convert.ToString( (long)ObjMax, 16 ).ToUpper();
			string strMin = Convert.ToString( (long)ObjMin, 16 ).ToUpper();

			string maxsign = "";
			string minsign = "";

			//負のフィギュアであるかを調べる
			if( strMax.StartsWith( "-" )  || strMax.StartsWith( "+" ) ) { 
				maxsign = strMax.Substring( 0 , 1 );
				strMax = strMax.Remove( 0 , 1 );
			}
			// MINが符号付きであるかを検証する
			if( strMin.StartsWith("-") || strMin.StartsWith("+")) { 
				minsign = strMin.Substring(0,1);
				strMin = strMin.Remove(0,1);
			}

			//Maxは2桁単位で表示する
			if ( strMax.Length % 2 != 0 )
			{
				//足りないところを0で補填する
				strMax = strMax.PadLeft( strMax.Length+1 , '0' );
			}

			//同様にMinも2桁単位にする
			if ( strMin.Length % 2 != 0 )
			{		
				//足りないところを0で補填する
				strMin = strMin.PadLeft( strMin.Length+1 , '0' );
			}

			//表作成用文字の定義
			string max , min;
			max = "";
			min = "";

			// 以下処理は2桁ごとにスペースを先頭から入れていく
			while ( strMax.Length != 0 )
			{
				max += strMax.Substring( 0, 2 ) + " ";
				strMax = strMax.Remove( 0, 2 );
			}
			while ( strMin.Length != 0 )
			{
				min += strMin.Substring( 0, 2 ) + " ";
				strMin = strMin.Remove( 0, 2 );
			}

			
			//末端のスペースを取る
			max = max.Trim();
			min = min.Trim();
			//16進定義
			RangeMaxString = "#H " + maxsign + max + " " + this.Unit;
			RangeMinString = "#H " + minsign + min + " " + this.Unit;
		}
		#endregion

		/// <summary>
		/// パラメータのリスト表示指定タイプです。
		/// </summary>
		public enum NumTypeEnum : int
		{
			/// <summary>
			/// 数値表示の10進。
			/// </summary>
			INT=0,
			/// <summary>
			/// 数値表示の2進。
			/// </summary>
			BIN,
			/// <summary>
			/// 数値表示の16進。
			/// </summary>
			HEX
		}
	}
}
