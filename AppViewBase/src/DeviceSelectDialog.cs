/*
 * Opens a list dialog for picking a device and keeps the derived settings in step with that
 * choice. The device parameter's after-change notification only sets a flag. The next read of
 * SelectDeviceText then reloads drive info and calls the SetRelationParameter hook before clearing
 * the flag. The flag starts true, so the first read always refreshes.
 */
using System;
using AppMainPlatform;

namespace AppViewBase
{
    public class DeviceSelectDialog
    {
        /// <summary>
        /// The refresh is lazy: device changes only mark it as needed, and it runs here.
        /// </summary>
        public virtual string SelectDeviceText
        {
            get
            {
                if (m_bChangedDevice == true)
                {
                    FileControl.SetInitialDriveInfo(m_DeviceParameter);
                    SetRelationParameter();
                    m_bChangedDevice = false;
                }

                return m_DeviceParameter.strTitle;
            }
        }

        protected MenuInfo m_DeviceListDialogMenu = null;
        protected MenuInfo m_ParentMenu = null;
        protected listDialogSaveRecall m_DeviceSelectDialog = null;
        protected AppViewParamDevice m_DeviceParameter = null;
        protected ParamBaseView[] m_ParamArray = null;
        protected EventCollection m_event = null;
        protected Platform m_Platform = null;

        /// <summary>
        /// Starts true so that the first read of SelectDeviceText performs the initial refresh.
        /// </summary>
        protected bool m_bChangedDevice = true;

        public DeviceSelectDialog(
            Platform platform,
            ParamBaseView[] ParamArray,
            MenuInfo DialogMenu,
            MenuInfo ParentMenu,
            EventCollection events,
            AppViewParamDevice DeviceParameter)
        {
            m_Platform = platform;
            m_ParamArray = ParamArray;
            m_DeviceListDialogMenu = DialogMenu;
            m_event = events;
            m_DeviceParameter = DeviceParameter;
            m_ParentMenu = ParentMenu;

            // Registered in the constructor, so DeviceParameter must be non-null when the object
            // is built.
            m_DeviceParameter.AddAfterNotification(new AfterFuncDelegate(OnChangeDevice));
        }

        public virtual void OpenDialog()
        {
            // The drive list is renewed, and a new dialog is built, on every open.
            m_DeviceParameter.ReNewDriveList();
            m_DeviceSelectDialog
                     = new listDialogSaveRecall(m_event, m_Platform,
                         m_DeviceParameter, m_DeviceListDialogMenu, m_ParentMenu);
            m_DeviceSelectDialog.lblTitle.Text = "Device";
            m_Platform.OpenDialogOnButton(m_DeviceSelectDialog, FKeyID.F6);
        }

        protected virtual void OnChangeDevice(long id, object newValue)
        {
           m_bChangedDevice = true;
        }

        /// <summary>
        /// Does nothing here; subclasses override it to update parameters that depend on the
        /// device.
        /// </summary>
        protected virtual void SetRelationParameter()
        {
        }

    }
}
