/*
 * Returns a fixed period as the decimal separator, whatever the system culture is.
 */
namespace AppMainPlatform
{
    public class SaCurrentCulture
    {
        public SaCurrentCulture()
        {
        }

        public static string NumberDecimalSeparator()
        {
            return ".";
        }
    }

}
