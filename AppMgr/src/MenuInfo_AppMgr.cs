using System.Drawing;
namespace AppMgr
{
    /// <summary>
    /// class for menu information display
    /// </summary>
    public class MenuInfo_AppMgr
    {
        private string m_Title_AppMgr;			// title of menu
        /// <summary>
        /// Each page holds 16 button slots. Every accessor ignores indexes outside 0..15 and never
        /// throws.
        /// </summary>
        private string[] m_ButtonName = new string[16];		// title of menu button
        private bool[] m_ButtonDisable = new bool[16];		// grayed out status of menu button
        /// <summary>
        /// Defaults to false, so a button stays hidden until it is made visible.
        /// </summary>
        private bool[] m_ButtonVisible = new bool[16];		// output status of menu button
        private Image[] m_ButtonImage = new Image[16]; // menu button pattern image
        private int m_PageNo_AppMgr = 1;			// page No. of menu
        private int m_PageMax_AppMgr = 1;			// Max. page No. of menu

        /// <summary>
        /// constructor
        /// </summary>
        public MenuInfo_AppMgr(string Title, int PageNo, int PageMax)
        {
            m_Title_AppMgr = Title;
            m_PageNo_AppMgr = PageNo;
            m_PageMax_AppMgr = PageMax;
        }

        /// <summary>
        /// setting about a title of the menu
        /// </summary>
        public string menuTitle_AppMgr
        {
            get
            {
                return m_Title_AppMgr;
            }
            set
            {
                m_Title_AppMgr = value;
            }
        }

        /// <summary>
        /// setting about the Menu page number
        /// </summary>
        public int PageN_AppMgr
        {
            get
            {
                return m_PageNo_AppMgr;
            }
            set
            {
                m_PageNo_AppMgr = value;
            }
        }

        /// <summary>
        /// setting about the maximum page number of the menu
        /// </summary>
        public int PageMax_AppMgr
        {
            get
            {
                return m_PageMax_AppMgr;
            }
            set
            {
                m_PageMax_AppMgr = value;
            }
        }

        /// <summary>
        /// define a text of the value of the function key menu
        /// </summary>
        public void SetButtonName(long val, string name)
        {
            if ((0 <= val) && (16 > val))
            {
                m_ButtonName[val] = name;
            }
        }

        /// <summary>
        /// set a grayed out display status of the value of the menu function key
        /// </summary>
        public void SetButtonDisable(long val, bool flag)
        {
            if ((0 <= val) && (16 > val))
            {
                m_ButtonDisable[val] = flag;
            }
        }

        /// <summary>
        /// define an output state of the value of the menu function key
        /// </summary>
        public void SetButtonVisible(long val, bool flag)
        {
            if ((0 <= val) && (16 > val))
            {
                m_ButtonVisible[val] = flag;
            }
        }

        /// <summary>
        /// define an output image of the value of the menu function key
        /// </summary>
        public void SetButtonImage(long val, Image image)
        {
            if ((0 <= val) && (16 > val))
            {
                m_ButtonImage[val] = image;
            }
        }

        /// <summary>
        /// define an image and function name of the value of the menu function key
        /// </summary>
        public void SetButtonData(long val, string name, bool disabled, bool visible, Image image)
        {
            if ((0 <= val) && (16 > val))
            {
                SetButtonName(val, name);
                SetButtonDisable(val, disabled);
                SetButtonVisible(val, visible);
                SetButtonImage(val, image);
            }
        }

        /// <summary>
        /// get the display text of the value of the menu function key
        /// </summary>
        public string GetButtonName(long val)
        {
            if ((0 <= val) && (16 > val))
            {
                return m_ButtonName[val];
            }
            // Out-of-range indexes return an empty name, enabled (false), visible (true) and no
            // image, so callers never have to check the range.
            return "";
        }

        /// <summary>
        /// get a grayed out display status of the value of the menu function key
        /// </summary>
        public bool GetButtonDisable(long val)
        {
            if ((0 <= val) && (16 > val))
            {
                return m_ButtonDisable[val];
            }
            return false;
        }

        /// <summary>
        /// get an output state of the value of the menu function key
        /// </summary>
        public bool GetButtonVisible(long val)
        {
            if ((0 <= val) && (16 > val))
            {
                return m_ButtonVisible[val];
            }
            return true;
        }

        /// <summary>
        /// get an output image of the value of the menu function key
        /// </summary>
        public Image GetButtonImage(long val)
        {
            if ((0 <= val) && (16 > val))
            {
                return m_ButtonImage[val];
            }
            return null;
        }

    }
}
