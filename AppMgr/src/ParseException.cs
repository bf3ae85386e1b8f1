/*
 * Carries an eParseCmd code and turns it into a fixed error text, with any extra detail appended
 * after a space.
 */
using System;

namespace AppMgr
{
    public class ParseException : Exception
    {
        private eParseCmd m_ErrNo;

        /// <summary>
        /// Empty base message, so Message returns only the fixed text for the code.
        /// </summary>
        public ParseException(eParseCmd error)
            : base("")
        {
            this.m_ErrNo = error;
        }

        /// <summary>
        /// The extra text goes to the base message; with OUT_OF_RANGE and "x=5", Message returns
        /// "Input value out of range x=5".
        /// </summary>
        public ParseException(eParseCmd error, string add)
            : base(add)
        {
            this.m_ErrNo = error;
        }

        /// <summary>
        /// please display the error message corresponding to the error number
        /// </summary>
        public override string Message
        {
            get
            {
                string sMsg = "";
                // A code with no case leaves the text empty, so only the appended detail remains,
                // led by a space.
                switch (m_ErrNo)
                {
                    case eParseCmd.INSUFFICIENT_DATA:
                        sMsg = "Incorrect parameter count";
                        break;
                    case eParseCmd.INVALID_STRING_DATA:
                        sMsg = "Incorrect string data";
                        break;
                    case eParseCmd.INVALID_NUMERIC_DATA:
                        sMsg = "Incorrect numeric data";
                        break;
                    case eParseCmd.OUT_OF_RANGE:
                        sMsg = "Input value out of range";
                        break;
                    case eParseCmd.NOT_SELECT_TARGET_APP:
                        sMsg = "Please select target application";
                        break;
                    case eParseCmd.NOT_CAL_INFO_FILE:
                        sMsg = "Missing common CAL function file";
                        break;
                    case eParseCmd.NOT_HAVE_CAL_INFO:
                        sMsg = "Target Application has no CAL function";
                        break;
                    case eParseCmd.UNLOAD_APPLICATION:
                        sMsg = "The application doesn't exist";
                        break;
                    // Shares its text with INVALID_STRING_DATA, so the two codes cannot be told
                    // apart from Message alone.
                    case eParseCmd.MSG_INVALID_DATA:
                        sMsg = "Incorrect string data";
                        break;
                }
                string ex = base.Message;
                if (ex != null && ex.Length > 0)
                {
                    sMsg += ' ' + ex;
                }
                return sMsg;
            }
        }
    }
}
