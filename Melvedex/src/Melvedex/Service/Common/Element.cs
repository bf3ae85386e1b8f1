/*
 * Wraps one XmlElement under a parent, found by tag and Name attribute, by tag and position, or
 * created by appending a new child, and exposes it through GetXmlElement for nested lookups. The
 * searches use GetElementsByTagName, which covers all descendants in document order, not only
 * direct children.
 */
using System;
using System.Xml;

namespace Melvedex.Service.Common
{
	public class Element
	{
		protected XmlElement _xmlElement;

		public Element()
		{
			_xmlElement = null;
		}

		public XmlElement GetXmlElement()
		{
			return _xmlElement;
		}

		public virtual bool Attach(XmlElement parentXmlElement, string element, string name)
		{
			if (null != parentXmlElement)
			{
				XmlNodeList findXmlNodeList = parentXmlElement.GetElementsByTagName(element);
				if (null != findXmlNodeList)
				{
					for (int i = 0; i < findXmlNodeList.Count; i++)
					{
						XmlNode findXmlNode = findXmlNodeList[i];
						if ((null != findXmlNode) && (findXmlNode.NodeType == XmlNodeType.Element))
						{
							XmlElement findXmlElement = (XmlElement)findXmlNode;
							if (name == findXmlElement.GetAttribute("Name"))
							{
								_xmlElement = (XmlElement)findXmlNode;

								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Index 2 binds the third element with that tag anywhere below the parent. On any failure,
		/// including a null parent, the previous binding is kept.
		/// </summary>
		public virtual bool Attach(XmlElement parentXmlElement, string element, int index)
		{
			if (null != parentXmlElement)
			{
				XmlNodeList findXmlNodeList = parentXmlElement.GetElementsByTagName(element);
				if ((null != findXmlNodeList) && (index < findXmlNodeList.Count))
				{
					XmlNode findXmlNode = findXmlNodeList[index];
					if ((null != findXmlNode) && (findXmlNode.NodeType == XmlNodeType.Element))
					{
						_xmlElement = (XmlElement)findXmlNode;

						return true;
					}
				}
			}

			return false;
		}

		public virtual bool Attach(XmlElement parentXmlElement, string element)
		{
			// This call dispatches to the virtual three-argument overload, so a subclass that
			// overrides that overload changes what this one finds.
			return Attach(parentXmlElement, element, 0);
		}

		public virtual void Detach()
		{
			_xmlElement = null;
		}

		public virtual bool Append(XmlElement parentXmlElement, string name)
		{
			if (parentXmlElement != null && parentXmlElement.OwnerDocument != null)
			{
				// name becomes the tag name of the new element, which is appended as the parent's
				// last child and becomes the binding.
				XmlElement newXmlElement = parentXmlElement.OwnerDocument.CreateElement(name);
				if (newXmlElement != null)
				{
					_xmlElement = (XmlElement)parentXmlElement.AppendChild(newXmlElement);
					if (_xmlElement != null)
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
