using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

namespace AppMgrRemote
{
	// MessageDispatcher class that receives remote method invocations
	public class StdMgrRecv : MarshalByRefObject
	{
		///////////////////////////////////////////////////////////////////////////////////////////////////
		// Delegate
		///////////////////////////////////////////////////////////////////////////////////////////////////
        // 戻り値の意味について、呼出元メソッドとの整合性はメソッドを定義するアプリに委ねる
        // 以下Result_***_DespatchSignalの説明も参照のこと
        public delegate int CmdHandler(string sender, string receiver);
        public delegate int CmdHandler2String(string sender, string receiver, string param1, string param2);
        public delegate int CmdHandlerCondition(string sender, string receiver, string regname, string param, bool bitset);
        public delegate int CmdHandlerExt(string sender, string receiver, string cmd, ArrayList param);
        public delegate int CmdHandlerExtTimeout(string sender, string receiver, string cmd, ArrayList param, int timeout);
        public delegate int CmdHandlerString(string sender, string receiver, string param);
        public delegate int QryHandler(string sender, string receiver, out string result);
        public delegate int QryHandlerExt(string sender, string receiver, string cmd, ArrayList param, out object result);
        public delegate int QryHandlerString(string sender, string receiver, string param, out string result);
        public delegate int QryHandlerStringArray(string sender, string receiver, out ArrayList result);

		///////////////////////////////////////////////////////////////////////////////////////////////////
		// Event
		///////////////////////////////////////////////////////////////////////////////////////////////////
		public static event CmdHandler2String CmdConnect = null;
		public static event CmdHandler		  CmdDiscon = null;
		public static event CmdHandlerString  CmdSys = null;
		public static event CmdHandlerString  CmdWndStat = null;
		public static event CmdHandler		  CmdPreset = null;
		public static event CmdHandlerString  CmdSvPrm = null;
		public static event CmdHandlerString  CmdRcPrm = null;
		public static event CmdHandler2String CmdEsr = null;
		public static event CmdHandlerString  CmdStb = null;
		public static event CmdHandlerString  CmdStb0 = null;
		public static event CmdHandlerString  CmdStb1 = null;
        public static event CmdHandler		  CmdReboot = null;
		public static event CmdHandler		  CmdOpc = null;
		public static event CmdHandler		  CmdWai = null;
		public static event CmdHandler		  CmdCls = null;
		public static event CmdHandler		  CmdCal = null;
		public static event CmdHandler		  CmdActivate = null;
		public static event CmdHandler		  CmdLocal = null;
		public static event CmdHandlerString  CmdErrDlg = null;
        public static event CmdHandlerString  CmdLockPanelKey = null;
        public static event CmdHandlerExt     CmdExt = null;
        public static event CmdHandlerExtTimeout CmdExtTimeout = null;
        public static event QryHandlerString  QrySys = null;
        public static event QryHandler		  QrySvDir = null;
		public static event QryHandler		  QryEsr = null;
		public static event QryHandler		  QryOpc = null;
		public static event QryHandlerExt     QryExt = null;
		public static event CmdHandlerCondition CmdCond = null;
        public static event CmdHandler2String CmdSystErr = null;

		///////////////////////////////////////////////////////////////////////////////////////////////////
		// API
		///////////////////////////////////////////////////////////////////////////////////////////////////
		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド処理送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param"> </param>
		/// <param name="cmdfile"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdConnect( string sender, string receiver, string param, string cmdfile )
		{
			// 1 is this class's failure code. It comes back unchanged when no handler is
			// registered or when the handler throws.
			int result = 1;

			// The events are static, so whatever the host registers applies to every instance that
			// remoting hands out.
			if( CmdConnect != null )
			{
				// The catch swallows every exception, so a remote caller sees only the status
				// code. Exceptions never cross the process boundary from here.
				try
				{
					// With more than one subscriber, the caller gets only the last handler's
					// return value.
					result = CmdConnect( sender, receiver, param, cmdfile );
				}
				catch
				{
				}
			}

            return result;
        }

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド切断送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdDiscon( string sender, string receiver )
		{
			// Same pattern as SendCmdConnect: 1 unless a registered handler returns its own code.
			int result = 1;

			if( CmdDiscon != null )
			{
				try
				{
					result = CmdDiscon( sender, receiver );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　指定のシステムを起動する送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="apl"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdSys( string sender, string receiver, string apl )
		{
			int result = 1;

			if( CmdSys != null )
			{
				try
				{
					result = CmdSys( sender, receiver, apl );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	クエリ　指定のシステム情報を取り出す送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="result"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendQrySys( string sender, string receiver, string apl, out string result )
		{
            int _result = 1;
            // The out value stays null when no handler is registered or the handler throws before
            // assigning it.
            result = null;

			if( QrySys != null )
			{
				try
				{
					// The handler writes straight into the caller's variable. If it assigns the
					// variable and then throws, that value is returned along with status 1.
					_result = QrySys( sender, receiver, apl, out result );
				}
				catch
				{
                }
			}

            return _result;
        }

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　信号処理を有効にする送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdPreset( string sender, string receiver )
		{
            int result = 1;

			if( CmdPreset != null )
			{
				try
				{
					// This call is fire-and-forget. The method returns before the handler runs, so
					// the handler's return value and exceptions never reach the caller.
					// BeginInvoke also throws ArgumentException when more than one handler is
					// subscribed, so this path needs exactly one handler.
					CmdPreset.BeginInvoke( sender, receiver, null, null );
                    // Here 0 means only that the call was queued, not that the preset succeeded.
                    result = 0;
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　設定ファイルを書き出し送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdSvPrm( string sender, string receiver, string param )
		{
			int result = 1;

			if( CmdSvPrm != null )
			{
				try
				{
					// The call is asynchronous, like SendCmdPreset. A second subscriber makes
					// BeginInvoke throw, and the caller then gets 1.
					CmdSvPrm.BeginInvoke( sender, receiver, param, null, null );
                    // This is reported as accepted before the save has run. A caller cannot use
                    // the code to tell whether the file was written.
                    result = 0;
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　設定ファイルを読み出し送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdRcPrm( string sender, string receiver, string param )
		{
			int result = 1;

			if( CmdRcPrm != null )
			{
				try
				{
					// The call is asynchronous. 0 means queued, not that the read finished.
					CmdRcPrm.BeginInvoke( sender, receiver, param, null, null );
                    result = 0;
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　シリアルEEPROMを書き込み送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param1"> </param>
		/// <param name="param2"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdEsr( string sender, string receiver, string param1, string param2 )
		{
			int result = 1;

			if( CmdEsr != null )
			{
				try
				{
					result = CmdEsr( sender, receiver, param1, param2 );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　/STBレジスタへのビット操作送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdStb( string sender, string receiver, string param )
		{
			int result = 1;

			if( CmdStb != null )
			{
				try
				{
					// The handler runs synchronously on the remoting thread, so a slow handler
					// blocks the remote caller.
					result = CmdStb( sender, receiver, param );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdStb0( string sender, string receiver, string param )
		{
            int result = 1;

			if( CmdStb0 != null )
			{
				try
				{
					result = CmdStb0( sender, receiver, param );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdStb1( string sender, string receiver, string param )
		{
            int result = 1;

			if( CmdStb1 != null )
			{
				try
				{
					result = CmdStb1( sender, receiver, param );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="window"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdWndStat( string sender, string receiver, string window )
		{
            int result = 1;

			if( CmdWndStat != null )
			{
				try
				{
					// This is an asynchronous dispatch, so the window-state handler runs after
					// this method returns. It needs exactly one subscriber.
					CmdWndStat.BeginInvoke( sender, receiver, window, null, null );
                    result = 0;
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　対象ウィンドウをアクティブ化送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdActivate( string sender, string receiver )
		{
            int result = 1;

			if( CmdActivate != null )
			{
				try
				{
					result = CmdActivate( sender, receiver );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　SET TO LOCAL送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdLocal( string sender, string receiver )
		{
            int result = 1;

			if( CmdLocal != null )
			{
				try
				{
					// The call is asynchronous. 0 means only that it was queued.
					CmdLocal.BeginInvoke( sender, receiver, null, null );
                    result = 0;
				}
				catch
				{
				}
			}

			return result;
		}

        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	コマンド 　装置再起動送信 </summary>
        ///
        /// <param name="sender"> </param>
        /// <param name="receiver"> </param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendCmdReboot(string sender, string receiver)
        {
            int result = 1;

            if (CmdReboot != null)
            {
                try
                {
                    // The call is asynchronous, so the caller receives 0 before the reboot handler
                    // runs. Any error it raises is lost.
                    CmdReboot.BeginInvoke(sender, receiver, null, null);
                    result = 0;
                }
                catch
                {
                }
            }

            return result;
        }

        /// <summary>
        /// *OPC?送信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiver"></param>
        public int SendCmdOpc( string sender, string receiver )
		{
			int result = 1;

			if( CmdOpc != null )
			{
				try
				{
					// Unlike the query form SendQryOpc, this command form returns only a status
					// and no text.
					result = CmdOpc( sender, receiver );
				}
				catch
				{
				}
			}

			return result;
		}
		/// <summary>
		/// *WAI?送信
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="receiver"></param>
		public int SendCmdWai( string sender, string receiver )
		{
			int result = 1;

			if( CmdWai != null )
			{
				try
				{
					result = CmdWai( sender, receiver );
				}
				catch
				{
				}
			}

			return result;
		}
		/// <summary>
		/// *CLS?送信
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="receiver"></param>
		public int SendCmdCls( string sender, string receiver )
		{
			int result = 1;

			if( CmdCls != null )
			{
				try
				{
					result = CmdCls( sender, receiver );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdCal( string sender, string receiver )
		{
			int result = 1;

			if( CmdCal != null )
			{
				try
				{
					result = CmdCal( sender, receiver );
				}
				catch
				{
				}
			}

			return result;
		}
	
		///////////////////////////////////////////////////////////////////////////
		/// <summary>	コマンド　エラーメッセージダイアログ表示 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="param"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdErrDlg( string sender, string receiver, string param )
		{
			int result = 1;

			if( CmdErrDlg != null )
			{
				try
				{
					result = CmdErrDlg( sender, receiver, param );
				}
				catch
				{
				}
			}

			return result;
		}

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	フロントパネルキーの無効化設定指示 </summary>
		///
		/// <param name="sender"></param>
		/// <param name="receiver"></param>
		/// <param name="param"></param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendCmdLockPanelKey( string sender, string receiver, string param )
		{
			int result = 1;

			if( CmdLockPanelKey != null )
			{
				try
				{
					result = CmdLockPanelKey( sender, receiver, param );
				}
				catch
				{
				}
			}

			return result;
		}

        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	コマンド　拡張送信 </summary>
        ///
        /// <param name="sender"> </param>
        /// <param name="receiver"> </param>
        /// <param name="cmd"> </param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendCmdExt(string sender, string receiver, string cmd, string param)
        {
            int result = 1;

            if (CmdExt != null)
            {
                try
                {
                    ArrayList arr;
                    // The string is split into the list inside the try block. If the conversion
                    // throws, the handler is never called and the result stays 1.
                    RemoteLib.StringToArrayList(param, out arr);
                    // Only CmdExt is raised here. A handler registered on CmdExtTimeout does not
                    // receive calls made without a timeout.
                    result = CmdExt(sender, receiver, cmd, arr);
                }
                catch
                {
                }
            }

            return result;
        }

        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	コマンド　拡張送信 </summary>
        ///
        /// <param name="sender"> </param>
        /// <param name="receiver"> </param>
        /// <param name="cmd"> </param>
        /// <param name="timeout"> </param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendCmdExt(string sender, string receiver, string cmd, string param, int timeout)
        {
            int result = 1;

            // This overload is served only by CmdExtTimeout. A host that registers only CmdExt
            // gets 1 from this form.
            if (CmdExtTimeout != null)
            {
                try
                {
                    ArrayList arr;
                    RemoteLib.StringToArrayList(param, out arr);
                    // The timeout is passed through unchanged, and this method does not enforce
                    // it.
                    result = CmdExtTimeout(sender, receiver, cmd, arr, timeout);
                }
                catch
                {
                }
            }

            return result;
        }

        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	クエリ　ラッパーホルダー取得送信 </summary>
        ///
        /// <param name="sender"> </param>
        /// <param name="receiver"> </param>
        /// <param name="result"> </param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendQrySvDir( string sender, string receiver, out string result )
		{
			int _result = 1;
            // Unlike the other queries, this one starts its result as an empty string rather than
            // null. Callers may depend on getting "" when no handler is registered.
            result = "";

			if( QrySvDir != null )
			{
				try
				{
					_result = QrySvDir( sender, receiver, out result );
				}
				catch
				{
				}
			}

			return _result;
		}
        
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	クエリ　拡張送信 </summary>
        ///
        /// <param name="sender"> </param>
        /// <param name="receiver"> </param>
        /// <param name="cmd"> </param>
        /// <param name="param"> </param>
        /// <param name="result"> </param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendQryExt(string sender, string receiver, string cmd, string param, out object result)
        {
            int _result = 1;
            result = null;

            if (QryExt != null)
            {
                try
                {
                    ArrayList arr;
                    // The parameter string goes through the same conversion as SendCmdExt, so a
                    // conversion failure returns 1 with the result still null.
                    RemoteLib.StringToArrayList(param, out arr);                    
                    // The result is typed object and crosses the remoting boundary. Whatever the
                    // handler stores must be serializable or marshal-by-reference for the remote
                    // caller to receive it.
                    _result = QryExt(sender, receiver, cmd, arr, out result);
                }
                catch
                {
                }
            }

            return _result;
        }
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	クエリ　ESR?送信 </summary>
        ///
        /// <param name="sender"> </param>
        /// <param name="receiver"> </param>
        /// <param name="result"> </param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendQryEsr(string sender, string receiver, out string result)
        {
            int _result = 1;
            // The result stays null when no handler is registered or the handler throws before
            // setting it.
            result = null;

            if (QryEsr != null)
            {
                try
                {
                    _result = QryEsr(sender, receiver, out result);
                }
                catch
                {
                }
            }

            return _result;
        }

		///////////////////////////////////////////////////////////////////////////
		/// <summary>	OPC? 送信 </summary>
		///
		/// <param name="sender"> </param>
		/// <param name="receiver"> </param>
		/// <param name="result"> </param>
		///
		/// <returns>	参照  </returns>
		///////////////////////////////////////////////////////////////////////////
		public int SendQryOpc( string sender, string receiver, out string result )
		{
			int _result = 1;
            result = null;

            if ( QryOpc != null )
			{
				try
				{
					_result = QryOpc( sender, receiver, out result );
				}
				catch
				{
				}
			}

			return _result;
		}
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	コマンド　レジスタ設定司令送信 </summary>
        ///
        /// <param name="sender"> </param>
        /// <param name="receiver"> </param>
        /// <param name="regname"> </param>
        /// <param name="param"> </param>
        /// <param name="bitset"> </param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendCmdCond(string sender, string receiver, string regname, string param, bool bitset)
        {
            int result = 1;

            if (CmdCond != null)
            {
                try
                {
                    // The register name, value and bit flag are passed through without being
                    // checked. Any validation belongs to the handler.
                    result = CmdCond(sender, receiver, regname, param, bitset);
                }
                catch
                {
                }
            }

            return result;
        }

        ///////////////////////////////////////////////////////////////////////////
        /// <summary>	コマンド　システムエラー通知 </summary>
        ///
        /// <param name="sender"></param>
        /// <param name="receiver"></param>
        /// <param name="code"></param>
        /// <param name="command"></param>
        ///
        /// <returns>	参照  </returns>
        ///////////////////////////////////////////////////////////////////////////
        public int SendCmdSystErr(string sender, string receiver, string code, string command)
        {
            int result = 1;

            if (CmdSystErr != null)
            {
                try
                {
                    // A system-error notification whose handler fails still returns only 1. The
                    // code and command text are not kept anywhere here.
                    result = CmdSystErr(sender, receiver, code, command);
                }
                catch
                {
                }
            }
            return result;
        }
    }
}
