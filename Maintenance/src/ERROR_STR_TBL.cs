/*
 * Holds one error entry: a Japanese message, an English message and a numeric ID, all assigned
 * together by Set.
 */
using System;

namespace Maintenance
{
    public class ERROR_STR_TBL
    {
        public String strErrorMsgJP;
        public String strErrorMsgEN;
        public Int32 ErrorID;

        public void Set( String strJP, String strEN, Int32 nID )
        {
            strErrorMsgEN = strEN;
            strErrorMsgJP = strJP;
            ErrorID = nID;
        }
    }
}
