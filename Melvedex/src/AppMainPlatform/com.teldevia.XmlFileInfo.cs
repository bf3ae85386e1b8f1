using System.Collections;
namespace AppMainPlatform
{
	/// <summary>
	/// XmlKeyValueInfo에 대한 요약 설명입니다.
	/// </summary>
	public class XmlKeyValueInfo
	{
		private string	m_xmlkey;
		private string	m_xmlvalue;
		public string XmlKey//xml key
		{
			get
			{
				return m_xmlkey;
			}
			set
			{
				m_xmlkey = value;
			}
		}
		public string XmlValue//xml value
		{
			get
			{
				return m_xmlvalue;
			}
			set
			{
				m_xmlvalue = value;
			}
		}
		public XmlKeyValueInfo(string strKey,string strValue)
		{
			m_xmlkey = strKey;
			m_xmlvalue = strValue;
		}
	}

	/// <summary>
	/// XmlDataInfo에 대한 요약 설명입니다.
	/// </summary>
	public class XmlDataInfo
	{
		/// <summary>
		/// ArrayList with XmlKeyValueInfo objects
		/// </summary>
		private ArrayList m_XmlData = new ArrayList();
		/// <summary>
		/// Returns the live list, so callers may add items that skip Add.
		/// </summary>
		public ArrayList XmlData
		{
			get
			{
				return m_XmlData;
			}
		}
		public XmlDataInfo()
		{
		}

		public void Add( string strKey, string strValue)
		{
			m_XmlData.Add( new XmlKeyValueInfo(strKey,strValue) );
		}
	}
}
