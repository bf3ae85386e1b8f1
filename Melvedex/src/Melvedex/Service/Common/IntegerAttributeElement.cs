/*
 * Reads and writes an attribute entry's Value as an int in decimal text.
 */
using System;

namespace Melvedex.Service.Common
{
	public class IntegerAttributeElement : AttributeElement
	{
		public IntegerAttributeElement()
		{
		}

		public virtual int GetIntegerValue()
		{
			string findString = _xmlElement.GetAttribute("Value");
			// A missing Value reads as an empty string, which makes Convert.ToInt32 throw
			// FormatException.
			return Convert.ToInt32(findString);
		}

		public virtual void SetIntegerValue(int integerValue)
		{
			string findString = Convert.ToString(integerValue);
			_xmlElement.SetAttribute("Value", findString);
		}
	}
}
