/*
 * Saves all results to a file as XML or CSV. DoCommand takes the path and the format from the
 * message and blocks application operation and the context menu. It then lets a derived class fill
 * the save data, writes it through the chosen saver and unblocks. Last, it either reports
 * completion or sets error message 40.
 */
using System;
using System.Collections;
using AppMainPlatform;
using AppLibBase;
using static AppMainPlatform.LogWrapperPlatform;

namespace AppDocBase
{
	public class CommandResultAll : BaseCommand
	{
		/// <summary>アプリケーション名</summary>
		protected string m_strAppName = "";

		/// <summary>グループ名</summary>
		protected string m_strGroupName = "";

		#region コンストラクタ
		public CommandResultAll(long ID)
			: base(ID)
		{
			// Both names are passed to whichever saver CreateSaveClass builds.
			m_strAppName = m_Platform.AppInfo.FullName;
			m_strGroupName = "Group";
		}
		#endregion

		#region オーバーライドメソッド
		protected override ReturnStatus DoCommand(DocMsg msg)
		{
			ReturnStatus ret = ReturnStatus.ERROR;
			string strFilePath = string.Empty;
			// The format defaults to parameter 121. An ArrayList message replaces it with element
			// 1, which must be a boxed long or the cast throws outside the try; any other message
			// object leaves the path empty.
			long nType = (long)((ParamBase)m_ParamArray[121]).BaseValue;

			if (msg.Obj is string)
			{
				strFilePath = (string)msg.Obj;
			}
			else if (msg.Obj is ArrayList)
			{
				strFilePath = (string)((ArrayList)msg.Obj)[0];
				nType = (long)((ArrayList)msg.Obj)[1];
			}

			// 処理の前処理を実行する。
			ProcessStart();

			// Any exception is logged and leaves ret at ERROR, so ProcessEnd below still runs and
			// re-enables the application.
			try
			{
				ArrayList arSaveData = new ArrayList();

				//---------------------------------
				// 保存用のデータ作成
				//---------------------------------
				if (CreateSaveData(ref arSaveData) == ReturnStatus.OK)
				{
					BaseSaveResultAll brSave = CreateSaveClass(arSaveData, nType);

					// 引数がなければ、デフォルトファイルで保存する。
					if (brSave.Save(strFilePath))
					{
						ret = ReturnStatus.OK;
					}
				}
			}
			catch (Exception ex)
			{
				m_Platform.OutputEventLog(EventType.ERROR, m_Platform.AppInfo.ShortName,
					"(CommandResultAll.DoCommand)" + ex.Message);	//for develop

			}

			// 処理の後処理を実行する。
			ProcessEnd();

			if (ret == ReturnStatus.OK)
			{
				// Remote operation gets no message box. For "D:\Data\res.xml" the root "D:\"
				// becomes drive "D:" and the name becomes "res"; an empty path yields an empty
				// drive and name.
				if (m_Platform.RemoteLocalStatus != RemoteLocalType.REMOTE)
				{
					// 保存結果をメッセージボックスで表示
					string strDrive = string.IsNullOrEmpty(strFilePath) ? "" : (System.IO.Path.GetPathRoot(strFilePath) ?? "").Replace(@"\", "");
					string strFileName = System.IO.Path.GetFileNameWithoutExtension(strFilePath);
					string str = AppMainPlatform.ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_Completed);
					AppMainPlatform.ErrorControlCommon.SendMessage(str,strDrive,strFileName);
				}
			}
			else
			{
				BaseMessageControl.SetLastErrorMessage(40);
			}
			return ret;
		}

		/// <summary>
		/// 結果保存の前に実行する処理を行う関数。派生先で具体的な処理を記述すること。
		/// </summary>
		/// <returns>エラーコード。</returns>
		protected virtual bool ProcessStart()
		{
			// アプリケーション操作禁止イベント送出
			m_Platform.RaiseAppEnableChangeEvent(false);
			// コンテキストメニュー起動禁止イベント送出
			m_Platform.RaiseContextMenuEnableChangeEvent(false);
			return true;
		}

		/// <summary>
		/// 結果保存の後に実行する処理を行う関数。派生先で具体的な処理を記述すること。
		/// </summary>
		/// <returns>エラーコード。</returns>
		protected virtual bool ProcessEnd()
		{
			// アプリケーション操作可能イベント送出
			m_Platform.RaiseAppEnableChangeEvent(true);
			// コンテキストメニュー起動可能イベント送出
			m_Platform.RaiseContextMenuEnableChangeEvent(true);
			return true;
		}

		/// <summary>
		/// セーブクラスを作成し返します。
		/// </summary>
		/// <param name="arSaveData">セーブデータ配列</param>
		/// <param name="nSaveType">セーブタイプ</param>
		/// <returns></returns>
		protected virtual BaseSaveResultAll CreateSaveClass(ArrayList arSaveData, long nSaveType)
		{
			BaseSaveResultAll saveAll;

			// xmlの場合
			if (nSaveType == 0)
			{
				saveAll = new BaseSaveResultAllXml(m_Platform, arSaveData, m_strAppName, m_strGroupName);
			}
			else
			{
				saveAll = new BaseSaveResultAllCsv(m_Platform, arSaveData, m_strAppName, m_strGroupName);
			}

			return saveAll;
		}

		/// <summary>
		/// 保存用のデータ配列を作成します。
		/// </summary>
		/// <param name="arSaveData">保存用配列</param>
		/// <returns>ReturnStatus</returns>
		protected virtual ReturnStatus CreateSaveData(ref ArrayList arSaveData)
		{
			// 派生先で保存データを作成する。
			return ReturnStatus.OK;
		}
		#endregion
	}
}
