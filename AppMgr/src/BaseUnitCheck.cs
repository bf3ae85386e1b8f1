/*
 * Validates and converts numeric text that may carry a unit suffix and a K, M or G multiplier.
 * IsUnitValue strips the longest matching suffix from UseUnit, then from UseFigureUnit, and
 * accepts what remains only if it is a plain or exponent-form number. ConvertParam removes spaces,
 * strips the unit, and scales by the multiplier into the requested FigureUnit. It then applies a
 * resolution factor and optionally formats the result, and each stage writes back to the caller's
 * string only when it succeeds. Both unit lists start with an empty entry so a bare number passes,
 * and the virtual hooks let subclasses change each stage.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace AppMgr
{
	/// <summary>
	/// BaseUnitCheck 偌釧з璃岆瘍
	/// </summary>
	public class BaseUnitCheck
	{
		#region enum

		// 腕炆糕璃
		[Flags]
		public enum FigureUnit
		{
			/// <summary>
			/// Compared by exact value in OnConvertFigureUnit to choose the output divisor: 0 none,
			/// 1 by 1000, 2 by 1000000, 3 by 1000000000.
			/// </summary>
			FIGURE_NOTHING		= 0x00,
			FIGURE_K			= 0x01,
			FIGURE_M			= 0x02,
			FIGURE_G			= 0x03,
		}

		// 佌炆状
		[Flags]
		public enum Option
		{
			/// <summary>
			/// OPT_ALL adds K, M and G to the multiplier list; any other value leaves only the
			/// empty entry, so suffixed values then fail.
			/// </summary>
			OPT_ALL				= 0x00,
			OPT_NO_FIGURE		= 0x01,
		}

		#endregion

		#region メンバ杅擂

		private ArrayList					m_UseUnit;
		private ArrayList					m_FigureUnit;

		#endregion

		#region プロパティ

		/// <summary>
		/// 巋踱з璃
		/// </summary>
		public ArrayList UseUnit
		{
			get{ return m_UseUnit; }
			set{ m_UseUnit = value; }
		}

		// xLp[PYn
		public ArrayList UseFigureUnit
		{
			get{ return m_FigureUnit; }
			set{ m_FigureUnit = value; }
		}

		#endregion

		#region メソッド

		// RXgN^
		public BaseUnitCheck( int opt )
		{
			UseUnit			= null;
			UseFigureUnit	= null;

			this.Initialize( opt );
		}

		/// <summary>
		/// Virtual and called from the base constructor, so an override runs before the derived
		/// class's constructor body.
		/// </summary>
		protected virtual void Initialize( int opt )
		{
			// fXR§o^
			m_UseUnit		= new ArrayList();
			// The empty string always satisfies EndsWith, so a value with no suffix still counts
			// as having a unit.
			m_UseUnit.Add( "" );

			// デ茹
			m_FigureUnit	= new ArrayList();
			m_FigureUnit.Add( "" );
			if( opt == (int)Option.OPT_ALL ){
				m_FigureUnit.Add( "K" );
				m_FigureUnit.Add( "M" );
				m_FigureUnit.Add( "G" );
			}
		}

		// 梴緱眒糕璃岆瘍
		public bool IsUnitValue( string szCmdParam )
		{
			bool	bRet	= true;

			if( !this.OnIsUnitValue( szCmdParam ) ){
				bRet	= false;
			}

			return bRet;
		}

		// ゛嚗檣  | REff8C|015801 || 虬掖腕0372 峈掛佷
		// 騁 檣腕 15.6k→15600, 15.6f→15          15.6n→15.6e-9
		// 砍值擅己 15

		// 炆糕 峈嫐 (DefaultnprbB[)
		// ゛嚗檣跡杅  | REff8C|015801 || 二虬掖腕0372 峈掛佷
		// 炆腕腔杅眳ㄛ堤撐脹砰腳
		// 砍腕腔杅値逄撈叹窒  318555.45986391854f k   -> 318555459.86391854
		// 砍腕腔杅値逄撈苤窒  2355.464567809829746455 -> 2355.4645678

		public bool ConvertParam( ref string szCmdParam, int nChangeFigureUnit, long nResolution )
		{
			return ConvertParam( ref szCmdParam, nChangeFigureUnit, nResolution, "" );
		}
		public bool ConvertParam( ref string szCmdParam, int nChangeFigureUnit, long nResolution, string szFormat )
		{
			bool	bRet	= true;

			// If conversion succeeds but formatting fails, the caller's string already holds the
			// converted, unformatted value and false is returned.
			if( this.OnConvertParam( ref szCmdParam, nChangeFigureUnit, nResolution ) ){
				// 跡杅趼
				if( !FormatValue( ref szCmdParam, szFormat ) ){
					bRet	= false;
				}
			} else {
				bRet	= false;
			}

			return bRet;
		}

		protected virtual bool OnIsUnitValue( string szCmdParam )
		{
			bool	bRet	= true;

			// TAbv臘羶珨
			szCmdParam = szCmdParam.Trim();

			// з璃嶲鏝
			bRet = this.DeleteUnit( ref szCmdParam, this.UseUnit );
			if( !bRet ){
				return false;
			}

			// 炆糕嶲鏝
			bRet = this.DeleteUnit( ref szCmdParam, this.UseFigureUnit );
			if( !bRet ){
				return false;
			}

			// 梴緞腕誹ぷ崝
			bool	bMatch;
			// REff8C|015801
			bMatch = false;

			// 跡杅
			Regex	reg;
			// Accepts an optional sign, optional spaces after it, and digits with at most one
			// point, such as -12, .5 or 3.25; the second pattern adds an exponent such as 2.8e-5.
			reg = new Regex( @"^[-+]?[ ]*[0-9]*[.]?[0-9]+$" );
			if( reg.Match( szCmdParam ).Success ){
				bMatch = true;
			}

			// 砍腕忒堤
			reg = new Regex( @"^[-+]?[ ]*[0-9]*[.]?[0-9]+[eE]{1}[+-]?[0-9]+$" );
			if( reg.Match( szCmdParam ).Success ){
				bMatch = true;
			}

			if( bMatch ){
				bRet = true;
			}else{
				bRet = false;
			}

			return bRet;
		}

		// 炆糕腕嶲鏝俓
		//     DeleteUnit(),ConvertFigureUnit(),ConvertResolution()
		protected virtual bool OnConvertParam( ref string szCmdParam, int nChangeFigureUnit, long nResolution )
		{
			bool	bRet		= true;
			string	szValue		= szCmdParam;

			// 諾諷
			Regex regSpace;
			// Spaces are removed everywhere, not just trimmed, so the exponent pattern in
			// ConvertIndex needs no space handling.
			regSpace	= new Regex(" ");
			szValue		= regSpace.Replace(szValue, "");

			// Unicode\N\O梑悜煦min腕煦min
			Regex regMicro;
			// Replaced before DeleteUnit upper-cases the text, so unit matching sees a plain U.
			regMicro	= new Regex('µ'.ToString());
			szValue		= regMicro.Replace(szValue, "u");

			// з璃嶲鏝
			if( !DeleteUnit( ref szValue, this.UseUnit ) ){
				return false;
			}
			// 炆糕з璃芛腕
			if( !ConvertFigureUnit( szValue, nChangeFigureUnit, this.UseFigureUnit, out szValue) ){
				return false;
			}
			// 割厒
			if( !ConvertResolution( szValue, nResolution, out szValue ) ){
				return false;
			}

			// 煦崝俱
			szCmdParam = szValue;
			return bRet;
		}

		// 嶲鏝з璃
		protected bool DeleteUnit( ref string szCmdParam, ArrayList UnitList )
		{
			string	szUnit;
			return DeleteUnit( ref szCmdParam, UnitList, out szUnit );
		}

		protected bool DeleteUnit( ref string szCmdParam, ArrayList UnitList, out string szUnit )
		{
			string	szValue	= szCmdParam;

			// ⅛厥み腕э
			szUnit	= "";

			// 眳漲
			if( szValue.Length < 1 ){	return false;		}
			// An empty value or a null list fails with szUnit empty and the text unchanged.
			if( UnitList == null ){
				return false;
			}

			// з璃嶲鏝 (賒腕兵腕腌苤峈з璃GзK GGzKz)
			ArrayList	alUnit	= new ArrayList();
			// Matching uses an upper-cased copy, so only upper-case entries can match; the
			// characters are then removed from the original text by length.
			string	szWork	= szValue.ToUpper();
			for( int i = 0 ; i < UnitList.Count ; i++ ){
				if( szWork.EndsWith( (string)UnitList[i] ) ){
					alUnit.Add( UnitList[i] );
				}
			}
			if( alUnit.Count < 1 ){
				// з璃眳腔щ藩
				return false;
			}

			// з璃赻衵腕苤
			szUnit	= (string)alUnit[0];
			// When several entries match, the longest wins, so the empty entry loses to any real
			// suffix.
			for( int i = 0 ; i < alUnit.Count ; i++ ){
				if( szUnit.Length < ((string)alUnit[i]).Length ){
					szUnit	= (string)alUnit[i];
				}
			}

			// з璃眳硒唇
			szValue	= szValue.Remove( szValue.Length - szUnit.Length, szUnit.Length );

			// 煦崝俱
			szCmdParam	= szValue;
			return true;
		}

		// 炆糕з璃芛腕(28未 -> 0.028) (虬掖腕靡 诈染 峈  悍芛蛁洱)
		// 跡杅з璃 0.28k → 0.28  28000
		protected bool ConvertFigureUnit( string szValue, int nFigureUnit, ArrayList FigureUnitList, out string szChangedValue )
		{
			szChangedValue	= szValue;

			// 眳漲
			if( szValue.Length < 1 ){	return false;		}

			string	szUnit;
			// з璃嶲鏝 (賒腕兵腕腌苤峈з璃GзK GGzKz)
			DeleteUnit( ref szValue, FigureUnitList, out szUnit );

			// з璃диゴ腕パ峈跡坻
			if( !ConvertIndex( ref szValue ) ){
				return false;
			}

			// з璃怮郔
			if( !this.OnConvertFigureUnit( ref szValue, szUnit, nFigureUnit ) ){
				return false;
			}

			// 煦崝俱
			szChangedValue	= szValue;
			return true;
		}

		protected virtual bool OnConvertFigureUnit( ref string szValue, string szUnit, int nFigureUnit )
		{
			try {
				// Input scale, then output scale: 2.5M converted to FIGURE_K is 2.5 times 1000000
				// divided by 1000, giving 2500. An unknown suffix or FigureUnit value, or text
				// decimal.Parse rejects, returns false.
				decimal	szValue2	= decimal.Parse( szValue );

				// 腕炆糕嶲鏝
				switch( szUnit ){
				case "":
					szValue2	*= decimal.One;
					break;
				case "K":
					szValue2	*= 1000;
					break;
				case "M":
					szValue2	*= 1000000;
					break;
				case "G":
					szValue2	*= 1000000000;
					break;
				default:
					return false;
				}

				// 腕炆糕ず赽
				switch( nFigureUnit ){
				case (int)FigureUnit.FIGURE_NOTHING:
					szValue2	*= decimal.One;
					break;
				case (int)FigureUnit.FIGURE_K:
					szValue2	/= 1000;
					break;
				case (int)FigureUnit.FIGURE_M:
					szValue2	/= 1000000;
					break;
				case (int)FigureUnit.FIGURE_G:
					szValue2	/= 1000000000;
					break;
				default:
					return false;
				}
				// 煦崝俱
				szValue		= szValue2.ToString();
			} catch {
				return false;
			}

			return true;
		}

		// 厒柴
		protected virtual bool ConvertResolution( string szValue, long nResolution, out string szConvertValue )
		{
			szConvertValue	= szValue;
			// 0衄腕y
			if( nResolution == 0 ){
				return true;
			}

			try {
				// z炆糕
				decimal	szValue2	= decimal.Parse( szValue );
				// 璋源郔怐
				if( nResolution > 0 ){
					szValue2	*= nResolution;
				} else {
					nResolution	= System.Math.Abs( nResolution );
					szValue2	/= nResolution;
				}

				// 梓奀潔
				szConvertValue = ((long)szValue2).ToString();
			} catch {
				return false;
			}
			return true;
		}

		// 勤扞収2.8e-005跡苤椒式   0.000028
		protected virtual bool ConvertIndex( ref string szValue )
		{
			string	szWork = szValue;

			Regex	reg;
			reg = new Regex( @"^[-+]?[0-9]*[.]?[0-9]+[eE]{1}[+-]?[0-9]+$" );
			// Text not in exponent form is left unchanged and counts as success.
			if( !reg.Match( szWork ).Success ){
				// 梴緡妾盾腕
				return true;
			}

			// m_parameter郝杅
			reg = new Regex( @"[eE]{1}[+-]?[0-9]+$" );
			// Remove(0,1) drops the e or E so long.Parse reads the signed exponent. Example:
			// 2.8e-005 gives -5, five divisions build 0.00001, and 2.8 times that is 0.000028.
			long	lParam = long.Parse( reg.Match( szWork ).Value.Remove(0,1) );
			decimal dResult = decimal.One;
			try {
				// Decimal overflow while building the factor is caught and returns false.
				for( int nCnt = 0 ; nCnt < Math.Abs(lParam) ; nCnt++ )
				{
					if( lParam > 0 )
					{
						dResult *= 10;
					}
					else
					{
						dResult /= 10;
					}
				}

				// 眕m_parameter邕 腕杅
				decimal	szValue2	= decimal.Parse( reg.Replace( szWork, "" ) );

				// 腕杅
				szValue2	*= dResult;
				szValue		= szValue2.ToString();

			} catch {
				return false;
			}

			return true;
		}

		// 輦諷跡杅
		//
		protected virtual bool FormatValue( ref string szValue, string szFormat )
		{
			// No format leaves the converted value as is; on a parse or format error the value is
			// also left unchanged and false is returned.
			if( szFormat == null || szFormat == "" ){
				return true;
			}

			bool bRet = true;
			try {
				decimal	szValue2	= decimal.Parse( szValue );
				szValue = szValue2.ToString( szFormat );
			} catch {
				bRet = false;
			}
			return bRet;
		}
		#endregion
	}
}
