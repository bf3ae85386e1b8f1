/*
 * Holds a device-selection list whose choices come from the drives that FileControl reports.
 * ReNewDriveList rebuilds that list and moves the selection so it still points at the same stored
 * value. DefaultTitle caches the title used for each rebuild, and DriveLetter reads the current
 * selection's text.
 */
namespace AppViewBase
{
    using AppMainPlatform;
    using System.Text.RegularExpressions;

    public class AppViewParamDevice : ViewParamList
    {
        protected string m_DefaultTitle = "";

        public AppViewParamDevice(long Id, long menu, long step) : base(Id, menu, step)
        {
        }

        public virtual void ReNewDriveList()
        {
            string[] textListArray;
            string[] driveInfo = FileControl.GetDriveInfo(out textListArray);
            long baseValue = (long) base.BaseValue;
            // Finds where the stored base value falls in the freshly read list, so the selection
            // can follow it after a rebuild.
            long newIndexInArray = FileControl.GetNewIndexInArray(textListArray, baseValue);
            base.ParameterSetList(this.DefaultTitle, base.SameSet, newIndexInArray, base.Min, FileControl.DriveNameAll.Length - 1, driveInfo);
            base.BaseValue = newIndexInArray;
        }

        public virtual string DefaultTitle
        {
            get
            {
                if (this.m_DefaultTitle.Length <= 0)
                {
                    this.m_DefaultTitle = base.strTitle;
                }
                return this.m_DefaultTitle;
            }
        }

        public virtual string DriveLetter
        {
            get
            {
                // Returns the first two-character "x:" match in the selected text, or an empty
                // string when nothing matches.
                return new Regex(".:").Match(base.GetList()[base.Value]).ToString();
            }
        }
    }
}
