/*
 * Specializes DataFlash only by setting m_MemoryID to MEMORY_ID.ID_NIOS2 on construction.
 */
namespace Maintenance
{
    public class FirmwareDataFlash : DataFlash
    {
        public FirmwareDataFlash()
        {
            m_MemoryID = MEMORY_ID.ID_NIOS2;
        }
    }


}
