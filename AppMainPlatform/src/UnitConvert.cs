using System;

namespace AppMainPlatform
{
	/// <summary>
	/// 単位コンバータクラス
	/// </summary>
	public sealed class UnitConvert
	{
		/// <summary>
		/// Unit indices of a ViewParamWUnitConvert that UnitEntry steps specially: index 0 is the
		/// base unit, counted raw; index 4 (W) holds a double and is converted from the base unit.
		/// </summary>
		public enum UnitType
		{
			Point = 0,
			PSec = 4,
			Sec = 4,
		}

		/// <summary>
		/// 50Ω (75Ω) インピーダンス
		/// </summary>
		private static double m_dImpedance = 50;

		/// <summary>
		/// 単位：dBm
		/// </summary>
		public const string UNIT_DBM = "dBm";
		/// <summary>
		/// 単位：dBmV
		/// </summary>
		public const string UNIT_DBMV = "dBmV";
		/// <summary>
		/// 単位：dBμV(emf)
		/// </summary>
		public static string UNIT_DBUVEMF;
		/// <summary>
		/// 単位：dBμV/m
		/// </summary>
		public static string UNIT_DBUVM;
		/// <summary>
		/// 単位：V
		/// </summary>
		public const string UNIT_V = "V";
		/// <summary>
		/// 単位：W
		/// </summary>
		public const string UNIT_W = "W";
		/// <summary>
		/// 単位：dBμV
		/// </summary>
		public static string UNIT_DBUV;

		/// <summary>
		/// dBm ⇔ dBμV 50Ωでの定数
		/// </summary>
		public const double UNIT_DBUV_COEFFICIENT_50 = 106.99;
		/// <summary>
		/// dBm ⇔ dBμV 50Ωでの定数(64bit整数)
		/// </summary>
		public const Int64 UNIT_DBUV_COEFFICIENT_50_INT64 = 106990;
		/// <summary>
		/// dBm ⇔ dBμV 75Ωでの定数
		/// </summary>
		public const double UNIT_DBUV_COEFFICIENT_75 = 108.75;
		/// <summary>
		/// dBm ⇔ dBμV 75Ωでの定数(64bit整数)
		/// </summary>
		public const Int64 UNIT_DBUV_COEFFICIENT_75_INT64 = 108750;
		/// <summary>
		/// dBm ⇔ dBmV 50Ωでの定数
		/// </summary>
		public const double UNIT_DBMV_COEFFICIENT_50 = 46.99;
		/// <summary>
		/// dBm ⇔ dBmV 50Ωでの定数(64bit整数)
		/// </summary>
		public const Int64 UNIT_DBMV_COEFFICIENT_50_INT64 = 46990;
		/// <summary>
		/// dBm ⇔ dBmV 75Ωでの定数
		/// </summary>
		public const double UNIT_DBMV_COEFFICIENT_75 = 48.75;
		/// <summary>
		/// dBm ⇔ dBmV 75Ωでの定数(64bit整数)
		/// </summary>
		public const Int64 UNIT_DBMV_COEFFICIENT_75_INT64 = 48750;
		/// <summary>
		/// dBm ⇔ dBμV(emf) 50Ωでの定数(dBμV⇔dBμVemf)
		/// </summary>
		public const double UNIT_DBUVEMF_COEFFICIENT_50 = 6.02;
		/// <summary>
		/// dBm ⇔ dBμV(emf) 50Ωでの定数(dBμV⇔dBμVemf)(64bit整数)
		/// </summary>
		public const Int64 UNIT_DBUVEMF_COEFFICIENT_50_INT64 = 6020;
		/// <summary>
		/// dBm ⇔ dBμV(emf) 75Ωでの定数(dBμV⇔dBμVemf)
		/// </summary>
		public const double UNIT_DBUVEMF_COEFFICIENT_75 = 6.02;
		/// <summary>
		/// dBm ⇔ dBμV(emf) 75Ωでの定数(dBμV⇔dBμVemf)(64bit整数)
		/// </summary>
		public const Int64 UNIT_DBUVEMF_COEFFICIENT_75_INT64 = 6020;

		/// <summary>
		/// 加算分
		/// </summary>
		public const double ADD_VALUE = 30;

		/// <summary>
		/// インピーダンスパラメータリスト
		/// </summary>
		private DocParamList m_Param;

#region コンストラクタ

		// コンストラクタ
		public UnitConvert(DocParamList ImpedanceParam)
		{
			// A null parameter list leaves the shared impedance unchanged and registers no
			// callback; the unit strings below are still set.
			if (ImpedanceParam != null)
			{
				try
				{
					// The impedance field is static, so every instance and every static Convert
					// call shares the value last set by whichever instance's list changed.
					m_Param = ImpedanceParam;
				}
				catch (Exception e)
				{
					LogWrapperPlatform.Instance().EventLogPlatform(
						LogWrapperPlatform.EventType.Dialog, this.ToString(), "UnitConvert -> " + e.Message);
					return;
				}

				// インピーダンスパラメータリスト変更時コールバック先としてUpdateImpedance関数を登録
				m_Param.AddAfterNotification(new AfterFuncDelegate(this.UpdateImpedance));
			}

			// The µ unit strings are static but assigned only here, so until one instance is built
			// they are null and any conversion involving them falls through to the unchanged-value
			// branch.
			UNIT_DBUVEMF = "dB" + 'µ' + "V(emf)";
			UNIT_DBUVM = "dB" + 'µ' + "V/m";
			UNIT_DBUV = "dB" + 'µ' + "V";
		}
#endregion



#region 値の単位変換メソッド

		/// <summary>
		/// 値の単位変換メソッド
		/// </summary>
		/// <param name="SrcUnit">変換元の単位</param>
		/// <param name="DestUnit">変換先の単位</param>
		/// <param name="dValue">変換前の値</param>
		/// <returns>変換後の値</returns>
		public static double Convert(string SrcUnit, string DestUnit, double dValue)
		{
			// Any unit pair not listed below returns the input unchanged, including same-unit
			// pairs and unknown names.
			double ret = 0;
			if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBUV)
			{
				ret = Convert_dBm_into_dBuV(dValue);
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBMV)
			{
				ret = Convert_dBm_into_dBmV(dValue);
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_V)
			{
				ret = Convert_dBm_into_V(dValue);
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_W)
			{
				// Values above 310 dBm are clamped to 310 before conversion, so the result never
				// exceeds 10^28 W.
				if (dValue > 310)	//20191217思ったよりオーバフローが多いので制限5Wから10Wに関わらず310で一旦制限。
				{
					ret = Convert_dBm_into_W(310);
				}
				else
				{
					ret = Convert_dBm_into_W(dValue);
				}
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBUVEMF)
			{
				ret = Convert_dBm_into_dBuVemf(dValue);
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBUVM)
			{
				// dBµV/m uses the plain dBµV offset; no antenna factor is applied here.
				ret = Convert_dBm_into_dBuV(dValue);
			}
			else if (SrcUnit == UNIT_DBUV && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBuV_into_dBm(dValue);
			}
			else if (SrcUnit == UNIT_DBMV && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBmV_into_dBm(dValue);
			}
			else if (SrcUnit == UNIT_V && DestUnit == UNIT_DBM)
			{
				ret = Convert_V_into_dBm(dValue);
			}
			else if (SrcUnit == UNIT_V && DestUnit == UNIT_W)
			{
				ret = Convert_V_into_W(dValue);
			}
			else if (SrcUnit == UNIT_W && DestUnit == UNIT_DBM)
			{
				ret = Convert_W_into_dBm(dValue);
			}
			else if (SrcUnit == UNIT_W && DestUnit == UNIT_V)
			{
				ret = Convert_W_into_V(dValue);
			}
			else if (SrcUnit == UNIT_DBUVEMF && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBuVemf_into_dBm(dValue);
			}
			else if (SrcUnit == UNIT_DBUVM && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBuV_into_dBm(dValue);
			}
			else
			{
				ret = dValue;
			}
			return ret;
		}

		/// <summary>
		/// 値の単位変換メソッド(64bit符号付整数)
		/// </summary>
		/// <param name="SrcUnit">変換元の単位</param>
		/// <param name="DestUnit">変換先の単位</param>
		/// <param name="nValue">変換前の値</param>
		/// <returns>変換後の値</returns>
		public static Int64 Convert(string SrcUnit, string DestUnit, Int64 nValue)
		{
			// The integer overload works in thousandths of a dB, matching the ×1000 INT64
			// coefficients. It has no V or W branches, so those pairs return the input unchanged.
			Int64 ret = 0;
			if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBUV)
			{
				ret = Convert_dBm_into_dBuV(nValue);
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBMV)
			{
				ret = Convert_dBm_into_dBmV(nValue);
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBUVEMF)
			{
				ret = Convert_dBm_into_dBuVemf(nValue);
			}
			else if (SrcUnit == UNIT_DBM && DestUnit == UNIT_DBUVM)
			{
				ret = Convert_dBm_into_dBuV(nValue);
			}
			else if (SrcUnit == UNIT_DBUV && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBuV_into_dBm(nValue);
			}
			else if (SrcUnit == UNIT_DBMV && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBmV_into_dBm(nValue);
			}
			else if (SrcUnit == UNIT_DBUVEMF && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBuVemf_into_dBm(nValue);
			}
			else if (SrcUnit == UNIT_DBUVM && DestUnit == UNIT_DBM)
			{
				ret = Convert_dBuV_into_dBm(nValue);
			}
			else
			{
				ret = nValue;
			}
			return ret;
		}

		/// <summary>
		/// dBm → dBμV
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBm_into_dBuV(double dValue)
		{
			double ret = 0;

			// インピーダンスが50Ωの時、107を足す
			if (m_dImpedance == 50d)
			{
				// Example at 50 Ω: -10 dBm + 106.99 = 96.99 dBµV.
				ret = dValue + UNIT_DBUV_COEFFICIENT_50;
			}
			// インピーダンスが75Ωの時、109を足す
			else
			{
				ret = dValue + UNIT_DBUV_COEFFICIENT_75;
			}

			return ret;
		}

		/// <summary>
		/// dBm → dBμV
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		static private Int64 Convert_dBm_into_dBuV(Int64 nValue)
		{
			Int64 ret = 0;

			// インピーダンスが50Ωの時、107を足す
			if (m_dImpedance == 50d)
			{
				// Example at 50 Ω: -10000 (-10.000 dBm) + 106990 = 96990 (96.990 dBµV).
				ret = nValue + UNIT_DBUV_COEFFICIENT_50_INT64;
			}
			// インピーダンスが75Ωの時、109を足す
			else
			{
				ret = nValue + UNIT_DBUV_COEFFICIENT_75_INT64;
			}

			return ret;
		}

		/// <summary>
		/// dBm → dBmV
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBm_into_dBmV(double dValue)
		{
			double ret = 0;

			// インピーダンスが50Ωの時、47を足す
			if (m_dImpedance == 50d)
			{
				ret = dValue + UNIT_DBMV_COEFFICIENT_50;
			}
			// インピーダンスが75Ωの時、49を足す
			else
			{
				ret = dValue + UNIT_DBMV_COEFFICIENT_75;
			}

			return ret;
		}

		/// <summary>
		/// dBm → dBmV
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		static private Int64 Convert_dBm_into_dBmV(Int64 nValue)
		{
			Int64 ret = 0;

			// インピーダンスが50Ωの時、47を足す
			if (m_dImpedance == 50d)
			{
				ret = nValue + UNIT_DBMV_COEFFICIENT_50_INT64;
			}
			// インピーダンスが75Ωの時、49を足す
			else
			{
				ret = nValue + UNIT_DBMV_COEFFICIENT_75_INT64;
			}

			return ret;
		}

		/// <summary>
		/// dBm → V
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBm_into_V(double dValue)
		{
			// Example at 50 Ω: 0 dBm → 10^(-3) W = 1 mW; √(50 × 0.001) ≈ 0.2236 V.
			return Math.Sqrt(m_dImpedance * Math.Pow(10, (dValue - ADD_VALUE) / 10));
		}

		/// <summary>
		/// dBm → W
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBm_into_W(double dValue)
		{
			// The 30 dB offset converts dBm to dBW. Example: 30 dBm → 10^0 = 1 W.
			return Math.Pow(10, (dValue - ADD_VALUE) / 10);
		}

		/// <summary>
		/// dBm → dBμV(emf)
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBm_into_dBuVemf(double dValue)
		{
			double ret = 0;

			// インピーダンスが50Ωの時、107を足す
			if (m_dImpedance == 50d)
			{
				// The emf level is the terminated dBµV level plus 6.02 dB. Example at 50 Ω: 0 dBm
				// → 106.99 + 6.02 = 113.01 dBµV(emf).
				ret = dValue + UNIT_DBUV_COEFFICIENT_50 + UNIT_DBUVEMF_COEFFICIENT_50;
			}
			// インピーダンスが75Ωの時、109を足す
			else
			{
				ret = dValue + UNIT_DBUV_COEFFICIENT_75 + UNIT_DBUVEMF_COEFFICIENT_75;
			}

			return ret;
		}

		/// <summary>
		/// dBm → dBμV(emf)(64bit整数)
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		static private Int64 Convert_dBm_into_dBuVemf(Int64 nValue)
		{
			Int64 ret = 0;

			// インピーダンスが50Ωの時、107を足す
			if (m_dImpedance == 50d)
			{
				ret = nValue + UNIT_DBUV_COEFFICIENT_50_INT64 + UNIT_DBUVEMF_COEFFICIENT_50_INT64;
			}
			// インピーダンスが75Ωの時、109を足す
			else
			{
				ret = nValue + UNIT_DBUV_COEFFICIENT_75_INT64 + UNIT_DBUVEMF_COEFFICIENT_75_INT64;
			}

			return ret;
		}

		/// <summary>
		/// dBμV → dBm
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBuV_into_dBm(double dValue)
		{
			double ret = 0;

			// インピーダンスが50Ωの時、107を引く
			if (m_dImpedance == 50d)
			{
				ret = dValue - UNIT_DBUV_COEFFICIENT_50;
			}
			// インピーダンスが75Ωの時、109を引く
			else
			{
				ret = dValue - UNIT_DBUV_COEFFICIENT_75;
			}

			return ret;
		}

		/// <summary>
		/// dBμV → dBm
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		static private Int64 Convert_dBuV_into_dBm(Int64 nValue)
		{
			Int64 ret = 0;

			// インピーダンスが50Ωの時、107を引く
			if (m_dImpedance == 50d)
			{
				ret = nValue - UNIT_DBUV_COEFFICIENT_50_INT64;
			}
			// インピーダンスが75Ωの時、109を引く
			else
			{
				ret = nValue - UNIT_DBUV_COEFFICIENT_75_INT64;
			}

			return ret;
		}

		/// <summary>
		/// dBmV → dBm
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBmV_into_dBm(double dValue)
		{
			double ret = 0;

			// インピーダンスが50Ωの時、47を引く
			if (m_dImpedance == 50d)
			{
				ret = dValue - UNIT_DBMV_COEFFICIENT_50;
			}
			// インピーダンスが75Ωの時、49を引く
			else
			{
				ret = dValue - UNIT_DBMV_COEFFICIENT_75;
			}

			return ret;
		}

		/// <summary>
		/// dBmV → dBm
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		static private Int64 Convert_dBmV_into_dBm(Int64 nValue)
		{
			Int64 ret = 0;

			// インピーダンスが50Ωの時、47を引く
			if (m_dImpedance == 50d)
			{
				ret = nValue - UNIT_DBMV_COEFFICIENT_50_INT64;
			}
			// インピーダンスが75Ωの時、49を引く
			else
			{
				ret = nValue - UNIT_DBMV_COEFFICIENT_75_INT64;
			}

			return ret;
		}

		/// <summary>
		/// V → dBm
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_V_into_dBm(double dValue)
		{
			// V²/R gives watts, and +30 converts dBW to dBm. Example at 50 Ω: 0.2236 V → 0 dBm. An
			// input of 0 V gives negative infinity.
			return (10 * Math.Log10(Math.Pow(dValue, 2) / m_dImpedance)) + ADD_VALUE;
		}

		/// <summary>
		/// V → W
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_V_into_W(double dValue)
		{
			return Math.Pow(dValue, 2) / m_dImpedance;
		}

		/// <summary>
		/// W → dBm
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_W_into_dBm(double dValue)
		{
			// An input of 0 W gives negative infinity, and a negative input gives NaN.
			return (10 * Math.Log10(dValue)) + ADD_VALUE;
		}

		/// <summary>
		/// W → V
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_W_into_V(double dValue)
		{
			return Math.Sqrt(m_dImpedance * dValue);
		}

		/// <summary>
		/// dBμV(emf) → dBm
		/// </summary>
		/// <param name="dValue"></param>
		/// <returns></returns>
		static private double Convert_dBuVemf_into_dBm(double dValue)
		{
			double ret = 0;

			// インピーダンスが50Ωの時、113を引く
			if (m_dImpedance == 50d)
			{
				// This is the inverse of the dBm → dBµV(emf) conversion: both offsets are
				// subtracted, for 113.01 dB in total at 50 Ω.
				ret = dValue - UNIT_DBUVEMF_COEFFICIENT_50 - UNIT_DBUV_COEFFICIENT_50;
			}
			// インピーダンスが75Ωの時、115を引く
			else
			{
				ret = dValue - UNIT_DBUVEMF_COEFFICIENT_75 - UNIT_DBUV_COEFFICIENT_75;
			}

			return ret;
		}

		/// <summary>
		/// dBμV(emf) → dBm(64bit整数)
		/// </summary>
		/// <param name="nValue"></param>
		/// <returns></returns>
		static private Int64 Convert_dBuVemf_into_dBm(Int64 nValue)
		{
			Int64 ret = 0;

			// インピーダンスが50Ωの時、113を引く
			if (m_dImpedance == 50d)
			{
				ret = nValue - UNIT_DBUVEMF_COEFFICIENT_50_INT64 - UNIT_DBUV_COEFFICIENT_50_INT64;
			}
			// インピーダンスが75Ωの時、115を引く
			else
			{
				ret = nValue - UNIT_DBUVEMF_COEFFICIENT_75_INT64 - UNIT_DBUV_COEFFICIENT_75_INT64;
			}

			return ret;
		}
#endregion

		/// <summary>
		/// インピーダンス更新メソッド
		/// </summary>
		/// <param name="id"></param>
		/// <param name="newvalue"></param>
		private void UpdateImpedance(long id, object newvalue)
		{
			// インピーダンスが50Ωの時
			if (m_Param.Value == 0)
			{
				// Parameter value 0 selects 50 Ω; any other value selects 75 Ω.
				m_dImpedance = 50;
			}
			// インピーダンスが75Ωの時
			else
			{
				m_dImpedance = 75;
			}
		}

		/// <summary>
		/// 桁をあわせた数値の取得
		/// </summary>
		/// <param name="src"></param>
		/// <param name="srcReso"></param>
		/// <param name="dstReso"></param>
		/// <returns></returns>
		public static Int64 GetIntValue(long src, Int64 srcReso, Int64 dstReso)
		{
			// Rescales an integer from one resolution to another. Example: src 1500 with srcReso
			// 1000 and dstReso 10 gives mul 100 and a result of 15. Downscaling truncates toward
			// zero. Equal resolutions return src unchanged.
			Int64 value = src;
			Int64 mul;
			if (srcReso > dstReso)
			{
				mul = srcReso / dstReso;
				value = src / mul;
			}
			else if (srcReso < dstReso)
			{
				mul = dstReso / srcReso;
				value = src * mul;
			}
			return value;
		}
	}
}
