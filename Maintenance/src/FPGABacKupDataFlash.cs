/*
 * Specializes DataFlash only by setting m_MemoryID to MEMORY_ID.ID_FPGABACKUP on construction.
 */
namespace Maintenance
{
    public class FPGABackupDataFlash : DataFlash
    {
        public FPGABackupDataFlash()
        {
            m_MemoryID = MEMORY_ID.ID_FPGABACKUP;
        }
    }
}
