using System;

namespace MessageDialog
{
    /// <summary>
    /// Message box of an information.
    /// </summary>
    public class MsgInformation : MessageBase
    {
        public MsgInformation(string msg, string add) : base(msg, add)
        {
            Name = "MsgInformation";
        }
    }
}
