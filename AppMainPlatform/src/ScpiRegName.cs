/*
 * Holds the status register names QUES, QUES:MEAS and OPER as constants; the private constructor
 * prevents instances.
 */
using AppMainPlatform;

namespace AppMainPlatform
{
    public sealed class ScpiRegName
    {
        public const string QUES = "QUES";
        public const string QUES_MEAS = "QUES:MEAS";
        public const string OPER = "OPER";

        private ScpiRegName() { }
    }


}
