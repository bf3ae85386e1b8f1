namespace AppMainPlatform
{
	/// <summary>
	/// Entry dialog of a hexadecimal parameter: the keys 0-9 and A-F enter the value, which is
	/// sent as it is (no unit, no resolution).
	/// </summary>
	public class hexDialog : numDialog
	{
		public hexDialog(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu)
			: base(events, platform, param, menu)
		{
			NumInputControl.Hexadecimal = true;
		}
	}
}
