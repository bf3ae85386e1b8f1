/*
 * Base for menus whose keys 1 to 6 each pick a value and return to BackMenu. When the picked value
 * differs from the current one and IsWaveDataOnFixTrace reports true, an OK/Cancel confirmation is
 * sent to the view. OK sends a SETUP_CHG_PARAM document message with the new value, and either
 * choice loads BackMenu. m_SetEnable is false while that dialog is pending and resets to true on
 * each menu opening.
 */
using System;
using OsaClassLibrary;

// Platform部品
using AppMainPlatform;		// アプリ全体の管理

namespace OsaView
{
	public class MenuPointsBase : MenuMoreBack
	{
		protected EventCollection m_events = null;

        protected ButtonInfo[] m_Buttons = null;

        /// <summary>
        /// Holds the value picked by the last key press until the confirmation answer arrives.
        /// </summary>
        private long	m_NewVal = 0;

		protected bool	m_SetEnable = true;

		public MenuPointsBase( Platform platform, ParamBaseView[] paramArray,EventCollection events )
			: base(platform,paramArray)
		{
			m_events = events;
		}

		//メニューに入るときの処理
		public override void BeforeLoadMenu()
		{
			base.BeforeLoadMenu();

			m_SetEnable = true;
		}


        #region ファンクションキー関連処理
        // ファンクションキーイベント処理
		public override void OnFunctionButtonEvent(Object sender, EventArgs eventarg, int FKey)
		{
			// Keys 1 to 6 map to m_Buttons indices 0 to 5; for example, key 3 checks m_Buttons[2].
			// The base handler still runs after the switch.
			switch (FKey)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					ConfirmClearWaveOnFix( FKey - 1 );
					// このメニューは抜けるので、前のメニューを表示
					SaPlatform.LoadMenu(BackMenu);
					break;
				default:
					break;
			}

			// 親クラスの ファンクションキーイベント呼び出し
			base.OnFunctionButtonEvent(sender, eventarg, FKey);
		}

		// トレース設定
		private void ConfirmClearWaveOnFix( int Index )
		{
			// The current value comes from the bound parameter and is compared with the pressed
			// key's value; equal values skip the dialog.
			long OldVal = (long)m_Buttons[Index].ButtonParameter.BaseValue;
			m_NewVal = m_Buttons[Index].SelectedValue;

            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

			if( OldVal != m_NewVal && viewParamLib.IsWaveDataOnFixTrace() ){
				DisplayConfirmDialog();
			}
		}

		private void DisplayConfirmDialog()
		{
			MsgConfirm msgDialog = new MsgConfirm( SaPlatform, m_events );

			// メッセージを選択する
			MessageInfo msginfo;
            String msg = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_2005);

			msginfo = new MessageInfo(msg);

			msgDialog.SetMessage(msginfo, null, "OK", "Cancel", true);
			// OnConfirmButtonSelected receives true for the left button, which is OK here.
			msgDialog.MsgClosedDelegate = new ConfirmMsgDelegate(OnConfirmButtonSelected);

			// ダイアログを表示するメッセージを送る
			ViewMsg viewMsg = new ViewMsg();
			viewMsg.SaViewMsgType = ViewMsgType.CONFIRM;

			viewMsg.Obj = msgDialog;

			SaPlatform.SendToView(viewMsg);

			// Cleared once the dialog is sent, so ParameterSetEnable reports false until the next
			// BeforeLoadMenu.
			m_SetEnable = false;
		}

        private void OnConfirmButtonSelected(bool leftSelect)
		{
			if (leftSelect == true)
			{	// 「OK」ボタンなら
				DocMsg docMsg = new DocMsg();
				docMsg.SaDocMsgKind = DocMsgKind.SETUP;
				docMsg.Type = DocMsgType.SETUP_CHG_PARAM;

                // The ID is taken from Button1's parameter; the value is m_NewVal from the last
                // key press.
                docMsg.ID = Button1.ButtonParameter.ID;
				docMsg.Obj = m_NewVal;
				SaPlatform.SendToDocument(docMsg);
			}

			// メニューを戻す
			SaPlatform.LoadMenu(BackMenu);
		}

		// パラメータ設定可能判定
        protected Boolean ParameterSetEnable(Int64 count)
		{
			// The count argument is not used; the result depends only on whether a confirmation
			// has been shown since the menu opened.
			return m_SetEnable;
		}

		#endregion ファンクションキー関連処理

	}
}
