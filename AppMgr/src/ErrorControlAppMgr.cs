using System;

namespace AppMgr
{
	/// <summary>
	/// Messages of the manager's own errors and notices (ErrorCodeId_AppMgr).
	/// </summary>
	public class ErrorControlAppMgr
	{
		private static string[] m_ErrorTbl = null;

		public ErrorControlAppMgr()
		{
			m_ErrorTbl = new string[(int)ErrorCodeId_AppMgr.Count];
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.No_Error] = "";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_NoDisk] = "No media";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_NoFolder] = "Folder not found";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_NoFile] = "File not found";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_NoItemSelected] = "No file selected";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_ReadOnly] = "Selected device read only";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_FileMaxFull] = "Maximum number of files exceeded";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_FileExists] = "File already exists";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_SaveFileNameEmpty] = "Save file name not specified";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_EmptyCapacity] = "Selected device full";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_WriteError] = "File write failed";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_ReadError] = "File read failed";
			m_ErrorTbl[(int)ErrorCodeId_AppMgr.SaveRecall_SuccessSave] = "The save processing was completed.";
		}

		/// <summary>
		/// The message of the code, with add (e.g. the saved file) on a second line.
		/// </summary>
		public static string GetErrorMessage(ErrorCodeId_AppMgr code, string add)
		{
			string msg = m_ErrorTbl[(int)code];
			if (add != null && add.Length > 0)
			{
				msg += "\r\n" + add;
			}
			return msg;
		}
	}
}
