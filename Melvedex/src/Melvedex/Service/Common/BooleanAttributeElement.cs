/*
 * Maps an attribute entry's Value to a bool: only the exact, case-sensitive text True reads as
 * true, and writing stores True or False.
 */
namespace Melvedex.Service.Common
{
	public class BooleanAttributeElement : AttributeElement
	{
		public BooleanAttributeElement()
		{
		}

		public virtual bool GetBooleanValue()
		{
			string findString = _xmlElement.GetAttribute("Value");
			if (findString == "True")
			{
				return true;
			}

			return false;
		}

		public virtual void SetBooleanValue(bool booleanValue)
		{
			string findString = (booleanValue == true) ? "True" : "False";
			_xmlElement.SetAttribute("Value", findString);
		}
	}
}
