using System;

namespace Maintenance
{
	/// <summary>
	/// Maintenanceのデータ種類を定義
	/// </summary>
	public enum DL_DATA_TYPE
	{
		/// <summary>
		/// Values start at 0 and increase by one in the listed order, so adding a member in the
		/// middle renumbers those after it.
		/// </summary>
		DATA_FIRM = 0,
		DATA_FPGA_FIRM,
		DATA_FPGA_FIRM_BACK_UP,
		DATA_CALIBRATION,
		DATA_FRAM_MEAS,
		DATA_FRAM_OPT,
		DATA_FRAM_SLD
	};

	/// <summary>
	/// ダウンロードファイルのファイル形式
	/// </summary>
	public struct DOWNLOAD_FILE
	{
		public bool Enable;                   //有効フラグ
		public string DownloadFilePath;       //ダウンロードファイル・フルパス
		/// <summary>
		/// Marks whether the download file has already been read.
		/// </summary>
		public bool bFileReaded;              //ファイルリード状態
	}

	/// <summary>
	/// システム項目情報の構造体
	/// </summary>
	public struct SYSTEM_DATA
	{
		/// <summary>製品名称</summary>
		public string		Name;
		 /// <summary>型番</summary>
		public string		TypeName;
		/// <summary>シリアル番号</summary>
		public string		SerialNumber;
	}
	
	/// <summary>
	/// オプション項目情報の構造体
	/// </summary>
	public struct OPTION_DATA
	{
		/// <summary>No記載用</summary>
		public int		No;
		/// <summary>試験用弁別用 ON Off</summary>
		public int		Switch;
		/// <summary>型番</summary>
		public string		TypeName;
		/// <summary>オプション</summary>
		public string		Option;
	};
	
	/// <summary>
	/// ライセンス項目情報の構造体
	/// </summary>
	public struct LICENSE_DATA
	{
		/// <summary>シリアル記載用</summary>
		public string		Serial;
		/// <summary>バージョン</summary>
		public string		Version;
		/// <summary>型番</summary>
		public string		TypeName;
		/// <summary>ライセンス</summary>
		public string		License;
	};
	
	/// <summary>
	/// バージョン項目情報の構造体
	/// </summary>
	public struct VERSION_DATA
	{
		/// <summary>バージョン記載用</summary>
		public string		Version;
		/// <summary>日時</summary>
		public string		Date;
	};
	
	/// <summary>
	/// メモリスロット情報の構造体
	/// </summary>
	public struct MEMORY_INFO_ROW
	{
		/// <summary>バージョン記載用</summary>
		public string		Version;
		/// <summary>日時</summary>
		public string		TimeStamp;
		/// <summary>チェックサム記載用</summary>
		public bool			CheckSum;
		/// <summary>リードデータ記載用</summary>
		public bool			ReadData;
	};
}
