using System;

namespace Melvedex.Service.Common
{
	/// <summary>
	/// Stores a double as text in the Value attribute.
	/// </summary>
	public class FloatAttributeElement : AttributeElement
	{
		public FloatAttributeElement() : base() { }
	
		/// <summary>
		/// Both conversions use the current culture, so a file written with a comma decimal
		/// separator fails or reads differently under a culture that uses a dot.
		/// </summary>
		public virtual	void	SetFloatValue(double floatValue) { string	stringValue = Convert.ToString(floatValue);	_xmlElement.SetAttribute("Value", stringValue); }
		public virtual	double	GetFloatValue() { return (Convert.ToDouble(_xmlElement.GetAttribute("Value"))); }
	}
}
