/*
 * Shows a column of eight function buttons under a title background and maps each slot to the
 * matching button of the platform's current menu. SetMenu redraws every slot from a MenuInfo
 * through SetFunctionButton. A left click goes through a per-button handler into
 * OnFunctionButtonClick, which picks an action by the button's type: it writes a parameter value,
 * switches menu, opens a dialog or cycles a toggle. Click handling and drawing both use
 * m_ButtonArray, whose index is the button ID. The title text is refreshed at construction and
 * again whenever the platform raises its title-change event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ButtonControlLibrary;
using System.Resources;

namespace AppMainPlatform
{
	/// <summary>
	/// WaveSAのコントロールの標準機能をサポート。
	/// </summary>
	public sealed class FunctionButtonControl: SaMenuBaseControl
	{
        /// <summary>
        /// Background control that also carries the application name shown as the title;
        /// UpdateAppliName and OnAppliTitleChangeEvent write its strAppliName and then repaint it.
        /// </summary>
        private TitleBG m_TitleBase;
        private FunctionButton functionButton1;
        private FunctionButton functionButton2;
        private FunctionButton functionButton3;
        private FunctionButton functionButton4;
        private FunctionButton functionButton5;
        private FunctionButton functionButton6;
        private FunctionButton functionButton7;
        private FunctionButton functionButton8;
        private DateLabel m_lblDate;
        private LogWrapperPlatform m_logWrapper;
        private System.ComponentModel.Container components;

		//最大 メニュー項目数
		private enum MenuLength
		{
			/// <summary>
			/// Character budget for a toggle button's label list: UpdateButtonforToggleSwitch
			/// counts each label's length plus one and only shows the list when the total stays
			/// below this value.
			/// </summary>
			MaxMenuLen = 15,
		};

		///<summary>
		/// 
		/// (Initializes a new instance of the FunctionButtonControl class.)
		/// 
		/// <para>機能抽象化クラス:</para>
		///<para> 
		/// コンストラクタ
		/// 利用するSaPlatformを受け取る
		/// モデルで利用するボタン配列を作成  
		/// </para>
		///</summary>
		public FunctionButtonControl(EventCollection events, Platform platform)
			: base(events, platform)
		{
            // Must run first, because CreateButtonArray and UpdateAppliName read the child
            // controls that this call creates; before it they are still null.
            InitializeComponent();

			//Defaultボタン配列の作成
			CreateButtonArray();

			//タイトルにアプリ名を表示します
			UpdateAppliName();

			// Only stored here; nothing else in this class reads it.
			m_logWrapper = LogWrapperPlatform.Instance();

			// Keeps the title in step with later renames; Dispose removes this handler so the
			// platform no longer points at a disposed control.
			SaPlatform.AppliTitleChangeEvent += new AppliTitleChangeEventHandler(OnAppliTitleChangeEvent);
			
			// playerのために
            this.SetStyle(ControlStyles.Selectable, false);
		}

		/// <summary>
		/// Finalize処理をオーバーライドして、リソースをクリーンアップします。
		/// </summary>
		~FunctionButtonControl()
		{
			// Calls Dispose with false, so the event unsubscription and component cleanup guarded
			// by the disposing flag are skipped on this path.
			Dispose(false);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// アプリケーションコードではこのメソッドは使用しないでください。
		/// </summary>
		public void Terminate(bool disposing)
		{
			// Public route to the protected Dispose for callers outside the control hierarchy.
			Dispose(disposing);
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only on an explicit dispose; the base Dispose below runs in
			// both cases.
			if(disposing)
			{
				// プラットフォームを使用するエントリの解除
				if(SaPlatform != null)
				{
					// A freshly built delegate still removes the earlier subscription, because
					// delegate equality compares the target object and the method.
					SaPlatform.AppliTitleChangeEvent -= new AppliTitleChangeEventHandler(OnAppliTitleChangeEvent);
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 概念的にView上のボタンをコントロールするために配列化
		/// するための領域
		/// </summary>
		private FunctionButton[] m_ButtonArray = new FunctionButton[8];

		/// <summary>
		/// ボタン配列を構築する
		/// 配列にボタン格納領域を設定します。
		/// </summary>
		private void CreateButtonArray()
		{
            // 配列に画面ボタンを指定する
			long count = 0;
            // Slot order fixes the ID mapping: ID 0 is functionButton1 (F1) and ID 7 is
            // functionButton8 (F8), matching the IDs that the click handlers pass.
            m_ButtonArray[count++] = functionButton1;
            m_ButtonArray[count++] = functionButton2;
            m_ButtonArray[count++] = functionButton3;
            m_ButtonArray[count++] = functionButton4;
            m_ButtonArray[count++] = functionButton5;
            m_ButtonArray[count++] = functionButton6;
            m_ButtonArray[count++] = functionButton7;
            m_ButtonArray[count++] = functionButton8;
		}

		/// <summary>
		/// ファンクションの左クリックの時の処理
		/// ダイヤログ表示する、モデルの値更新する
		/// </summary>
		/// <param name="buttonID">ボタンID</param>
		public void OnFunctionButtonClick(long buttonID)
		{
			// 画面の消去 & 回収
			if(SaPlatform.CurrentMsg != null)
			{
				SaPlatform.CurrentMsg.Close();
			}

			// Any exception from the steps below, including failed casts inside the helpers, ends
			// up in SaException.ErrorSet instead of reaching the mouse event.
			try
			{
				FunctionButton functionButton = null;
				ButtonInfo functionButtonInfo = null;
				ParamBaseView buttonParameter = null;

				// IDs outside 0 to 7 are logged and ignored before the array is indexed.
				if(buttonID < 0 || m_ButtonArray.Length <= buttonID)
				{	//ボタンが確保した範囲に入っていない場合は、無視する
					SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ErrorFunc, buttonID, null);
					return;
				}
				functionButton = m_ButtonArray[buttonID];
				// The menu may have no button for this slot, so a null here is a normal case; it
				// is logged and the click is ignored.
				functionButtonInfo = SaPlatform.CurrentMenu.GetButton(buttonID);

				if(functionButton == null || functionButtonInfo == null)
				{	//ボタンが確保した範囲に入っていない場合は、無視する
					SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ErrorFunc, buttonID, null);
					return;
				}

				buttonParameter = functionButtonInfo.ButtonParameter;	//ボタンに付属しているパラメータオブジェクト
				// Records the slot on the current menu before any menu change below can replace
				// CurrentMenu.
				SaPlatform.CurrentMenu.LastSelectedFunction = (int)buttonID;

				// プッシュ演奏対応
				MenuInfo info = SaPlatform.CurrentMenu;
				// Event numbers are one-based, so button ID 0 raises 1 and ID 7 raises 8. The menu
				// is kept in info so the matching down event fires on this same menu even after a
				// Menu-type click loads another menu.
				info.RaiseFunctionButtonEvent((int)buttonID+1);

				//Disableだったらイベントを発行せずに処理を抜ける
				if(functionButtonInfo.Enabled == false)
				{
					// A disabled button closes the open dialog only when both flags are set. It
					// then reports the button's own error message and returns without running
					// delegates or raising the down event.
					if(( (SaPlatform.CurrentMenu.EraseDialog == true) && (SaPlatform.CloseOnHardKey == true) ))
					{
						SaPlatform.CloseDialog();
					}
					ErrorControlCommon.SendError(functionButtonInfo.ErrorMessage, "");
					SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ErrorFunc, buttonID, null);
					return;
				}

                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ErrorFunc, buttonID, functionButtonInfo);
				// A delegate result of false cancels the rest, so the dialog is not closed, the
				// type action does not run and the down event is not raised.
				if(functionButtonInfo.DoDelegates() == false)
				{
					return;
				}

                if(SaPlatform.CurrentMenu.EraseDialog == true)
                {
                    SaPlatform.CloseDialog();
                }
                // Each type maps to one action. None and NonConfig do nothing here beyond the
                // delegates that already ran.
                switch(functionButtonInfo.SaButtonType)
                {
                    case ButtonType.Radio:
                        if(buttonParameter != null)
                        {
                            // A radio button pushes its own SelectedValue as the parameter's new
                            // value; for example, selecting the button whose SelectedValue is 2
                            // writes 2.
                            SaPlatform.SendToDocumentVal(DocMsgKind.PARAMETER, DocMsgType.FORCED, buttonParameter.ID, functionButtonInfo.SelectedValue);
                        }
                        break;
                    case ButtonType.Menu:
                        // The menu opens when no parameter is attached or when the attached
                        // parameter is enabled.
                        if (functionButtonInfo.ButtonParameter == null || functionButtonInfo.ButtonParameter.Enabled)
                        {
                            // The order matters: the back link must be set and the current menu
                            // backed up before LoadMenu replaces CurrentMenu.
                            functionButtonInfo.NextMenu.BackMenu = SaPlatform.CurrentMenu;
                            SaPlatform.BackupMenu();
                            SaPlatform.LoadMenu(functionButtonInfo.NextMenu);                            
                        }
                        break;
                    case ButtonType.BackDialog:
                        SaPlatform.LoadLastMenu();
                        break;
                    case ButtonType.Entry:
                        if(buttonParameter != null)
                        {
                            // The open dialog is closed before the parameter becomes the entry
                            // target, so the two do not compete for input.
                            SaPlatform.CloseDialog();
                            SaPlatform.SaEntryInfo.SetCurrentParameter(buttonParameter);
                        }
                        break;
                    case ButtonType.DisplayDialog:
                        DisplayDialog(functionButtonInfo, functionButton);
                        break;
                    case ButtonType.ToggleSwitch:
                        PushToggleSwitch(functionButtonInfo);
                        break;
                     case ButtonType.None:
                        break;
                    case ButtonType.NonConfig:	//システム設定外の機能
                        break;
                }
				//プッシュ演奏対応
				info.RaiseFunctionButtonDownEvent((int)buttonID+1);
			}
			catch(Exception e)
			{
				// The exception is handed to the platform's error holder and is not rethrown.
				SaPlatform.SaException.ErrorSet(e);
			}
		}

		/// <summary>
		/// ファンクションの右クリックの時の処理
		/// </summary>
		/// <param name="buttonID">ボタンID</param>
		public void OnFunctionButtonRightClick(long buttonID)
		{
			// releaseのため消したらだめー
		}

		/// <summary>
		/// ボタンの設定によって、ダイヤログを開きます
		/// </summary>
		/// <param name="buttonInfo">ボタンクラス</param>
		private void DisplayDialog(ButtonInfo buttonInfo, FunctionButton button)
		{
			// Filled either from a dialog already attached to the button or from one built for the
			// parameter type below.
			System.Windows.Forms.Form dialog;

			// A dialog already set on the button takes priority, and the parameter type is then
			// not examined.
			if(buttonInfo.Dialog != null)
			{
				dialog = buttonInfo.Dialog;
			}
			else
			{
				ParamBaseView buttonParameter = buttonInfo.ButtonParameter;

				//もしボタンに付属しているパラメータオブジェクトが存在しなかったら、処理を抜ける
				if(buttonParameter == null)
				{
					return;
				}
				// Numerical and Scale both open numDialog. Any other parameter type returns
				// without opening anything.
				switch(buttonParameter.ParameterType)
				{
					case ParamType.Numerical:
						dialog = new numDialog(EventsCol, SaPlatform, buttonParameter, buttonInfo.Menu);
						break;
					case ParamType.Scale:
						dialog = new numDialog(EventsCol, SaPlatform, buttonParameter, buttonInfo.Menu);
						break;
					case ParamType.List:
						dialog = new listDialog(EventsCol, SaPlatform, buttonParameter, buttonInfo.Menu);
						break;
					case ParamType.HexNum:
						dialog = new hexDialog(EventsCol, SaPlatform, buttonParameter, buttonInfo.Menu);
						break;
					case ParamType.NumStr:
						dialog = new numericalStringDialog(EventsCol, SaPlatform, buttonParameter, buttonInfo.Menu);
						break;
                    default:
                        return;
                }
			}
			// OpenMenuSide decides whether the dialog is placed against the clicked button or
			// opened through the platform's default OpenDialog.
			if(buttonInfo.OpenMenuSide == true)
			{
				SaPlatform.OpenDialogOnButton(dialog, button);
			}
			else
			{
				SaPlatform.OpenDialog(dialog);
			}
		}

		/// <summary>
		/// ボタンのタイプがToggleSwitchの場合、ボタンをクリックする時に呼ばれる
		/// </summary>
		/// <param name="buttonInfo">ボタンの情報</param>
		private void PushToggleSwitch(ButtonInfo buttonInfo)
		{
			// The cast expects a ViewParamList. Any other parameter type throws here, and the
			// caller's catch handles it.
			ViewParamList paramList = (ViewParamList)buttonInfo.ButtonParameter;

			if((paramList == null) || (paramList.ParameterType != ParamType.List))
			{
				return;
			}

			// Moves forward one step and wraps from Max back to Min. With Min 0 and Max 2, a value
			// of 1 becomes 2, and a value of 2 becomes 3, which then wraps to 0.
			long value = paramList.Value;
			value++;
			if(value > paramList.Max)
			{
				value = paramList.Min;
			}
			// Only sends the new value. The button text changes when the menu is drawn again
			// through SetFunctionButton.
			SaPlatform.SendToDocumentVal(DocMsgKind.PARAMETER, DocMsgType.FORCED, paramList.ID, value);
		}

		/// <summary>
		/// ボタンを設定する
		/// </summary>
		/// <param name="buttonID">ボタンのID</param>
		/// <param name="buttonInfo">ボタンクラス </param>
		public void SetFunctionButton(long buttonID, ButtonInfo buttonInfo)
		{
			try
			{
                // IDs outside 0 to 7 give null and are ignored.
                FunctionButton button = GetButtonFromID(buttonID);
                //渡されたボタンが存在しなかったら処理しない
                if(button == null)
                {   
                    return;
                }
				// Redraw is held off while the properties below change and is switched back on at
				// the end. The status and visibility are reset so no state from the previous menu
				// carries over.
				button.RedrawFlag = false;
				button.btnStatus = FunctionButton.ButtonStatus.ButtonNORMAL;
				button.Visible = true;
                // A menu with no button for this slot hides the button through ClearButton, even
                // though it was just made visible.
                if (buttonInfo == null)
                {
                    ClearButton(button);
                }
                else
                {
					ParamBase param = buttonInfo.ButtonParameter;
                    SetButtonAddImage(button ,buttonInfo);
                    SetButtonTitle(button,buttonInfo);

					// The icon and string type are cleared before the type-specific update sets
					// only what that type needs, so a Menu arrow or toggle list from the previous
					// menu does not remain.
					button.IcnButtonType = FunctionButton.ButtonTypeEnum.NONE;
					button.DispStringType = FunctionButton.StringTypeEnum.NONE;

					// When a parameter is attached, its Enabled flag decides the disabled look and
					// the button's own Enabled flag is ignored. The button's flag is used only
					// when no parameter is attached.
					if(param != null)
					{
						if(param.Enabled == false)
						{
							button.btnStatus = FunctionButton.ButtonStatus.ButtonDISABLE;
						}
						else
						{
							button.btnStatus = FunctionButton.ButtonStatus.ButtonNORMAL;
						}
					}
					else
					{
						if(buttonInfo.Enabled == false)
						{
							button.btnStatus = FunctionButton.ButtonStatus.ButtonDISABLE;
						}
						else
						{
							button.btnStatus = FunctionButton.ButtonStatus.ButtonNORMAL;
						}
					}
  
                    // Back, None and NonConfig buttons have no case here and keep only the title,
                    // image and status set above.
                    switch(buttonInfo.SaButtonType)
                    {
                        case ButtonType.Radio:
                            UpdateButtonforRadio(button, buttonInfo);
                            break;
                        case ButtonType.Menu:
                            UpdateButtonforMenu(button, buttonInfo);
                            break;
                        case ButtonType.Entry:
                            UpdateButtonforEntry(button, buttonInfo);
                            break;
                        case ButtonType.DisplayDialog:
                            UpdateButtonforDialog(button, buttonInfo);
                            break;
                        case ButtonType.ToggleSwitch:
                            UpdateButtonforToggleSwitch(button, buttonInfo);
                            break;
                    }
                }
                // Not reached when an exception is thrown above, since control goes straight to
                // the catch.
                button.RedrawFlag = true;
			}
			catch(Exception e)
			{
				SaPlatform.SaException.ErrorSet(e);
			}
		}

		/// <summary>
		/// ボタンの値により、ハイライトするか
		/// チェックを入れるかを判断する。
		/// </summary>
		/// <param name="button">ボタン</param>
		/// <param name="buttonInfo">ボタンクラス</param>
		private void UpdateButtonforRadio(FunctionButton button, ButtonInfo buttonInfo)
		{
			ParamBase buttonParameter = buttonInfo.ButtonParameter;
			// Highlights the radio button whose SelectedValue equals the parameter's current
			// value. For example, SelectedValue 2 with BaseValue 2 shows as selected, and this
			// overrides a disabled status set earlier.
			if(buttonParameter != null && buttonInfo.SelectedValue == (long)buttonParameter.BaseValue)
			{
				button.btnStatus = FunctionButton.ButtonStatus.ButtonSELECT;		//画面上ボタン情報
			}
		}

		/// <summary>
		/// ボタンの値により、ボタン画面の表示文字を指定する。
		/// </summary>
		/// <param name="button">ボタン</param>
		/// <param name="buttonInfo">ボタンクラス</param>
		private void UpdateButtonforEntry(FunctionButton button, ButtonInfo buttonInfo)
		{
			ParamBase buttonParameter = buttonInfo.ButtonParameter;
			// Entry buttons always use the common string type. The text is supplied only when a
			// parameter exists, as a one-element list holding its display value.
			button.DispStringType = FunctionButton.StringTypeEnum.COMMON;
			if(buttonParameter != null)
			{
				// This cast to ParamBaseView throws for other ParamBase types, and
				// SetFunctionButton's catch handles it.
				string[] list = new string[] {((ParamBaseView)buttonParameter).GetDisplayValue()};
				button.SetList(list);
			}
		}

		/// <summary>
		/// ボタンによって、次のメニューに入るという矢印を表示します
		/// </summary>
		/// <param name="button">ボタン</param>
		/// <param name="buttonInfo">ボタンクラス</param>
		private void UpdateButtonforMenu(FunctionButton button, ButtonInfo buttonInfo)
		{
			ParamBase buttonParameter = buttonInfo.ButtonParameter;
			// The menu arrow icon is shown whether or not a parameter is attached. A parameter
			// only adds its current display value as a second line.
			button.IcnButtonType = FunctionButton.ButtonTypeEnum.MENU;
			if(buttonParameter != null)
			{
				button.DispStringType = FunctionButton.StringTypeEnum.COMMON;
				string[] list = new string[] {((ParamBaseView)buttonParameter).GetDisplayValue()};
				button.SetList(list);
			}
		}

		/// <summary>
		/// ボタンによって、ダイヤログを開くために矢印を表示します
		/// </summary>
		/// <param name="button">ボタン</param>
		/// <param name="buttonInfo">ボタンクラス</param>
		private void UpdateButtonforDialog(FunctionButton button, ButtonInfo buttonInfo)
		{
			button.IcnButtonType = FunctionButton.ButtonTypeEnum.DIALOG;
			// With no parameter the button keeps its dialog icon but shows no value string.
			if(buttonInfo.ButtonParameter == null)
			{
				button.DispStringType = FunctionButton.StringTypeEnum.NONE;
				return;
			}
			button.DispStringType = FunctionButton.StringTypeEnum.COMMON;
			string[] list = new string[] {buttonInfo.ButtonParameter.GetDisplayValue()};
			button.SetList(list);
		}

		/// <summary>
		/// ボタンがToggleSwitch場合、情報を基づいて表示しています
		/// </summary>
		/// <param name="button">ボタン</param>
		/// <param name="buttonInfo">ボタンクラス</param>
		private void UpdateButtonforToggleSwitch(FunctionButton button, ButtonInfo buttonInfo)
		{
			// Set before the length check, so a list that is too long keeps the toggle string type
			// with whatever list the button already held.
			button.DispStringType = FunctionButton.StringTypeEnum.TOGGLE;
			if(buttonInfo.ButtonParameter != null)
			{
				// Total length is the sum of each label's length plus one. For example, "ON" and
				// "OFF" give 3 + 4 = 7, which is below 15 and is shown. "Normal" and "Inverse"
				// give 7 + 8 = 15, which is not below 15 and is skipped.
				string[] stringList = buttonInfo.ButtonParameter.GetList();
				int length = 0;
				for(int i=0; i < stringList.Length; i++)
				{
					length = length + stringList[i].Length + 1;
				}
				if(length < (int)MenuLength.MaxMenuLen)
				{
					// The parameter's current value is used as the index into the list, so it
					// marks which label is active.
					button.SelectIndex = (int)((ViewParamList)buttonInfo.ButtonParameter).Value;
					button.SetList(stringList);
				}
			}
		}

        /// <summary>
        /// ファンクションボタンの識別IDに応じたボタンを取得する
        /// 変数と実体の結びつけは、このクラスの
        /// コンストラクタで行われる。
        /// </summary>
        /// <param name="buttonID">ファンクションボタンの識別ID</param>
        /// <returns>ボタンの現在の状態。無ければnull</returns>
        public FunctionButton GetButtonFromID(long buttonID)
        {
            // The same range check as in OnFunctionButtonClick: only 0 to 7 map to a button.
            if(buttonID < 0 || m_ButtonArray.Length <= buttonID)
            {	//ボタンが確保した範囲に入っていない場合は、無視する
                return null;
            }
            return m_ButtonArray[buttonID];
        }

        /// <summary>
        /// 渡されたボタンを初期にする
        /// </summary>
        /// <param name="button">変更したいボタン</param>
        private void ClearButton(FunctionButton button)
        {
            // Hides the slot and clears its text and icon. The status is left as SetFunctionButton
            // set it.
            button.Text                     = "";
            button.IcnButtonType            = FunctionButton.ButtonTypeEnum.NONE;
            button.Visible                  = false;
        }

        /// <summary>
        /// ボタンを初期化する
        /// </summary>
        /// <param name="button"></param>
        /// <param name="buttonInfo"></param>
        private void SetButtonAddImage(FunctionButton button, ButtonInfo buttonInfo)
        {
            // Copies the extra image and its rectangle as given; null values are also copied over.
            button.AddImage     = buttonInfo.AddImage;
            button.AddImageRect = buttonInfo.AddImageRect;
        }

        /// <summary>
        /// ボタンの表示文字列の更新が行われる。
        /// </summary>
        /// <param name="button">更新が行われるボタン</param>
        /// <param name="buttonInfo">更新する情報</param>
        private void SetButtonTitle(FunctionButton button,ButtonInfo buttonInfo)
        {
            // Explicit button text wins. Otherwise the text comes from the parameter, and with no
            // parameter the title is empty.
            if(buttonInfo.ButtonText != null)   //ボタンにテキストが存在したら
            {
                button.Text             = buttonInfo.ButtonText;
            }
            else
            {
				if(buttonInfo.ButtonParameter != null)
				{
	                // A radio button is titled with the list entry for its own value; for example,
	                // a list of "Off" and "On" with SelectedValue 1 gives "On". Other types use
	                // the parameter's title.
	                if(buttonInfo.SaButtonType == ButtonType.Radio)
	                {
	                    string[] list = buttonInfo.ButtonParameter.GetList();
	                    if(list != null)
	                    {
	                        // SelectedValue is used directly as the list index, so it must lie
	                        // inside the list's bounds, or the catch in SetFunctionButton handles
	                        // the failure.
	                        button.Text     = list[buttonInfo.SelectedValue];
	                    }
	                }
	                else
	                {
	                    button.Text         = buttonInfo.ButtonParameter.strTitle;
	                }
				}
				else
				{
					button.Text = "";
				}
            }
		}

        /// <summary>
        /// 渡されたメニューを画面に設定する。
        /// ・ファンクションボタン
        /// ・画面回転ボタン
        /// 等の表示状態を設定する。
        /// </summary>
        /// <param name="menu">設定したいメニュー</param>
        public void SetMenu(MenuInfo menu)
        {
            // Covers exactly the eight slots in m_ButtonArray. Slots the menu leaves empty get
            // null and are hidden.
            for(long count = 0; count < 8; count++)
            {
                SetFunctionButton(count, menu.GetButton(count));
            }
		}

		/// <summary>
		/// メニューに表示しているの製品の名前はUpdateする。
		/// </summary>
		public void UpdateAppliName()
        {
			// With no platform, neither the title nor the repaint is touched.
			if(SaPlatform != null)
			{
				if(SaPlatform.AppInfo != null)
				{
					// The five leading spaces are part of the text drawn by the title background.
					m_TitleBase.strAppliName = "     " + SaPlatform.AppInfo.FullName;
				}

				try
				{
					if(SaPlatform.Active != null)
					{
						if(SaPlatform.Active.pDocument != null)
						{
							if(((BaseDocument)SaPlatform.Active.pDocument).GetParamArray() != null)
							{
								// When element 1 of the active document's parameter array has the
								// value 1, the application name is blanked. A failed cast or index
								// is logged by the catch below.
								if((long)((ParamBase)((BaseDocument)SaPlatform.Active.pDocument).GetParamArray()[1]).BaseValue == 1)
								{
									m_TitleBase.strAppliName = "";
								}
							}
						}
					}
				}
				catch(Exception e)
				{
					// Failures here are only logged, so the constructor and callers continue; the
					// repaint below still happens.
					SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.MethodException, this.ToString(), "UpdateAppliName -> " + e.Message);
				}
				// Repaints so the new or blanked name shows right away.
				m_TitleBase.Invalidate();
			}
		}

		/// <summary>
		/// 製品の名前はタイトルに表示する
		/// </summary>
		/// <param name="newValue">新タイトル</param>
		private void OnAppliTitleChangeEvent(string newValue)
		{
			// Same steps as UpdateAppliName, but the name comes from the event argument instead of
			// AppInfo, which is only checked for null.
			if(SaPlatform != null)
			{
				if(SaPlatform.AppInfo != null)
				{
					m_TitleBase.strAppliName = "     " + newValue;
				}

				try
				{
					// Unlike UpdateAppliName there are no null checks on Active or its document
					// here. Any failure falls into the catch, is logged, and leaves the new name
					// in place.
					if((long)((ParamBase)((BaseDocument)SaPlatform.Active.pDocument).GetParamArray()[1]).BaseValue == 1)
					{
						m_TitleBase.strAppliName = "";
					}
				}
				catch(Exception e)
				{
					SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.MethodException, this.ToString(), "(OnAppliTitleChangeEvent) " + e.Message);
				}

				// Repaints whether or not the blanking check succeeded.
				m_TitleBase.Invalidate();
			}
		}
        
        /// <summary>
        /// Click events not carrying MouseEventArgs are ignored, and so is any button other than
        /// left or right. The same pattern repeats for all eight handlers, each with its own fixed
        /// ID.
        /// </summary>
        private void functionButton1_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(0);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(0);
                    return;
                }
            }
        }
    	
        /// <summary>
        /// Passes ID 1, the slot of F2.
        /// </summary>
        private void functionButton2_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(1);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(1);
                    return;
                }
            }
        }

        /// <summary>
        /// Passes ID 2, the slot of F3.
        /// </summary>
        private void functionButton3_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(2);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(2);
                    return;
                }
            }
        }

        /// <summary>
        /// Passes ID 3, the slot of F4.
        /// </summary>
        private void functionButton4_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(3);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(3);
                    return;
                }
            }
        }

        /// <summary>
        /// Passes ID 4, the slot of F5.
        /// </summary>
        private void functionButton5_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(4);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(4);
                    return;
                }
            }
        }

        /// <summary>
        /// Passes ID 5, the slot of F6.
        /// </summary>
        private void functionButton6_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(5);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(5);
                    return;
                }
            }
        }

        /// <summary>
        /// Passes ID 6, the slot of F7.
        /// </summary>
        private void functionButton7_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(6);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(6);
                    return;
                }
            }
        }

        /// <summary>
        /// Passes ID 7, the slot of F8.
        /// </summary>
        private void functionButton8_Click_1(object sender, EventArgs eventarg)
        {
            if (eventarg is MouseEventArgs)
            {
                //左クリックだったらOnFunctionButtonClick、右クリックだったら
                //OnFunctionButtonRightClickを呼ばれる
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Left)
                {
                    OnFunctionButtonClick(7);
                    return;
                }
                if (((MouseEventArgs)eventarg).Button == MouseButtons.Right)
                {
                    OnFunctionButtonRightClick(7);
                    return;
                }
            }
        }

        /// <summary>
        /// Lays the eight 98x61 buttons at x 6, going down from y 40 in 61-pixel steps to y 467,
        /// over a 104x533 title background the size of the whole control. Controls are added in
        /// reverse, so the date label added first is drawn on top and the title background added
        /// last is at the back.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FunctionButtonControl));
            this.m_TitleBase = new ButtonControlLibrary.TitleBG();
            this.functionButton1 = new ButtonControlLibrary.FunctionButton();
            this.functionButton2 = new ButtonControlLibrary.FunctionButton();
            this.functionButton3 = new ButtonControlLibrary.FunctionButton();
            this.functionButton4 = new ButtonControlLibrary.FunctionButton();
            this.functionButton5 = new ButtonControlLibrary.FunctionButton();
            this.functionButton6 = new ButtonControlLibrary.FunctionButton();
            this.functionButton7 = new ButtonControlLibrary.FunctionButton();
            this.functionButton8 = new ButtonControlLibrary.FunctionButton();
            this.m_lblDate = new ButtonControlLibrary.DateLabel();
            this.SuspendLayout();
            // 
            // m_TitleBase
            // 
            this.m_TitleBase.BackColor = System.Drawing.Color.White;
            this.m_TitleBase.bmpBackImage = ((System.Drawing.Bitmap)(resources.GetObject("m_TitleBase.bmpBackImage")));
            this.m_TitleBase.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TitleBase.Location = new System.Drawing.Point(0, 0);
            this.m_TitleBase.Name = "m_TitleBase";
            this.m_TitleBase.Size = new System.Drawing.Size(104, 533);
            this.m_TitleBase.strAppliName = "";
            this.m_TitleBase.StringColor = System.Drawing.Color.White;
            this.m_TitleBase.strMenuTitle = "";
            this.m_TitleBase.strPage = "";
            this.m_TitleBase.TabIndex = 0;
            this.m_TitleBase.Text = "titleBG1";
            // 
            // functionButton1
            // 
            this.functionButton1.AddImage = null;
            this.functionButton1.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton1.BackColor = System.Drawing.Color.White;
            this.functionButton1.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton1.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton1.ForeColor = System.Drawing.Color.Black;
            this.functionButton1.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton1.Location = new System.Drawing.Point(6, 40);
            this.functionButton1.Name = "functionButton1";
            this.functionButton1.RedrawFlag = true;
            this.functionButton1.SelectIndex = 0;
            this.functionButton1.Size = new System.Drawing.Size(98, 61);
            this.functionButton1.StringColor = System.Drawing.Color.Empty;
            this.functionButton1.TabIndex = 1;
            this.functionButton1.TabStop = false;
            this.functionButton1.Text = "F1";
            this.functionButton1.Click += new System.EventHandler(this.functionButton1_Click_1);
            // 
            // functionButton2
            // 
            this.functionButton2.AddImage = null;
            this.functionButton2.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton2.BackColor = System.Drawing.Color.White;
            this.functionButton2.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton2.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton2.ForeColor = System.Drawing.Color.Black;
            this.functionButton2.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton2.Location = new System.Drawing.Point(6, 101);
            this.functionButton2.Name = "functionButton2";
            this.functionButton2.RedrawFlag = true;
            this.functionButton2.SelectIndex = 0;
            this.functionButton2.Size = new System.Drawing.Size(98, 61);
            this.functionButton2.StringColor = System.Drawing.Color.Empty;
            this.functionButton2.TabIndex = 19;
            this.functionButton2.Text = "F2";
            this.functionButton2.Click += new System.EventHandler(this.functionButton2_Click_1);
            // 
            // functionButton3
            // 
            this.functionButton3.AddImage = null;
            this.functionButton3.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton3.BackColor = System.Drawing.Color.White;
            this.functionButton3.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton3.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton3.ForeColor = System.Drawing.Color.Black;
            this.functionButton3.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton3.Location = new System.Drawing.Point(6, 162);
            this.functionButton3.Name = "functionButton3";
            this.functionButton3.RedrawFlag = true;
            this.functionButton3.SelectIndex = 0;
            this.functionButton3.Size = new System.Drawing.Size(98, 61);
            this.functionButton3.StringColor = System.Drawing.Color.Empty;
            this.functionButton3.TabIndex = 18;
            this.functionButton3.Text = "F3";
            this.functionButton3.Click += new System.EventHandler(this.functionButton3_Click_1);
            // 
            // functionButton4
            // 
            this.functionButton4.AddImage = null;
            this.functionButton4.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton4.BackColor = System.Drawing.Color.White;
            this.functionButton4.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton4.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton4.ForeColor = System.Drawing.Color.Black;
            this.functionButton4.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton4.Location = new System.Drawing.Point(6, 223);
            this.functionButton4.Name = "functionButton4";
            this.functionButton4.RedrawFlag = true;
            this.functionButton4.SelectIndex = 0;
            this.functionButton4.Size = new System.Drawing.Size(98, 61);
            this.functionButton4.StringColor = System.Drawing.Color.Empty;
            this.functionButton4.TabIndex = 17;
            this.functionButton4.Text = "F4";
            this.functionButton4.Click += new System.EventHandler(this.functionButton4_Click_1);
            // 
            // functionButton5
            // 
            this.functionButton5.AddImage = null;
            this.functionButton5.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton5.BackColor = System.Drawing.Color.White;
            this.functionButton5.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton5.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton5.ForeColor = System.Drawing.Color.Black;
            this.functionButton5.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton5.Location = new System.Drawing.Point(6, 284);
            this.functionButton5.Name = "functionButton5";
            this.functionButton5.RedrawFlag = true;
            this.functionButton5.SelectIndex = 0;
            this.functionButton5.Size = new System.Drawing.Size(98, 61);
            this.functionButton5.StringColor = System.Drawing.Color.Empty;
            this.functionButton5.TabIndex = 16;
            this.functionButton5.Text = "F5";
            this.functionButton5.Click += new System.EventHandler(this.functionButton5_Click_1);
            // 
            // functionButton6
            // 
            this.functionButton6.AddImage = null;
            this.functionButton6.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton6.BackColor = System.Drawing.Color.White;
            this.functionButton6.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton6.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton6.ForeColor = System.Drawing.Color.Black;
            this.functionButton6.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton6.Location = new System.Drawing.Point(6, 345);
            this.functionButton6.Name = "functionButton6";
            this.functionButton6.RedrawFlag = true;
            this.functionButton6.SelectIndex = 0;
            this.functionButton6.Size = new System.Drawing.Size(98, 61);
            this.functionButton6.StringColor = System.Drawing.Color.Empty;
            this.functionButton6.TabIndex = 15;
            this.functionButton6.Text = "F6";
            this.functionButton6.Click += new System.EventHandler(this.functionButton6_Click_1);
            // 
            // functionButton7
            // 
            this.functionButton7.AddImage = null;
            this.functionButton7.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton7.BackColor = System.Drawing.Color.White;
            this.functionButton7.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton7.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton7.ForeColor = System.Drawing.Color.Black;
            this.functionButton7.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton7.Location = new System.Drawing.Point(6, 406);
            this.functionButton7.Name = "functionButton7";
            this.functionButton7.RedrawFlag = true;
            this.functionButton7.SelectIndex = 0;
            this.functionButton7.Size = new System.Drawing.Size(98, 61);
            this.functionButton7.StringColor = System.Drawing.Color.Empty;
            this.functionButton7.TabIndex = 14;
            this.functionButton7.Text = "F7";
            this.functionButton7.Click += new System.EventHandler(this.functionButton7_Click_1);
            // 
            // functionButton8
            // 
            this.functionButton8.AddImage = null;
            this.functionButton8.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.functionButton8.BackColor = System.Drawing.Color.White;
            this.functionButton8.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ButtonNORMAL;
            this.functionButton8.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.NONE;
            this.functionButton8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.functionButton8.ForeColor = System.Drawing.Color.Black;
            this.functionButton8.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.NONE;
            this.functionButton8.Location = new System.Drawing.Point(6, 467);
            this.functionButton8.Name = "functionButton8";
            this.functionButton8.RedrawFlag = true;
            this.functionButton8.SelectIndex = 0;
            this.functionButton8.Size = new System.Drawing.Size(98, 61);
            this.functionButton8.StringColor = System.Drawing.Color.Empty;
            this.functionButton8.TabIndex = 13;
            this.functionButton8.Text = "F8";
            this.functionButton8.Click += new System.EventHandler(this.functionButton8_Click_1);
            // 
            // m_lblDate
            // 
            this.m_lblDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63))))); //色指定
            this.m_lblDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lblDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
            this.m_lblDate.Location = new System.Drawing.Point(15, 6);
            this.m_lblDate.Name = "m_lblDate";
            this.m_lblDate.Size = new System.Drawing.Size(78, 24);
            this.m_lblDate.TabIndex = 12;
            this.m_lblDate.Text = "2009/05/14\n   10:10:07";
            this.m_lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FunctionButtonControl
            // 
            this.Controls.Add(this.m_lblDate);
            this.Controls.Add(this.functionButton8);
            this.Controls.Add(this.functionButton7);
            this.Controls.Add(this.functionButton6);
            this.Controls.Add(this.functionButton5);
            this.Controls.Add(this.functionButton4);
            this.Controls.Add(this.functionButton3);
            this.Controls.Add(this.functionButton2);
            this.Controls.Add(this.functionButton1);
            this.Controls.Add(this.m_TitleBase);
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Name = "FunctionButtonControl";
            this.Size = new System.Drawing.Size(104, 533);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Filters window messages before normal control handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int msg = m.Msg;
            // Returning early keeps this one message away from the base handler; the control style
            // set in the constructor also turns off Selectable.
            if(msg == 0x0007)//フォーカスを持たないようにする(playerのため)
                return;

            // Every other message gets the normal handling.
            base.WndProc(ref m);
        }
	}
}
