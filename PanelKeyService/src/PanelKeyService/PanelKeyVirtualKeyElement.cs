/*
 * Adds the hex Code attribute to normal and shift key entries, and a Repeat flag to normal ones;
 * TableElement copies these into the API arrays.
 */
using System;


namespace PanelKeyService
{
	public class NormalVirtualKeyElement : VirtualKeyElement
	{
		public NormalVirtualKeyElement()
		{
		}

		// Operation
		public virtual UInt32 GetCode()
		{
			// Base-16 parse: for example, 1A gives 26.
			return Convert.ToUInt32(this._xmlElement.GetAttribute("Code"), 16);
		}

		public virtual bool GetRepeat()
		{
			bool repeat;
			if (this._xmlElement.GetAttribute("Repeat") == "True") {
				repeat = true;
			} else {
				repeat = false;
			}
			return repeat;
		}
	}

	public class ShiftVirtualKeyElement : VirtualKeyElement
	{
		public ShiftVirtualKeyElement()
		{
		}

		// Operation
		public virtual UInt32 GetCode()
		{
			return Convert.ToUInt32(this._xmlElement.GetAttribute("Code"), 16);
		}
	}
}
