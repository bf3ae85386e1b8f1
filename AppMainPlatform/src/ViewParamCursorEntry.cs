/*
 * Double-valued view parameter that also stores a starting cursor position and an up/down step,
 * both fixed when it is constructed.
 */
namespace AppMainPlatform
{
	public class ViewParamCursorEntry : ViewParamDouble
	{
		/// <summary>
		/// カーソルの初期値
		/// </summary>
		private int m_FirstCursor;
		public int FirstCursor
		{
			get { return m_FirstCursor; }
			set { m_FirstCursor = value; }
		}
		public ViewParamCursorEntry(long Id, long menu, long step, long upDown, PrefixDef prefix, int digit, int cursor)
			: base(Id, menu, step, prefix, digit)
		{
			m_FirstCursor = cursor;
			UpDownStep = upDown;
		}
	}
}
