/*
 * Keeps panel key settings in PanelKey.xml beside the executable and passes them to the PanelKey
 * API. Attach reads the Commons parameters and every PanelTable table into bound elements. Setters
 * called with update true first write the value into the XML store and then send the stored value
 * to the API. Getters called with update true query the API and cache its answer in the XML, so
 * Save persists it. API calls pass 0 as the first argument and throw an Exception when they return
 * false.
 */
using System;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.Xml;

using PanelKey = Melvedex.Service.Common.PanelKey;
using Directory = System.IO.Directory;
using Collections = System.Collections;
using System.IO;

namespace PanelKeyService
{
	public class PanelKeyDocument : Melvedex.Service.Common.Document
	{
		/// <summary>
		/// Read once during Attach from the ShutdownTimer attribute. It has no setter and no bound
		/// element, so nothing here changes it in the XML.
		/// </summary>
		protected int _shutdownTimer;
		/// <summary>
		/// These three are bound during Attach and hold their values in the XML as int; the public
		/// methods cast them to and from UInt32.
		/// </summary>
		protected Melvedex.Service.Common.IntegerAttributeElement _encodeBufferTime; // Encoder buffering time value store
		protected Melvedex.Service.Common.IntegerAttributeElement _accelerationPowerX; // Encoder Acceleration Power store
		protected Melvedex.Service.Common.IntegerAttributeElement _accelerationMaxCount; // Encoder Acceleration MaxCount store
		protected Melvedex.Service.Common.BooleanAttributeElement _debugControl; // Debug disp strore
		/// <summary>
		/// Filled by Attach in document order and emptied by Detach. Attach only appends, so it
		/// must follow a Detach to avoid double entries.
		/// </summary>
		protected Collections.ArrayList _tableArray; // TableElement object

		public PanelKeyDocument()
		{
			// Document file full path
			this._documentFilePath = Application.StartupPath + @"\PanelKey.xml";
			this._encodeBufferTime = new Melvedex.Service.Common.IntegerAttributeElement();
			this._accelerationPowerX = new Melvedex.Service.Common.IntegerAttributeElement();
			this._accelerationMaxCount = new Melvedex.Service.Common.IntegerAttributeElement();
			this._debugControl = new Melvedex.Service.Common.BooleanAttributeElement();
			this._tableArray = new Collections.ArrayList(); // Array new
		}

		/// <summary>
		/// base.Attach runs first because it binds _params, and both Commons and PanelTable are
		/// looked up under it.
		/// </summary>
		protected override void Attach()
		{
			// Call base class Attach
			base.Attach();

			// Params
			Melvedex.Service.Common.Element paramsElement = new Melvedex.Service.Common.Element();
			paramsElement.Attach(this._params.GetXmlElement(), "Commons");

			// Atach XmlElement For Value
			// Attach ShutdownTimer
			Melvedex.Service.Common.IntegerAttributeElement ShutdownTimer = new Melvedex.Service.Common.IntegerAttributeElement();
			ShutdownTimer.Attach(paramsElement.GetXmlElement(), "ShutdownTimer");
			_shutdownTimer = ShutdownTimer.GetIntegerValue();
			// Attach XmlElement For Value
			// Attach _encodeBufferTime
			_encodeBufferTime.Attach(paramsElement.GetXmlElement(), "EncodeBufferTime");
			// Attach _accelerationPowerX
			_accelerationPowerX.Attach(paramsElement.GetXmlElement(), "AccelerationPowerX");
			// Attach _accelerationMaxCount
			_accelerationMaxCount.Attach(paramsElement.GetXmlElement(), "AccelerationMaxCount");
			// Attach _debugControl
			_debugControl.Attach(paramsElement.GetXmlElement(), "DebugControl");

			// PanelTable Element
			Melvedex.Service.Common.Element tableArrayElement = new Melvedex.Service.Common.Element();
			tableArrayElement.Attach(this._params.GetXmlElement(), "PanelTable");

			// Atach XmlElement of _tableArray
			for (int i = 0; ; i++) {
				// TableElement object
				TableElement tableElement = new TableElement();
				// Tables are taken by index until the first one that fails to bind, so list order
				// matches the XML.
				if (tableElement.Attach(tableArrayElement.GetXmlElement(), i) == false) {
					break;
				}
				this._tableArray.Add(tableElement);
			}
		}

		/// <summary>
		/// Bound values and tables are detached before base.Detach detaches _params and clears the
		/// ProjectDefine strings. _shutdownTimer keeps its last value.
		/// </summary>
		protected override void Detach()
		{
			// Atach XmlElement For Value
			_encodeBufferTime.Detach();
			_accelerationPowerX.Detach();
			_accelerationMaxCount.Detach();
			_debugControl.Detach();

			// Item object release
			for (int i = 0; i < _tableArray.Count; i++) {
				((TableElement)this._tableArray[i]).Detach();
			}
			this._tableArray.Clear();

			// Cal base class Detach
			base.Detach();
		}


		public void SetActiveTable(TableElement tableElement)
		{
			// Active PanelTable
			string tableName = tableElement.GetName();
			// Sends only the table's Name attribute; no local state changes.
			if (Melvedex.Service.Common.PanelKey.PK_SetActiveVirtualKeyCodeTable(0, tableName) == false) {
				throw new Exception("Error Calling PK_SetActiveVirtualKeyCodeTable()");
			}
		}

		public TableElement GetActiveTable()
		{
			// Get ActivePanelTable Name
			System.Text.StringBuilder tableName = new System.Text.StringBuilder(257);
			// The API writes the active table's name into this buffer, created with a capacity of
			// 257 characters.
			if (Melvedex.Service.Common.PanelKey.PK_GetActiveVirtualKeyCodeTable(0, tableName) == false) {
				throw new Exception("Error Calling PK_GetActiveVirtualKeyCodeTable()");
			}

			// Search for Name
			for (int i = 0; i < GetTableCount(); i++) {
				TableElement tableElement = GetTableElement(i);
				if (tableElement.GetName() == tableName.ToString()) {
					return tableElement;
				}
			}
			return null;
		}

		public void SetPanelKeyControl(bool enable)
		{
			// This and the next three methods pass straight through to the API; nothing is stored
			// in the XML.
			if (PanelKey.PK_SetEnablePanelKey(0, enable) == false) {
				throw new Exception("Error Calling PK_SetEnablePanelKey()");
			}
		}

		public Boolean GetPanelKeyControl()
		{
			bool enable = false;
			if (PanelKey.PK_GetEnablePanelKey(0, out enable) == false) {
				throw new Exception("Error Calling PK_GetEnablePanelKey()");
			}

			return enable;
		}

		public void SetShiftKeyControl(bool enable)
		{
			if (PanelKey.PK_SetEnableShiftKeyControl(0, enable) == false) {
				throw new Exception("Error Calling PK_SetEnableShiftKeyControl()");
			}
		}

		public Boolean GetShiftKeyControl()
		{
			bool enable = false;
			if (PanelKey.PK_GetEnableShiftKeyControl(0, out enable) == false) {
				throw new Exception("Error Calling PK_GetEnableShiftKeyControl()");
			}

			return enable;
		}

		/// <summary>
		/// In the default unchecked context the casts keep the bits: (int)3000000000 is
		/// -1294967296, and (UInt32)-1294967296 is 3000000000 again.
		/// </summary>
		public void SetEncodeBufferTime(UInt32 time, bool update)
		{
			// Store
			this._encodeBufferTime.SetIntegerValue((int)time);

			// Execute
			if (update) {
				// Get time from store
				time = (UInt32)this._encodeBufferTime.GetIntegerValue();
				// The API receives the value read back from the store, so the device gets what the
				// XML holds.
				if (Melvedex.Service.Common.PanelKey.PK_SetEncoderBufferingTime(0, time) == false) {
					throw new Exception("Error Calling PK_SetEncoderBufferingTime()");
				}
			}
		}

		/// <summary>
		/// With update false, this returns the cached XML value without calling the API.
		/// </summary>
		public UInt32 GetEncodeBufferTime(bool update)
		{
			// Get Time
			if (update) {
				uint time = 100;
				// The store is written only after the call succeeds; a failure throws and leaves
				// it unchanged.
				if (Melvedex.Service.Common.PanelKey.PK_GetEncoderBufferingTime(0, out time) == false) {
					throw new Exception("Error Calling PK_GetEncoderBufferingTime()");
				}

				// Store
				this._encodeBufferTime.SetIntegerValue((int)time);
			}

			return (UInt32)this._encodeBufferTime.GetIntegerValue();
		}

		/// <summary>
		/// The API sets power and max count together, so the other value comes from the store. For
		/// example, SetAccelerationPowerX(3, true) with a stored max count of 100 sends (3, 100).
		/// </summary>
		public void SetAccelerationPowerX(UInt32 powX, bool update)
		{
			// Store powX
			this._accelerationPowerX.SetIntegerValue((int)powX);

			// Execute
			if (update) {
				// Get powX from store
				powX = (UInt32)this._accelerationPowerX.GetIntegerValue();

				// Get MaxCount from store
				UInt32 maxCount = (UInt32)this._accelerationMaxCount.GetIntegerValue();

				// Execute
				if (Melvedex.Service.Common.PanelKey.PK_SetEncoderAcceleration(0, powX, maxCount) == false) {
					throw new Exception("Error Calling PK_SetEncoderAcceleration()");
				}
			}
		}

		/// <summary>
		/// One API call returns both values and both are cached, so a later
		/// GetAccelerationMaxCount(false) also reflects the device.
		/// </summary>
		public UInt32 GetAccelerationPowerX(bool update)
		{
			// Get ACC PowX
			if (update) {
				uint powX = 1;
				uint maxCount = 100;
				if (Melvedex.Service.Common.PanelKey.PK_GetEncoderAcceleration(0, out powX, out maxCount) == false) {
					throw new Exception("Error Calling PK_GetEncoderAcceleration()");
				}

				// Store
				this._accelerationPowerX.SetIntegerValue((int)powX);
				this._accelerationMaxCount.SetIntegerValue((int)maxCount);
			}

			return (UInt32)this._accelerationPowerX.GetIntegerValue();
		}

		/// <summary>
		/// Mirror of SetAccelerationPowerX: the power value sent is whatever the store holds.
		/// </summary>
		public void SetAccelerationMaxCount(UInt32 maxCount, bool update)
		{
			// Store
			this._accelerationMaxCount.SetIntegerValue((int)maxCount);

			// Execute
			if (update) {
				// Get powX from store
				UInt32 powX = (UInt32)this._accelerationPowerX.GetIntegerValue();

				// Get MaxCount from store
				maxCount = (UInt32)this._accelerationMaxCount.GetIntegerValue();

				// Execute
				if (Melvedex.Service.Common.PanelKey.PK_SetEncoderAcceleration(0, powX, maxCount) == false) {
					throw new Exception("Error Calling PK_SetEncoderAcceleration()");
				}
			}
		}

		/// <summary>
		/// Also caches both values, like GetAccelerationPowerX.
		/// </summary>
		public UInt32 GetAccelerationMaxCount(bool update)
		{
			// Get ACC MaxCount
			if (update) {
				uint powX = 1;
				uint maxCount = 100;
				if (Melvedex.Service.Common.PanelKey.PK_GetEncoderAcceleration(0, out powX, out maxCount) == false) {
					throw new Exception("Error Calling PK_GetEncoderAcceleration()");
				}

				// Store
				this._accelerationPowerX.SetIntegerValue((int)powX);
				this._accelerationMaxCount.SetIntegerValue((int)maxCount);
			}

			return (UInt32)this._accelerationMaxCount.GetIntegerValue();
		}

		/// <summary>
		/// Only the XML changes, and the value persists after Save; no API call is made.
		/// </summary>
		public void SetDebugControl(bool enable)
		{
			// Store
			this._debugControl.SetBooleanValue(enable);
		}

		public Boolean GetDebugControl()
		{
			return this._debugControl.GetBooleanValue();
		}


		public int GetTableCount()
		{
			return this._tableArray.Count;
		}

		/// <summary>
		/// Only the upper bound is checked. An index at or past the count gives null, while a
		/// negative index makes ArrayList throw ArgumentOutOfRangeException.
		/// </summary>
		public TableElement GetTableElement(int index)
		{
			if (index < this._tableArray.Count) {
				return (TableElement)_tableArray[index];
			} else {
				return null;
			}
		}

		/// <summary>
		/// If any table's RegisterVirtualKey throws, the later tables are skipped and no table is
		/// activated.
		/// </summary>
		public void RegisterVirtualKeyTable()
		{
			// Clear
			if (PanelKey.PK_ClearVirtualKeyCodeTable(0) == false) {
				throw new Exception("Error Calling PK_ClearVirtualKeyCodeTable()");
			}

			// Execute
			TableElement defaultTableElement = null;
			for (int i = 0; i < GetTableCount(); i++) {
				// Get
				TableElement tableElement = GetTableElement(i);

				// Set VirtualKey
				tableElement.RegisterVirtualKey();

				// Default Check
				if (tableElement.GetName() == "Default") {
					// The name test is exact and case-sensitive, and with several tables named
					// Default the last one wins. Without one, this method leaves the active table
					// as the API had it.
					defaultTableElement = tableElement;
				}
			}

			// Default
			if (defaultTableElement != null) {
				// Active set
				SetActiveTable(defaultTableElement);
			}
		}

		public int GetShutdownTimer()
		{
			// Value from the last Attach, or 0 before any Attach.
			return this._shutdownTimer;
		}
	}
}
