/*
 * Looks up where a parameter with a given ID sits in a parameter array. CreateMenu,
 * CreateViewParams and CreateDocParams return 0, and SetCommonParams returns without acting.
 * AccessoryMenuBase creates an instance for each lookup it makes.
 */
using System.Windows.Forms;

namespace AppMainPlatform
{
    public class AccessoryMenuArrayDef
    {
        public AccessoryMenuArrayDef()
        {

        }

        public long CreateMenu(long ArrayIndex, MenuInfo[] array, Platform platform, ParamBaseView[] paramArray, EventCollection events)
        {
            return 0;
        }

        public long CreateViewParams(long ArrayIndex, ParamBaseView[] paramArray)
        {
            return 0;
        }

        public long CreateDocParams(long ArrayIndex, ParamBaseDoc[] paramArray)
        {
            return 0;
        }

        public void SetCommonParams(ParamBase[] paramArray)
        {
            return;
        }


        /// <summary>
        /// Scans from index 0 and returns the first position whose ID equals paramId, or -1 when
        /// none match, including for an empty array. The callers use the result directly as an
        /// index, so they rely on the ID being present.
        /// </summary>
        public long  GetParamIndex( ParamBase[] paramArray, long paramId )
        {
            long result = -1;
            for( long loop= 0, max = paramArray.GetLength(0); loop<max; loop++ )
            {
                if( paramArray[loop].ID == paramId)
                {
                    result = loop;
                     break;
                }
            }
            return result;
        }

    }
}
