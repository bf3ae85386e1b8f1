using System;
using System.IO;
using System.Windows.Forms;

namespace LogServer
{
	public partial class LogServerExe
	{
		/// <summary>
		/// Shows one record in the list, unless a key filter set with OK hides it, keeping the last
		/// 500 rows, and appends it to the file of its level (1 Error, 2 Event, 3 Trace) in the log
		/// folder when file output is on.
		/// </summary>
		/// <param name="row">Display columns from GetOutData</param>
		/// <param name="file">Log name the writer opened (strFile)</param>
		/// <param name="level">1 to 3</param>
		private void Out(string[] row, string file, int level)
		{
			if (RadioButtonDisplayAll.Checked || m_LogServerExeParam.SpecificKey == row[m_LogServerExeParam.KeyIndex])
			{
				listView.Items.Add(new ListViewItem(row));
				if (listView.Items.Count > 500)
				{
					listView.Items.RemoveAt(0);
				}
			}

			if (m_LogServerExeParam.LogFileOut)
			{
				string path = m_LogServerExeParam.logDir + "\\" + m_FileNameHeader[level - 1] + m_nFileNo[level - 1] + ".log";
				File.AppendAllText(path, file + "\t" + String.Join("\t", row) + "\r\n");
			}
		}
	}
}
