/*
 * Image button drawn from the ImgBtnMore and ImgBtnMorePush resource bitmaps.
 */
namespace ButtonControlLibrary
{
    public class MoreButton : ButtonBase
    {
        public MoreButton()
            : base("ImgBtnMore", "ImgBtnMorePush")
        {
        }

        ~MoreButton()
        {
        }
    }
}
