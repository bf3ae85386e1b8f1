/*
 * Loads and saves the log server's settings as attributes in LogSetting.xml, in the process's
 * current directory, using a LogServerExeParam passed by reference. ReadIniFile scans the file and
 * copies the attributes it recognises into the parameter object. When the file is missing or
 * cannot be parsed, it falls back to the defaults in InitializeParameter. WriteIniFile writes the
 * four values back in a layout that ReadIniFile accepts.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
namespace LogServer
{
	public class LogServerExeIniFile : MarshalByRefObject,IDisposable

	{
		/// <summary>
		/// Default log directory, used by InitializeParameter when no settings file can be read.
		/// </summary>
		private const string m_LogDefaultPath = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\System\Log Files";
		public LogServerExeIniFile()
		{
		}
		
		/// <summary>
		/// 終了処理
		/// </summary>
		public void Dispose ()
		{
		}
				
		/// <summary>
		/// 初期設定パラメータを登録します。
		/// </summary>
		/// <param name="Param">パラメータのデータ</param>
		public void InitializeParameter(ref LogServerExeParam Param)
		{
			// Overwrites all four settings, so calling this after a partial read discards anything
			// already loaded.
			Param.logDir		= m_LogDefaultPath;
			Param.level			= "1";
			Param.LogFileOut	= true;
			Param.Timer			= "100";
		}	
		/// <summary>		
		/// 設定ファイルを読み込みます。
		/// </summary>
		/// <param name="Param">パラメータのデータ</param>
		public void ReadIniFile(ref LogServerExeParam Param)
		{
			// The path comes from the current working directory, which may differ from the
			// executable's folder.
			string FileName = System.IO.Directory.GetCurrentDirectory() + "\\LogSetting.xml";

			if(File.Exists(FileName)) 
			{
				XmlTextReader XmlText = null;
				try
				{
					XmlText = new XmlTextReader(FileName);
					// Stops the reader from resolving external resources, such as DTDs, that the
					// file refers to.
					XmlText.XmlResolver = null;

					// 調査対象となるXMLファイルの終わりまで、繰り返す
					while (XmlText.Read())
					{
						// 要素ノードの場合、属性を順に調べる
						if(XmlText.NodeType == XmlNodeType.Element)
						{			
							// Element names are ignored: any element with a matching attribute is
							// used, and a later occurrence replaces an earlier one.
							while(XmlText.MoveToNextAttribute())
							{
								if(XmlText.Name == "LogFilePath")
								{
									Param.logDir = XmlText.Value;
								}
								else if(XmlText.Name == "LogLevel")
								{
									Param.level = XmlText.Value;
								}
								else if(XmlText.Name == "LogFileOut")
								{
									// The comparison is exact and case-sensitive, so "True" or "1"
									// gives false.
									if( XmlText.Value == "true")
									{
										Param.LogFileOut = true;
									}
									else
									{
										Param.LogFileOut = false;
									}
								}
								else if(XmlText.Name == "Timer")
								{
									Param.Timer = XmlText.Value;
								}
							}
						}
					}
					XmlText.Close();
				}
				catch (Exception)
				{
					if(XmlText != null)
					{
						XmlText.Close();
					}
					// A parse error resets every setting to its default, including settings read
					// before the error.
					InitializeParameter(ref Param);
				}
			}
			else
			{
				InitializeParameter(ref Param);
			}
		
		}		
		/// <summary>
		/// 設定ファイルを書き込みます。
		/// </summary>
		/// <param name="Param">パラメータのデータ</param>
		public void WriteIniFile(ref LogServerExeParam Param)
		{
			string Level = Param.level;
			string logdir = Param.logDir;
			bool LogOut = Param.LogFileOut;
			string LogTimer = Param.Timer;	
			string LogFileName = System.IO.Directory.GetCurrentDirectory() + "\\LogSetting.xml";
			XmlTextWriter	LogXmlText = new XmlTextWriter(LogFileName.ToString(), Encoding.UTF8);

			LogXmlText.Formatting = Formatting.Indented;
			LogXmlText.WriteStartDocument();
			//書き込み開始
			LogXmlText.WriteStartElement("Setting");
			LogXmlText.WriteStartElement("Setting1");
			LogXmlText.WriteAttributeString("LogFilePath", logdir);
			LogXmlText.WriteEndElement();
			LogXmlText.WriteStartElement("Setting2");
			LogXmlText.WriteAttributeString("LogLevel", Level);
			LogXmlText.WriteEndElement();
			LogXmlText.WriteStartElement("Setting3");
			// Written as lowercase "true" or "false" to match the exact comparison in ReadIniFile.
			if( LogOut )
			{
				LogXmlText.WriteAttributeString("LogFileOut", "true");
			}
			else
			{
				LogXmlText.WriteAttributeString("LogFileOut", "false");
			}
			LogXmlText.WriteEndElement();
			LogXmlText.WriteStartElement("Setting4");
			LogXmlText.WriteAttributeString("Timer", LogTimer);
			LogXmlText.WriteEndElement();
			// Closes the root Setting element; ReadIniFile does not depend on each setting having
			// its own child element.
			LogXmlText.WriteEndElement();
		
			LogXmlText.WriteEndDocument();
			LogXmlText.Close();													
		}
	}
}
