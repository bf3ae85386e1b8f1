/*
 * Image button drawn from the ImgBtnTop and ImgBtnTopPush resource bitmaps.
 */
namespace ButtonControlLibrary
{
    public class TopButton : ButtonBase
    {
        public TopButton()
            : base("ImgBtnTop", "ImgBtnTopPush")
        {
        }

        ~TopButton()
        {
        }
    }
}
