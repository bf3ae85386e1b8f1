/*
 * Pairs a numeric ID with an arbitrary object; both are plain properties that start as 0 and null.
 */
namespace AppMainPlatform
{
    public class MaltiParam
    {
        private long m_ID;
        private object m_Obj;

        public long ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public object Obj
        {
            get { return m_Obj; }
            set { m_Obj = value; }
        }
    }
}
