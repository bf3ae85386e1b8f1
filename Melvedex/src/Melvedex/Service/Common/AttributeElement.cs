/*
 * Binds to an Attribute element chosen by its Name attribute rather than by position, then reads
 * or writes its Value attribute.
 */
using System;
using System.Xml;

namespace Melvedex.Service.Common
{
	public class AttributeElement : Element
	{
		public AttributeElement()
		{
		}

		/// <summary>
		/// index counts only Attribute elements whose Name matches, so index 1 binds the second
		/// match. Element's two-argument Attach calls this with index 0 and gets the first match.
		/// When nothing matches, the previous binding is kept.
		/// </summary>
		public override bool Attach(System.Xml.XmlElement parentXmlElement, string name, int index)
		{
			if (null != parentXmlElement)
			{
				XmlNodeList findXmlNodeList = parentXmlElement.GetElementsByTagName("Attribute");
				if ((null != findXmlNodeList) && (index < findXmlNodeList.Count))
				{
					int findIndex = 0;

					for (int i = 0; i < findXmlNodeList.Count; i++)
					{
						XmlNode findXmlNode = findXmlNodeList[i];
						if ((null != findXmlNode) && (findXmlNode.NodeType == XmlNodeType.Element))
						{
							XmlElement findXmlElement = (XmlElement)findXmlNode;
							if (name == findXmlElement.GetAttribute("Name"))
							{
								if (findIndex == index)
								{
									_xmlElement = (XmlElement)findXmlNode;

									return true;
								}

								findIndex++;
							}
						}
					}
				}
			}

			return false;
		}

		public virtual string GetStringValue()
		{
			return _xmlElement.GetAttribute("Value");
		}

		public virtual void SetStringValue(string stringValue)
		{
			_xmlElement.SetAttribute("Value", stringValue);
		}
	}
}
