/*
 * Select Device menu that takes its Set and Cancel keys and card buttons from MenuConfigSet and
 * changes only the title.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// ¸Ţ´ş>Parameter Setting>Select Devuce
	public class MenuDeviceSet : MenuConfigSet
	{
		private EventCollection m_Events;


		public MenuDeviceSet(Platform platform, ParamBaseView[] paramArray, EventCollection events)
			: base(platform, paramArray)
		{
			m_Events = events;

			menuTitle = "Select Device";
			
			EraseDialog = false;
		}
	}
}
