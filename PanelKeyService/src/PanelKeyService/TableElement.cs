/*
 * Represents one Table element from the PanelTable section. Attach binds it by position and
 * gathers its Normal, Shift and Encoder sections into three lists of key-entry objects.
 * RegisterVirtualKey turns those lists into PanelKey API arrays and registers them under the
 * table's Name. Detach detaches the entries and clears the lists. PanelKeyDocument creates one
 * TableElement per table and calls RegisterVirtualKey for each.
 */
using System;
using System.Linq;
using System.Text;

using PanelKey = Melvedex.Service.Common.PanelKey;
using Collections = System.Collections;
using System.Xml;

namespace PanelKeyService
{
	public class TableElement : Melvedex.Service.Common.Element
	{
		/// <summary>
		/// Each list holds only its own element type, and Detach casts entries back to that type.
		/// </summary>
		protected Collections.ArrayList _normalVirtualKeyArray; // NormalVirtualKeyElement object
		protected Collections.ArrayList _shiftVirtualKeyArray; // ShiftVirtualKeyElement object
		protected Collections.ArrayList _encoderVirtualKeyArray; // EncoderVirtualKeyElement object

		/// <summary>
		/// The lists exist from construction, so the count methods return 0 and the getters work
		/// even before Attach.
		/// </summary>
		public TableElement()
		{
			// Array new
			this._normalVirtualKeyArray = new Collections.ArrayList();
			this._shiftVirtualKeyArray = new Collections.ArrayList();
			this._encoderVirtualKeyArray = new Collections.ArrayList();
		}

		// Method
		public override string ToString()
		{
			// Returns the Name attribute, so anything that formats the table as text shows its
			// name.
			return GetName();
		}

		// Operation
		public bool Attach(XmlElement parentXmlElement, int index)
		{
			// Call base class Attach
			if (base.Attach(parentXmlElement, "Table", index) == false) {
				// When no Table sits at this index, the lists stay untouched and false ends
				// PanelKeyDocument's loop.
				return false;
			}


			// Atach XmlElement For Value
			int i = 0;

			// Normal
			Melvedex.Service.Common.Element normalElement = new Melvedex.Service.Common.Element(); // Normal
			// Each section is bound under this table's element. Its entries are read by index
			// until the first one fails to bind, keeping XML order.
			normalElement.Attach(GetXmlElement(), "Normal");
			i = 0;
			while (true) {
				// NormalVirtualKeyElement object
				NormalVirtualKeyElement normalVirtualKeyElement = new NormalVirtualKeyElement();
				if (normalVirtualKeyElement.Attach(normalElement.GetXmlElement(), i) == false) {
					break;
				}
				this._normalVirtualKeyArray.Add(normalVirtualKeyElement);
				i++;
			}

			// Shift
			Melvedex.Service.Common.Element shiftElement = new Melvedex.Service.Common.Element();
			// Shift entries follow the same pattern into their own list.
			shiftElement.Attach(GetXmlElement(), "Shift");
			i = 0;
			while (true) {
				// ShiftVirtualKeyElement object
				ShiftVirtualKeyElement ShiftVirtualKeyElement = new ShiftVirtualKeyElement();
				if (ShiftVirtualKeyElement.Attach(shiftElement.GetXmlElement(), i) == false) {
					break;
				}
				this._shiftVirtualKeyArray.Add(ShiftVirtualKeyElement);
				i++;
			}

			// Encoder
			Melvedex.Service.Common.Element encoderElement = new Melvedex.Service.Common.Element();// Encoder
			// Encoder entries likewise go into their own list.
			encoderElement.Attach(GetXmlElement(), "Encoder");
			i = 0;
			while (true) {
				// EncoderVirtualKeyElement object
				EncoderVirtualKeyElement encoderVirtualKeyElement = new EncoderVirtualKeyElement();
				if (encoderVirtualKeyElement.Attach(encoderElement.GetXmlElement(), i) == false) {
					break;
				}
				this._encoderVirtualKeyArray.Add(encoderVirtualKeyElement);
				i++;
			}

			// True once the Table itself is bound, whatever the number of entries found.
			return true;
		}

		/// <summary>
		/// Entries are detached and the lists cleared before base.Detach. Attach never clears them
		/// itself, so this is what lets a later Attach start from empty lists.
		/// </summary>
		public override void Detach()
		{
			// Item object release
			for (int i = 0; i < _normalVirtualKeyArray.Count; i++) {
				((NormalVirtualKeyElement)(this._normalVirtualKeyArray[i])).Detach();
			}
			this._normalVirtualKeyArray.Clear();

			for (int i = 0; i < _shiftVirtualKeyArray.Count; i++) {
				((ShiftVirtualKeyElement)(this._shiftVirtualKeyArray[i])).Detach();
			}
			this._shiftVirtualKeyArray.Clear();

			for (int i = 0; i < _encoderVirtualKeyArray.Count; i++) {
				((EncoderVirtualKeyElement)(this._encoderVirtualKeyArray[i])).Detach();
			}
			this._encoderVirtualKeyArray.Clear();

			// Call base class Detach
			base.Detach();
		}

		public virtual string GetName()
		{
			// GetAttribute gives an empty string when Name is absent. This name is the key both
			// for activating a table and for finding the active one.
			return this._xmlElement.GetAttribute("Name");
		}


		public int GetNormalVirtualKeyCount()
		{
			return this._normalVirtualKeyArray.Count;
		}

		/// <summary>
		/// As in the other entry getters, an index at or past the count gives null and a negative
		/// index throws ArgumentOutOfRangeException.
		/// </summary>
		public NormalVirtualKeyElement GetNormalVirtualKeyElement(int index)
		{
			if (index < this._normalVirtualKeyArray.Count) {
				return (NormalVirtualKeyElement)this._normalVirtualKeyArray[index];
			} else {
				return null;
			}
		}


		public int GetShiftVirtualKeyCount()
		{
			return this._shiftVirtualKeyArray.Count;
		}

		public ShiftVirtualKeyElement GetShiftVirtualKeyElement(int index)
		{
			if (index < this._shiftVirtualKeyArray.Count) {
				return (ShiftVirtualKeyElement)this._shiftVirtualKeyArray[index];
			} else {
				return null;
			}
		}


		public int GetEncoderVirtualKeyCount()
		{
			return this._encoderVirtualKeyArray.Count;
		}

		public EncoderVirtualKeyElement GetEncoderVirtualKeyElement(int index)
		{
			if (index < _encoderVirtualKeyArray.Count) {
				return (EncoderVirtualKeyElement)this._encoderVirtualKeyArray[index];
			} else {
				return null;
			}
		}


		/// <summary>
		/// The arrays are sized by the current counts, so a section with no entries sends an empty
		/// array and a count of 0.
		/// </summary>
		public void RegisterVirtualKey()
		{
			int i;

			//  Convert to PK_VIRTUALKEY
			PanelKey.PK_VIRTUALKEY[] normalVirtualKeyArray = new PanelKey.PK_VIRTUALKEY[GetNormalVirtualKeyCount()];
			// A parse failure in GetCode, GetVirtualKey or GetValue throws here, before the API
			// call, so this table is not registered at all.
			for (i = 0; i < GetNormalVirtualKeyCount(); i++) {
				NormalVirtualKeyElement normalVirtualKeyElement = GetNormalVirtualKeyElement(i);
				normalVirtualKeyArray[i].dwPanelKeyCode = normalVirtualKeyElement.GetCode();
				normalVirtualKeyArray[i].dwVirtualKeyCode = normalVirtualKeyElement.GetVirtualKey();
				normalVirtualKeyArray[i].bRepeat = normalVirtualKeyElement.GetRepeat();
				normalVirtualKeyArray[i].bCtrl = normalVirtualKeyElement.GetCtrl();
				normalVirtualKeyArray[i].bShift = normalVirtualKeyElement.GetShift();
				normalVirtualKeyArray[i].bAlt = normalVirtualKeyElement.GetAlt();
				normalVirtualKeyArray[i].dwMouseEvent = normalVirtualKeyElement.GetMouse();
				normalVirtualKeyArray[i].dwValue = normalVirtualKeyElement.GetValue();
			}

			//  Convert to PK_SHIFTVIRTUALKEY
			PanelKey.PK_SHIFTVIRTUALKEY[] shiftVirtualKeyArray = new PanelKey.PK_SHIFTVIRTUALKEY[GetShiftVirtualKeyCount()];
			// Shift entries fill the same fields as normal ones except for a repeat flag.
			for (i = 0; i < GetShiftVirtualKeyCount(); i++) {
				ShiftVirtualKeyElement shiftVirtualKeyElement = GetShiftVirtualKeyElement(i);
				shiftVirtualKeyArray[i].dwPanelKeyCode = shiftVirtualKeyElement.GetCode();
				shiftVirtualKeyArray[i].dwVirtualKeyCode = shiftVirtualKeyElement.GetVirtualKey();
				shiftVirtualKeyArray[i].bCtrl = shiftVirtualKeyElement.GetCtrl();
				shiftVirtualKeyArray[i].bShift = shiftVirtualKeyElement.GetShift();
				shiftVirtualKeyArray[i].bAlt = shiftVirtualKeyElement.GetAlt();
				shiftVirtualKeyArray[i].dwMouseEvent = shiftVirtualKeyElement.GetMouse();
				shiftVirtualKeyArray[i].dwValue = shiftVirtualKeyElement.GetValue();
			}

			//  Convert to PK_ENCODERVIRTUALKEY
			PanelKey.PK_ENCODERVIRTUALKEY[] encoderVirtualKeyArray = new PanelKey.PK_ENCODERVIRTUALKEY[GetEncoderVirtualKeyCount()];
			// Encoder entries are keyed by direction instead of a panel key code.
			for (i = 0; i < GetEncoderVirtualKeyCount(); i++) {
				EncoderVirtualKeyElement encoderVirtualKeyElement = GetEncoderVirtualKeyElement(i);
				encoderVirtualKeyArray[i].dwDirection = encoderVirtualKeyElement.GetDirection();
				encoderVirtualKeyArray[i].dwVirtualKeyCode = encoderVirtualKeyElement.GetVirtualKey();
				encoderVirtualKeyArray[i].bCtrl = encoderVirtualKeyElement.GetCtrl();
				encoderVirtualKeyArray[i].bShift = encoderVirtualKeyElement.GetShift();
				encoderVirtualKeyArray[i].bAlt = encoderVirtualKeyElement.GetAlt();
				encoderVirtualKeyArray[i].dwMouseEvent = encoderVirtualKeyElement.GetMouse();
				encoderVirtualKeyArray[i].dwValue = encoderVirtualKeyElement.GetValue();
			}

			// Execute
			if (Melvedex.Service.Common.PanelKey.PK_SetVirtualKeyCodeTable(0, (string)GetName(), normalVirtualKeyArray, (UInt32)normalVirtualKeyArray.Length, shiftVirtualKeyArray, (UInt32)shiftVirtualKeyArray.Length, encoderVirtualKeyArray, (UInt32)encoderVirtualKeyArray.Length) == false) {
				// All three arrays and their lengths go in one call under the table's name.
				throw new Exception("Error Calling PK_SetVirtualKeyCodeTable()");
			}
		}
	}
}
