/*
 * Exposes one static menu limit, MENU_MAX, from a class with only a private constructor.
 */
namespace AppViewBase
{
    public sealed class AppViewDefine
    {

        private AppViewDefine()
        {
        }
        
        public static int MENU_MAX = 62 ;
    }
}
