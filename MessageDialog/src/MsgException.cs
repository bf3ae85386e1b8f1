using System;

namespace MessageDialog
{
    /// <summary>
    /// Message box of an exception; the owner shows it modally.
    /// </summary>
    public class MsgException : MessageBase
    {
        public MsgException(string msg, string add) : base(msg, add)
        {
            Name = "MsgException";
        }

        public MsgException(MessageInfo info) : base(info)
        {
            Name = "MsgException";
        }
    }
}
