/*
 * Wraps one XmlElement that is either newly appended or found under a parent by tag name, by
 * position or by its Name attribute. Subclasses read and write through the shared _xmlElement,
 * which stays null until an Attach or Append succeeds.
 */
using System;
using System.Xml;

namespace Melvedex.Service.Common
{
	public class Element
	{
		protected	XmlElement	_xmlElement;

		public Element()
		{
			_xmlElement = null;
		}
	
		public	XmlElement	GetXmlElement() { return (_xmlElement); }
	
		/// <summary>
		/// GetElementsByTagName searches all descendants, not just children, so the first match in
		/// document order wins, even if it is nested deeper.
		/// </summary>
		public virtual	bool	Attach(XmlElement parentXmlElement, string element, string name)
		{
			if (parentXmlElement != null) {
				XmlNodeList	xmlNodeList = parentXmlElement.GetElementsByTagName(element);
				if (xmlNodeList != null) {
					for (int i = 0; i < xmlNodeList.Count; i++) {
						XmlNode	xmlNode = xmlNodeList[i];
						if (xmlNode != null && xmlNode.NodeType == XmlNodeType.Element) {
							XmlElement	xmlElement = (XmlElement)xmlNode;
							if (name == xmlElement.GetAttribute("Name")) {
								_xmlElement = (XmlElement)xmlNode;
								return (true);
							}
						}
					}
				}
			}
			return (false);
		}
	
		/// <summary>
		/// A failed lookup returns false and leaves any earlier _xmlElement in place.
		/// </summary>
		public virtual	bool	Attach(XmlElement parentXmlElement, string element, int index)
		{
			if (parentXmlElement != null) {
				XmlNodeList	xmlNodeList = parentXmlElement.GetElementsByTagName(element);
				if (xmlNodeList != null) {
					if (index < xmlNodeList.Count) {
						XmlNode	xmlNode = xmlNodeList[index];
						if (xmlNode != null && xmlNode.NodeType == XmlNodeType.Element) {
							_xmlElement = (XmlElement)xmlNode;
							return (true);
						}
					}
				}
			}
			return (false);
		}
	
		/// <summary>
		/// This dispatches virtually to the three-argument overload, so a subclass override changes
		/// what this call searches for.
		/// </summary>
		public virtual	bool	Attach(XmlElement parentXmlElement, string element){ return (Attach(parentXmlElement, element, 0)); }
	
		public virtual	void	Detach() { _xmlElement = null; }

		public virtual	bool	Append(XmlElement parentXmlElement, string name)
		{
			if (parentXmlElement != null && parentXmlElement.OwnerDocument != null) {
				XmlElement	xmlElement = parentXmlElement.OwnerDocument.CreateElement(name);
				if (xmlElement != null) {
					_xmlElement = (XmlElement)parentXmlElement.AppendChild(xmlElement);
					if (_xmlElement != null) {
						return (true);
					}
				}
			}
			return (false);
		}
	}
}
