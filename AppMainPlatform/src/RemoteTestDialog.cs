/*
 * Replays remote commands listed in a .dat text file and shows a pass/fail table for them. The
 * user picks a file, then START launches a background thread that reads the non-comment lines. It
 * splits each line into a command, quoted parameters and an expected result code, and runs it
 * through the platform's remote parser and the active document interface. Commands ending in "?"
 * take the query path, which also captures the query result for display. The worker reaches every
 * control through Invoke and pauses between lines for the delay typed in the dialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;
using static AppMainPlatform.LogWrapperPlatform;

namespace AppMainPlatform
{
	public class RemoteTestDialog : SaBaseDialog
	{
		private System.Windows.Forms.Button m_btnOpen;
		private System.Windows.Forms.TextBox m_txtFile;
		private System.Windows.Forms.ListView m_listResult;
		private System.Windows.Forms.OpenFileDialog m_openFileDialog;
		/// <summary>
		/// Non-empty lines of the last file read that do not start with "#", each with one trailing
		/// comma trimmed; ReadCSV replaces it only after a successful read.
		/// </summary>
		private string[] m_DataAllLine;
		private System.Windows.Forms.Button m_btnStart;
		private BaseRemote m_Remote;
		private Platform m_Platform;
		private EventCollection m_Events;
		private System.Windows.Forms.TextBox m_txtDeLay;
		private System.Windows.Forms.Label m_lblFile;
		private System.Windows.Forms.Label m_lblDeLay;
		private System.Windows.Forms.Label m_lblMsec;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These delegates let the worker thread run UI-thread methods through Invoke.
		/// </summary>
		private delegate void DisplayLastMessageHandler();
		private delegate string GetTextHandler(TextBox box);
		private delegate void AddResultItemHandler(ListViewItem item);

		public RemoteTestDialog(EventCollection events, Platform platform, MenuInfo menu, BaseRemote remote) : base(events, platform, menu)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_Platform = platform;
			m_Events = events;
			m_Remote = remote;

			m_listResult.View = View.Details;
			m_listResult.GridLines = true;
			m_listResult.Sorting = SortOrder.Ascending;

			// Default pause of 50 ms between lines; SendMsgThread re-reads this text for every
			// line with Convert.ToInt32, so text that is not an integer throws and ends the run
			// through its catch.
			m_txtDeLay.Text = "50";
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの中身をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btnOpen = new System.Windows.Forms.Button();
			this.m_txtFile = new System.Windows.Forms.TextBox();
			this.m_listResult = new System.Windows.Forms.ListView();
			this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_btnStart = new System.Windows.Forms.Button();
			this.m_txtDeLay = new System.Windows.Forms.TextBox();
			this.m_lblFile = new System.Windows.Forms.Label();
			this.m_lblDeLay = new System.Windows.Forms.Label();
			this.m_lblMsec = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// m_btnOpen
			// 
			this.m_btnOpen.BackColor = System.Drawing.SystemColors.Control;
			this.m_btnOpen.Location = new System.Drawing.Point(376, 38);
			this.m_btnOpen.Name = "m_btnOpen";
			this.m_btnOpen.Size = new System.Drawing.Size(100, 30);
			this.m_btnOpen.TabIndex = 19;
			this.m_btnOpen.Text = "FileOpen";
			this.m_btnOpen.Click += new System.EventHandler(this.m_btnOpen_Click);
			// 
			// m_txtFile
			// 
			this.m_txtFile.Location = new System.Drawing.Point(104, 40);
			this.m_txtFile.Name = "m_txtFile";
			this.m_txtFile.Size = new System.Drawing.Size(272, 23);
			this.m_txtFile.TabIndex = 20;
			this.m_txtFile.Text = "";
			// 
			// m_listResult
			// 
			this.m_listResult.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_listResult.Location = new System.Drawing.Point(16, 128);
			this.m_listResult.Name = "m_listResult";
			this.m_listResult.Size = new System.Drawing.Size(576, 256);
			this.m_listResult.TabIndex = 21;
			// 
			// m_btnStart
			// 
			this.m_btnStart.BackColor = System.Drawing.SystemColors.Control;
			this.m_btnStart.Location = new System.Drawing.Point(492, 38);
			this.m_btnStart.Name = "m_btnStart";
			this.m_btnStart.Size = new System.Drawing.Size(100, 30);
			this.m_btnStart.TabIndex = 23;
			this.m_btnStart.Text = "START";
			this.m_btnStart.Click += new System.EventHandler(this.m_btnStart_Click);
			// 
			// m_txtDeLay
			// 
			this.m_txtDeLay.Location = new System.Drawing.Point(104, 80);
			this.m_txtDeLay.Name = "m_txtDeLay";
			this.m_txtDeLay.TabIndex = 24;
			this.m_txtDeLay.Text = "";
			// 
			// m_lblFile
			// 
			this.m_lblFile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_lblFile.Location = new System.Drawing.Point(16, 44);
			this.m_lblFile.Name = "m_lblFile";
			this.m_lblFile.Size = new System.Drawing.Size(70, 19);
			this.m_lblFile.TabIndex = 25;
			this.m_lblFile.Text = "FilePath";
			// 
			// m_lblDeLay
			// 
			this.m_lblDeLay.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_lblDeLay.Location = new System.Drawing.Point(16, 84);
			this.m_lblDeLay.Name = "m_lblDeLay";
			this.m_lblDeLay.Size = new System.Drawing.Size(70, 19);
			this.m_lblDeLay.TabIndex = 26;
			this.m_lblDeLay.Text = "DeLay";
			// 
			// m_lblMsec
			// 
			this.m_lblMsec.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_lblMsec.Location = new System.Drawing.Point(216, 84);
			this.m_lblMsec.Name = "m_lblMsec";
			this.m_lblMsec.Size = new System.Drawing.Size(70, 19);
			this.m_lblMsec.TabIndex = 27;
			this.m_lblMsec.Text = "(msec)";
			// 
			// RemoteTestDialog
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.ClientSize = new System.Drawing.Size(608, 400);
			this.Controls.Add(this.m_lblMsec);
			this.Controls.Add(this.m_lblDeLay);
			this.Controls.Add(this.m_lblFile);
			this.Controls.Add(this.m_txtDeLay);
			this.Controls.Add(this.m_btnStart);
			this.Controls.Add(this.m_listResult);
			this.Controls.Add(this.m_txtFile);
			this.Controls.Add(this.m_btnOpen);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "RemoteTestDialog";
			this.Text = "RemoteTestDialog";
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_btnOpen, 0);
			this.Controls.SetChildIndex(this.m_txtFile, 0);
			this.Controls.SetChildIndex(this.m_listResult, 0);
			this.Controls.SetChildIndex(this.m_btnStart, 0);
			this.Controls.SetChildIndex(this.m_txtDeLay, 0);
			this.Controls.SetChildIndex(this.m_lblFile, 0);
			this.Controls.SetChildIndex(this.m_lblDeLay, 0);
			this.Controls.SetChildIndex(this.m_lblMsec, 0);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// ファイル選択ボタンのハンドラ
		/// 
		/// </summary>
		/// <param name="sender">送信側のオブジェクト</param>
		/// <param name="eArgs">動的イベント引数</param>
		/// <returns>なし</returns>
		private void m_btnOpen_Click(System.Object sender, System.EventArgs eArgs)
		{
			// Choosing a file clears the previous run's rows.
			m_listResult.Items.Clear();

			m_openFileDialog.Title = "RemoteTestFile";
			m_openFileDialog.Filter = "DAT|*.dat";
			m_openFileDialog.Multiselect = false;

			if (m_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Only the path is stored; the file itself is read when START is pressed.
				m_txtFile.Text = m_openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Excelファイル情報
		/// 
		/// </summary>
		/// <param name="なし">なし</param>
		/// <returns>なし</returns>
		private bool ReadCSV(string FileNameCSV)
		{
			string strData;
			ArrayList strDataList = new ArrayList();

			//ファイルを開く
			if (File.Exists(FileNameCSV) == false)
			{
				// A missing file returns false without logging, and the worker then stops.
				return false;
			}
			
			try
			{
				//ファイルを開く
				StreamReader swCSV = new StreamReader(FileNameCSV, Encoding.Default);

				while ((strData = swCSV.ReadLine()) != null)
				{
					//Comment check
					if ((strData.IndexOf("#", 0) != 0) && (strData.Length != 0))
					{
						// Lines beginning with "#" and empty lines are skipped, e.g.
						// "\"CMD\",0,0," is kept as "\"CMD\",0,0".
						strDataList.Add(ChangeLastComma(strData));
					}
				}
				swCSV.Close();
			}
			catch(Exception exception)
			{
				// Any read error is logged and returns false, leaving m_DataAllLine as it was.
				m_Platform.OutputEventLog(EventType.Dialog, this.ToString(), "(ReadCSV)" + exception.Message);
				return false;
			}

			m_DataAllLine = (string[])strDataList.ToArray(typeof(string));
			return true;
		}

		/// <summary>
		/// Drops exactly one trailing comma, so "a,b,," becomes "a,b,". An empty string must not be
		/// passed: LastIndexOf gives -1, which equals Length - 1, and Substring(0, -1) throws.
		/// ReadCSV filters empty lines before calling.
		/// </summary>
		public virtual string ChangeLastComma(string line)
		{
			int lastCommaPos = line.LastIndexOf(",");
			if (lastCommaPos == line.Length - 1)
			{
				return line.Substring(0, lastCommaPos);
			}

			return line;
		}

		private void m_btnStart_Click(System.Object sender, System.EventArgs eArgs)
		{
			// Each click starts a separate background thread, which does not keep the process
			// alive on exit.
			Thread SendMsgThread = new Thread(new ThreadStart(this.SendMsgThread));
			SendMsgThread.Priority = ThreadPriority.Normal;
			SendMsgThread.IsBackground = true;
			SendMsgThread.Name = "RemoteDummyThread";
			SendMsgThread.Start();
		}

		protected virtual void SendMsgThread()
		{
			int intSendData;

			// The path is read on the UI thread; if ReadCSV fails, the worker ends here.
			if (!ReadCSV((string)this.Invoke(new GetTextHandler(GetControlText), new object[]{m_txtFile})))
			{
				Thread.CurrentThread.Abort();
				return;
			}

			//Excel File読み込みError
			if (m_DataAllLine == null)
			{
				Thread.CurrentThread.Abort();
				return;
			}

			// Resets the list and its columns before the first row is added.
			this.Invoke(new MethodInvoker(InitResultList));

			try
			{
				for (intSendData=0; intSendData < m_DataAllLine.Length; intSendData++)
				{
					// Example line "\"CMD\",2,\"a\",\"b\",0" splits into five fields: command CMD,
					// count 2, parameters a and b, and expected code 0 at index 4. Plain Split
					// means quoted values cannot contain commas.
					string[] strArray = m_DataAllLine[intSendData].Split(new char[]{','});

					// コマンド・パラメータを取得
					string cmd = GetCmd(strArray);
					ArrayList parameter = GetParam(strArray);
					GetResultString(strArray);

					// 期待結果を取得
					long result_exp = GetResult(strArray);

					long result = 0;
					object sendData = null;
					// When the first field is not quoted, the command is empty and nothing is
					// sent; result stays 0, so an expected 0 still scores Success.
					if (cmd.Length > 0)
					{
						// A trailing "?" selects the query path; "SPA" is not "USER", so both
						// paths switch the remote to Native mode.
						if (cmd.Substring(cmd.Length-1, 1) == "?")
						{
							result = this.OnQryExt("SPA", cmd,parameter, out sendData);
						}
						else
						{
							result = this.OnCmdExt("SPA", cmd,parameter);
						}
					}

					// コマンドをListViewの参考とする
					ListViewItem item = new ListViewItem(cmd);
					string strParam = "";
					// Every parameter is followed by a comma, e.g. a and b display as "a,b,".
					for(int i=0; i<parameter.Count; i++)
					{
						strParam = strParam + parameter[i].ToString();
						strParam = strParam + ",";
					}
					item.SubItems.Add(strParam);
					if(sendData != null)
					{		
						// パラメータをListViewの参考とする
						string str =  (string)sendData;
						item.SubItems.Add(str);
					}
					else
					{
						item.SubItems.Add("");
					}

					// The returned value is the ReturnStatus cast to int, compared directly with
					// the expected code from the file.
					if (result_exp == result)
					{
						item.SubItems.Add("Success");
					}
					else
					{
						item.SubItems.Add("Fail");
					}

					this.Invoke(new AddResultItemHandler(AddResultItem), new object[]{item});
					// The delay is re-read for each line, so an edit during a run takes effect on
					// the next line.
					Thread.Sleep(Convert.ToInt32((string)this.Invoke(new GetTextHandler(GetControlText), new object[]{m_txtDeLay})));
					this.Invoke(new MethodInvoker(m_listResult.Update));
				}
			}
			catch(Exception exception)
			{
				// The first exception stops all remaining lines, logs the message and shows an
				// error dialog.
				m_Platform.OutputEventLog(EventType.Dialog, this.ToString(), "(SendMsgThread)" + exception.Message);
				MsgError msges = new MsgError(SaPlatform, m_Events, null);
				MessageInfo info = new MessageInfo("Error", "RemoteTest Error.");
				msges.SetMessage(info);
				SaPlatform.DisplayMessage(msges);
			}
			Thread.CurrentThread.Abort();
		}

		/// <summary>
		/// リモートコマンド送信拡張メソッド
		/// </summary>
		/// <param name="sender">リモートコマンドの送信元</param>
		/// <param name="cmd">Commandメソッド相当のコマンド名</param>
		/// <param name="param">Commandメソッド相当のパラメータ</param>
		/// <returns>処理結果</returns>
		private int OnCmdExt(string sender, string cmd, ArrayList param)
		{
			// Uses the platform's current remote; without one, 1 is returned and no message is
			// shown.
			BaseRemote remote = m_Platform.Remote;
			if(remote == null)
			{
				return 1;	// NullPointerException
			}
			ReturnStatus status = ReturnStatus.SUCCESS;
			int result = 0;

			// Any sender other than "USER" forces Native mode for Parse only; the platform's mode
			// is restored right afterwards so later remote traffic uses the configured language.
			bool useNativeCommand = sender.Equals("USER");//Nativeサポート対応

			//--- Command発行 ---//
			DocMsg msg = null;
			if(useNativeCommand == false)//Nativeで処理しているか？
			{
				remote.RmtLangMode = RemoteLanguage.Mode.Native;
			}
			result = remote.Parse(m_Platform, cmd, param, out msg);
			//Nativeの時にモードを戻しておく
			if(useNativeCommand == false)
			{
				remote.RmtLangMode = m_Platform.RmtLangMode;
			}
			// Parse returning 0 supplies msg, which is sent synchronously as a Remote message.
			// Afterwards, whatever the send status, the thread blocks on m_RemoteViewEvent until
			// the platform signals it.
			if(result == 0)
			{
					//--- OK時 ---//
					msg.Sender = SenderName.Remote;
					msg.Sync = true;
					status = this.SendDocMsg(msg);

					if (status == ReturnStatus.SUCCESS)
					{
						PopupMsgMode cur = m_Platform.SaPopupMsgMode;
					// Unless the popup mode is Message or InvalidCmd, the current message dialog
					// is closed on the UI thread.
					switch(cur)
					{
						case PopupMsgMode.Message:
						case PopupMsgMode.InvalidCmd:
							break;
						default:
							this.Invoke(new MethodInvoker(CurrentMsgClose));
							break;
					}
				}
				else
				{
					status = ReturnStatus.FAILURE;
				}
				//Platformで発生したMessageをDialogで表示する
				m_Platform.m_RemoteViewEvent.WaitOne();
			}
			else
			{
				//--- NG時 ---//
				status = ReturnStatus.FAILURE;

				string recieveData = remote.GetCommandString();
				string disp_msg = "";
				// Parse codes 1 to 4 map to specific error texts and any other code to a parameter
				// error. The text is recorded with the command string as the platform's last error
				// and displayed on the UI thread.
				switch (result)
				{
					case 1:		// Undefine Cmd
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_Undefine_Cmd);
						break;
					case 2:		// Insufficient Data
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InsufficientData);
						break;
					case 3:		// StringDataInvalid
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InvalidStringData);
						break;
					case 4:		// Numeric Data Error 
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InvalidNumericData);
						break;
					default :	// Others Definition Param 
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_ParameterError);
						break;
				}
				MessageInfo info = new MessageInfo(disp_msg, null, recieveData);
				m_Platform.SetLastError(info, true);
				this.Invoke(new DisplayLastMessageHandler(m_Platform.DisplayLastMessage));
			}
			// The caller compares this int with the expected code from the file.
			return (int)status;
		}

		/// <summary>
		/// リモートコマンド送信拡張メソッド
		/// </summary>
		/// <param name="sender">リモートコマンドの送信元</param>
		/// <param name="cmd">Queryメソッド相当のコマンド名</param>
		/// <param name="param">Queryメソッド相当のパラメータ</param>
		/// <param name="result">コマンド処理結果</param>
		/// <returns>処理結果</returns>
		private int OnQryExt(string sender, string cmd, ArrayList param, out object result)
		{
			result = null;
			// A single empty parameter, e.g. from "\"X?\",1,\"\"\"\",0", becomes an empty list, so
			// the query is parsed with no parameters.
			if(param.Count == 1 && "".Equals((string)param[0]))
			{
				// Query時、パラメータが未設定の場合は0個の空リストとしてParseを呼び出す
				param = new ArrayList();
			}
		
			BaseRemote remote = m_Platform.Remote;
			if(remote == null)
			{
				return 1;	// NullPointerException
			}
			ReturnStatus status = ReturnStatus.SUCCESS;
			int retCode = 0;

			bool useNativeCommand = sender.Equals("USER");//Nativeサポート対応

			//--- Command発行 ---//
			DocMsg msg = null;
			//Native問合せか
			if(useNativeCommand == false)
			{
				//Nativeに切り替える
				remote.RmtLangMode = RemoteLanguage.Mode.Native;
			}
			retCode = remote.Parse(m_Platform, cmd, param, out msg);
			//Nativeで処理しているか？
			if(useNativeCommand == false)
			{
				//Nativeの時にモードを戻しておく
				remote.RmtLangMode = m_Platform.RmtLangMode;
			}
			if(retCode == 0)
			{
				//--- OK時 ---//
				msg.Sync = true;
				msg.Sender = SenderName.Remote;
				status = this.SendDocMsg(msg);
				if (status == ReturnStatus.SUCCESS)
				{
					// A successful send still counts as FAILURE unless the remote holds a query
					// result.
					if (remote.LastQueryResult != null)
					{
						result = remote.LastQueryResult;

						PopupMsgMode cur = m_Platform.SaPopupMsgMode;
						switch(cur)
						{
							case PopupMsgMode.Message:
							case PopupMsgMode.InvalidCmd:
								break;
							default:
								this.Invoke(new MethodInvoker(CurrentMsgClose));
								break;
						}
					}
					else
					{
						status = ReturnStatus.FAILURE;
					}
				}
				else
				{
					status = ReturnStatus.FAILURE;
				}
				//Platformで発生したMessageをDialogで表示する
				m_Platform.m_RemoteViewEvent.WaitOne();
			}
			else
			{
				//--- NG時 ---//
				status = ReturnStatus.FAILURE;

				string recieveData = remote.GetCommandString();
				string disp_msg = "";
				switch (retCode)
				{
					case 1:		// Undefine Cmd
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_Undefine_Cmd);
						break;
					case 2:		// Insufficient Data
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InsufficientData);
						break;
					case 3:		// StringDataInvalid
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InvalidStringData);
						break;
					case 4:		// Numeric Data Error 
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InvalidNumericData);
						break;
					default:	// Others Definition Param 
						disp_msg += ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_ParameterError);
						break;
				}
				MessageInfo info = new MessageInfo(disp_msg, null, recieveData);
				m_Platform.SetLastError(info, true);
				this.Invoke(new DisplayLastMessageHandler(m_Platform.DisplayLastMessage));
			}

			// Null, including every failure path, and an empty string both display as "***".
			if (result == null)
			{
				result = "***";
			}

			if ((result.GetType().Name == "String") && ((string)result == ""))
			{
				result = "***";
			}
			return (int)status;
		}
		#region Private

		/// <summary>
		/// strLine[1] gives the count, and fields 2 through count+1 are checked. Unquoted fields
		/// are dropped, so the list can be shorter than the count. A non-numeric count or too few
		/// fields throws.
		/// </summary>
		private ArrayList GetParam(string[] strLine)
		{
			long strCount;
			ArrayList strParam = new ArrayList();

			//配列Count
			strCount = Convert.ToInt64(strLine[1]);
			//Char ,"計除く
			for (long i = 0; i < strCount; i++)
			{
				string strData;
				if (CheckString(strLine[i + 2], out strData))
				{
					strParam.Add(strData);
				}
			}

			return strParam;
		}

		private string GetResultString(string[] strLine)
		{	
			return "";
		}

		private long GetResult(string[] strLine)
		{	
			ArrayList strParam;

			//配列Count
			strParam = GetParam(strLine);
			// The expected code sits right after the accepted parameters. With count 2 and both
			// quoted it is index 4; if one is unquoted, index 3 is read instead.
			return Convert.ToInt64(strLine[strParam.Count + 2]);
		}

		private string GetCmd(string[] strLine)
		{	
			string strremote;

			// The command field must be quoted; otherwise "" is returned and SendMsgThread sends
			// nothing.
			if (CheckString(strLine[0], out strremote))
			{
				return strremote;
			}
			else
			{
				return "";
			}
		}


		/// <summary>
		/// 文字列データチェック
		/// 
		/// </summary>
		/// <param name="strData">チェックデータ</param>
		/// <param name="strOutput">" , "カットしたデータ</param>
		/// <returns>true：正常</returns>
		private bool CheckString(string strData, out string strOutput)
		{
			int intSinglePosition;

			//カット位置
			intSinglePosition = strData.IndexOf("\"");
			strOutput = "";
			//正常
			if (intSinglePosition == 0)
			{
				//" , "カット
				strOutput = strData.Remove(0, 1);

				//" , "カット
				if (strOutput.LastIndexOf("\"") == (strOutput.Length - 1))
				{
					//" , "カット
					strOutput = strOutput.Remove(strOutput.Length - 1, 1);
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Private
		/// <summary>
		/// ドキュメントメッセージ送信
		/// </summary>
		/// <param name="msg">送信Msg</param>
		/// <returns>処理結果</returns>
		private ReturnStatus SendDocMsg(DocMsg msg)
		{
			// Forwards the message to the active document through its document interface and
			// returns that status.
			return m_Platform.Active.pDocIF.SendCommand(m_Platform.Active.pDocument, msg);
		}
		#endregion

		#region ヘルパメソッド
		/// <summary>
		/// LastErorr/LastMessageのクリア
		/// </summary>
		private void ClearLastMessage()
		{
			m_Platform.LastError = null;
			m_Platform.LastMessage = null;
		}

		private string GetControlText(TextBox box)
		{
			return box.Text;
		}

		private void AddResultItem(ListViewItem item)
		{
			m_listResult.Items.Add(item);
		}

		private void InitResultList()
		{
			m_listResult.BeginUpdate();
			// Clear removes both the items and the columns, so the four columns must be added
			// again after it.
			m_listResult.Clear();
			m_listResult.EndUpdate();

			m_listResult.Columns.Add("cmd", 80, HorizontalAlignment.Left);
			m_listResult.Columns.Add("param", 150, HorizontalAlignment.Left);
			m_listResult.Columns.Add("qry", 150, HorizontalAlignment.Left);
			m_listResult.Columns.Add("result", 80, HorizontalAlignment.Left);

			// Turns off the ascending sort set in the constructor, so rows stay in file order.
			m_listResult.Sorting = SortOrder.None;
		}

		/// <summary>
		/// 現在のメッセージダイアログを閉じる
		/// </summary>
		private void CurrentMsgClose()
		{
			try 
			{
				// Errors while closing are logged and swallowed, so a failed close does not stop
				// the command run.
				if (m_Platform.CurrentMsg != null)
				{
					m_Platform.CurrentMsg.Close();
				}
			}
			catch(Exception exception)
			{
				m_Platform.OutputEventLog(EventType.Dialog, this.ToString(), "(CurrentMsgClose)" + exception.Message);
			}
		}
		#endregion
	}
}
