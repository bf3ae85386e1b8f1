using System;
using System.Globalization;

namespace Melvedex.Service.Common
{
	/// <summary>
	/// Stores a double as text in the Value attribute.
	/// </summary>
	public class FloatAttributeElement : AttributeElement
	{
		public FloatAttributeElement() : base() { }
	
		/// <summary>
		/// Both conversions use the invariant culture, so a file reads the same
		/// under any culture.
		/// </summary>
		public virtual	void	SetFloatValue(double floatValue) { string	stringValue = floatValue.ToString("R", CultureInfo.InvariantCulture);	_xmlElement.SetAttribute("Value", stringValue); }
		public virtual	double	GetFloatValue() { return (Convert.ToDouble(_xmlElement.GetAttribute("Value"), CultureInfo.InvariantCulture)); }
	}
}
