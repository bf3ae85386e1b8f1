/*
 * Wraps a MenuInitialize built at construction with a one-element parameter array whose entry is
 * null. DoPreset only loads that menu; the preset itself runs when the menu's Preset button is
 * pressed.
 */
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// Loads the preset menu.
	/// </summary>
	public class Preset
	{
		#region private Member

		private Platform m_Platform;
		private MenuInfo[] m_MenuArray = new MenuInfo[ 1 ];

		#endregion

		#region Constructor

		public Preset(Platform platform)
		{
			m_Platform = platform;

			ParamBaseView[] paramArray = new ParamBaseView[ 1 ];
			
			m_MenuArray[ 0 ] =
				new MenuInitialize(m_Platform, paramArray);
		}

		#endregion
		
		#region function

		public void DoPreset()
		{
			m_Platform.LoadMenu(m_MenuArray[ 0 ]);
		}

		#endregion
	}
}
