/*
 * Base for maintenance data kept in text files. Both virtual methods return true without touching
 * the stream unless overridden.
 */
using System.Windows.Forms;
using System.IO;

namespace Maintenance
{
    public class MaintenanceData
    {

        protected OnOSADatas m_rOnOSADatas;

        public virtual bool DataReadFromFile(StreamReader Reader)
        {
            return true;
        }

        public virtual bool DataWriteToFile(StreamWriter Writer)
        {
            return true;
        }
    }
}
