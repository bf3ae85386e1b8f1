/*
 * Specializes DataFlash only by setting m_MemoryID to MEMORY_ID.ID_FPGA on construction.
 */
namespace Maintenance
{
    public class FPGADataFlash : DataFlash
    {
        public FPGADataFlash()
        {
            m_MemoryID = MEMORY_ID.ID_FPGA;
        }
    }
}
