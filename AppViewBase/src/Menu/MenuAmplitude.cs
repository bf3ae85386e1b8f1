/*
 * Amplitude menu that edits the attenuator, preamp, input level and key lock parameters through
 * function buttons. Initialize creates the buttons once, keeps the preamp button in btnPreAmp and
 * subscribes to changes of the input level parameter. BeforeLoadMenu runs before each open and
 * uses IsPreAmpVisible to decide whether btnPreAmp sits in slot 4 and whether it is enabled. When
 * the input level parameter changes while this menu is current, OnInputLevelOnOffChanged sets the
 * platform's current entry parameter either to nothing or to key lock.
 */
using System;

using AppMainPlatform;
using AppLibBase;
using AppDocBase;

namespace AppViewBase.Menu
{
    ///<summary>
    /// 振幅メニュークラス
    ///</summary>
    public class MenuAmplitude : MenuInfo
    {
        //============================================================
        // constructor
        //============================================================
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuAmplitude(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            :base(platform, paramArray)
        {
            m_Events = events;
            this.menuTitle = "Amplitude";
            // A PageNo and PageMax of 1 make this a single-page menu.
            this.PageNo = 1;
            this.PageMax = 1;
        }
        #endregion

        #region オーバーライド #############################################

        /// ----------------------
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        /// ----------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = GetParamArray();

            // Button1 opens the MENU_ID_DIGITIZE_4 submenu to edit the attenuator.
            this.Button1 = new ButtonInfo(paramArray[(byte)ParamID.PARAMID_AMPLITU_ATTENUATOR], ButtonType.Entry, menuArray[(byte)EnumMenuID.MENU_ID_DIGITIZE_4]);
            btnPreAmp = new ButtonInfo(paramArray[(byte)ParamID.PARAMID_PREAMP], ButtonType.Entry);
            // One copy of message 50 serves as the error text for both Button1 and the preamp
            // button.
            string szReason = BaseMessageControl.GetMessage(50);

            // The preamp button is created every time, but it is placed as Button4 only when the
            // hardware option is there. BeforeLoadMenu checks this again on each open.
            if (SystemInfo.Instance().GetHardOption(HARD_OPTION.PREAMP))
            {
                this.Button4 = btnPreAmp;
            }

            // 入力レベルのOFF/ONでOFFならキーロックへ
            this.Button7 = new ButtonInfo(paramArray[(byte)ParamID.PARAMID_INPUTLEVEL_ON], ButtonType.Entry);
            // Button8 toggles key lock and also links the MENU_ID_KEYLOCK submenu; this key-lock
            // parameter is the same one that OnInputLevelOnOffChanged makes current.
            this.Button8 = new ButtonInfo(paramArray[(byte)ParamID.PARAMID_KEY_LOCK], ButtonType.ToggleSwitch, menuArray[(byte)EnumMenuID.MENU_ID_KEYLOCK]);

            // ボタンのエラーメッセージの設定
            this.Button1.ErrorMessage = szReason;
            // Button1 is always set above, but Button4 stays null here when the preamp option is
            // absent.
            if (null != Button4 )
            {
                this.Button4.ErrorMessage = szReason;
            }

            // パラメータの通知先を追加
            ((ParamBase)paramArray[(byte)ParamID.PARAMID_INPUTLEVEL_ON]).AddAfterNotification(OnInputLevelOnOffChanged);
        }

        //**********************************************************
        /// <summary>
        /// メニューが開かれる直前に呼ばれます。
        /// </summary>
        //----------------------------------------------------------
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            ParamBaseView[] paramArray = GetParamArray();

            //処理選択状態のパラメータを取得する
            long Analyze = (long)(Int64)((ParamBase)paramArray[(byte)ParamID.PARAMID_ANALYZE]).BaseValue;

            // IsPreAmpVisible also returns true while analyzing, so the button is then shown but
            // disabled.
            if (IsPreAmpVisible() == true)
            {
                bool bEnable = true;
                // The error text and enabled state are written onto btnPreAmp on every open, so
                // the shared button object carries the latest values whenever it is placed.
                string Reason = BaseMessageControl.GetMessage(50);
                if (0 != Analyze)
                {
                    bEnable = false;
                }
                // Examples: with the option present and analyze 0 the button is enabled; with the
                // option present and analyze 2 it is disabled; with no option and analyze 0, slot
                // 4 is left empty.
                btnPreAmp.Enabled = bEnable;
                btnPreAmp.ErrorMessage = Reason;
                this.Button4 = btnPreAmp;
            }
            else
            {
                // Clearing Button4 only empties the slot; btnPreAmp keeps its object and state for
                // a later open.
                this.Button4 = null;
            }
        }
        #endregion
        #region メソッド ##################################################################
        //*****************************************
        /// <summary>
        /// 入力レベルのチェックボックス変更時の処理
        /// </summary>
        //-----------------------------------------
        protected virtual void OnInputLevelOnOffChanged(long ID, object val)
        {
            {
                //カレントメニュー以外の状態では何もしない
                if (SaPlatform.CurrentMenu != this)
                {
                    // A change made while another menu is current leaves the entry target as it
                    // is.
                    return;
                }
                // The local read next holds the value of PARAMID_INPUTLEVEL_ON, not of the analyze
                // parameter, despite its name.
                ParamBaseView[] paramArray = GetParamArray();
                
                //入力レベルのON/OFF状態を取得する
                long Analyze = (long)(Int64)((ParamBase)paramArray[(byte)ParamID.PARAMID_INPUTLEVEL_ON]).BaseValue;

                // Value 1 (input level on) clears the active entry. Any other value makes key lock
                // the current entry parameter.
                if (Analyze == 1)
                {
                    //表示を消去
                    SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                }
                else
                {
                    SaPlatform.SaEntryInfo.SetCurrentParameter(paramArray[(byte)ParamID.PARAMID_KEY_LOCK]);
                }
            }
        }

        //**********************************************************
        /// <summary>
        /// PreAmp OnOffボタンが表示可能かどうかを判定する
        /// </summary>
        //----------------------------------------------------------
        protected virtual bool IsPreAmpVisible()
        {
            ParamBaseView[] paramArray = GetParamArray();

            //処理選択状態のパラメータを取得する
            long Analyze = (long)(Int64)((ParamBase)paramArray[(byte)ParamID.PARAMID_ANALYZE]).BaseValue;

            // The button is visible when either condition holds: a nonzero analyze value or the
            // PREAMP hardware option. The result is false only when analyze is 0 and the option is
            // absent.
            if (0 != Analyze || true == SystemInfo.Instance().GetHardOption(HARD_OPTION.PREAMP))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region メンバ変数 ################################################################
        //各Menuクラス ============
        /// <summary>
        /// イベント通知ポインタ
        /// </summary>
        protected EventCollection m_Events = null;
        /// <summary>
        /// プリアンプのボタン
        /// </summary>
        protected ButtonInfo btnPreAmp = null;
        #endregion
    }
}
