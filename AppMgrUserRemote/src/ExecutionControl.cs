/*
 * Turns one received remote message into queued commands. The text is first cut into commands at
 * semicolons, skipping semicolons inside single or double quotes. Each command is then split into
 * an uppercased header and comma-separated arguments. The two end-of-message and unterminated
 * marker strings are reported back to MessageExchangeControl instead of being queued. A header
 * ending in "?" is reported as a query, and every command is enqueued on
 * UserRemoteMain.AppMgrIFCmdQueue. Parsing runs only while IsRemoteIF reports remote mode.
 */
using System;
using System.Collections;

using AppMgrInterface;
using LogWrapper;

namespace AppMgrUserRemote
{
	/// <summary>
	/// クラス名：実行制御クラス(ExecutionControl)
	/// 説明    ：実行制御クラスです
	/// </summary>
	public class ExecutionControl
	{
	private ParserManager m_ParserManager;
	private MessageExchangeControl m_MessageExchangeControl;
	/// <summary>
	/// Holds AppMgrIFCmdQueue, the queue that each parsed command is pushed onto.
	/// </summary>
	private UserRemoteMain m_UserRemoteMain;


	/// <summary>
	/// メソッド名：コンストラクタ(ExecutionControl)
	/// 説明      ：初期化
	/// </summary>
	/// <param name="parserManager">構文解析管理クラス</param>
	/// <param name="msgExCtl">メッセージ交換処理クラス</param>
	/// <param name="remoteMainPtr">リモート処理メインクラス</param>
	/// <returns>なし</returns>
	public ExecutionControl(ParserManager parserManager, MessageExchangeControl msgExCtl, UserRemoteMain remoteMainPtr)
	{
		this.m_ParserManager = parserManager;
		this.m_MessageExchangeControl = msgExCtl;
		this.m_UserRemoteMain = remoteMainPtr;
	}


	/// <summary>
	/// メソッド名：ExecControl
	/// 説明      ：コマンド処理振分けを呼び出します
	/// </summary>
	/// <param name="CommandBuf">コマンド解析文字列</param>
	/// <returns>なし</returns>
	public void ExecControl(string CommandBuf)
	{
		// A non-zero IsRemoteIF result means remote mode. Otherwise the text is not parsed or
		// queued at all, and only the parser manager's ResetReceived is called.
		if( UserRemoteDllInterface.IsRemoteIF() != 0 )
			RemoteSequence(CommandBuf);
		else
			m_ParserManager.ResetReceived();
	}


	/// <summary>
	/// メソッド名：RemoteSequence
	/// 説明      ：リモートメッセージ受信時のシークエンスです
	/// </summary>
	/// <param name="CommandBuf">コマンド解析文字列</param>
	/// <returns>なし</returns>
	private void RemoteSequence(string CommandBuf)
	{
		string[] pMsgbuf = null;

		//セミコロン区切りにして格納します
		SplitBuffer(CommandBuf,ref pMsgbuf,';');

		//command分ループさせ、振分け処理を呼び出します
		for( int i=0; i<pMsgbuf.Length; i++ )
		{
			// Null or empty segments come from consecutive or trailing semicolons and are skipped.
			// The marker comparisons below are case-sensitive and happen before any uppercasing.
			// ParserManager's trigger text "TgrRcvMsg" matches neither marker, so it falls through
			// and is enqueued with the header "TGRRCVMSG".
			if( pMsgbuf[i]!=null && pMsgbuf[i].Length != 0 )
			{
				//コマンドがメッセージ終端の場合
				if(pMsgbuf[i] == "ENDOFMSG")
				{
					//メッセージ終端検出
					m_MessageExchangeControl.EndOfMessageDetected();
				}
				//コマンドがアンターミネイテッド存在の場合
				else if(pMsgbuf[i] == "MSGUTRMRCV")
				{
					//アンターミネイテッドを検出
					m_MessageExchangeControl.MessageUnterminatedDetected();
				}
				else
				{
					//ヘッダと引数文字列を分離する
					string CommandHeader  = null;
					string stPjtCommandStr = null;
					// Example: the segment "meas:freq 1e6,'a;b'" gives the header "MEAS:FREQ" and
					// the argument text " 1e6,'a;b'". That text is then split into "1E6" and
					// "'a;b'", with the quoted one keeping its case.
					SeparateHeaderAndParams(pMsgbuf[i],ref CommandHeader, ref stPjtCommandStr);

					//引数文字列をカンマ区切り/クォート内区切りにして格納
					string[] commandParamArray = null;
					ArrayList CommandParamList;
					// A header with no arguments gets an empty list, not null, so the queue always
					// receives a list.
					if( stPjtCommandStr != null )
					{
						SplitParamString(stPjtCommandStr, ref commandParamArray);
						CommandParamList = new ArrayList(commandParamArray);
					}
					else
					{
						CommandParamList = new ArrayList();
					}

					//クエリセット
					int Query = 0;
					// A query is recognised only by a trailing "?" on the header. For example,
					// "*IDN?" calls QueryDetected and sets Query to 1, while a "?" inside the
					// arguments does not count.
					if( CommandHeader.EndsWith("?") )
					{
						//クエリ検出
						m_MessageExchangeControl.QueryDetected();
						Query = 1;
					}

					//メッセージキューに登録
					m_UserRemoteMain.AppMgrIFCmdQueue.Enqueue(0,0,Query,CommandHeader,CommandParamList);
				}
			}
		}
	}


	/// <summary>
	/// メソッド名：SeparateHeaderAndParams
	/// 説明      ：ヘッダと引数文字列を分離します
	/// </summary>
	/// <param name="CommandBuf">コマンド解析文字列</param>
	/// <param name="cmdBuf">ヘッダ</param>
	/// <param name="strparam">引数</param>
	/// <returns>なし</returns>
	private static void SeparateHeaderAndParams(string CommandBuf, ref string cmdBuf, ref string strparam)
	{
		// Segments reach here already trimmed, so their first character is never a space or tab.
		// The argument substring keeps its leading space or tab, which the trimming in SplitBuffer
		// removes later.
		int findHeaderEndOffs = CommandBuf.IndexOfAny(m_SpaceAndTab);
		if( findHeaderEndOffs > 0 ){
			cmdBuf = CommandBuf.Substring(0, findHeaderEndOffs);
			cmdBuf = cmdBuf.ToUpper();
			strparam = CommandBuf.Substring(findHeaderEndOffs, CommandBuf.Length - findHeaderEndOffs);
		}
		else{
			// With no space or tab, the whole segment is the header and the arguments are null.
			cmdBuf = CommandBuf.ToUpper();;
			strparam = null;
		}

		cmdBuf = cmdBuf.Trim();
	}


	/// <summary>
	/// メソッド名：SplitBuffer
	/// 説明      ：指定したセパレータで文字列を分割します
	/// </summary>
	/// <param name="stBuf">解析文字列</param>
	/// <param name="stBufArray">分割後文字列</param>
	/// <param name="Separator">区切り文字</param>
	/// <returns>なし</returns>
	private static void SplitBuffer(string stBuf, ref string[] stBufArray, char Separator)
	{
		// Only text containing a quote goes through the character scan. Plain text uses
		// String.Split, which keeps empty pieces, so "A,,B" gives "A", "", "B".
		if(stBuf.IndexOf('\'') >= 0 || stBuf.IndexOf('"') >= 0)
		{
			SplitConsiderQuotation(ref stBuf, ref stBufArray, Separator);
		}
		else
		{
			stBufArray = stBuf.Split(new char[] {Separator});
		}

		// Trims every piece, so spaces around separators (as in "A ; B") do not reach header or
		// argument matching.
		for( int i=0; i<stBufArray.Length; i++ ){
			stBufArray[i] = stBufArray[i].Trim();
		}
	}


	/// <summary>
	/// メソッド名：SplitConsiderQuotation
	/// 説明      ：指定したセパレータで文字列を分割します(クォートは区切らない)
	/// </summary>
	/// <param name="stBuf">解析文字列</param>
	/// <param name="strBufArray">分割後文字列</param>
	/// <param name="Separator">区切り文字</param>
	/// <returns>なし</returns>
	private static void SplitConsiderQuotation( ref string stBuf, ref string[] strBufArray, char Separator )
	{
		// Collects the finished pieces. Quote characters are copied into the output, and a
		// separator inside quotes is kept as text.
		ArrayList tmpArray = new ArrayList();
		int len = stBuf.Length;
		bool bSqOpen = false;
		bool bDqOpen = false;

		//解析文字列長で初期化
		System.Text.StringBuilder temp = new System.Text.StringBuilder( len );

		//文字列解析
		for(int cnt = 0; cnt<len; cnt++)
		{
			// A single quote toggles its state only when no double quote is open, and a double
			// quote does the same only outside single quotes. So "'a\"b'" stays one quoted run.
			if( stBuf[cnt] == '\'' )
			{
				//Double Quotationの中の時はSingle Quotationを使えるようにする
				if( !bDqOpen ) bSqOpen = !bSqOpen;
				temp.Append( stBuf[cnt] );
			}
			else if( stBuf[cnt] == '"' )
			{
				//Single Quotationの中の時はDouble Quotationを使えるようにする
				if( !bSqOpen ) bDqOpen = !bDqOpen;
				temp.Append( stBuf[cnt] );
			}
			else if( stBuf[cnt] == Separator )
			{
				// A separator outside quotes ends the current piece, but an empty piece is dropped
				// here. So "'x',,B" yields two entries, where the String.Split path would yield
				// three.
				if( !bSqOpen && !bDqOpen )
				{
					//クォートでくくられていなければ区切る
					if( temp.Length != 0 )
					{
						tmpArray.Add( temp.ToString() );
						temp.Length = 0;
					}
				}
				else
				{
					//クォートでくくられていれば区切り文字を文字列に入れる
					temp.Append( stBuf[cnt] );
				}
			}
			else
			{
				temp.Append(stBuf[cnt]);
			}
		}

		//解析文字列が残っていたら最後に追加する。
		if( temp != null )
		{
			//クォート内にセパレータがあると上手くいかないので再度解析
			if( !bSqOpen && !bDqOpen )
			{
				// Text after the last separator is always added, even when it is empty.
				tmpArray.Add( temp.ToString() );
			}
			else
			{
				string[] tmp = temp.ToString().Split(";".ToCharArray());
				len = tmp.Length;
				for(int cnt = 0; cnt<len; cnt++)
				{
					tmpArray.Add( tmp[cnt] );
				}
			}
		}
		//結果を格納して返す。
		strBufArray = (string[])tmpArray.ToArray( typeof( string ) );
	}


	/// <summary>
	/// メソッド名：SplitParamString
	/// 説明      ：カンマ/クォート内区切りで文字列分割します
	/// </summary>
	/// <param name="strparam">引数文字列</param>
	/// <param name="paramArray">分割後文字列</param>
	/// <returns>なし</returns>
	private static void SplitParamString(string strparam, ref string[] paramArray)
	{
		//分割
		SplitBuffer(strparam,ref paramArray,',');
		//大文字化
		for( int i=0; i<paramArray.Length; i++ ){
			// Arguments wrapped in matching double or single quotes keep their case; all others
			// are uppercased. For example, "abc" becomes "ABC" while "'abc'" stays "'abc'".
			if( !((paramArray[i].StartsWith("\"")) && (paramArray[i].EndsWith("\""))) ){
				if( !((paramArray[i].StartsWith("'")) && (paramArray[i].EndsWith("'"))) ){
					paramArray[i] = paramArray[i].ToUpper();
				}
			}
		}
	}


	/// <summary>
	/// セパレータ
	/// </summary>
	static char[] m_SpaceAndTab = new char[] {
		' ',
		'\t'
	};
	}
}
