namespace PanelKeyService {
	public class EncoderVirtualKeyElement : VirtualKeyElement {
		public EncoderVirtualKeyElement() {
		}
		/// <summary>
		/// Returns 0 only when Direction is exactly "Right"; any other value, including different
		/// casing, returns 1.
		/// </summary>
		public virtual uint GetDirection() {
			if(_xmlElement.GetAttribute("Direction") != "Right")
				return 1;
			else
				return 0;
		}
	}
}
