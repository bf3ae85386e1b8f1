/*
 * Stores an int in the Value attribute as text. Convert.ToInt32 throws FormatException on
 * non-numeric text, including an empty or missing Value.
 */
using System;

namespace Melvedex.Service.Common
{
	public class IntegerAttributeElement : AttributeElement
	{
		public IntegerAttributeElement() : base() { }
	
		public virtual	void	SetIntegerValue(int integerValue) { string	stringValue = Convert.ToString(integerValue);	_xmlElement.SetAttribute("Value", stringValue); }
		public virtual	int		GetIntegerValue() { return (Convert.ToInt32(_xmlElement.GetAttribute("Value"))); }
	}
}
