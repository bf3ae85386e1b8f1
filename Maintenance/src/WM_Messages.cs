namespace Maintenance
{
	/// <summary>
	/// Window messages posted with user32 PostMessage.
	/// </summary>
	public enum WM_Messages : uint
	{
		WM_KEYDOWN = 0x0100
	}
}
