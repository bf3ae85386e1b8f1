namespace AppMainPlatform
{
	/// <summary>
	/// Entry dialog of a numeric string parameter (ViewParamEntryNumericString): a number entered
	/// digit by digit on the ten-key, as numDialog enters it.
	/// </summary>
	public class numericalStringDialog : numDialog
	{
		public numericalStringDialog(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu)
			: base(events, platform, param, menu)
		{
		}
	}
}
