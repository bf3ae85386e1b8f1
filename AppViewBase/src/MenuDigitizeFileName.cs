using AppMainPlatform;

namespace AppViewBase
{
    ///<summary>
    ///MENUDigitize File Name
    ///</summary>
    public class MenuDigitizeFileName : MenuSet
    {
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuDigitizeFileName(Platform platform, ParamBaseView[] paramArray)
            :base(platform, paramArray)
        {
            // Only the title is set; the rest comes from MenuSet.
            this.menuTitle = "Digitize File Name";
        }
        #endregion
    }
}
