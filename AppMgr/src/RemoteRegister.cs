namespace AppMgr
{
    /// <summary>
    /// Holds the standard status registers (ESR, ESE, STB, SRE) and two extended event/enable
    /// pairs, and keeps the summary bits in STB in step with them. Every public member locks on
    /// this instance, so the private helpers assume the lock is already held.
    /// </summary>
    public class RemoteRegister
    {
        byte m_ESR = 0;
        byte m_ESE = 0;
        byte m_STB = 0;
        byte m_SRE = 0;
        /// <summary>
        /// m_LastSTB and m_LastSRE hold the values last reported through OnUpdateRegister, so that
        /// an MSS update only raises a notification when one of them has changed.
        /// </summary>
        byte m_LastSTB = 0;
        byte m_LastSRE = 0;
        /// <summary>
        /// ESR0/ESE0 feed STB bit 0 (EESB0) and ESR1/ESE1 feed STB bit 1 (EESB1), through
        /// UpdateStbBit.
        /// </summary>
        byte m_ESR0 = 0;
        byte m_ESE0 = 0;
        byte m_ESR1 = 0;
        byte m_ESE1 = 0;
        AppMgrCtrl m_MgrCtrl = null;
        /// <summary>
        /// When false, ESB is never recomputed and OnUpdateRegister is never called, so STB only
        /// changes through the extended paths.
        /// </summary>
        bool m_bUserRemote = false;
        private enum eESRMask
        {
            PON = 0x80,
            URQ = 0x40,
            CME = 0x20,
            EXE = 0x10,
            DDE = 0x08,
            QYE = 0x04,
            RQC = 0x02,
            OPC = 0x01,
        };
        private enum eSTBMask
        {
            EESB7 = 0x80, // SCPI extended status register bit 7
            MSS = 0x40,  // Master Status Summary
            ESB = 0x20,  // Event Status Bit
            MAV = 0x10,  // Message Available
            EESB3 = 0x08, // SCPI extended status register bit 3
            EESB2 = 0x04, // SCPI extended status register bit 2
            EESB1 = 0x02, // SCPI extended status register bit 1
            EESB0 = 0x01, // SCPI extended status register bit 0
        };
        public RemoteRegister(AppMgrCtrl ctrl, bool bUserRemote)
        {
            m_MgrCtrl = ctrl;
            m_bUserRemote = bUserRemote;
        }
        /// <summary>
        /// Resets the enable registers as well as the event and status registers. ClearEsrStb is
        /// the variant that leaves ESE and SRE as they are.
        /// </summary>
        public void ClearAllRegister()
        {
            lock (this)
            {
                m_ESR = 0;
                m_ESE = 0;
                m_STB = 0;
                m_SRE = 0;
                m_LastSTB = 0;
                m_LastSRE = 0;
                m_ESR0 = 0;
                m_ESE0 = 0;
                m_ESR1 = 0;
                m_ESE1 = 0;
                if (m_bUserRemote)
                {
                    m_MgrCtrl.OnUpdateRegister(m_ESR, m_ESE, m_STB, m_SRE);
                }
            }
        }
        public void SetPon()
        {
            SetEsrError(eESRMask.PON);
        }
        public void SetCmdError()
        {
            SetEsrError(eESRMask.CME);
        }
        public void SetExeError()
        {
            SetEsrError(eESRMask.EXE);
        }
        public void SetDdeError()
        {
            SetEsrError(eESRMask.DDE);
        }
        public void SetQyeError()
        {
            SetEsrError(eESRMask.QYE);
        }
        /// <summary>
        /// Maps a manager return code to an ESR error bit. Any code other than CME, DDE or QYE,
        /// including a success value, sets EXE.
        /// </summary>
        public void SetRetError(int iRet)
        {
            AppMgrLib.MgrRet ret = (AppMgrLib.MgrRet)iRet;
            switch (ret)
            {
                case AppMgrLib.MgrRet.CME:
                    SetEsrError(eESRMask.CME);
                    break;
                case AppMgrLib.MgrRet.EXE:
                    SetEsrError(eESRMask.EXE);
                    break;
                case AppMgrLib.MgrRet.DDE:
                    SetEsrError(eESRMask.DDE);
                    break;
                case AppMgrLib.MgrRet.QYE:
                    SetEsrError(eESRMask.QYE);
                    break;
                default:
                    SetEsrError(eESRMask.EXE);
                    break;
            }
        }
        public void SetOpc()
        {
            lock(this)
            {
                // Set Op Complete bit in the ESR register
                m_ESR |= (byte)eESRMask.OPC;
                SetStbEsbImpl();
            }
        }
        private void SetEsrError(eESRMask mask)
        {
            lock (this)
            {
                m_ESR |= ((byte)mask);
                SetStbEsbImpl();
            }
        }
        /// <summary>
        /// Accepts a decimal string in the range 0..255. Text that cannot be parsed, or a value
        /// outside that range, is ignored without an error.
        /// </summary>
        public void SetEsrError(string esr)
        {
            int iEsr;
            lock (this)
            {
                try
                {
                    iEsr = int.Parse(esr);
                    if (iEsr < 0 || iEsr > 255)
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }
                // 0x3e keeps only RQC, QYE, DDE, EXE and CME, so a caller cannot set PON, URQ or
                // OPC this way. For example, "255" ORs in 0x3e.
                byte Mask = 0x3e;
                m_ESR |= (byte)((byte)iEsr & Mask);
                SetStbEsbImpl();
            }
        }
        /// <summary>
        /// Clears the event registers and STB but leaves ESE and SRE. The remote user is told
        /// directly here, because no MSS recomputation runs.
        /// </summary>
        public void ClearEsrStb()
        {
            lock (this)
            {
                m_ESR = 0;
                m_STB = 0;
                // Resetting the last reported STB means a later MSS update will report again even
                // if STB returns to its old value.
                m_LastSTB = 0;
                m_ESR0 = 0;
                m_ESR1 = 0;
                if (m_bUserRemote)
                {
                    m_MgrCtrl.OnUpdateRegister(m_ESR, m_ESE, m_STB, m_SRE);
                }
            }
        }
        public void SetStbEsb()
        {
            lock (this)
            {
                SetStbEsbImpl();
            }
        }
        private void SetStbEsbImpl()
        {
            UpdateStbBit(eSTBMask.ESB);
        }
        public byte GetStb()
        {
            lock (this)
            {
                return m_STB;
            }
        }
        /// <summary>
        /// Replaces STB as a whole without recomputing MSS. It also sets m_LastSTB, so a following
        /// MSS update does not report this same value again.
        /// </summary>
        public void SetStb(byte stb)
        {
            lock (this)
            {
                if (m_STB != stb)
                {
                    m_STB = stb;
                    m_LastSTB = stb;
                    if (m_bUserRemote)
                    {
                        m_MgrCtrl.OnUpdateRegister(m_ESR, m_ESE, m_STB, m_SRE);
                    }
                }
            }
        }
        public void SetExtendStb(string stb, bool bEnable)
        {
            lock (this)
            {
                SetExtendStbImpl(stb, bEnable);
            }
        }
        /// <summary>
        /// Sets or clears the bits given by a decimal 0..255 string, then recomputes MSS. Input
        /// that is invalid or out of range leaves STB unchanged and skips the MSS update. The
        /// caller must hold the lock.
        /// </summary>
        private void SetExtendStbImpl(string stb, bool bEnable)
        {
            int iRes;
            try
            {
                iRes = int.Parse(stb);
                if (iRes < 0 || iRes > 255)
                {
                    return;
                }
            }
            catch
            {
                return;
            }
            if (bEnable)
            {
                // Set the bit
                m_STB |= (byte)iRes;
            }
            else
            {
                // Clear the bit
                m_STB &= (byte)(iRes ^ 0x0ff);
            }
            UpdateStbBit(eSTBMask.MSS);
        }
        public byte GetSre()
        {
            lock (this)
            {
                return m_SRE;
            }
        }
        /// <summary>
        /// Any write recomputes MSS, even when the value is unchanged. A changed SRE is reported to
        /// the remote user even if STB stays the same.
        /// </summary>
        public void SetSre(byte sre)
        {
            lock (this)
            {
                m_SRE = sre;
                // Apply the new transition
                UpdateStbBit(eSTBMask.MSS);
            }
        }
        public byte GetEse()
        {
            lock (this)
            {
                return m_ESE;
            }
        }
        public void SetEse(byte ese)
        {
            lock (this)
            {
                if (m_ESE != ese)
                {
                    m_ESE = ese;
                    SetStbEsbImpl();
                }
            }
        }
        public byte GetEsr()
        {
            lock (this)
            {
                return m_ESR;
            }
        }
        /// <summary>
        /// Clearing ESR only drops ESB for a remote user, because in every other case the ESB
        /// update does nothing.
        /// </summary>
        public void ClearEsr()
        {
            lock (this)
            {
                m_ESR = 0;
                if (m_bUserRemote)
                {
                    SetStbEsbImpl();
                }
            }
        }
        public byte GetEse0()
        {
            lock (this)
            {
                return m_ESE0;
            }
        }
        public void SetEse0(byte ese0)
        {
            lock (this)
            {
                if (m_ESE0 != ese0)
                {
                    m_ESE0 = ese0;
                    UpdateStbBit(eSTBMask.EESB0);
                }
            }
        }
        public byte GetEse1()
        {
            lock (this)
            {
                return m_ESE1;
            }
        }
        public void SetEse1(byte ese1)
        {
            lock (this)
            {
                if (m_ESE1 != ese1)
                {
                    m_ESE1 = ese1;
                    UpdateStbBit(eSTBMask.EESB1);
                }
            }
        }
        public byte GetEsr0()
        {
            lock (this)
            {
                return m_ESR0;
            }
        }
        /// <summary>
        /// Same parsing rules as SetEsrError(string), but with no bit mask: any of bits 0..7 can be
        /// set or cleared.
        /// </summary>
        public void SetEsr0(string esr0, bool bEnable)
        {
            int iEsr;
            lock (this)
            {
                try
                {
                    iEsr = int.Parse(esr0);
                    if (iEsr < 0 || iEsr > 255)
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }
                if (bEnable)
                {
                    m_ESR0 |= (byte)iEsr;
                }
                else
                {
                    m_ESR0 &= (byte)(iEsr ^ 0x0ff);
                }
                UpdateStbBit(eSTBMask.EESB0);
            }
        }
        public void ClearEsr0()
        {
            lock (this)
            {
                m_ESR0 = 0;
                UpdateStbBit(eSTBMask.EESB0);
            }
        }
        public byte GetEsr1()
        {
            lock (this)
            {
                return m_ESR1;
            }
        }
        public void SetEsr1(string esr1, bool bEnable)
        {
            int iEsr;
            lock (this)
            {
                try
                {
                    iEsr = int.Parse(esr1);
                    if (iEsr < 0 || iEsr > 255)
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }
                if (bEnable)
                {
                    m_ESR1 |= (byte)iEsr;
                }
                else
                {
                    m_ESR1 &= (byte)(iEsr ^ 0x0ff);
                }
                UpdateStbBit(eSTBMask.EESB1);
            }
        }
        public void ClearEsr1()
        {
            lock (this)
            {
                m_ESR1 = 0;
                UpdateStbBit(eSTBMask.EESB1);
            }
        }
        /// <summary>
        /// Summary bits pass their value as a decimal string into SetExtendStbImpl, which sets or
        /// clears the bit and then recomputes MSS. EESB0 uses 1, EESB1 uses 2 and ESB uses 32
        /// (0x20).
        /// </summary>
        private void UpdateStbBit(eSTBMask bit)
        {
            byte mask, iRes;
            switch (bit)
            {
                case eSTBMask.EESB0:
                    iRes = 1;
                    SetExtendStbImpl(iRes.ToString(), (m_ESE0 & m_ESR0) != 0);
                    break;
                case eSTBMask.EESB1:
                    iRes = 2;
                    SetExtendStbImpl(iRes.ToString(), (m_ESE1 & m_ESR1) != 0);
                    break;
                case eSTBMask.ESB:
                    if (m_bUserRemote)
                    {
                        iRes = 32;
                        SetExtendStbImpl(iRes.ToString(), (m_ESE & m_ESR) != 0);
                    }
                    break;
                case eSTBMask.MSS:
                    // Set or clear the MSS bit.  The MSS bit is read only and cannot be
                    // cleared by writing 0 to the register
                    mask = 0x0bf;
                    if ((m_STB & (mask & m_SRE)) != 0)
                    {
                        m_STB |= (byte)eSTBMask.MSS;
                    }
                    else
                    {
                        m_STB &= 0x0bf;
                    }
                    if (m_bUserRemote)
                    {
                        // The lock keeps the notification and the update of the last reported
                        // values together, so the same state is not reported twice.
                        if (m_LastSTB != m_STB || m_LastSRE != m_SRE)
                        {
                            m_MgrCtrl.OnUpdateRegister(m_ESR, m_ESE, m_STB, m_SRE);
                            m_LastSTB = m_STB;
                            m_LastSRE = m_SRE;
                        }
                    }
                    break;
            }
        }
    }
}
