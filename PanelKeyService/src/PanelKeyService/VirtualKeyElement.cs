/*
 * Base for key entries: Attach binds the index-th Attribute element under a section. The getters
 * read modifier flags, a hex virtual key, a mouse action code and a decimal value from that
 * element's attributes.
 */
using System;

using System.Xml;

namespace PanelKeyService
{
	public class VirtualKeyElement : Melvedex.Service.Common.Element
	{
		public VirtualKeyElement()
		{
		}

		// Operation
		public virtual bool Attach(XmlElement parentXmlElement, int index)
		{
			// Call base class Attach
			if (base.Attach(parentXmlElement, "Attribute", index) == false) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only the exact text True counts; any other casing reads false. GetShift and GetAlt
		/// follow the same rule.
		/// </summary>
		public virtual bool GetCtrl()
		{
			bool ctrl;
			if (this._xmlElement.GetAttribute("Ctrl") == "True") {
				ctrl = true;
			} else {
				ctrl = false;
			}
			return ctrl;
		}

		public virtual bool GetShift()
		{
			bool key_shift;
			if (this._xmlElement.GetAttribute("Shift") == "True") {
				key_shift = true;
			} else {
				key_shift = false;
			}
			return key_shift;
		}

		public virtual bool GetAlt()
		{
			bool alt;
			if (this._xmlElement.GetAttribute("Alt") == "True") {
				alt = true;
			} else {
				alt = false;
			}
			return alt;
		}

		public virtual uint GetVirtualKey()
		{
			// Base-16 parse: for example, 1B gives 27, and non-hex text throws FormatException.
			return Convert.ToUInt32(this._xmlElement.GetAttribute("VirtualKey"), 16);
		}


		/// <summary>
		/// Unknown or missing names map to 0; for example, WheelUp gives 8.
		/// </summary>
		public virtual uint GetMouse()
		{
			switch (this._xmlElement.GetAttribute("Mouse")) {
				case "MoveUp":
					return 1u;

				case "MoveDown":
					return 2u;

				case "MoveLeft":
					return 3u;

				case "MoveRight":
					return 4u;

				case "BtnLeft":
					return 5u;

				case "BtnRight":
					return 6u;

				case "BtnMiddle":
					return 7u;

				case "WheelUp":
					return 8u;

				case "WheelDown":
					return 9u;

				default:
					return 0u;
			}
		}

		public virtual uint GetValue()
		{
			// Decimal parse: non-numeric text throws FormatException and a negative number throws
			// OverflowException.
			return Convert.ToUInt32(this._xmlElement.GetAttribute("Value"));
		}
	}
}
