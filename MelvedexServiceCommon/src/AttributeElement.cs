/*
 * Maps one "Attribute" XML element onto the Element wrapper and reads and writes its Value
 * attribute as text. The element is found or created by its Name attribute, and the typed
 * subclasses build on these two accessors.
 */
using System;
using System.Xml;

namespace Melvedex.Service.Common
{
	public class AttributeElement : Element
	{
		public AttributeElement() : base() { }
		
		/// <summary>
		/// Counts only descendants tagged Attribute whose Name equals name, and returns the
		/// index-th match. For example, with Names A, B, A, index 1 for A yields the third.
		/// Element's two-argument Attach reaches here with index 0, so there the second argument is
		/// a Name value, not a tag.
		/// </summary>
		public override bool	Attach(XmlElement parentXmlElement, string name, int index)
		{
			if (parentXmlElement != null) {
				XmlNodeList	xmlNodeList = parentXmlElement.GetElementsByTagName("Attribute");
				if (xmlNodeList != null) {
					if (index < xmlNodeList.Count) {
						int	nameIndex = 0;
						for (int i = 0; i < xmlNodeList.Count; i++) {
							XmlNode	xmlNode = xmlNodeList[i];
							if (xmlNode != null && xmlNode.NodeType == XmlNodeType.Element) {
								XmlElement	xmlElement = (XmlElement)xmlNode;
								if (name == xmlElement.GetAttribute("Name")) {
									if (nameIndex == index) {
										_xmlElement = (XmlElement)xmlNode;
										return (true);
									}
									else {
										nameIndex++;
									}
								}
							}
						}
					}
				}
			}
			return (false);
		}
	
		public override bool	Append(XmlElement parentXmlElement, string name)
		{
			if (base.Append(parentXmlElement, "Attribute")) {
				_xmlElement.SetAttribute("Name", name);
				return (true);
			}
			else {
				return (false);
			}
		}
	
		public		virtual void	SetStringValue(string stringValue) { _xmlElement.SetAttribute("Value", stringValue); }
		public		virtual string	GetStringValue() { return (_xmlElement.GetAttribute("Value")); }
	}
}
