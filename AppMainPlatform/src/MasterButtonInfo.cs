/*
 * Mirrors a button's display state into a named shared-memory block and signals a named event
 * after each successful write, so another party holding the same names can pick up the change.
 * Every constructor passes its arguments to the matching ButtonInfo constructor and then runs
 * Initialize. Initialize opens the event named sharedName plus "Event", creates the
 * SharedButtonInfo record and the shared region, and publishes the first state. Each refresh fills
 * the record in UpdateButtonInfoImpl, serializes it through SharedMemoryManager and writes it. The
 * finalizer deletes the region, and disposal closes the event.
 */
namespace AppMainPlatform
{
    public class MasterButtonInfo : ButtonInfo
    {
        /// <summary>
        /// Record copied into shared memory on each update; it stays null until Initialize runs.
        /// </summary>
        private SharedButtonInfo m_Shared = null;
        private NamedAutoResetEvent m_Event = null;

        public MasterButtonInfo(string sharedName, string buttonText, ParamBaseView param, ButtonType buttonType):
            base(buttonText, param, buttonType)
        {
            Initialize(sharedName);
        }

        public MasterButtonInfo(string sharedName, string buttonText, ParamBaseView param, ButtonType buttonType, long val) :
            base(buttonText, param, buttonType, val)
        {
            Initialize(sharedName);
        }

        public MasterButtonInfo(string sharedName, ParamBaseView param, ButtonType buttonType) :
            base(param, buttonType)
        {
            Initialize(sharedName);
        }

        public MasterButtonInfo(string sharedName, string buttonText, ButtonType buttonType) :
            base(buttonText, buttonType)
        {
            Initialize(sharedName);
        }

        public MasterButtonInfo(string sharedName, ParamBaseView param, ButtonType buttonType, long val) :
            base(param, buttonType, val)
        {
            Initialize(sharedName);
        }

        public MasterButtonInfo(string sharedName, string buttonText, ButtonType buttonType, MenuInfo nextMenu) :
            base(buttonText, buttonType, nextMenu)
        {
            Initialize(sharedName);
        }

        public MasterButtonInfo(string sharedName, ParamBaseView param, ButtonType buttonType, MenuInfo nextMenu) :
            base(param, buttonType, nextMenu)
        {
            Initialize(sharedName);
        }

        public MasterButtonInfo(string sharedName, string buttonText, ButtonType buttonType, System.Windows.Forms.Form dialog, MenuInfo menu) :
            base(buttonText, buttonType, dialog, menu)
        {
            Initialize(sharedName);
        }

        ~MasterButtonInfo()
        {
            // m_Shared is set in Initialize; if construction failed before that, there is no
            // shared memory to delete.
            if (m_Shared != null)
                SharedMemoryManager.Instance().Delete(m_Shared.SharedName);

            Dispose();
        }

        protected override void DisposeImpl()
        {
            if (m_Event != null)
            {
                m_Event.Close();
                // Clearing the field makes a second disposal skip the Close.
                m_Event = null;
            }

            base.DisposeImpl();
        }

        private void Initialize(string sharedName)
        {
            bool retFlag = false;
            m_Event = new NamedAutoResetEvent(false, sharedName + "Event", out retFlag);

            // m_Shared must be set before UpdateButtonInfo below, because the update override does
            // nothing while m_Shared is null.
            m_Shared = new SharedButtonInfo(sharedName);
            SharedMemoryManager.Instance().Create(sharedName, 1024);

            UpdateButtonInfo();
        }

        // キー等の自動チェックが行われる
        protected override void UpdateButtonInfoImpl()
        {
            // The base constructor runs before Initialize, so any call into this override before
            // then finds m_Shared null and returns without writing.
            if (m_Shared == null)
                return;

            m_Shared.ButtonText = this.GetTitleString();
            m_Shared.ErrorMessage = ErrorMessage;

            // For radio buttons the shared type reports whether this button holds the selected
            // value: with BaseValue 3 and SelectedValue 3 it is BUTTON_TYPE_SELECTED, and with
            // SelectedValue 4 it is BUTTON_TYPE_NON; other types are copied unchanged.
            if (ButtonParameter != null && SaButtonType == ButtonType.BUTTON_TYPE_RADIO)
            {
                if ((long)ButtonParameter.BaseValue == SelectedValue)
                    m_Shared.SaButtonType = ButtonType.BUTTON_TYPE_SELECTED;
                else
                    m_Shared.SaButtonType = ButtonType.BUTTON_TYPE_NON;
            }
            else
                m_Shared.SaButtonType = SaButtonType;

            // A bound parameter's Enabled takes precedence over the button's own.
            if (ButtonParameter != null)
                m_Shared.Enabled = ButtonParameter.Enabled;
            else
                m_Shared.Enabled = Enabled;

            base.UpdateButtonInfoImpl();

            // The event is signalled only after the serialized record has been written, so a
            // failed serialize or write leaves the event unset.
            if (!WriteToSharedMemory())
                return;

            m_Event.Set();
        }

        private bool WriteToSharedMemory()
        {
            bool retFlag = true;
            byte[] data = null;
            SharedMemoryManager mgr = SharedMemoryManager.Instance();

            // A failed Serialize returns false before anything is written.
            if (!(retFlag = mgr.Serialize(m_Shared, ref data)))
                return retFlag;

            retFlag = mgr.Write(m_Shared.SharedName, data);

            return retFlag;
        }
    }
}
