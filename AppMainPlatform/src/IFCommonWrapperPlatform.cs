/*
 * Gives the process one shared IFCommonWrapperCS object: the constructor is private, and Instance
 * creates the object on its first call and returns it afterwards.
 */
namespace AppMainPlatform
{
    public class IFCommonWrapperPlatform : IFCommonWrapper.IFCommonWrapperCS
    {
        private static IFCommonWrapperPlatform m_singleton = null;

        public static IFCommonWrapperPlatform Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new IFCommonWrapperPlatform();
            }
            return m_singleton;
        }

        private IFCommonWrapperPlatform()
        {
        }
    }
}
