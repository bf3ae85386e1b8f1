/*
 * Image button whose normal and pushed pictures are the ImgBtnBack resources.
 */
namespace ButtonControlLibrary
{
    public class BackButton : ButtonBase
    {
        public BackButton()
            : base("ImgBtnBack", "ImgBtnBackPush")
        {
        }

        ~BackButton()
        {
        }
    }
}
