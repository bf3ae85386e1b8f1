using System;

namespace Melvedex.Service.Common
{
	/// <summary>
	/// Parsing and formatting use the current culture, so a decimal comma and a decimal point are
	/// not interchangeable.
	/// </summary>
	public class FloatAttributeElement : AttributeElement
	{
		public FloatAttributeElement()
		{
		}

		public virtual double GetFloatValue()
		{
			string findString = _xmlElement.GetAttribute("Value");
			return Convert.ToDouble(findString);
		}

		public virtual void SetFloatValue(double floatValue)
		{
			string findString = Convert.ToString(floatValue);
			_xmlElement.SetAttribute("Value", findString);
		}
	}
}
