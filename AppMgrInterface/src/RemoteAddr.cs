/*
 * Plain holder for one remote target's identifying strings, set in the constructor; usbfunc and
 * addr are read-only afterwards, while usbtype, term and lang can be replaced.
 */
namespace AppMgrInterface
{
    /// <summary>
    /// RemoteAddr の概要の説明です。
    /// </summary>
    public class RemoteAddr
    {
        private string  m_UsbFunc;  // usbfunc [v,ng,wl,nvna,qwa,p]
        private string  m_UsbType;  // usbtype [064,067,137,243,465,801,917,1001...]
        private string  m_Term;     // term [0108,0109,0110...]
        private string  m_Addr;     // RemoteIntfオブジェクト識別用アドレス（m_usbfunc+:+m_usbtype+:+m_term：nvna:137:0112など）
        private string  m_Lang;     // 言語

        /// <summary>
        /// コンストラクター
        /// </summary>
        public RemoteAddr( string func, string type, string term, string addr, string lang )
        {
            // The address is not built here from func, type and term. It is kept as given, so it
            // can disagree with them if the caller passes mismatched values or later sets usbtype
            // or term.
            m_UsbFunc = func;
            m_UsbType = type;
            m_Term    = term;
            m_Addr    = addr;
            m_Lang    = lang;
        }

        public string usbfunc{              // func
            get{ return m_UsbFunc; }
        }
        public string usbtype{              // type
            set{ m_UsbType = value; }
            get{ return m_UsbType; }
        }
        public string term{                 // term
            set{ m_Term = value; }
            get{ return m_Term; }
        }
        public string addr{                 // addr
            get{ return m_Addr; }
        }
        public string lang{                 // 言語
            set{ m_Lang = value; }
            get{ return m_Lang; }
        }
    }
}
