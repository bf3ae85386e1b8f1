/*
 * Stores a bool in the Value attribute as "True" or "False". Reading is case-sensitive, so any
 * other text, including an empty string, reads back false.
 */
namespace Melvedex.Service.Common
{
	public class BooleanAttributeElement : AttributeElement
	{
		public BooleanAttributeElement() : base() { }
	
		public virtual	void	SetBooleanValue(bool booleanValue) { string	stringValue = (booleanValue == true) ? "True" : "False";	_xmlElement.SetAttribute("Value", stringValue); }
		public virtual	bool	GetBooleanValue() { return ((_xmlElement.GetAttribute("Value") == "True") ? true : false); }
	}
}
