/*
 * Common base for the save and recall menus that adds only a fixed list of file name headers, read
 * through FileHeader.
 */
namespace AppMainPlatform
{
	public class MenuSaveRecallBase : MenuInfo
	{
		#region Private Member

		/// <summary>
		/// Element 0, Param, is the header that the save and recall menus here use.
		/// </summary>
		private readonly string[] m_FileHeader = 
		{
			"Param","Corre" , ""
		};

		#endregion

		#region Property Routine

		public string[] FileHeader
		{
			get { return m_FileHeader; }
		}

		#endregion

		#region Constructor

		/// <summary>
		///
		/// </summary>
		/// <param name="platform">platform</param>
		/// <param name="paramArray">paramArray</param>
		public MenuSaveRecallBase(Platform platform, ParamBaseView[] paramArray) : 
			base(platform, paramArray)
		{
		}

		#endregion
	}
}
