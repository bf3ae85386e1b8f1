/*
 * ButtonInfo describes one menu button: its text or a title taken from a parameter, its type,
 * selected value and enabled state, and the menu or dialog it leads to. Assigning a parameter
 * through ButtonParameter registers the button with that parameter. AddToMenu records each menu
 * slot that shows the button. Every change to text, type, value, enabled state or parameter calls
 * UpdateButtonInfo. That call copies the enabled state from the parameter and asks each recorded
 * menu to redraw the button's slot. Click handling runs the registered BtnDelegate callbacks in
 * order through DoDelegates.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using LogWrapper;

namespace AppMainPlatform {
    public class ButtonInfo : System.IDisposable {
        protected string m_ButtonText;
        protected ButtonType m_ButtonType;
        /// <summary>
        /// Only ButtonParameter changes this, so that the parameter's AddToButton and
        /// RemoveFromButton calls stay paired with it.
        /// </summary>
        private ParamBaseView m_Param;

        private long m_SelectedValue;

        protected bool m_Enabled = true;

        /// <summary>
        /// Holds BtnDelegate callbacks in the order they were added. The same delegate may appear
        /// more than once.
        /// </summary>
        private readonly System.Collections.ArrayList m_DelegateArray = new System.Collections.ArrayList(0);

        /// <summary>
        /// Parallel to m_MenuIDArray: entry i here and entry i there form one menu/ID pair. Both
        /// lists are changed together under m_SyncObject.
        /// </summary>
        private readonly System.Collections.ArrayList m_MenuHandleArray = new System.Collections.ArrayList(0);
        private readonly System.Collections.ArrayList m_MenuIDArray = new System.Collections.ArrayList(0);


        private MenuInfo m_NextMenu;
        private System.Windows.Forms.Form m_Dialog;

        private MenuInfo m_Menu;
        private bool m_OpenMenuSide = true;

        protected string m_ErrorMessage;

        /// <summary>
        /// The lock is static, so menu-list changes and snapshots on all ButtonInfo instances are
        /// serialized against each other.
        /// </summary>
        private static readonly object m_SyncObject = new object();

        private Image m_AddImage = null;
        private Rectangle m_AddImageRect = new Rectangle(0, 0, 0, 0);

        public ButtonInfo(string buttonText, ParamBaseView param, ButtonType buttonType) {
            m_ButtonText = buttonText;
            m_ButtonType = buttonType;
            // The parameter is assigned through the property, so the button registers with it and
            // runs UpdateButtonInfo. With no menus recorded yet, that update only copies the
            // parameter's Enabled.
            ButtonParameter = param;
            ErrorMessage = "Invalid Button";
        }

        public ButtonInfo(string buttonText, ParamBaseView param, ButtonType buttonType, long val) {
            m_ButtonText = buttonText;
            m_ButtonType = buttonType;
            m_SelectedValue = val;
            ButtonParameter = param;
            ErrorMessage = "Invalid Button";
        }

        public ButtonInfo(ParamBaseView param, ButtonType buttonType) {
            m_ButtonType = buttonType;
            ButtonParameter = param;
            ErrorMessage = "Invalid Button";
        }

        public ButtonInfo(string buttonText, ButtonType buttonType) {
            m_ButtonText = buttonText;
            m_ButtonType = buttonType;
            ErrorMessage = "Invalid Button";
        }

        public ButtonInfo(ParamBaseView param, ButtonType buttonType, long val) {
            m_ButtonType = buttonType;
            m_SelectedValue = val;
            ButtonParameter = param;
            ErrorMessage = "Invalid Button";
        }

        public ButtonInfo(string buttonText, ButtonType buttonType, MenuInfo nextMenu) {
            m_ButtonText = buttonText;
            m_ButtonType = buttonType;
            m_NextMenu = nextMenu;
            ErrorMessage = "Invalid Button";
        }

        public ButtonInfo(ParamBaseView param, ButtonType buttonType, MenuInfo nextMenu) {
            m_ButtonType = buttonType;
            m_NextMenu = nextMenu;
            ButtonParameter = param;
            // This overload stores the same MenuInfo as both NextMenu and Menu.
            m_Menu = nextMenu;
            ErrorMessage = "Invalid Button";
        }

        public ButtonInfo(string buttonText, ButtonType buttonType, Form dialog, MenuInfo menu) {
            m_ButtonText = buttonText;
            m_ButtonType = buttonType;
            m_Dialog = dialog;
            m_Menu = menu;
            ErrorMessage = "Invalid Button";
        }

        /// <summary>
        /// Unregisters from the parameter but leaves m_Param and the menu registrations in place.
        /// </summary>
        public virtual void Destroy() {
            if (m_Param != null) {
                m_Param.RemoveFromButton(this);
            }
        }

        public string ButtonText {
            get {
                return m_ButtonText;
            }

            set {
                m_ButtonText = value;
                UpdateButtonInfo();
            }
        }

        public ButtonType SaButtonType {
            get {
                return m_ButtonType;
            }

            set {
                m_ButtonType = value;
                UpdateButtonInfo();
            }
        }

        public long SelectedValue {
            get {
                return m_SelectedValue;
            }

            set {
                m_SelectedValue = value;
                UpdateButtonInfo();
            }
        }

        public bool Enabled {
            get {
                return m_Enabled;
            }

            // When a parameter is attached, the update below overwrites m_Enabled with the
            // parameter's Enabled. A value assigned here therefore persists only for buttons
            // without a parameter.
            set {
                m_Enabled = value;
                UpdateButtonInfo();
            }
        }

        public ParamBaseView ButtonParameter {
            get {
                return m_Param;
            }

            set {
                // The old parameter is detached before the new one is attached. Assigning the same
                // parameter again removes it and then re-adds it.
                if (m_Param != null) {
                    m_Param.RemoveFromButton(this);
                }

                m_Param = value;
                if (m_Param != null) {
                    m_Param.AddToButton(this);
                }

                UpdateButtonInfo();
            }
        }

        public MenuInfo NextMenu {
            get {
                return m_NextMenu;
            }

            // NextMenu, Dialog, Menu and OpenMenuSide setters do not call UpdateButtonInfo, so
            // menus are not refreshed when these change.
            set {
                m_NextMenu = value;
            }
        }

        public Form Dialog {
            get {
                return m_Dialog;
            }

            set {
                m_Dialog = value;
            }
        }

        public MenuInfo Menu {
            get {
                return m_Menu;
            }

            set {
                m_Menu = value;
            }
        }

        public bool OpenMenuSide {
            get {
                return m_OpenMenuSide;
            }

            set {
                m_OpenMenuSide = value;
            }
        }

        public string ErrorMessage {
            get {
                return m_ErrorMessage;
            }

            set {
                m_ErrorMessage = value;
            }
        }

        public Image AddImage {
            get {
                return m_AddImage;
            }
            set {
                m_AddImage = value;
            }
        }

        public Rectangle AddImageRect {
            get {
                return m_AddImageRect;
            }
            set {
                m_AddImageRect = value;
            }
        }

        public void AddNotification(BtnDelegate DelegateFunc) {
            m_DelegateArray.Add(DelegateFunc);
        }

        public void SubtractNotification(BtnDelegate DelegateFunc) {
            // Removes only the first entry that compares equal. One copy of a delegate added twice
            // stays registered.
            for (int index = 0; index < m_DelegateArray.Count; index++) {
                if (m_DelegateArray[index].Equals(DelegateFunc)) {
                    m_DelegateArray.RemoveAt(index);
                    break;
                }
            }
        }

        public bool DoDelegates() {
            // Starting at true means a button with no callbacks reports success.
            bool ret = true;
            if (m_DelegateArray != null) {
                for (int index = 0; index < m_DelegateArray.Count; index++) {
                    try {
                        // Each callback receives the current SelectedValue. With three callbacks
                        // where the second returns false, the third never runs and the method
                        // returns false.
                        ret = ((BtnDelegate)m_DelegateArray[index])(m_SelectedValue);
                        if (ret == false) {
                            break;
                        }
                    } catch (System.Exception Err) {
                        // A throwing callback is logged with this object's ToString() as source.
                        // The method then stops and returns false.
                        LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), "(DoDelegates)" + Err.Message);
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        public void AddToMenu(MenuInfo menu, long ID) {
            lock (m_SyncObject) {
                // Duplicate pairs are not checked. A pair added twice needs two RemoveFromMenu
                // calls to disappear.
                m_MenuHandleArray.Add(menu);
                m_MenuIDArray.Add(ID);
            }
        }

        public void RemoveFromMenu(MenuInfo menu, long ID) {
            lock (m_SyncObject) {
                for (int index = 0; index < m_MenuHandleArray.Count; index++) {
                    // Both the menu and the ID must match, so one menu can hold this button in
                    // several slots and drop them one at a time.
                    if (((MenuInfo)m_MenuHandleArray[index]).Equals(menu) && m_MenuIDArray[index].Equals(ID)) {
                        m_MenuHandleArray.RemoveAt(index);
                        m_MenuIDArray.RemoveAt(index);
                        break;
                    }
                }
            }
        }

        //************************************************************
        // Title        : UpdateButtonInfo
        // Arguments    : none
        // Returns      : none
        // Description  : Update Info
        //************************************************************
        public void UpdateButtonInfo() {
            UpdateButtonInfoImpl();
        }

        protected virtual void UpdateButtonInfoImpl() {
            ArrayList MenuHandleArray;
            ArrayList MenuIDArray;

            lock (m_SyncObject) {
                // Copies are taken under the lock and the menus are called after it is released.
                // Menus added or removed while UpdateButton runs do not change the list this pass
                // walks.
                MenuHandleArray = new ArrayList(m_MenuHandleArray);
                MenuIDArray = new ArrayList(m_MenuIDArray);

                if (m_Param != null) {
                    m_Enabled = m_Param.Enabled;
                }
            }

            // Each menu receives the ID it registered together with this button, taken from the
            // same index of the parallel snapshot.
            for (int index = 0; index < MenuHandleArray.Count; index++) {
                ((MenuInfo)MenuHandleArray[index]).UpdateButton((long)MenuIDArray[index]);
            }
        }

        /// <summary>
        /// Precedence is explicit text first. Otherwise, with a parameter, a radio button uses the
        /// list entry at SelectedValue and any other type uses strTitle. Otherwise the result is an
        /// empty string.
        /// </summary>
        public virtual string GetTitleString() {
            string title = "";

            if (m_ButtonText != null) {
                title = m_ButtonText;
            } else if (m_Param != null) {
                if (m_ButtonType == ButtonType.BUTTON_TYPE_RADIO) {
                    string[] aryList;
                    aryList = m_Param.GetList();
                    if (aryList != null) {
                        // SelectedValue is used as an index. For example, value 2 with list
                        // {"A","B","C"} gives "C". A value outside the list throws.
                        title = aryList[(int)m_SelectedValue];
                    }
                } else {
                    title = m_Param.strTitle;
                }
            }

            return title;
        }

        /// <summary>
        /// The finalizer reaches DisposeImpl through Dispose.
        /// </summary>
        ~ButtonInfo() {
            Dispose();
        }

        public void Dispose() {
            DisposeImpl();
            // After an explicit Dispose the finalizer is suppressed, so DisposeImpl runs once
            // along that path.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty in this class; subclasses override it to release their own resources.
        /// </summary>
        protected virtual void DisposeImpl() {
        }
    }
}
