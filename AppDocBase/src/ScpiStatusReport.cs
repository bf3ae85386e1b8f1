/*
 * Keeps a single status reporter that mirrors instrument states into SCPI condition registers held
 * by the platform. Instance() builds the object once through the replaceable m_Factory and caches
 * it; the constructor takes the platform from the AppBaseDocument singleton, so that document must
 * exist first. Each UpdateCond method compares the requested state with a cached flag and raises
 * or lowers a condition bit only when the state changes.
 */
namespace AppDocBase {
    public class ScpiStatusReport {
        public delegate ScpiStatusReport FactoryDelegate();
        /// <summary>
        /// Assign a subclass factory before the first Instance() call; once the instance is cached,
        /// later changes to this field have no effect.
        /// </summary>
        public static FactoryDelegate m_Factory = DefaultFactory;
        private static ScpiStatusReport m_Instance = null;
        protected AppBaseDocument m_AppDoc = null;
        protected AppMainPlatform.Platform m_Platform = null;

        private static ScpiStatusReport DefaultFactory() {
            // instantiate here your class
            return new ScpiStatusReport();
        }
        public static ScpiStatusReport Instance() {
            if (m_Instance == null)
                m_Instance = m_Factory();
            return m_Instance;
        }

        /// <summary>
        /// Separate from m_isTrigger: setting it changes no condition bit.
        /// </summary>
        protected bool m_IsTriggerd = false;
        public bool IsTriggerd {
            get {
                return m_IsTriggerd;
            }
            set {
                m_IsTriggerd = value;
            }
        }

        /// <summary>
        /// Last state sent for each condition, used to skip repeated rise or fall calls.
        /// </summary>
        protected bool m_isWarmUp;
        protected bool m_isMeasure;
        protected bool m_isTrigger;
        protected bool m_isFileOperating;
        protected bool m_isRefClkUnlock;
        protected bool m_isLevelOver;
        protected bool m_isSignalAbnormal;

        protected ScpiStatusReport() {
            m_AppDoc = AppBaseDocument.Instance();
            m_Platform = m_AppDoc.SaPlatform;
            Initialize();
        }

        /// <summary>
        /// Clears the cached flags without calling the platform, so a bit already set in a register
        /// stays set until a later rise and fall for that condition.
        /// </summary>
        virtual public void Initialize() {
            m_isWarmUp = false;
            m_isMeasure = false;
            m_isTrigger = false;
            m_isRefClkUnlock = false;
            m_isLevelOver = false;
            m_isSignalAbnormal = false;
            m_isFileOperating = false;
        }

        /// <summary>
        /// Empty hook that touches no condition bit, like UpdateCondCapture; subclasses may
        /// override it.
        /// </summary>
        virtual public void UpdateCondCalibrating(bool isRise) {
        }

        /// <summary>
        /// Example: calls with true, true, false raise OPER value 2 once and lower it once; the
        /// second true is skipped because m_isWarmUp already matches.
        /// </summary>
        virtual public void UpdateCondWarmUp(bool isRise) {
            if (m_isWarmUp != isRise) {
                m_isWarmUp = isRise;

                if (isRise)
                    m_Platform.RiseConditionBit("OPER", 2);
                else
                    m_Platform.FallConditionBit("OPER", 2);
            }
        }

        virtual public void UpdateCondCapture(bool isRise) {
        }

        virtual public void UpdateCondMeasure(bool isRise) {
            if (m_isMeasure != isRise) {
                m_isMeasure = isRise;

                if (isRise)
                    m_Platform.RiseConditionBit("OPER", 16);
                else
                    m_Platform.FallConditionBit("OPER", 16);
            }
        }

        virtual public void UpdateCondWaitForTrigger(bool isRise) {
            if (m_isTrigger != isRise) {
                m_isTrigger = isRise;

                if (isRise)
                    m_Platform.RiseConditionBit("OPER", 32);
                else
                    m_Platform.FallConditionBit("OPER", 32);
            }
        }

        virtual public void UpdateCondFileOperating(bool isRise) {
            if (m_isFileOperating != isRise) {
                m_isFileOperating = isRise;

                if (isRise)
                    m_Platform.RiseConditionBit("OPER", 256);
                else
                    m_Platform.FallConditionBit("OPER", 256);
            }
        }

        /// <summary>
        /// Reports into QUES with bit value 32 rather than OPER.
        /// </summary>
        virtual public void UpdateCondRefClkUnlock(bool isRise) {
            if (m_isRefClkUnlock != isRise) {
                m_isRefClkUnlock = isRise;

                if (isRise)
                    m_Platform.RiseConditionBit("QUES", 32);
                else
                    m_Platform.FallConditionBit("QUES", 32);
            }
        }

        /// <summary>
        /// Uses value 32 like UpdateCondRefClkUnlock, but under the "QUES:MEAS" name, so the two
        /// are addressed separately.
        /// </summary>
        virtual public void UpdateCondLevelOver(bool isRise) {
            if (m_isLevelOver != isRise) {
                m_isLevelOver = isRise;

                if (isRise)
                    m_Platform.RiseConditionBit("QUES:MEAS", 32);
                else
                    m_Platform.FallConditionBit("QUES:MEAS", 32);
            }
        }

        virtual public void UpdateCondSignalAbnormal(bool isRise) {
            if (m_isSignalAbnormal != isRise) {
                m_isSignalAbnormal = isRise;

                if (isRise)
                    m_Platform.RiseConditionBit("QUES:MEAS", 256);
                else
                    m_Platform.FallConditionBit("QUES:MEAS", 256);
            }
        }
    }
}
