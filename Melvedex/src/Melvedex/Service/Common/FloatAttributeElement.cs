using System;
using System.Globalization;

namespace Melvedex.Service.Common
{
	/// <summary>
	/// Parsing and formatting use the invariant culture, so a file reads the same under any
	/// culture.
	/// </summary>
	public class FloatAttributeElement : AttributeElement
	{
		public FloatAttributeElement()
		{
		}

		public virtual double GetFloatValue()
		{
			string findString = _xmlElement.GetAttribute("Value");
			return Convert.ToDouble(findString, CultureInfo.InvariantCulture);
		}

		public virtual void SetFloatValue(double floatValue)
		{
			string findString = floatValue.ToString("R", CultureInfo.InvariantCulture);
			_xmlElement.SetAttribute("Value", findString);
		}
	}
}
