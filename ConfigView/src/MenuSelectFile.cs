/*
 * Config-set menu titled "Select File" that stores the event collection and sets EraseDialog to
 * false; it adds no buttons or handlers of its own.
 */
using ConfigLib;
using AppMainPlatform;

namespace ConfigView
{
    /// <summary>
    /// メニュー、Select File
    /// </summary>
    public class MenuSelectFile : MenuConfigSet
    {
        /* 共通管理イベントリストへのアクセス */
        EventCollection m_Events;
        public MenuSelectFile(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            m_Events = events;
            menuTitle = "Select File";
            EraseDialog = false;
        }
    }
}
