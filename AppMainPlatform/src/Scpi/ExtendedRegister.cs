/*
 * Models a 16-bit SCPI extended status register group: a condition register, positive and negative
 * transition filters, a latched event register and an enable mask. SetCondition drives the chain:
 * it sets or clears condition bits, keeps only the bits that actually changed, filters them
 * through PTransition for rises or NTransition for falls, ORs the survivors into the event
 * register, and reports the resulting change in the enabled summary. GetEvent reads and clears the
 * event register and reports a falling summary when any enabled bit had been latched. One lock
 * object guards every register field, and the private steps re-enter it, which C# Monitor locks
 * allow on the same thread. Preset and Initialize reload the enable and transition registers from
 * values fixed at construction.
 */
namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// SCPI拡張ステータスレジスタを管理するクラスです　[LOGGER保護対象可]
    /// </summary>
    public class ExtendedRegister
    {
        /// <summary>
        /// <para>SCPIのEvent レジスタを表します　※16bitの値を保持</para>
        /// </summary>
        private int m_EventStatus;
        /// <summary>
        /// <para>SCPIのEnable レジスタを表します　※16bitの値を保持</para>
        /// </summary>
        private int m_EventEnable;
        /// <summary>
        /// <para>SCPIのPTransition レジスタを表します　※16bitの値を保持</para>
        /// </summary>
        private int m_PTransition;
        /// <summary>
        /// <para>SCPIのNTransition レジスタを表します　※16bitの値を保持</para>
        /// </summary>
        private int m_NTransition;
        /// <summary>
        /// <para>SCPIのCondition レジスタを表します　※16bitの値を保持</para>
        /// </summary>
        private int m_Condition;
        /// <summary>SCPI規定のPreset時のEnable BIT</summary>
        private readonly int m_PresetBitENA;
        /// <summary>SCPI規定のPreset時のPTransition BIT</summary>
        private readonly int m_PresetBitPTR;
        /// <summary>SCPI規定のPreset時のEnable NTransition</summary>
        private readonly int m_PresetBitNTR;
        /// <summary>SCPI規定のPreset時のEnable ResetMaskData</summary>
        private readonly int m_ResetMaskCOND;
        /// <summary>排他処理管理OB</summary>
        private object m_lockObject;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <remarks>
        /// PresetBitは初期化値またはClearされた場合の値として認識するBITです
        /// <para>SCPI規定の値：Enabele BIT　0x0000 PTransition BIT 0xffff NTransition 0x0000</para>
        /// </remarks>
        public ExtendedRegister()
        {
            // With PTransition all ones and NTransition zero, only 0→1 condition changes are
            // latched into the event register by default; m_ResetMaskCOND keeps its default of 0,
            // so ResetCondition clears every condition bit.
            m_PresetBitENA = 0x0000;
            m_PresetBitPTR = 0xffff;
            m_PresetBitNTR = 0x0000;
            // The lock object must exist before Initialize runs, because Initialize and the
            // property setters it calls lock on it.
            m_lockObject = new object();
            Initialize();
        }
        /// <summary>
        /// パラメータ付コンストラクタ
        /// </summary>
        /// <param name="presetBitENA">Presetで初期化される値</param>
        /// <param name="presetBitPTR">Presetで初期化される値</param>
        /// <param name="presetBitNTR">Presetで初期化される値</param>
        public ExtendedRegister(int presetBitENA, int presetBitPTR, int presetBitNTR)
            : this(presetBitENA, presetBitPTR, presetBitNTR, 0)
        {
        }
        /// <summary>
        /// パラメータ付コンストラクタ
        /// </summary>
        /// <param name="presetBitENA">Presetで初期化される値</param>
        /// <param name="presetBitPTR">Presetで初期化される値</param>
        /// <param name="presetBitNTR">Presetで初期化される値</param>
        /// <param name="resetMaskCOND"><para>ANDで指定した値にCOND Registerをリセットします</para>
        /// <para>他のレジスタ更新に伴うCOND Registerの更新はMaskの対象外</para></param>
        public ExtendedRegister(int presetBitENA, int presetBitPTR, int presetBitNTR, int resetMaskCOND)
        {
            // Preset values are cut to the low 16 bits here, so Preset and Initialize always load
            // 16-bit values.
            m_PresetBitENA = (presetBitENA & 0xffff);
            m_PresetBitPTR = (presetBitPTR & 0xffff);
            m_PresetBitNTR = (presetBitNTR & 0xffff);
            // The reset mask is kept as given: ResetCondition ANDs the condition with it, so set
            // bits are the ones that survive a reset.
            m_ResetMaskCOND = resetMaskCOND;
            m_lockObject = new object();
            Initialize();
        }
        // <summary>
        /// Conditionレジスタを取得するプロパティです
        /// </summary>
        public int Condition
        {
            get
            {
                int retVal;
                lock (m_lockObject)
                {
                    retVal = m_Condition;
                }
                return retVal;
            }
        }
        /// <summary>
        /// EventStatusレジスタを取得するプロパティです
        /// </summary>
        public int EventStatus
        {
            get
            {
                int retVal;
                lock (m_lockObject)
                {
                    retVal = m_EventStatus;
                }
                return retVal;
            }
        }
        /// <summary>
        /// EventEnableレジスタを取得または設定するプロパティです
        /// </summary>
        public int EventEnable
        {
            set
            {
                lock (m_lockObject)
                {
                    // Setters mask to 16 bits, e.g. 0x1FFFF is stored as 0xFFFF; PTransition and
                    // NTransition do the same.
                    m_EventEnable = (value & 0xffff);
                }
            }
            get
            {
                int retVal;
                lock (m_lockObject)
                {
                    retVal = m_EventEnable;
                }
                return retVal;
            }
        }
        /// <summary>
        /// PTransitionレジスタを取得または設定するプロパティです
        /// </summary>
        public int PTransition
        {
            get
            {
                int retVal;
                lock (m_lockObject)
                {
                    retVal = m_PTransition;
                }
                return retVal;
            }
            set
            {
                lock (m_lockObject)
                {
                    m_PTransition = (value & 0xffff);
                }
            }
        }
        /// <summary>
        /// NTransitionレジスタを取得または設定するプロパティです
        /// </summary>
        public int NTransition
        {
            get
            {
                int retVal;
                lock (m_lockObject)
                {
                    retVal = m_NTransition;
                }
                return retVal;
            }
            set
            {
                lock (m_lockObject)
                {
                    m_NTransition = (value & 0xffff);
                }
            }
        }
        /// <summary>
        /// レジスタ全てを初期化するメソッドです (ConditionRegister,EventRegister以外)
        /// </summary>
        /// <remarks>
        /// SCPI規定のPresetではありません
        /// </remarks>
        public void Initialize()
        {
            // Condition and event registers are zeroed together under one lock; the three preset
            // writes below each take the lock on their own through the property setters.
            lock (m_lockObject)
            {
                m_Condition = 0;
                m_EventStatus = 0;
            }
            this.EventEnable = m_PresetBitENA;
            this.PTransition = m_PresetBitPTR;
            this.NTransition = m_PresetBitNTR;
        }
        /// <summary>
        /// EventStatusレジスタを初期化するメソッドです
        /// </summary>
        public void Clear()
        {
            lock (m_lockObject)
            {
                m_EventStatus = 0;
            }
        }
        /// <summary>
        /// レジスタ全てを初期化する(TransitionRegister,EventEnableRegisterのみ)メソッドです
        /// </summary>
        public void Preset()
        {
            // Condition and event registers are left untouched here; only enable and the two
            // transition filters return to their construction values.
            this.EventEnable = m_PresetBitENA;
            this.PTransition = m_PresetBitPTR;
            this.NTransition = m_PresetBitNTR;
        }
        /// <summary>
        /// ConditionRegisterレジスタを初期化するメソッドです
        /// </summary>
        public void ResetCondition()
        {
            lock (m_lockObject)
            {
                // Example: with a mask of 0x0100 and Condition 0x0103, the result is 0x0100.
                m_Condition = m_Condition & m_ResetMaskCOND;
            }
        }
        /// <summary>
        /// EventStatusレジスタを初期化するメソッドです
        /// </summary>
        /// <param name="eventStatus">初期化前のEvnetStatusがrefで返却されるパラメータです</param>
        /// <returns>いずれかの有効なBITが設定されていた場合BitSet.Fallが返却されます</returns>
        public BitSet GetEvent(ref int eventStatus)
        {
            // Enable is read before the event register is taken, through its own lock, so the two
            // reads are separate lock sections.
            int eventEnable = this.EventEnable;
            lock (m_lockObject)
            {
                // Read and clear happen in one lock section, so a bit latched by SetCondition on
                // another thread is either returned here or kept for the next call, not lost
                // between the two steps.
                eventStatus = m_EventStatus;
                m_EventStatus = 0; // 選択したレジスタクリア（他の拡張ステータス更新に影響しないのでクラス内でクリア可能）
            }
            // Clearing a register that held enabled bits drops its summary from set to clear,
            // which is why this reports Fall; with Enable 0x0004 and a latched 0x0006, the result
            // is Fall.
            if ((eventStatus & eventEnable) != 0)
            {
                return BitSet.Fall;
            }
            else
            {
                return BitSet.None;
            }
        }
        /// <summary>
        /// ConditionRegisterを操作するメソッドです
        /// </summary>
        /// <param name="bitPattern">操作対象のBITを指定します</param>
        /// <param name="setType">指定したBITパターンのConditionRegisterを更新指定をします</param>
        /// <returns>SCPIの要求するまたは不必要の場合BitSetの値を返します</returns>
        public BitSet SetCondition(int bitPattern, BitSet setType)
        {
            // None requests no change, so it returns at once without taking the lock.
            if (setType == BitSet.None)
            {
                return setType;
            }
            // The whole condition-to-event chain runs under one lock so the before and after event
            // values used for the summary belong to the same update.
            lock (m_lockObject)
            {
                // Only bits that really change continue; setting a bit that is already set yields
                // 0 and ends here with None.
                bitPattern = UpdateConditionRegister(bitPattern, setType);
                if (bitPattern == 0)
                {
                    return BitSet.None;
                }
                // Example: Condition 0x0003, Rise with 0x0006 gives changed bits 0x0004; with the
                // default PTransition 0xFFFF it passes, while a Fall is dropped by the default
                // NTransition 0x0000.
                bitPattern = CheckTransition(bitPattern, setType);
                if (bitPattern == 0)
                {
                    return BitSet.None;
                }
                int beforeEventStatus = 0;
                int afterEventStatus = 0;
                // The event register is latching, so bits already present give no new change and
                // return None.
                if (!UpdateEventStatus(bitPattern, ref beforeEventStatus, ref afterEventStatus))
                {
                    return BitSet.None;
                }
                // Continuing the example, event 0x0000 becomes 0x0004; with Enable 0x0004 the
                // summary goes from clear to set and Rise is returned.
                return GetSummaryState(beforeEventStatus, afterEventStatus);
            }
        }
        /// <summary>
        /// ConditionRegisterを指定したBITパターンで操作します
        /// </summary>
        /// <param name="bitPattern">操作対象のBITを指定します</param>
        /// <param name="setType">指定したBITパターンのConditionRegisterを操作します</param>
        /// <returns>条件合致し操作できた場合は操作前と操作内容のXOR結果を返却</returns>
        private int UpdateConditionRegister(int bitPattern, BitSet setType)
        {
            // Condition takes the lock again; this works because the caller's lock is re-entrant
            // on the same thread.
            int beforeState = Condition;
            int afterState = 0;
            if (BitSet.Rise == setType)
            {
                afterState = beforeState | bitPattern;
            }
            else if (BitSet.Fall == setType)
            {
                // Fall clears the given bits, e.g. Condition 0x0003 with 0x0006 gives 0x0001.
                afterState = beforeState & (~bitPattern);
            }
            else
            {
                return 0;
            }
            // XOR of old and new keeps just the bits whose state flipped, e.g. 0x0003 ^ 0x0001 =
            // 0x0002, and the register is written only when something flipped.
            bitPattern = beforeState ^ afterState;
            if (bitPattern != 0)
            {
                lock (m_lockObject)
                {
                    m_Condition = afterState;
                }
            }
            return bitPattern;
        }
        /// <summary>
        /// Transitionレジスタにもとづくパターンを採用(レジスタ異常を排除)します
        /// </summary>
        /// <param name="setCondition">採用対象BITパターン</param>
        /// <param name="checkType">Transitionレジスタの指定</param>
        /// <returns>TransitionとSetConditionの論理積結果を返却します</returns>
        private int CheckTransition(int setCondition, BitSet checkType)
        {
            int nowTransitionRegister = 0xffff;
            if (checkType == BitSet.Rise)
            {
                nowTransitionRegister = this.PTransition;
            }
            else if (checkType == BitSet.Fall)
            {
                nowTransitionRegister = this.NTransition;
            }
            else
            {
                return 0;
            }
            // A rise is filtered by PTransition and a fall by NTransition, so a bit cleared in the
            // matching filter never reaches the event register.
            return (setCondition & nowTransitionRegister);
        }
        /// <summary>
        /// EventStatusレジスタを更新します
        /// </summary>
        /// <param name="setPattern">Transitionレジスタにもとづくパターン</param>
        /// <param name="beforeEventStatus">更新前のパターンの参照渡し</param>
        /// <param name="afterEventStatus">更新後のパターンの参照渡し</param>
        /// <returns>更新に成功した場合はtrue</returns>
        private bool UpdateEventStatus(int setPattern, ref int beforeEventStatus, ref int afterEventStatus)
        {
            beforeEventStatus = this.EventStatus;
            afterEventStatus = beforeEventStatus | setPattern;
            // Bits ORed in that were already latched give 0 here, which tells the caller nothing
            // new was recorded.
            setPattern = (beforeEventStatus ^ afterEventStatus);
            if (setPattern != 0)
            {
                lock (m_lockObject)
                {
                    m_EventStatus = afterEventStatus;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// EventStatusレジスタに対する論理和の変更をEnableレジスタの参照で上位に伝播要否を返します
        /// </summary>
        /// <param name="beforeEventStatus">更新前のパターン</param>
        /// <param name="afterEventStatus">更新後のパターン</param>
        /// <returns>上位に伝えるStateは下記の2種類です FALL→RISE　BitSet.Rise、RISE→FALL BitSet.Fall</returns>
        private BitSet GetSummaryState(int beforeEventStatus, int afterEventStatus)
        {
            int eventEnable = this.EventEnable;
            // Only enabled bits count: the summary is Rise when they go from none to some, Fall
            // when they go from some to none, and None otherwise.
            if ((beforeEventStatus & eventEnable) == 0)
            {
                if ((afterEventStatus & eventEnable) != 0)
                {
                    return BitSet.Rise;
                }
            }
            else if ((afterEventStatus & eventEnable) == 0)
            {
                return BitSet.Fall;
            }
            return BitSet.None;
        }
    }
}
