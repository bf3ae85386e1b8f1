/*
 * Reads and writes an Attribute element's Value as a boolean. Only the exact text True reads as
 * true, so true or a missing value read false, and writes store True or False.
 */
namespace Melvedex.Service.Common
{
	public class BooleanAttributeElement : AttributeElement
	{
		public BooleanAttributeElement()
		{
		}


		// Operation
		public virtual bool GetBooleanValue()
		{
			bool booleanValue;
			if (this._xmlElement.GetAttribute("Value") == "True") {
				booleanValue = true;
			} else {
				booleanValue = false;
			}
			return booleanValue;
		}

		public virtual void SetBooleanValue(bool booleanValue)
		{
			string stringValue = booleanValue ? "True" : "False";
			this._xmlElement.SetAttribute("Value", stringValue);
		}
	}
}
