/*
 * Static helpers for rounding numbers by editing their digit strings, for formatting values with
 * metric prefixes, for checking instrument options, for numbering auto-saved files and for
 * checking file writes. These helpers have no state apart from the constants and tables declared
 * here. Below them is a fatal error reporter reached through Instance(). It logs each error,
 * queues a SCPI error and opens at most one message dialog. Two level parameters build their range
 * strings from the prefix helpers, and a list parameter recalls a value either by its text or
 * through an extra name table.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using AppMainPlatform;

namespace OsaClassLibrary
{
	#region *** StandardLibrary OSACommonDef Class ***

	/// <summary>
	/// OSAアプリケーションの状態定義クラス
	/// </summary>
	public sealed class OSACommonDef
	{
		#region --- 定数 ---
		/// <summary>
		/// Upper bound for auto-numbering. The total count of files with the save extension is
		/// compared with it, and it sizes the table of used numbers, so numbers run from 0 to
		/// FileMax - 1.
		/// </summary>
		private static int FileMax = 1000;

		/// <summary>
		/// A recognised save name ends with an 8-digit yyyyMMdd date, this separator and a 3-digit
		/// counter, which gives 12 characters. IsFormatWithSave and GetNumberOnlyForDateFormat use
		/// this sum.
		/// </summary>
		private const int LengthDate = 8;
		private const int LengthNumber = 3;
		private const string Separator = "_";
		/// <summary>
		/// Extension that MakeSaveDirectory appends to the file name it returns.
		/// </summary>
		public const string SaveExt = ".csv";

		/// <summary> 周波数の分解能は小数点以下14桁 </summary>
		public const int nVReso = 14;
		/// <summary> 波長の分解能は小数点以下26桁 </summary>
		public const int nWReso = 26;

		public const double dPercent = 10000.0;

		public const string BRANK_STRING = "* * *";

		public const double YDATA_REFLEVEL_LOG_RESOLUTION_NUM            = (double)1000.0;
		public const double YDATA_REFLEVEL_LIN_RESOLUTION_NUM            = (double)1000000000000.0;

		public const string SE_CORR_DEFAULT_STRING="Default";
		public const int GRAPH_LINE_SIZE        = 1;
		/// <summary>グラフX描画範囲（Dot)</summary>
		public const long GRAPH_X_DOT_COUNT = 581;
		/// <summary>グラフY描画範囲（Dot) 通常機能（PeriodicSpectrumのみ）</summary>
		public const long GRAPH_Y_DOT_NORMAL_COUNT  = 352;
		/// <summary>グラフY描画範囲（Dot) アプリケーション/その他機能（TLSなど）</summary>
		public const long GRAPH_Y_DOT_APP_OTHER_COUNT  = 240;
		/// <summary>グラフY描画範囲（Dot) アプリケーション/光外部監視用WDMモード</summary>
		public const long GRAPH_Y_DOT_APP_OPT_WDM_COUNT= 272;
		/// <summary>グラフY描画範囲（Dot) アプリケーション/光外部監視用マルチモード</summary>
		public const long GRAPH_Y_DOT_APP_OPT_MLT_COUNT= 256;
		/// <summary>グラフXグリッド縦分割数</summary>
		public const long GRAPH_X_DIV_COUNT =  10;
		/// <summary>グラフYグリッド横分割数</summary>
		public const long GRAPH_Y_DIV_COUNT =  12;
		/// <summary>グラフYグリッド横分割数(linear 上下2つ多い)</summary>
		public const long GRAPH_Y_DIV_LINEAR_TOP_COUNT = 2;

		public const double NM_LIMIT = 200.0;
		public const double FREQ_LIMIT = 1000.0;

		private const string OPTION_MODEL_NAME_ATT = "MX974001A-051";
		private const string OPTION_MODEL_NAME_ADJCAL = "MX974001A-052";
		#endregion

		#region --- サンプリング点 ---
		public static int[] SamplingPointTable ={
													51, 101,
													251, 501,
													1001, 2001,
													5001, 10001,
													20001, 50001
												};
		#endregion

		#region --- プロパティ ---
		private static string m_szNOW_VER="2.2.0.2";
		public static string NOW_VER
		{
			get { return m_szNOW_VER;}
		}
		#endregion

		///<summary>
		///インスタンス化を防止するコンストラクタ
		///</summary>
		private OSACommonDef()
		{
		}

		#region --- XVariableOptionPresetNode  ---
		/// <summary>
		/// 指定した桁位置以下の数字を丸めるか繰り上げるかします。
		/// ex.
		/// GetValidData(-28.75, 1 ,LastDigit.Round) -> -28.8
		/// GetValidData( 28.75, 1 ,LastDigit.Round) ->  28.8
		/// </summary>
		/// <param name="setvalue">指定値（キーパッド入力値など）</param>
		/// <param name="digit">有効桁数（新たな小数点以下）の位置</param>
		/// <param name="last">取り扱い種類（切り捨て（Cut）・四捨五入（Round）・繰り上げ（Raise））</param>
		/// <returns>変換後の値</returns>
		public static double GetValidData(double setvalue, int digit, LastDigit last)
		{
			try{
				// default 返し値を入力値に
				double dRet = setvalue;
				// The format string writes the value with up to 30 decimals and no exponent, so
				// the helper sees plain digits. If the helper returns early or fails, dRet keeps
				// the input value and that value is returned.
				GetValidDatafromString(setvalue.ToString("0.##############################"), digit, last, ref dRet);
				return dRet;
			}
			catch{
				return setvalue;
			}
		}
		/// <summary>
		/// Valid文字列で数値設定する。ただし、分解能を渡して、変換前の文字を分解能分に切り捨てる。
		/// ex.
		/// GetValidData(-28.7579879, 1 ,LastDigit.Round) -> -28.7
		/// GetValidData( 28.7579879, 1 ,LastDigit.Round) ->  28.7
		/// </summary>
		/// <param name="setvalue">指定値（キーパッド入力値など）</param>
		/// <param name="digit">有効桁数（新たな小数点以下）の位置</param>
		/// <param name="last">取り扱い種類（切り捨て（Cut）・四捨五入（Round）・繰り上げ（Raise））</param>
		/// <returns>変換後の値</returns>
		public static double GetValidDataWithResolution(double setvalue, int digit, LastDigit last, int nReso)
		{
			try {
				// default 返し値を入力値に
				double dRet = setvalue;
				// Here digit counts significant digits, as in GetValidDatafromString. For example,
				// 28.7579879 with nReso 3 is cut to "28.757" before any rounding.
				string sPreValue = setvalue.ToString("0.##############################");
				int nPoint = sPreValue.IndexOf(".", 0, sPreValue.Length); 

				// 分解能分の小数点以下を切り捨て
				if (sPreValue.Length > nPoint + nReso) sPreValue = sPreValue.Substring(0, nPoint + 1 + nReso);
				// dRet gets the truncated value first, so an early return from the helper still
				// yields the value cut to nReso decimals.
				dRet = Convert.ToDouble(sPreValue);

				GetValidDatafromString(sPreValue, digit, last, ref dRet);
				return dRet;
			}
			catch {
				return setvalue;
			}
		}
		/// <summary>文字列から変換処理する</summary>
		private static void GetValidDatafromString(string sValue, int digit, LastDigit last, ref double newvalue)
		{
			// The string is reduced to its significant digits. A point is placed after the first
			// digit characters, the value is rounded, and the zeros, point and sign are put back.
			// Trace for 28.75 with digit 3 and Round: "2875" becomes 287.5, rounds to 288, is
			// padded to "2880" and becomes 28.80. With digit 1 the same input gives 30.
			try{
				// default 返し値を入力値に
				double dRet = newvalue;

				// -があれば退避
				int nmIndex = sValue.IndexOf('-');
				if(nmIndex != -1) {
					sValue = sValue.Remove(nmIndex, 1);
				}
				// .があれば退避
				int nIndex = sValue.IndexOf('.');
				if(nIndex != -1) {
					sValue = sValue.Remove(nIndex, 1);
				}

				// Trimされる前の左詰めされている0の本数を退避
				int nZeroCount = sValue.Length;
				// Leading zeros are counted here and restored later, so 0.0123 with digit 2
				// becomes "123", then 12, then "00120", then 0.012.
				sValue = sValue.TrimStart('0');
				nZeroCount -= sValue.Length;

				// 新しい小数点以下が　だ　桁のない数値ならそのまま
				if(digit >= sValue.Length) {
					// If there are no more significant digits than digit, newvalue is left
					// unchanged.
					return;
				}
				int nNewZeroCount = (sValue.Length - digit);

				sValue = sValue.Insert(digit, ".");
				dRet = Convert.ToDouble(sValue);
				// 丸め処理
				long lRet = (long)dRet;
				if(last == LastDigit.Round){
					lRet = (long)(dRet + 0.5);
				}
				else if(last == LastDigit.Raise && lRet != dRet){
					lRet ++;
				}
				sValue = lRet.ToString();
				// A carry can add a digit: for 99.6 with digit 2, rounding gives "100". The point
				// then moves one place right, so the result is 100.0 and not 10.00.
				if(nIndex != -1 && digit < sValue.Length) {
					nIndex ++;
				}
				sValue = sValue.PadLeft(nZeroCount + sValue.Length, '0');
				sValue = sValue.PadRight(sValue.Length + nNewZeroCount, '0');
				if(nIndex != -1) {
					sValue = sValue.Insert(nIndex, ".");
				}
				if(nmIndex != -1) {
					sValue = sValue.Insert(nmIndex, "-");
				}

				newvalue = Convert.ToDouble(sValue);
			}
			catch{
				return;
			}
		}

		/// <summary>
		/// 指定した桁位置以下の数字を丸めるか繰り上げるかします。
		/// ex.
		/// GetValidData(-28L, 1 ,LastDigit.Round) -> -30L
		/// GetValidData( 28L, 1 ,LastDigit.Round) ->  30L
		/// 入力は単数or十単位
		/// </summary>
		/// <param name="setvalue">指定値（キーパッド入力値など）</param>
		/// <param name="digit">有効桁数（新たな十の位）の位置</param>
		/// <param name="last">取り扱い種類（切り捨て（Cut）・四捨五入（Round）・繰り上げ（Raise））</param>
		/// <returns>変換後の値</returns>
		public static long GetValidData(long setvalue, int digit, LastDigit last)
		{
			// digitをdoubleに変更して
			return (long)GetValidData((double)setvalue, digit, last);
		}
		// デジタイズ分解能に直接変更する場合に、変更直前に叩く
		// 直前に叩くようにアプリ側で修正すること
		// アプリ側としては、符号がわかれば良い
		private static void ChangeHeader(double setvalue, ref long nHeader, int digit)
		{
			if(setvalue > 0.0) {
				nHeader ++;
			}else {
				nHeader --;
			}
			// 他の分解能から回すときは符号で判断しますが、
			// 10us -> 100usと変更した場合にはそのままいってしまうと、
			// 10us ->  11us.
			// 11us -> 100us を飛ばしてしまう
			// 単複(1)から変更した場合のみに１０にしてやれば、あとは符号で回る
			if(digit == 1 && nHeader == 11) {
				nHeader = 20;
			}
		}
		/// <summary>
		/// Rescales an integer between two resolutions by their integer ratio. For example, 1234 at
		/// srcReso 1000 to dstReso 10 divides by 100 and gives 12, truncated toward zero. Equal
		/// resolutions return src unchanged.
		/// </summary>
		public static long GetIntValue(long src, long srcReso, long dstReso)
		{
			long dstval = src;
			if (srcReso > dstReso) {
				// dst resoのケタ分を0でうめる
				long tenpow = srcReso / dstReso;
				dstval = src / tenpow;
			} else if (srcReso < dstReso) {
				long tenpow = dstReso / srcReso;
				dstval = src * tenpow;
			}

			return dstval;
		}
		#endregion

		#region --- オプション ---
		/// <summary>
		/// オプション番号により、オプションのON/OFFを判定
		/// </summary>
		/// <param name="platform"></param>
		/// <param name="option">オプション番号</param>
		/// <returns>OSAOption</returns>
		public static bool GetOptionStatus(Platform platform, OSAOption option)
		{
			bool bRet = false;
			// The enum value cast to uint is the option number. Att and AdjustWL are checked as
			// software options under the ATT model name; every other option is checked as a
			// hardware option.
			switch (option) {
				case OSAOption.Att:
				case OSAOption.AdjustWL:
					bRet = platform.DataLib.PropertyOptionInfo.IsSoftOptionNum ((uint)option, OPTION_MODEL_NAME_ATT);
					break;
				default:
					bRet = platform.DataLib.PropertyOptionInfo.IsHardOptionNum((uint)option);
					break;
			}
			return bRet;
		}
		#endregion

		#region --- u203Ex ---
		public static string GetDoubleString(double dValue, long reso, string Unit)
		{
			try {
				int Unitpos = 0;
				// The character count of the default text form of the value, sign and point
				// included, is passed as the digit count for formatting.
				int iDigit = dValue.ToString().Length;
				string szValue = DisplayValueHandling.CreateNumStringByFloating(dValue, iDigit, reso, out Unitpos);
				szValue = szValue.Replace(" ", "");
				DisplayValueHandling.AdjustmentSuffix(ref szValue, ref Unitpos, Unit);

				//小数点を使っているとき、最後が0のときここで後ろの0を消す
				if(szValue.IndexOf(".") != -1) {
					for(;szValue.EndsWith("0");
							szValue = szValue.Remove(szValue.Length - 1, 1));
					//最後が小数点になったら、小数点も消す
					if(szValue.EndsWith(".")) {
						szValue = szValue.Remove(szValue.Length - 1, 1);
					}
				}

				// 0が消えたあと、再度小数点を評価。
				if (szValue.IndexOf(".") != -1) {
					for(;szValue.EndsWith("0");
						szValue = szValue.Remove(szValue.Length - 1, 1));
					//最後が小数点になったら、小数点も消す
					if(szValue.EndsWith(".")) {
						szValue = szValue.Remove(szValue.Length - 1, 1);
					}
				}

				// The unit prefix for Unitpos is added after the trimmed number. Any exception
				// gives an empty string.
				return szValue + DisplayValueHandling.GetDigitUnit(Unitpos);
			}
			catch {
				return "";
			}
		}
		#endregion

		#region --- ファイル保存 ---
		public static bool GetNextFileNameForSave(string szHeader, string szFolder, string szExt, out string szNewFileName)
		{
			bool bRet = true;
			int nNewNumber = 0;
			// The limit is checked against the count of all files with the extension, not only
			// those with this header. The name is still built when false is returned.
			if(GetNextFileNo(szHeader, szFolder, szExt, ref nNewNumber) >= FileMax){
				bRet = false;
			}

			// 自動ファイル名の"001"などの、ファイル名採番の000 形式作成
			string szFileCounter = string.Format("{0:000}", nNewNumber);

			// PCに記録された日付から、ファイル名称の旧ダウンロード日時 形式の自動採番を作成
			// 日付のYYYYMMDDを作成し
			DateTime dt = DateTime.Now;
			string szYear  = dt.Year.ToString("###0");
			string szMonth = dt.Month.ToString("00");
			string szDay   = dt.Day.ToString("00");

			// 新ファイル名の生成は、ファイル名のまえに、 "Spectrum_" or "Measure_"などを使い、ファイル保存下限値を算出するため
			// 採番001～の検索時は、前後の比較を行う
			szNewFileName = szHeader + szYear+szMonth+szDay + Separator + szFileCounter;
			return bRet;
		}
		/// <summary>最大ファイル番号取得</summary>
		public static int GetNextFileNo(string szHeader, string szFolder, string szExt, ref int nNewNumber)
		{
			int nFileCount = 0;
			try {
				DirectoryInfo di = new DirectoryInfo(szFolder);
				// On an exception, for example when the folder does not exist, the count found so
				// far is returned. In that case nNewNumber keeps the caller's value.
				nFileCount = di.GetFiles("*" + szExt).Length;

				FileInfo[] fileArr = di.GetFiles(szHeader + "*" + szExt);
				// ファイル名のうち、自動生成の末尾001～999を取り出す
				nNewNumber = GetNextIndexFromFileName(fileArr);
			}
			catch {
				return nFileCount;
			}
			return nFileCount;
		}
		///User版メソッド記述
		/// <summary>最大ファイル番号取得 User版</summary>
		private static int GetNextIndexFromFileName(FileInfo[] fileArr)
		{
			// Each well-formed name marks its counter as used, whatever its date. The smallest
			// unused number from 0 is returned, and 0 is returned when all are used.
			int nRet = 0;
			int nNumber = 0;

			bool[] bFile = new bool[FileMax];
			for(int no = 0; no < fileArr.Length; no ++) {

				// ダウンロードした日付とダウンロード回数(連番)からファイル名ができているので
				string szName = Path.GetFileNameWithoutExtension(fileArr[no].FullName);

				if(IsFormatWithSave(ref szName, ref nNumber)) {
					bFile[nNumber] = true;
				}
			}

			for(int no = 0; no < FileMax; no++) {
				if(bFile[no] == false) {
					nRet = no;
					break;
				}
			}
			return nRet;
		}
		/// <summary>ダウンロードファイル書式かどうかチェック(User版)</summary>
		private static bool IsFormatWithSave(ref string fileName, ref int nNo)
		{
			bool bFlg = true;
			// Only the last 12 characters are checked, so the header in front is ignored. fileName
			// is changed by reference to hold that tail.
			int nLength = LengthDate + Separator.Length + LengthNumber;
			if(fileName.Length < nLength){
				return false;
			}

			fileName = GetNumberOnlyForDateFormat(fileName);
			string szDate;
			string szSeparator;
			string szNo;
			try{
				szDate = fileName.Substring(0, LengthDate);
				szSeparator = fileName.Substring(LengthDate, Separator.Length);
				szNo = fileName.Substring(LengthDate + Separator.Length);

				string szFormatDate = "yyyyMMdd";
				// 日付平日変換
				DateTime time = DateTime.ParseExact(szDate, szFormatDate, null);
				if(szSeparator.CompareTo(Separator) != 0){
					bFlg = false;
				}
				// nNo is set even when the separator does not match and false is returned.
				nNo = System.Int16.Parse(szNo);
			}
			catch{
				return false;
			}
			return bFlg;
		}
		/// <summary>ファイル名中 最大ファイル番号のみ文字取得</summary>
		private static string GetNumberOnlyForDateFormat(string fileName)
		{
			int nFileNameLength = fileName.Length;
			int nLength = LengthDate + Separator.Length + LengthNumber;
			return fileName.Substring(nFileNameLength - nLength);
		}

		/// <summary>保存フォルダがなければ作成</summary>
		public static string MakeSaveDirectory(Platform platform, string szFolderPath, string szFileName)
		{
			DirectoryInfo dt = new DirectoryInfo(szFolderPath);
			// The combined path with ".csv" is returned only when the folder did not exist
			// beforehand. Creation errors are ignored. An existing folder gives an empty string.
			if(dt.Exists == false){
				try{
					dt.Create();
				}
				catch(Exception){
					//フォルダ作成ではなにも表示しない。
				}
			}
			else{
				return "";
			}
			return Path.Combine(szFolderPath, szFileName + SaveExt);
		}

		/// <summary>ファイル書き込みのチェック（保護チェック以外も入れる場合はPlatform移動）</summary>
		public static bool WriteFileCheck(string szFileName)
		{
			// Returns false only for an existing read-only file, after error 0303 has been sent. A
			// file that does not exist yet passes.
			if(FileProtectedCheck(szFileName)){
				return false;
			}
			return true;
		}
		///User版メソッド記述
		/// <summary>ファイル書き込みのチェック（保護チェック）</summary>
		private static bool FileProtectedCheck(string szFileName)
		{
			bool bChk = false;
			if((File.Exists(szFileName) == true) && ((File.GetAttributes(szFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)) {
				ErrorControl.SendError(OSA_ErrorCode.Error_0303);
				bChk = true;
			}

			return bChk;
		}
		/// <summary>（DDSConnect.GetErrCode で取得したエラーコードを元に）ファイル保存時のエラーメッセージを返す</summary>
		public static OSA_ErrorCode GetFileSaveErrorMessageCode(int nErrCode)
		{
			// HP仕様に合わせてエラーメッセージを変更
			OSA_ErrorCode nCode = OSA_ErrorCode.Error_0314;
			// Codes 2, 3 and 15 map to 0314 and code 112 maps to 0308. Any other code maps to
			// 0309, so the initial value is always replaced.
			switch(nErrCode) {
				case 2:
				case 3:
				case 15:
					nCode = OSA_ErrorCode.Error_0314;
					break;
				case 112:
					nCode = OSA_ErrorCode.Error_0308;
					break;
				default:
					nCode = OSA_ErrorCode.Error_0309;	// エラーコードを分析するDLLが古いかも知れない
					break;
			}
			return nCode;
		}
		#endregion

		#region --- 数値丸め・表示文字列 ---
		/// <summary>数値を指定した桁数の小数点以下で切り上げ</summary>
		public static double ToRoundUp(double dValue, int nDigits)
		{
			// Rounds away from zero at nDigits decimals. For example, 1.231 with 2 gives 1.24, and
			// -1.231 gives -1.24.
			double dft = Math.Pow(10, nDigits);

			if(dValue > 0.0){
				return (Math.Ceiling(dValue * dft) / dft);
			}
			else{
				return (Math.Floor(dValue * dft) / dft);
			}
		}

		/// <summary>数値を指定した桁数の小数点以下で切り捨て</summary>
		public static double ToRoundDown(double dValue, int nDigits)
		{
			// Rounds toward zero. For example, 1.239 with 2 gives 1.23, and -1.239 gives -1.23.
			double dft = Math.Pow(10, nDigits);

			if(dValue > 0.0){
				return (Math.Floor(dValue * dft) / dft);
			}
			else{
				return (Math.Ceiling(dValue * dft) / dft);
			}
		}


		/// <summary>
		/// 表示値と指定した表示桁から表示値の文字列を求める
		/// </summary>
		/// <param name="val">表示値</param>
		/// <param name="pre">プリフィクス</param>
		/// <param name="digit">(0.000)の括弧の中身の個数</param>
		/// <returns>表示文字列</returns>
		public static string GetDesignatedDispResoString(double val, ref string pre, int digit)
		{
			// The incoming value of pre is ignored; it is replaced by the chosen prefix.
			decimal ret1 = Convert.ToDecimal(val);

			string[] units = new string[] {
					"G", "M", "k", "", "m", 
					"µ", "n", "p", "f", "a",
					"z", "y" 
			};
			int unitIndex = 3;
			string approximate = string.Empty;
			string dispformat = string.Empty;
			double num = Math.Pow(10.0, (double)digit);

			// The value is scaled by 1000 per step until its magnitude lies in [1, 1000). Scaling
			// stops early at "G" or "y", and zero leaves the prefix empty. For example, 0.00123
			// becomes 1.23 with "m", and 12345 becomes 12.345 with "k".
			while ((Math.Abs(ret1) < 1 || Math.Abs(ret1) >= 1000) && ret1 != 0) {
				if ( (unitIndex+1) > units.Length-1 || (unitIndex-1) < 0)
					break;
				if (Math.Abs(ret1) < 1) {
					unitIndex ++;
					ret1 *= 1000;
				}
				if (Math.Abs(ret1) >= 1000) {
					unitIndex --;
					ret1 /= 1000;
				}
			}

			pre = units[unitIndex];

			// The value is truncated, not rounded, to digit decimals. With digit 1, 1.23 becomes
			// 12.3, then 12, then 1.2. The format then always shows exactly digit decimals, such
			// as "1.2".
			ret1 = Convert.ToDecimal((long)(ret1 * Convert.ToDecimal(num)) / num); // dを丸める 小数点以下が0になっても切り捨て
			approximate = "0." + new String('0', digit);
			return ret1.ToString(approximate);
		}

		/// <summary>
		/// 表示値と指定した表示桁から表示値の文字列を求める
		/// </summary>
		/// <param name="val">表示値</param>
		/// <param name="pre">プリフィクス</param>
		/// <param name="digit">(0.000)の括弧の中身の個数</param>
		/// <returns>表示文字列</returns>
		public static string GetDesignatedDispPrefixString(double val, string pre, int digit)
		{
			decimal ret1 = Convert.ToDecimal(val);
			string approximate = String.Empty;
			string dispformat = String.Empty;
			double num = Math.Pow(10.0, (double)digit);
			// Only "m", "µ", "n" and "p" scale the value. Any other prefix, including an empty one
			// or "k", leaves it unscaled. For example, 0.0025 with "m" and 3 gives "2.500".
			if (String.Compare(pre, "m") == 0) {
				ret1 *= 1000;
			} else if (String.Compare(pre, "µ") == 0) {
				ret1 *= 1000000;
			} else if (String.Compare(pre, "n") == 0) {
				ret1 *= 1000000000;
			} else if (String.Compare(pre, "p") == 0) {
				ret1 *= (long)1000000000000;
			}
			ret1 = Convert.ToDecimal((long)(ret1 * Convert.ToDecimal(num)) / num); // dを丸める

			approximate = "0." + new String('0', digit);
			return ret1.ToString(approximate);
		}


		#endregion
	}

	#endregion

	#region *** StandardLibrary OsaException Class ***

	/// <summary>
	/// アプリケーション定義のエラークラス
	/// </summary>
	public class OsaErrException
	{
		private Platform m_Platform;
		/// <summary>
		/// Instance() creates this instance on first use. The constructor is public, so other
		/// instances with their own state can also be created.
		/// </summary>
		private static OsaErrException m_Singleton;
		private bool m_bFatalErrorOccured = false;
		/// <summary>致命的なエラーが発生したか</summary>
		public bool FatalErrorOccured
		{
			get { return m_bFatalErrorOccured; }
		}

		///<summary>シングルトンコンストラクタ</summary>
		public OsaErrException()
		{
		}
		///<summary>シングルトンインスタンス</summary>
		public static OsaErrException Instance()
		{
			if (m_Singleton == null)
				m_Singleton = new OsaErrException();
			return m_Singleton;
		}
		///<summary>初期設定</summary>
		public void Initial(Platform platform)
		{
			// Until this is called, ErrorSet only logs and sets the fatal flag; it sends no SCPI
			// error and shows no dialog.
			m_Platform = platform;
		}

		///<summary>例外時に呼ばれる関数(引数：システム例外)</summary>
		// from BusinessUI
		public void ErrorSet(System.Exception exception)
		{
			MessageInfo msg = new MessageInfo(exception.Message);
			// ログを記録  SE 追加
			LogWrapperPlatform.Instance().ErrorLogPlatform(
				LogWrapperPlatform.ErrorType.FATAL, null, msg);

			// After the exception text is logged, the error is reported as code 0049 through the
			// code overload.
			ErrorSet(OSA_ErrorCode.Error_0049);

		}
		///<summary>例外時に呼ばれる関数(引数：例外情報)</summary>
		// from BusinessUI
		public void ErrorSet(OSA_ErrorCode code)
		{
			MessageInfo msg = new MessageInfo(
				"[" + code.ToString() + "]" + "  "  + ErrorControl.GetErrorMessage(code)
				+ "\n" + "\n" + "This application has performed an illegal operation\nand will be shut down."
				+ "\n");
			// ログを記録  SE 追加
			LogWrapperPlatform.Instance().ErrorLogPlatform(
				LogWrapperPlatform.ErrorType.FATAL, null, msg);
			// The flag is set before any platform work, so FatalErrorOccured is true even when no
			// platform was given.
			m_bFatalErrorOccured = true;

			if(m_Platform != null){
				// scpiにエラー
				m_Platform.SendScpiErrorEventQueue(ErrorControl.ToScpiErrorCode(code), "");

				// 同じエラーが無ければエラーメッセージ
				if(!m_Platform.SaException.MsgDlg.CheckExceptStatus())
				{
					ViewMsg kind=new ViewMsg();
					kind.SaViewMsgType = ViewMsgType.DATA;
					kind.ID = 2;
					((MessageBase)m_Platform.SaException.MsgDlg).SetMessage(msg);

					m_Platform.SendToView(kind);
				}
				m_Platform.SaException.MsgDlg.SetExceptStatus();	// 既に出ていることを記録
			}
		}
	}
	#endregion

	#region *** StandardLibrary DocParamLevelMkr Class ***

	/// <summary>
	/// マーカーのﾚﾍﾞﾙ用DocParamクラス
	/// </summary>
	public class DocParamLevelMkr : DocParamNum
	{
		private DocParamNum m_LinLevelParam;

		///<summary>コンストラクタ</summary>
		public DocParamLevelMkr(long Id, string savetitle,
			bool save, bool powerdownsave, IniLevel inilevel,ParamBase param) 
			: base(Id, savetitle, save,powerdownsave, inilevel)
		{
			// The parameter passed in must be a DocParamNum; the cast throws otherwise. Its
			// current value decides the prefix used for this marker's range.
			m_LinLevelParam=(DocParamNum)param;
		}

		///<summary>レンジの最大値と最小値の文字列を更新 override(override元になんもしてなかったからオーバーライドするだけ。)</summary>
		protected override void UpdateRangeMaxMinString()
		{
			string strSuffix = "";
			// This call is made only to get the prefix for the current linear level, which is
			// value divided by resolution. Its returned string is discarded.
			OSACommonDef.GetDesignatedDispResoString((double)m_LinLevelParam.Value / m_LinLevelParam.Resolution, ref  strSuffix, 1);

			double dValue = (double)m_Max / Resolution;
			// Max and min are scaled to that same prefix and truncated to 3 decimals. A prefix
			// other than m, µ, n or p leaves them unscaled.
			RangeMaxString = OSACommonDef.GetDesignatedDispPrefixString(dValue, strSuffix, 3 ) + strSuffix;
			dValue = (double)m_Min / Resolution;
			RangeMinString = OSACommonDef.GetDesignatedDispPrefixString(dValue, strSuffix, 3 ) + strSuffix;
		}
	}

	#endregion

	#region *** StandardLibrary DocParamLinLevel Class ***

	/// <summary>
	/// リニアﾚﾍﾞﾙ用のDocParamクラス
	/// </summary>
	public class DocParamLinLevel : DocParamNum
	{
		///<summary>コンストラクタ</summary>
		public DocParamLinLevel(long Id,  string savetitle,
			bool save, bool powerdownsave, IniLevel inilevel) 
			: base(Id, savetitle, save, powerdownsave, inilevel)
		{
		}

		///<summary>レンジの最大値と最小値の文字列を更新 override</summary>
		protected override void UpdateRangeMaxMinString()
		{
			// strSuffix starts as the unit, but each call replaces it with the chosen prefix, so
			// the appended suffix is only the prefix. The min string uses the prefix chosen for
			// its own value.
			string strSuffix = Unit;
			double dValue = (double)m_Max / Resolution;
			RangeMaxString = OSACommonDef.GetDesignatedDispResoString(dValue, ref strSuffix, 1) + strSuffix;
			dValue = (double)m_Min / Resolution;
			RangeMinString = OSACommonDef.GetDesignatedDispResoString(dValue, ref strSuffix, 1) + strSuffix;
		}
	}

	#endregion

	#region *** StandardLibrary DocParamModList Class ***

	/// <summary>
	/// 変調波用DocParamListクラス
	/// </summary>
	public class DocParamModList : DocParamList
	{
		/// <summary>
		/// Maps extra recall names to base values. "Max" maps to 0 even when it is not a list
		/// entry.
		/// </summary>
		private Hashtable m_ModifiedList;

		///<summary>コンストラクタ</summary>
		public DocParamModList(long Id, string savetitle,
			bool save, bool powerdownsave, IniLevel inilevel) 
			: base(Id, savetitle, save, powerdownsave, inilevel)
		{
			m_ModifiedList = new Hashtable();
			m_ModifiedList.Add("Max", 0L);
		}

		/// <summary>パラメータを復帰する</summary>
		public override bool RecallParameter(string Name, string Val)
		{
			string[] szStr;
			bool bRet = false;
			// Val is first matched against the list text, and the first match gives its index. A
			// key in the extra table then overrides that result. Each hit saves the old BaseValue
			// to PreSave. A null list or no match returns false and changes nothing.
			szStr = GetList();
			if(szStr != null){
				for(long i = 0, ii = szStr.Length; i < ii; i++){
					if(szStr[i] == Val){
						PreSave = this.BaseValue;
						BaseValue = i;
						bRet = true;
						break;
					}
				}
				if(this.m_ModifiedList.ContainsKey(Val))
				{
					PreSave = this.BaseValue;
					BaseValue = m_ModifiedList[Val];
					bRet = true;
				}
			}
			return bRet;
		}
	}

	#endregion

}
