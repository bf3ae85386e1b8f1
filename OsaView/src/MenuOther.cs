/*
 * Builds the "Other" menu, which has a title-entry dialog button and, only when the SLD option is
 * reported on, an optical-output toggle. The option is read once in the constructor. Before the
 * menu is shown, both buttons are disabled with an error message during calibration, auto measure
 * or power-monitor measurement. Each F2 press creates a new string dialog bound to the current
 * title parameter and attaches it to Button2.
 */
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// その他メニュークラスです。
    /// </summary>
    public class MenuOther : OSAMenuBase
    {
        /// <summary>
        /// Dialog attached to Button2; it is null until set through the property or replaced on F2.
        /// </summary>
        private StringDialog m_StringDialog;
        private EventCollection m_Events;
        /// <summary>
        /// The SLD option status is read once at construction, so it decides whether Button1 is
        /// built in Initialize.
        /// </summary>
        private bool m_SLDOption;

        /// <summary>
        /// 文字列入力ダイアログプロパティです。
        /// </summary>
        public StringDialog TitleEntryDialog
        {
            set { m_StringDialog = value; }
            get { return m_StringDialog; }
        }

        /// <summary>
        /// その他メニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuOther(Platform platform, ParamBaseView[] paramArray, EventCollection events) : base(platform, paramArray)
        {
            //プロパティ設定
            this.menuTitle = "Other";      //タイトル設定
            this.PageNo = 1;                //ページ番号
            this.PageMax = 1;               //最大ページ数

            //メンバ初期化
            m_Events = events;
            // The dialog passed to Button2 in Initialize is therefore null unless the property was
            // set earlier; F2 supplies a real one.
            TitleEntryDialog = null;
            m_SLDOption = OSACommonDef.GetOptionStatus(platform, OSAOption.SLDOption);
        }

        /// <summary>
        /// その他メニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            AccessoryMenuArrayDef menuArrayDef = new AccessoryMenuArrayDef();
            long idx;
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                if (m_SLDOption) //SLD有オプション用ボタン
                {
                    Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OPTICAL_OUTPUT_SWITCH],ButtonType.BUTTON_TYPE_TOGGLE);
                }

                // The title parameter is found by its view kind ID rather than by a fixed ParamDef
                // index.
                idx = menuArrayDef.GetParamIndex(paramArray, (long)ViewParamKindID.VIEW_PARAM_ID_TITLE_STRING);
                Button2 = new ButtonInfo(paramArray[idx].strTitle, ButtonType.BUTTON_TYPE_DIALOG,
                    (Form)TitleEntryDialog, menuArray[(int)OSA_Menu.MENU_PARAMS_SET]);
            }
        }

        /// <summary>
        /// メニュー表示直前の処理を行います
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            this.SetErrorString();
        }

        /// <summary>
        /// ボタンの使用可・不可をを設定処理です
        /// </summary>
        private void SetErrorString()
        {
            bool enable = true;

            string str = "";
            long valPhase = ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);

            // During calibration, auto measure and power monitor, both buttons are
            // disabled with a matching message; every other phase enables them and clears the
            // message.
            if (valPhase == (long)MeasPhaseList.Calibration)
            {
                enable = false;
                str = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0216);
            }
            else if (valPhase == (long)MeasPhaseList.Auto_Measure ||
                     valPhase == (long)MeasPhaseList.Power_Monitor_Measurement)
            {
                enable = false;
                str = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0211);
            }
            // Button1 is built only with the SLD option, so it is checked for null; Button2 is
            // used directly and must have been built in Initialize.
            if (Button1 != null)
            {
                Button1.ErrorMessage = str;
                Button1.Enabled = enable;
            }

            Button2.ErrorMessage = str;
            Button2.Enabled = enable;

        }

        /// <summary>
        /// F2関数キー押下時の処理です
        /// </summary>
        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();

            AccessoryMenuArrayDef menuArrayDef = new AccessoryMenuArrayDef();
            ParamBaseView[] paramArray = this.GetParamArray();
            // The parameter found by kind ID is cast to ViewParamString; a different type there
            // raises InvalidCastException.
            long findIndex = menuArrayDef.GetParamIndex(paramArray, (long)ViewParamKindID.VIEW_PARAM_ID_TITLE_STRING);
            ViewParamString titleParam = (ViewParamString)paramArray[findIndex];
            // A new dialog is created on every F2 press with the current title parameter and
            // Button2's menu. It replaces both the field and Button2.Dialog, and the empty-input
            // message comes from TitleNameEmpty.
            m_StringDialog = new StringDialog(m_Events, this.SaPlatform, Button2.Menu, titleParam);
            m_StringDialog.NoInputMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.TitleNameEmpty);
            Button2.Dialog = (Form)m_StringDialog;
        }
    }
}
