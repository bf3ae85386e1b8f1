using AppMainPlatform.Scpi;

namespace AppMgr
{
    /// <summary>
    /// Sets up the QUES, QUES:MEAS and OPER extended registers and forwards their summaries into
    /// the remote STB.
    /// </summary>
    public class ScpiRegister
    {
        RegisterMgr m_RegMgr;
        AppMgrCtrl m_MgrCtrl;
        RemoteRegister m_RmtReg;

        public ScpiRegister(AppMgrCtrl ctrl, RemoteRegister rmtReg)
        {
            m_MgrCtrl = ctrl;
            m_RmtReg = rmtReg;
            
            m_RegMgr = new RegisterMgr();
            m_RegMgr.AddRegister("QUES", new ExtendedRegister(0, 0xffff, 0, 0), string.Empty, 3);
            // QUES:MEAS is a child of QUES. The last argument is the summary bit position in its
            // parent; for the top-level registers it is the position in STB.
            m_RegMgr.AddRegister("QUES:MEAS", new ExtendedRegister(0, 0xffff, 0, 0), "QUES", 9);
            m_RegMgr.AddRegister("OPER", new ExtendedRegister(0, 0xffff, 0, 2), string.Empty, 7);
        }
        public void Initialize()
        {
            m_RegMgr.InitializeRegister();
        }
        public void ClearStatus()
        {
            m_RegMgr.ClearStatusRegister();
        }
        public void Preset()
        {
            m_RegMgr.PresetRegister();
        }
        public int GetRegValue(string regName, AppMainPlatform.Scpi.ScpiRegType type)
        {
            return m_RegMgr.GetRegisterValue(regName, type);
        }
        /// <summary>
        /// A value that cannot be parsed, and any exception from the register manager, are
        /// swallowed, so the setting is simply not applied.
        /// </summary>
        public void SetEnab(string regName, string regValue)
        {
            int value;
            try
            {
                value = int.Parse(regValue);
                m_RegMgr.SetRegisterEnable(regName, value);
            }
            catch
            {
                return;
            }
        }
        public void SetPtr(string regName, string regValue)
        {
            int value;
            try
            {
                value = int.Parse(regValue);
                m_RegMgr.SetRegisterPTransition(regName, value);
            }
            catch
            {
                return;
            }
        }
        public void SetNtr(string regName, string regValue)
        {
            int value;
            try
            {
                value = int.Parse(regValue);
                m_RegMgr.SetRegisterNTransition(regName, value);
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// A non-zero result is treated as STB bits to set. This path only ever sets STB bits and
        /// never clears them when a condition drops.
        /// </summary>
        public void SetCond(string regName, string regValue, bool bitset)
        {
            int value;
            int extstb;
            try
            {
                value = int.Parse(regValue);
                extstb = m_RegMgr.SetRegisterCondition(regName, value, bitset);
                if (extstb != 0)
                {
                    m_RmtReg.SetExtendStb(extstb.ToString(), true);
                }
            }
            catch
            {
                return;
            }
        }
    }
}
