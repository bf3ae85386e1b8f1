/*
 * Shows a row of eight card buttons that mirror menu button slots 8 to 15 of the platform's
 * current menu, and carries out the action tied to whichever card is pressed. SetMenu fills the
 * cards by calling SetFunctionButton for display index 0 to 7 with menu slot index + 8. Each
 * card's Click handler passes its index to OnCardButtonClick, which adds the same offset of 8 to
 * find the ButtonInfo, logs the press, raises menu events, runs delegates and dispatches on the
 * button type. OnCardMenuEventRecived reaches the same click path by matching a title string
 * instead of a mouse click. m_ButtonArray links display index to card control, so the constructor
 * must build it only after InitializeComponent has created the cards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ButtonControlLibrary;

namespace AppMainPlatform
{
	/// <summary>
	/// Strip control, 800 by 67 pixels, holding a background card and eight buttons laid out left
	/// to right at 98-pixel steps from x = 8.
	/// </summary>
	public sealed class CardButtonControl : SaMenuBaseControl
	{
        /// <summary>
        /// Background strip placed at the origin behind the buttons; it is added to Controls last.
        /// </summary>
        private ButtonControlLibrary.CardBG m_CardBase;
        private ButtonControlLibrary.CardButton CardButton1;
        private ButtonControlLibrary.CardButton CardButton2;
        private ButtonControlLibrary.CardButton CardButton3;
        private ButtonControlLibrary.CardButton CardButton4;
        private ButtonControlLibrary.CardButton CardButton5;
        private ButtonControlLibrary.CardButton CardButton6;
        private ButtonControlLibrary.CardButton CardButton7;
        /// <summary>
        /// The eighth card is a CardMoreButton, not a CardButton, yet it is stored in the
        /// FunctionButton array and handled the same way as the other seven.
        /// </summary>
        private ButtonControlLibrary.CardMoreButton CardButton8;

        /// <summary>
        /// Maps display index 0 to 7 to the card controls in left-to-right order; every range check
        /// in this class compares against its Length, which is 8.
        /// </summary>
        private FunctionButton[]	m_ButtonArray;
        private LogWrapperPlatform m_logWrapper;
        /// <summary>
        /// Disposed in Dispose(true) only when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;

        private enum MenuLength : int { MaxMenuLen = 15 };

        public CardButtonControl(EventCollection events, Platform platform)
            : base(events, platform)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Must follow InitializeComponent, because the array copies the current field values;
            // built earlier, it would hold eight nulls.
            CreateButtonArray();
            m_logWrapper = LogWrapperPlatform.Instance();
            // マウスイベントが発生しないようフォーカスを取得できない設定
            SetStyle(ControlStyles.Selectable, false);
        }
		
        /// <summary>
        /// アンマネージ リソースを解放し、ガベージ コレクションの実行中に
        /// Dispose メソッドの呼び出しを強制的に有効にします。
        /// </summary>
        ~CardButtonControl()
        {
            // Passes false, so the managed components container is not touched during
            // finalization.
            Dispose(false);
            // 上記の 'Dispose'が呼び出されるため、Finalize をオーバーライド以下のコードを非アクティブ化します。
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 現在使用中のリソースをすべてクリーンアップします。
        /// </summary>
        public void Terminate(bool disposing)
        {
            // Public route to the protected Dispose; true also disposes the components container
            // before the base cleanup.
            Dispose(disposing);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit dispose, not when called from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ボタン配列を生成します
        /// </summary>
        private void CreateButtonArray()
        {
            m_ButtonArray = new ButtonControlLibrary.FunctionButton[] {	CardButton1,
                                                                        CardButton2,
                                                                        CardButton3,
                                                                        CardButton4,
                                                                        CardButton5,
                                                                        CardButton6,
                                                                        CardButton7,
                                                                        CardButton8 };
        }

        /// <summary>
        /// ボタンテキストに一致するCardボタンのクリック処理を行う
        /// </summary>
        public ReturnStatus OnCardMenuEventRecived(string szButtonText)
        {
            ReturnStatus status = ReturnStatus.StatusOk;

            ButtonInfo selectedButtonInfo;
            // Card index 0 corresponds to menu slot 8, so the loop scans menu slots 8 through 15.
            int minID = 8;

            for (int id = minID; id < minID + 8; id++)
            {
                selectedButtonInfo = SaPlatform.CurrentMenu.GetButton(id);

                if (selectedButtonInfo != null)
                {
                    // Exact, case-sensitive string comparison; the first slot whose title matches
                    // wins, so duplicate titles always resolve to the lowest slot. For example, a
                    // match at slot 11 clicks card index 3.
                    if (selectedButtonInfo.GetTitleString() == szButtonText)
                    {
                        OnCardButtonClick(id - minID);
                        break;
                    }
                }
            }
            // Returns StatusOk whether or not any title matched.
            return status;
        }
        
        /// <summary>
        /// ボタンがクリックされた時のイベント処理を行う
        /// </summary>
        /// <param name="buttonID">0～7</param>
        public void OnCardButtonClick(long buttonID)
        {
            // Any open message is closed before the index is even validated, so an invalid index
            // still dismisses it.
            if (SaPlatform.CurrentMsg != null)
            {
                SaPlatform.CurrentMsg.Close();
            }

            try
            {
                FunctionButton button;
                ButtonInfo buttonInfo;
                ParamBaseView buttonParameter;

                // Accepts 0 to 7 only; out-of-range presses are logged with no ButtonInfo and
                // otherwise ignored.
                if (buttonID < 0 || m_ButtonArray.Length <= buttonID)
                {
                    SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ePUSH_BUTTON, buttonID, null);
                    return;
                }

                button = m_ButtonArray[buttonID];
                // From here buttonID holds the menu slot, for example index 2 becomes slot 10, and
                // every later log, the LastSelectedFunction value and the events use this offset
                // value.
                buttonID += 8;
                buttonInfo = SaPlatform.CurrentMenu.GetButton(buttonID);

                if (button == null || buttonInfo == null)
                {
                    SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ePUSH_BUTTON, buttonID, null);
                    return;
                }
                buttonParameter = buttonInfo.ButtonParameter;

                SaPlatform.CurrentMenu.LastSelectedFunction = (int)buttonID;

                MenuInfo menuInfo = SaPlatform.CurrentMenu;

                // The event receives slot + 1, for example 11 for card index 2; it fires before
                // the Enabled check, so disabled buttons raise it too.
                menuInfo.RaiseFunctionButtonEvent((int)buttonID + 1);

                // A disabled button sends its error message and stops here, so the button-down
                // event at the end is not raised for it.
                if (!buttonInfo.Enabled)
                {
                    if (SaPlatform.CurrentMenu.EraseDialog && SaPlatform.CloseOnHardKey)
                    {
                        SaPlatform.CloseDialog();
                    }

                    ErrorControlCommon.SendError(buttonInfo.ErrorMessage, "");

                    SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ePUSH_BUTTON, buttonID, null);
                    return;
                }

                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ePUSH_BUTTON, buttonID, buttonInfo);

                // A false result from the button's delegates ends the press before any dialog is
                // closed or any action runs.
                if (!buttonInfo.DoDelegates())
                {
                    return;
                }

                if (SaPlatform.CurrentMenu.EraseDialog)
                {
                    SaPlatform.CloseDialog();
                }

                switch (buttonInfo.SaButtonType)
                {
                    case ButtonType.BT_RADIO:
                        if (buttonParameter != null)
                        {
                            // The radio button's own SelectedValue is written to the document
                            // under the parameter's ID.
                            SaPlatform.SendToDocumentVal(DocMsgKind.DOC_SAVE_APPLY,
                                                         DocMsgType.DOC_MSG_SET_VALUE,
                                                         buttonParameter.ID,
                                                         buttonInfo.SelectedValue);
                        }
                        break;

                    case ButtonType.BT_MENU:
                         // The menu is switched only when the button has no parameter or its
                         // parameter is enabled. The back link is set and the current menu backed
                         // up before the new menu loads.
                         if (buttonInfo.ButtonParameter == null || buttonInfo.ButtonParameter.Enabled)
                         {
                             buttonInfo.NextMenu.BackMenu = SaPlatform.CurrentMenu;
                             SaPlatform.BackupMenu();
                             SaPlatform.LoadMenu(buttonInfo.NextMenu);
                         }
                        break;

                    case ButtonType.BT_LAST_MENU:
                        SaPlatform.LoadLastMenu();
                        break;

                    case ButtonType.BT_ENTRY:
                        if (buttonParameter != null)
                        {
                            // Closes any dialog unconditionally, before the entry parameter
                            // becomes current.
                            SaPlatform.CloseDialog();
                            SaPlatform.SaEntryInfo.SetCurrentParameter(buttonParameter);
                        }
                        break;

                    case ButtonType.BT_DIALOG:
                        DisplayDialog(buttonInfo, button);
                        break;

                    case ButtonType.BT_TOGGLE_SWITCH:
                        PushToggleSwitch(buttonInfo);
                        break;
                    case ButtonType.BT_NONE:
                        break;
                    case ButtonType.BT_EXECUTION:
                        break;
                    default:
                        break;
                }

                // Reached only when the press ran through to the type dispatch; early returns and
                // exceptions skip this event.
                menuInfo.RaiseFunctionButtonDownEvent((int)buttonID + 1);
            }
            catch (System.Exception e)
            {
                // Exceptions thrown anywhere in the press, including from dialogs and document
                // sends, are passed to the platform error handler rather than thrown on to the
                // caller.
                SaPlatform.SaException.ErrorSet(e);
            }
        }

		//
		// 右クリック時のイベント処理を行う
		//
		public void OnFunctionButtonRightClick(long buttonID)
		{
			// Right clicks on a card have no effect.
			return;
		}

		//
		// ダイアログの表示
		//
		private void DisplayDialog(ButtonInfo buttonInfo, FunctionButton button)
		{
			Form dialog;

			// A dialog already attached to the button takes precedence over building one from the
			// parameter type.
			if (buttonInfo.Dialog != null)  	// バススルーダイアログの表示
			{
				dialog = buttonInfo.Dialog;
			}
			else   					// 数値、文字列入力
			{
				ParamBaseView param = buttonInfo.ButtonParameter;

				if (param == null)
				{
					return;
				}

				switch (param.ParameterType)
				{
					// Numeric and hex-ASCII parameters share the same numeric input dialog.
					case ParamType.P_NUM:
					case ParamType.P_HEX_ASCII:
						dialog = new numDialog(EventsCol, SaPlatform, param, buttonInfo.Menu);
						break;

					case ParamType.P_HEX:
						dialog = new hexDialog(EventsCol, SaPlatform, param, buttonInfo.Menu);
						break;

					case ParamType.P_LIST:
						dialog = new listDialog(EventsCol, SaPlatform, param, buttonInfo.Menu);
						break;

					case ParamType.P_CHAR:
                        dialog = new numericalStringDialog(EventsCol, SaPlatform, param, buttonInfo.Menu);
						break;

                    default:
                        // Unknown parameter types, like a missing parameter above, show no dialog
                        // at all.
                        return;

				}
			}
			
			// OpenMenuSide opens the dialog through the variant that also takes the pressed
			// button; otherwise it opens without reference to any button.
			if (buttonInfo.OpenMenuSide)
			{
				SaPlatform.OpenDialogOnButton(dialog, button);
			}
			else
			{
				SaPlatform.OpenDialog(dialog);
			}
		}
    
		private void PushToggleSwitch(ButtonInfo buttonInfo)
        {
            // Direct cast, so a parameter of another class throws here and the exception is
            // reported by the catch in OnCardButtonClick.
            ViewParamList view = (ViewParamList)buttonInfo.ButtonParameter;

            if (view != null)
            {
                if (view.ParameterType == ParamType.P_LIST)
                {
                    long val = view.Value;

                    // Steps to the next list value and wraps to Min past Max. With Min 0 and Max
                    // 2, a value of 1 becomes 2 and a value of 2 becomes 0.
                    val++;

                    if (val > view.Max)
                    {
                        val = view.Min;
                    }

                    // The card is not redrawn here; the new value is only sent to the document.
                    SaPlatform.SendToDocumentVal(DocMsgKind.DOC_SAVE_APPLY,
                                                 DocMsgType.DOC_MSG_SET_VALUE,
                                                 view.ID, 
                                                 val);
                }
            }
        }

        //---------------------------------------------------------------------
		// ファンクション・ボタンの設定
        //
        // 引数   ：int buttonID                ボタンID
        //          ButtonInfo newButtonInfo    表示パラメータ
		// 戻り値 ：なし
		//		   
		public void SetFunctionButton(long buttonID, ButtonInfo buttonInfo)
		{
            try
            {
                // IDs outside 0 to 7 return null and the call does nothing.
                FunctionButton button = GetButtonFromID(buttonID);

                if (button == null)
                {
                    return;
                }

                // Redraw stays off while the properties below change and is turned back on at the
                // end; if an exception is thrown in between, the flag stays false.
                button.RedrawFlag = false;

                button.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
                // A null ButtonInfo makes ClearButton hide the card again after this line.
                button.Visible = true;

                if (buttonInfo == null)
                {
                    ClearButton(button);
                }
                else
                {
                    ParamBase buttonParameter = buttonInfo.ButtonParameter;

                    SetButtonAddImage(button, buttonInfo);

                    SetButtonTitle(button, buttonInfo);

                    // Default icon and one-line text are set first so that the type-specific
                    // update below can override them.
                    button.IcnButtonType = FunctionButton.ButtonTypeEnum.NORMAL;
                    button.DispStringType = FunctionButton.StringTypeEnum.ONE_LINE;

                    // When a parameter exists, its Enabled flag decides the status and
                    // buttonInfo.Enabled is ignored.
                    if (buttonParameter != null)
                    {
                        if (!buttonParameter.Enabled)
                        {
                            button.btnStatus = FunctionButton.ButtonStatus.StatusUnEnable;
                        }
                        else
                        {
                            button.btnStatus = FunctionButton.ButtonStatus.StatusNormal;
                        }
                    }
                    else
                    {
                        if (!buttonInfo.Enabled)
                        {
                            button.btnStatus = FunctionButton.ButtonStatus.StatusUnEnable;
                        }
                        else
                        {
                            button.btnStatus = FunctionButton.ButtonStatus.StatusNormal;
                        }
                    }

                    // Runs after the enabled status is set, so a radio button can overwrite a
                    // disabled status with pressed.
                    switch (buttonInfo.SaButtonType)
                    {
                        case ButtonType.BT_TOGGLE_SWITCH:
                            UpdateButtonforToggleSwitch(button, buttonInfo);
                            break;
                        case ButtonType.BT_RADIO:
                            UpdateButtonforRadio(button, buttonInfo);
                            break;
                        case ButtonType.BT_ENTRY:
                            UpdateButtonforEntry(button, buttonInfo);
                            break;
                        case ButtonType.BT_MENU:
                            UpdateButtonforMenu(button, buttonInfo);
                            break;
                        case ButtonType.BT_DIALOG:
                            UpdateButtonforDialog(button, buttonInfo);
                            break;
                        default:
                            break;
                    }
                }

                button.RedrawFlag = true;
            }
            catch (System.Exception e)
            {
                SaPlatform.SaException.ErrorSet(e);
            }
		}

		//
		// ラジオボタンの更新
		//
		private void UpdateButtonforRadio(FunctionButton button, ButtonInfo buttonInfo)
		{
			ParamBase param = buttonInfo.ButtonParameter;

	        // Pressed only when the selected value equals the parameter's base value; otherwise
	        // the status set earlier is kept.
	        if (param != null && buttonInfo.SelectedValue == (long)param.BaseValue)
	        {
		        button.btnStatus = FunctionButton.ButtonStatus.StatusPress;
	        }
		}

		//
		// エントリボタンの更新
		//
		private void UpdateButtonforEntry(FunctionButton button, ButtonInfo buttonInfo)
		{
			ParamBase param = buttonInfo.ButtonParameter;

			button.DispStringType = FunctionButton.StringTypeEnum.SLIDE;

        	if (param != null)
            {
				// The sliding text shows the parameter's current display value as a single item.
				button.SetList(new string[] { ((ParamBaseView)(param)).GetDisplayValue() });
            }
		}

		//
		// モード変更メニューボタンの更新
		//
		private void UpdateButtonforMenu(FunctionButton button, ButtonInfo buttonInfo)
		{
			ParamBase param = buttonInfo.ButtonParameter;

        	// Menu buttons get the item icon even without a parameter; the value text appears only
        	// when a parameter exists.
        	button.IcnButtonType = FunctionButton.ButtonTypeEnum.ITEM;

        	if (param != null)
        	{
				button.DispStringType = FunctionButton.StringTypeEnum.SLIDE;
				button.SetList(new string[] { ((ParamBaseView)(param)).GetDisplayValue() });
        	}
		}

		//
		// ダイアログボタンの更新
		//
		private void UpdateButtonforDialog(FunctionButton button, ButtonInfo buttonInfo)
		{
			button.IcnButtonType = FunctionButton.ButtonTypeEnum.POPUP;

			if (buttonInfo.ButtonParameter == null)
			{
				// Without a parameter the popup button shows only its title on one line.
				button.DispStringType = FunctionButton.StringTypeEnum.ONE_LINE;

			}
			else
			{
				button.DispStringType = FunctionButton.StringTypeEnum.SLIDE;
				button.SetList(new string[] { ((ParamBaseView)(buttonInfo.ButtonParameter)).GetDisplayValue() });
			}
		}

		//
		// トグルスイッチボタンの更新
		//
		private void UpdateButtonforToggleSwitch(FunctionButton button, ButtonInfo buttonInfo)
        {
			button.DispStringType = FunctionButton.StringTypeEnum.MULTI_LINE;

			if (buttonInfo.ButtonParameter != null)
			{
				string[] itemList = ((ParamBaseView)(buttonInfo.ButtonParameter)).GetList();
				int sum = 0;

				for(int index = 0; index < itemList.Length; index++)
				{
					// Each item counts its length plus one. For example, "ON" and "OFF" give 3 + 4
					// = 7.
					sum += (itemList[index].Length + 1);
				}
            
				// Lists totalling 15 or more are not loaded, so the card shows no options and
				// SelectIndex keeps its earlier value.
				if (sum < 15)
				{            
					// The parameter's current value is used directly as the index into the item
					// list.
					button.SelectIndex = (int) ((ViewParamList)(buttonInfo.ButtonParameter)).Value;
					button.SetList(itemList);
				}
			}
        }
		//
		// ボタンIDより、ボタンを取得する
		//
		public FunctionButton GetButtonFromID(long buttonID)
		{
            // Bounds check shared by SetFunctionButton; index 0 to 7 maps straight to the array.
            if (buttonID < 0 || m_ButtonArray.Length <= buttonID)
			{
				return null;
			}

			return m_ButtonArray[(int)buttonID];
		}
        
		//
		// ボタンの表示をクリアする
		//
		private void ClearButton(FunctionButton button)
		{
            button.Text = "";
            button.IcnButtonType = FunctionButton.ButtonTypeEnum.NORMAL;
			// The card is hidden, not removed, so a later SetFunctionButton with a ButtonInfo
			// makes it visible again.
			button.Visible = false;
		}

        //
		// 付加画像をボタンにセットする
		//
		private void SetButtonAddImage(FunctionButton button, ButtonInfo buttonInfo)
		{
			button.AddImage     = buttonInfo.AddImage;
			button.AddImageRect = buttonInfo.AddImageRect;
		}

		//
		// ボタンのタイトルをセットする
		//
		private void SetButtonTitle(FunctionButton button, ButtonInfo buttonInfo)
		{
			// Explicit button text wins over anything derived from the parameter.
			if (buttonInfo.ButtonText != null)
			{
				button.Text = buttonInfo.ButtonText;
				return;
			}

			if (buttonInfo.ButtonParameter != null)
			{
				if (buttonInfo.SaButtonType == ButtonType.BT_RADIO)
				{
					string[] szList = buttonInfo.ButtonParameter.GetList();
                    
					if (szList != null)
					{
						// The radio button shows the list entry at its own SelectedValue, for
						// example entry 1 of {"A", "B"} shows "B". A null list leaves the earlier
						// text in place.
						button.Text = szList[buttonInfo.SelectedValue]; 
					}
				}
				else
				{
					button.Text = buttonInfo.ButtonParameter.strTitle;
				}
			}
			else
			{
				// A button with no text and no parameter shows an empty title.
				button.Text = "";
			}
		}

        //--------------------------------------------------------------------------
        // 指定された SaMenuInfo を基に ボタンを 表示する
        //  
        public void SetMenu(MenuInfo menu)
        {
            // Display index 0 takes menu slot 8 and index 7 takes slot 15, the same offset that
            // OnCardButtonClick applies.
            for (int ID = 0; ID < 8; ID++)
            {
                SetFunctionButton(ID , menu.GetButton(ID + 8));
            }
        }
    
        //各ボタンハンドラー
        private void CardButton1_Click_1(object sender, EventArgs eventarg)
        {
            // Only mouse clicks act; a click raised with plain EventArgs is ignored, and buttons
            // other than left and right do nothing.
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(0);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(0);
                }
            }
        }

        /// <summary>
        /// Same routing as the first handler, for card index 1.
        /// </summary>
        private void CardButton2_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(1);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(1);
                }
            }
        }

        private void CardButton3_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(2);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(2);
                }
            }
        }

        private void CardButton4_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(3);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(3);
                }
            }
        }

        private void CardButton5_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(4);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(4);
                }
            }
        }

        private void CardButton6_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(5);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(5);
                }
            }
        }

        private void CardButton7_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(6);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(6);
                }
            }
        }

        /// <summary>
        /// The eighth card uses the same routing with index 7, which maps to menu slot 15.
        /// </summary>
        private void CardButton8_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs) // Winbaseから呼び出されたとき（Processmsg起動時）
            {
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left) // 左クリック時
                {
                    OnCardButtonClick(7);
                }
                else if (((MouseEventArgs)eventarg).Button == MouseButtons.Right) // 右クリック時
                {
                    OnFunctionButtonRightClick(7);
                }
            }
        }

        /// <summary>
        /// WindowsProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // The focus message is swallowed before the base handler sees it, which together
                // with the non-selectable style keeps this control from taking focus.
                case (int)Constants.SaPlatformMessage.WM_SETFOCUS:
                    return;
            }

            base.WndProc(ref m);
        }

        #region Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CardButtonControl));
            this.m_CardBase = new ButtonControlLibrary.CardBG();
            this.CardButton1 = new ButtonControlLibrary.CardButton();
            this.CardButton2 = new ButtonControlLibrary.CardButton();
            this.CardButton3 = new ButtonControlLibrary.CardButton();
            this.CardButton4 = new ButtonControlLibrary.CardButton();
            this.CardButton5 = new ButtonControlLibrary.CardButton();
            this.CardButton6 = new ButtonControlLibrary.CardButton();
            this.CardButton7 = new ButtonControlLibrary.CardButton();
            this.CardButton8 = new ButtonControlLibrary.CardMoreButton();
            this.SuspendLayout();
            // 
            // m_CardBase
            // 
            this.m_CardBase.BackColor = System.Drawing.Color.White;
            this.m_CardBase.bmpBackImage = ((System.Drawing.Bitmap)(resources.GetObject("m_CardBase.bmpBackImage")));
            this.m_CardBase.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.m_CardBase.Location = new System.Drawing.Point(0, 0);
            this.m_CardBase.Name = "m_CardBase";
            this.m_CardBase.Size = new System.Drawing.Size(800, 67);
            this.m_CardBase.strAppliName = "";
            this.m_CardBase.StringColor = System.Drawing.Color.White;
            this.m_CardBase.strMenuTitle = "";
            this.m_CardBase.strPage = "";
            this.m_CardBase.TabIndex = 0;
            // 
            // CardButton1
            // 
            this.CardButton1.AddImage = null;
            this.CardButton1.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton1.BackColor = System.Drawing.Color.White;
            this.CardButton1.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton1.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton1.ForeColor = System.Drawing.Color.White;
            this.CardButton1.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton1.Location = new System.Drawing.Point(8, 12);
            this.CardButton1.Name = "CardButton1";
            this.CardButton1.RedrawFlag = true;
            this.CardButton1.SelectIndex = 0;
            this.CardButton1.Size = new System.Drawing.Size(98, 55);
            this.CardButton1.StringColor = System.Drawing.Color.Empty;
            this.CardButton1.TabIndex = 1;
            this.CardButton1.TabStop = false;
            this.CardButton1.Text = "C1";
            this.CardButton1.Click += new System.EventHandler(this.CardButton1_Click_1);
            // 
            // CardButton2
            // 
            this.CardButton2.AddImage = null;
            this.CardButton2.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton2.BackColor = System.Drawing.Color.White;
            this.CardButton2.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton2.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton2.ForeColor = System.Drawing.Color.White;
            this.CardButton2.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton2.Location = new System.Drawing.Point(106, 12);
            this.CardButton2.Name = "CardButton2";
            this.CardButton2.RedrawFlag = true;
            this.CardButton2.SelectIndex = 0;
            this.CardButton2.Size = new System.Drawing.Size(98, 55);
            this.CardButton2.StringColor = System.Drawing.Color.Empty;
            this.CardButton2.TabIndex = 6;
            this.CardButton2.Text = "C2";
            this.CardButton2.Click += new System.EventHandler(this.CardButton2_Click_1);
            // 
            // CardButton3
            // 
            this.CardButton3.AddImage = null;
            this.CardButton3.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton3.BackColor = System.Drawing.Color.White;
            this.CardButton3.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton3.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton3.ForeColor = System.Drawing.Color.White;
            this.CardButton3.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton3.Location = new System.Drawing.Point(204, 12);
            this.CardButton3.Name = "CardButton3";
            this.CardButton3.RedrawFlag = true;
            this.CardButton3.SelectIndex = 0;
            this.CardButton3.Size = new System.Drawing.Size(98, 55);
            this.CardButton3.StringColor = System.Drawing.Color.Empty;
            this.CardButton3.TabIndex = 5;
            this.CardButton3.Text = "C3";
            this.CardButton3.Click += new System.EventHandler(this.CardButton3_Click_1);
            // 
            // CardButton4
            // 
            this.CardButton4.AddImage = null;
            this.CardButton4.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton4.BackColor = System.Drawing.Color.White;
            this.CardButton4.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton4.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton4.ForeColor = System.Drawing.Color.White;
            this.CardButton4.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton4.Location = new System.Drawing.Point(302, 12);
            this.CardButton4.Name = "CardButton4";
            this.CardButton4.RedrawFlag = true;
            this.CardButton4.SelectIndex = 0;
            this.CardButton4.Size = new System.Drawing.Size(98, 55);
            this.CardButton4.StringColor = System.Drawing.Color.Empty;
            this.CardButton4.TabIndex = 4;
            this.CardButton4.Text = "C4";
            this.CardButton4.Click += new System.EventHandler(this.CardButton4_Click_1);
            // 
            // CardButton5
            // 
            this.CardButton5.AddImage = null;
            this.CardButton5.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton5.BackColor = System.Drawing.Color.White;
            this.CardButton5.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton5.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton5.ForeColor = System.Drawing.Color.White;
            this.CardButton5.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton5.Location = new System.Drawing.Point(400, 12);
            this.CardButton5.Name = "CardButton5";
            this.CardButton5.RedrawFlag = true;
            this.CardButton5.SelectIndex = 0;
            this.CardButton5.Size = new System.Drawing.Size(98, 55);
            this.CardButton5.StringColor = System.Drawing.Color.Empty;
            this.CardButton5.TabIndex = 3;
            this.CardButton5.Text = "C5";
            this.CardButton5.Click += new System.EventHandler(this.CardButton5_Click_1);
            // 
            // CardButton6
            // 
            this.CardButton6.AddImage = null;
            this.CardButton6.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton6.BackColor = System.Drawing.Color.White;
            this.CardButton6.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton6.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton6.ForeColor = System.Drawing.Color.White;
            this.CardButton6.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton6.Location = new System.Drawing.Point(498, 12);
            this.CardButton6.Name = "CardButton6";
            this.CardButton6.RedrawFlag = true;
            this.CardButton6.SelectIndex = 0;
            this.CardButton6.Size = new System.Drawing.Size(98, 55);
            this.CardButton6.StringColor = System.Drawing.Color.Empty;
            this.CardButton6.TabIndex = 2;
            this.CardButton6.Text = "C6";
            this.CardButton6.Click += new System.EventHandler(this.CardButton6_Click_1);
            // 
            // CardButton7
            // 
            this.CardButton7.AddImage = null;
            this.CardButton7.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton7.BackColor = System.Drawing.Color.White;
            this.CardButton7.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton7.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton7.ForeColor = System.Drawing.Color.White;
            this.CardButton7.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton7.Location = new System.Drawing.Point(596, 12);
            this.CardButton7.Name = "CardButton7";
            this.CardButton7.RedrawFlag = true;
            this.CardButton7.SelectIndex = 0;
            this.CardButton7.Size = new System.Drawing.Size(98, 55);
            this.CardButton7.StringColor = System.Drawing.Color.Empty;
            this.CardButton7.TabIndex = 1;
            this.CardButton7.Text = "C7";
            this.CardButton7.Click += new System.EventHandler(this.CardButton7_Click_1);
            // 
            // CardButton8
            // 
            this.CardButton8.AddImage = null;
            this.CardButton8.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CardButton8.BackColor = System.Drawing.Color.White;
            this.CardButton8.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.StatusNormal;
            this.CardButton8.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.ONE_LINE;
            this.CardButton8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.CardButton8.ForeColor = System.Drawing.Color.White;
            this.CardButton8.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NORMAL;
            this.CardButton8.Location = new System.Drawing.Point(694, 12);
            this.CardButton8.Name = "CardButton8";
            this.CardButton8.RedrawFlag = true;
            this.CardButton8.SelectIndex = 0;
            this.CardButton8.Size = new System.Drawing.Size(98, 55);
            this.CardButton8.StringColor = System.Drawing.Color.Empty;
            this.CardButton8.TabIndex = 0;
            this.CardButton8.Click += new System.EventHandler(this.CardButton8_Click_1);
            // 
            // CardButtonControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.CardButton8);
            this.Controls.Add(this.CardButton7);
            this.Controls.Add(this.CardButton6);
            this.Controls.Add(this.CardButton5);
            this.Controls.Add(this.CardButton4);
            this.Controls.Add(this.CardButton3);
            this.Controls.Add(this.CardButton2);
            this.Controls.Add(this.CardButton1);
            this.Controls.Add(this.m_CardBase);
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Name = "CardButtonControl";
            this.Size = new System.Drawing.Size(800, 67);
            this.ResumeLayout(false);
        }
        #endregion       
    }
}
