/*
 * Binds an object to one Attribute element, picked by its Name attribute, and reads or writes that
 * element's Value attribute as text. Attach must succeed before the value methods are called.
 */
using System;
using System.Linq;

using System.Xml;

namespace Melvedex.Service.Common
{
	public class AttributeElement : Element
	{
		public AttributeElement()
		{
		}


		// Operation
		public override bool Attach(XmlElement parentXmlElement, string name, int index)
		{
			// Exist validate
			if (parentXmlElement == null) {
				return false;
			}
			XmlNodeList nodeList = parentXmlElement.GetElementsByTagName("Attribute");
			// GetElementsByTagName also finds deeper descendants. The index counts only matches,
			// from zero: with Names A, B, A, name A and index 1 binds the third element.
			if (nodeList == null || index >= nodeList.Count) {
				return false;
			}

			// Property assign
			int count = 0;
			for (int i = 0; i < nodeList.Count; i++) {
				XmlNode node = nodeList[i];
				if (node == null || node.NodeType != XmlNodeType.Element) {
					continue;
				}
				XmlElement element = (XmlElement)node;
				if (name == element.GetAttribute("Name")) {
					if (count == index) {
						this._xmlElement = (XmlElement)node;
						return true;
					}
					count++;
				}
			}

			return false;
		}


		public virtual string GetStringValue()
		{
			return this._xmlElement.GetAttribute("Value");
		}

		public virtual void SetStringValue(string stringValue)
		{
			this._xmlElement.SetAttribute("Value", stringValue);
		}
	}
}
