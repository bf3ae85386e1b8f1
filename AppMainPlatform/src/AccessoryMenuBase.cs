/*
 * Builds the accessory menu's buttons from the view parameters, finding each parameter by its ID.
 * Initialize must run before BeforeLoadMenu: it creates the title-entry dialog button, the
 * enable/disable toggle, the title-colour label and a next-menu button kept aside in m_Button7.
 * Each time the menu loads, BeforeLoadMenu puts that kept button into slot 7 or clears the slot,
 * depending on the product model name. Pressing button 1 builds a fresh string dialog bound to the
 * title string parameter. Pressing button 4 sends a synchronous setup message to the document.
 */
using System;
using System.Windows.Forms;
using static AppMainPlatform.LogWrapperPlatform;

namespace AppMainPlatform
{
    public class AccessoryMenuBase : MenuInfo
    {
        /// <summary>
        /// Stays null until OnButton1 or the TitleEntryDialog setter assigns it. Initialize hands
        /// Button1 whatever value it holds at that moment.
        /// </summary>
        private StringDialog m_StringDialog = null;
        /// <summary>
        /// Taken in the constructor and passed to every StringDialog that OnButton1 creates.
        /// </summary>
        private EventCollection m_Events;
        private MenuInfo[] m_Menuarray;
        
        /// <summary>
        /// Built once in Initialize and not shown directly, so BeforeLoadMenu can show or hide it
        /// on each load.
        /// </summary>
        private ButtonInfo m_Button7;

        /// <summary>
        /// TitleEntryDialog
        /// @~Japanese
        /// @brief 画面ダイアログ
        /// @~English
        /// @brief Screen dialog
        /// @~
        /// @n
        /// @~Japanese
        /// @return 文字列入力画面ダイアログ
        /// @~English
        /// @return stirng input dialog
        /// </summary>
        public StringDialog TitleEntryDialog
        {
            get
            {
                return this.m_StringDialog;
            }
            set
            {
                this.m_StringDialog = value;
            }
        }

        public AccessoryMenuBase(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            // Initialize Menu properties.
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;
            this.m_Events = events;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            //メニュー配列情報取得
            this.m_Menuarray = menuArray;
            //パラメータ配列取得
            ParamBaseView[] TmpParamArray = GetParamArray();

            //Menu Button Initialize.
            AccessoryMenuArrayDef accessoryDef = new AccessoryMenuArrayDef();
            long index;

            // The index must be found, because -1 would make the array access below throw.
            index = accessoryDef.GetParamIndex((ParamBase[])TmpParamArray, (long)ViewParamKindID.VIEW_PARAM_ID_TITLE_STRING);
            // Button1 opens a dialog and targets the TITLE_ENTRY menu. The dialog passed here is
            // replaced by a new one on every press in OnButton1.
            this.Button1 = new ButtonInfo(
                                              ((ViewParamString)TmpParamArray[index]).strTitle,
                                              ButtonType.BUTTON_TYPE_DIALOG,
                                              this.m_StringDialog,
                                              menuArray[(long)AccessoryMenuArrayKind.TITLE_ENTRY]
                                         );

            index = accessoryDef.GetParamIndex((ParamBase[])TmpParamArray, (long)ViewParamKindID.VIEW_PARAM_ID_ENABLE_DISABLE);
            this.Button2 = new ButtonInfo(
                                              TmpParamArray[index],
                                              ButtonType.BUTTON_TYPE_TOGGLE
                                         );

            index = accessoryDef.GetParamIndex((ParamBase[])TmpParamArray, (long)ViewParamKindID.VIEW_PARAM_ID_TITLE_COLOR);
            // BaseValue must hold a string or null, otherwise this cast throws.
            this.Button4 = new ButtonInfo(
                                              (string)TmpParamArray[index].BaseValue,
                                              ButtonType.BUTTON_TYPE_NON
                                         );
            // Kept in a field instead of Button7 so that BeforeLoadMenu decides whether it
            // appears.
            this.m_Button7 = new ButtonInfo(
                                              "Preselector",
                                              ButtonType.BUTTON_TYPE_NEXT_MENU,
                                              menuArray[(long)AccessoryMenuArrayKind.AMP_INFO]
                                           );

            //Handler assignment.
            this.Button1.AddNotification(new BtnDelegate(this.OnButton1));
            this.Button2.AddNotification(new BtnDelegate(this.OnButton2));
            this.Button4.AddNotification(new BtnDelegate(this.OnButton4));
        }

        /// <summary>
        /// ボタン情報変更用
        /// @~Japanese
        /// @brief ボタン情報変更用
        /// @~English
        /// @brief For changing button state.
        /// @~
        /// @n
        /// @~Japanese
        /// @return Void
        /// @~English
        /// @return void
        /// </summary>
        /// 
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            // Starts false, so a failed model read or an exception leaves Button7 hidden.
            bool isShow = false;

            try
            {
                String model = "";
                // The button is shown only when the model name is read successfully and does not
                // equal the fixed name in the comparison.
                if (SaPlatform.DataLib.PropertyProductInfo.GetProductModelName(ref model) && model.CompareTo("MS2690A") != 0)
                {
                    isShow = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so loading the menu continues.
                SaPlatform.OutputEventLog(EventType.Dialog, this.ToString(), "BeforeLoadMenu -> " + ex.Message);
            }

            if (isShow)
            {
                this.Button7 = this.m_Button7;
            }
            else
            {
                this.Button7 = null;
            }
        }

        /// <summary>
        /// Event occur by pressing of Button1.
        /// @~Japanese
        /// @brief Button1がプレス時に発生するイベント
        /// @~English
        /// @brief Event occur by pressing of Button1.
        /// @~
        /// @n
        /// @~Japanese
        /// @return True
        /// @~English
        /// @return True
        /// </summary>
        protected virtual bool OnButton1(long val)
        {
            // Each press replaces the previous dialog with a new one and subscribes
            // m_StringDialog_Closed to that new instance.
            AccessoryMenuArrayDef accessoryDef = new AccessoryMenuArrayDef();
            ViewParamString ptrStr = null;
            ParamBaseView[] ptrParamArray = GetParamArray();
            long index;

            index = accessoryDef.GetParamIndex((ParamBase[])ptrParamArray, (long)ViewParamKindID.VIEW_PARAM_ID_TITLE_STRING);
            ptrStr = (ViewParamString)ptrParamArray[index];

            this.m_StringDialog = new StringDialog(this.m_Events, this.SaPlatform, Button1.Menu, ptrStr);
            // Shown by the dialog when the entered title is empty.
            this.m_StringDialog.NoInputMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.TitleNameEmpty);
            Button1.Dialog = this.m_StringDialog;
            this.m_StringDialog.Closed += new System.EventHandler(this.m_StringDialog_Closed);

            return true;
        }

        /// <summary>
        /// Event occur by pressing of Button2.
        /// @~Japanese
        /// @brief Button2がプレス時に発生するイベント
        /// @~English
        /// @brief Event occur by pressing of Button2.
        /// @~
        /// @n
        /// @~Japanese
        /// @return True
        /// @~English
        /// @return True
        /// </summary>
        protected virtual bool OnButton2(long val)  //Enable/Disable
        {

            // Does nothing beyond returning true; subclasses may override it.
            return true;
        }

        /// <summary>
        /// Event occur by pressing of Button4.
        /// @~Japanese
        /// @brief Button4がプレス時に発生するイベント
        /// @~English
        /// @brief Event occur by pressing of Button4.
        /// @~
        /// @n
        /// @~Japanese
        /// @return True
        /// @~English
        /// @return True
        /// </summary>
        protected virtual bool OnButton4(long val)  //Title Colour
        {
            DocMsg msg;

            // SETUP_CHG_PARAM message carrying the title-colour setup ID with the value 1. Sync is
            // true, so it is sent synchronously to the document from the view.
            msg = new DocMsg();
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.ID = (long)SetupKindID.SETUPITEM_UID_CHANGE_TITLECOLOR;
            msg.Obj = (long)1;
            msg.Sync = true;
            msg.Sender = SenderName.View;
            this.SaPlatform.SendToDocument(msg);

            return true;
        }


        /// <summary>
        /// Empty hook raised when each title dialog closes; subclasses override it to act on the
        /// entered title.
        /// </summary>
        protected virtual void m_StringDialog_Closed(object sender, EventArgs eArgs)
        {

        }

    }
}
