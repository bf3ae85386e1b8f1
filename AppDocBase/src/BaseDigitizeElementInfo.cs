namespace AppDocBase
{
	/// <summary>
	/// DIGITALデバイスの要素
	/// </summary>
	public class BaseDigitizeElementInfo
	{
		/// <summary>要素名</summary>
		public string m_strName = "";
		/// <summary>要素値</summary>
		public object m_objValue = null;
		/// <summary>要素値の型</summary>
		public DIGXML_VALUE_TYPE m_eValueType = DIGXML_VALUE_TYPE.INT64;
		/// <summary>要素値の分解能(分子)(基本１）</summary>
		public long m_nResolution = 1;
		/// <summary>要素の読み込み状況を保存(基本false)</summary>
		public bool m_bRead = false;

		/// <summary>
		/// DigitizeElementInfoクラスのコンストラクタ
		/// DigitizeElementInfoクラスのメンバ変数を設定する
		/// </summary>
		/// <param name="strName">要素名</param>
		/// <param name="objValue">要素値</param>
		/// <param name="eValueType">要素値の型</param>
		/// <param name="nResolution">要素値の分解能(分子)</param>
		public BaseDigitizeElementInfo(string strName,object objValue,DIGXML_VALUE_TYPE eValueType,long nResolution)
		{
			// メンバ変数を設定する
			m_strName = strName;
			// The value is kept as a boxed object. Its real type is given separately by
			// m_eValueType, and the two are not checked against each other.
			m_objValue = objValue;
			m_eValueType = eValueType;
			m_nResolution = nResolution;
			// Each new element starts as not yet read, whatever value it is given. The resolution
			// is only the numerator, with a default of 1.
			m_bRead = false;
		}
	}
}
