/*
 * Turns a list parameter into a drive picker whose entries are drive names. ReNewDriveList
 * rebuilds the entries from FileControl, remaps the old selection to an index in the new list, and
 * keeps the caption taken from DefaultTitle. DefaultTitle caches the title the first time it is
 * non-empty. DriveLetter cuts the "X:" part out of the selected entry's text.
 */
using AppMainPlatform;
using System.Text.RegularExpressions;

namespace AppDocBase
{
    /// <summary>
    /// ParameterÉNÉâÉXÅiì‡ïîÉNÉâÉXÅj
    /// </summary>
    public class AppDocParamDevice : DocParamList
    {
        protected string m_DefaultTitle = "";
        public virtual string DefaultTitle
        {
            get
            {
                // The title is cached only once, on the first read where strTitle is non-empty, so
                // later changes to strTitle are not picked up here.
                if( m_DefaultTitle.Length <= 0 )
                {
                    m_DefaultTitle = this.strTitle;
                }
                return m_DefaultTitle;
            }
        }

        public AppDocParamDevice(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel)
            : base(Id, savetitle, save, powerdownsave, inilevel)
        {

        }

        public virtual string DriveLetter
        {
            get
            {
                // ".:" matches any one character followed by a colon, so an entry such as "USB
                // (E:)" yields "E:". An entry with no colon yields an empty string.
                Regex regex = new Regex(".:");
                return regex.Match(this.GetList()[this.Value]).ToString();
            }
        }

        public virtual void ReNewDriveList()
        {
            string[] driveLetters;
            string[] driveNameList = FileControl.GetDriveInfo(out driveLetters);

            // The previous index is translated against the fresh drive letters so the selection
            // can follow the drive into its new position.
            long preIndex = (long)BaseValue;
            long newIndex = FileControl.GetNewIndexInArray(driveLetters, preIndex);

            // The upper bound comes from the length of DriveNameAll, not from the length of
            // driveNameList.
            ParameterSetList(this.DefaultTitle, SameSet, newIndex, Min, FileControl.DriveNameAll.Length - 1, driveNameList);

            // This is set only after the list is rebuilt, so the new index refers to the new
            // entries.
            BaseValue = newIndex;
        }
    }
}
