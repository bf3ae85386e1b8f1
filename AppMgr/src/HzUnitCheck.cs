using System;
using System.Collections;

namespace AppMgr
{
	/// <summary>
	/// Hz単位チェッククラス
	/// </summary>
	public sealed class HzUnitCheck : BaseUnitCheck
	{
		#region オプション
		/// <summary>
		/// オプション
		/// </summary>
		[FlagsAttribute]
		public enum Option
		{
			/// <summary>全体</summary>
			OPT_ALL = 0,
		}

		#endregion

		/// <summary>
		/// 初期化
		/// </summary>
		protected override void Initialize(int opt)
		{
			// Units are listed in upper case as "HZ" and "Z".
			UseUnit = new ArrayList();
			UseUnit.Add("HZ");
			UseUnit.Add("Z");

			// These are the prefixes allowed before the unit: an empty entry, K, M and G.
			UseFigureUnit = new ArrayList();
			UseFigureUnit.Add("");
			UseFigureUnit.Add("K");
			UseFigureUnit.Add("M");
			UseFigureUnit.Add("G");
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="opt"></param>
		public HzUnitCheck(int opt)
			: base(opt)
		{
		}
	}
}
