namespace AppMainPlatform.DialogGUI
{
	/// <summary>
	/// The numeric entry dialog that the applications open from an entry button (and the base of
	/// DoubleDialogEntry); it enters the value as numDialog does.
	/// </summary>
	public class numDialogEntry : numDialog
	{
		public numDialogEntry()
		{
		}

		public numDialogEntry(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu)
			: base(events, platform, param, menu)
		{
		}
	}
}
