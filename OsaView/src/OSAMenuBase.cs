/*
 * Serves as the base for analyzer menus. It keeps one shared set of card buttons for all menu
 * instances and switches them between two pages. It routes card keys 9 to 16 to sub-menus, and it
 * lets derived menus disable their eight function buttons while a blocking measurement state is
 * active. The card buttons are static and built on the first Initialize, each with
 * ParameterSetEnable attached as a notification that can veto presses during the power monitor,
 * auto measure and calibration phases. BeforeLoadMenu installs the card page that CardPageNo
 * names, and the key handler changes the page or loads a sub-menu. A one-time static hook on
 * window self-activation resets a card selection made remotely.
 */
using System;
using System.Threading;
using AppMainPlatform;
using OsaClassLibrary;
using OsaClassLibrary.OSAUi;

namespace OsaView
{
	public class OSAMenuBase:MenuInfo
	{
		/// <summary>
		/// Prefix for the shared button names, giving names such as "OsaSharedButtonCard1_1".
		/// </summary>
		private const string SHARED_NAME = "OsaSharedButton";
		/// <summary>
		/// The card buttons are static, so every menu instance shows the same objects, and each is
		/// created only once.
		/// </summary>
		private static ButtonInfo m_Card1_1;
		private static ButtonInfo m_Card1_2;
		private static ButtonInfo m_Card2_1;
		private static ButtonInfo m_Card2_2;
		private static ButtonInfo m_Card3_1;
		private static ButtonInfo m_Card3_2;
		private static ButtonInfo m_Card4_1;
		private static ButtonInfo m_Card4_2;
		private static ButtonInfo m_Card5_1;
		private static ButtonInfo m_Card5_2;
		private static ButtonInfo m_Card6_1;
		private static ButtonInfo m_Card6_2;
		private static ButtonInfo m_Card7_1;
		private static ButtonInfo m_Card7_2;
		private static ButtonInfo m_Card8_1;
		private static ButtonInfo m_Card8_2;
		/// <summary>
		/// Each flag is one bit for one blocking condition. All = 31 = 1+2+4+8+16, the five bits
		/// together.
		/// </summary>
		public enum CheckType
		{
			PwrMonAutoMeasCal = 1 << 0,
			ApplicationOn = 1 << 1,
			Normalize = 1 << 2,
			ActTraceCalc = 1 << 3,
			ZeroSpan = 1 << 4,
			All = 31,
		}
		private MenuInfo[] m_menuAray;
		/// <summary>
		/// Static, so the self-activate handler is subscribed only once. It is the handler of the
		/// first instance built, and that instance's menu array is the one OnSelfActivated uses.
		/// </summary>
		private static bool m_bSetWndStatEvent;

		public OSAMenuBase( Platform platform, ParamBaseView[] paramArray ): base( platform, paramArray )
		{
			if( !m_bSetWndStatEvent )
			{
				((OSAWndStatManager)platform.SaWndStatMgr).SelfAvtivate += new OSAWndStatManager.ActivateEventHandler( OnSelfActivated );
				m_bSetWndStatEvent = true;
			}
		}

		public override void Initialize( MenuInfo[] menuArray )
		{
			// Stored so the key handler and OnSelfActivated can look up sub-menus by OSA_Menu
			// index.
			m_menuAray = menuArray;
			base.Initialize( menuArray );
			ParamBaseView[] paramArray = GetParamArray();
			if( menuArray != null && paramArray != null )
			{
				// Because each card is created only once, the notification stays bound to the
				// instance whose Initialize ran first.
				BtnDelegate ParaSetEnable = new BtnDelegate(ParameterSetEnable);

				ParamBaseView pView = paramArray[(int)ParamDef.IDP_LIST_CARD_MENU_ITEM];
				//Card1
				if(m_Card1_1 == null)
				{
					// Page-one cards use values 0 to 6 and Card8 uses 7, the NEXT value. Page-two
					// cards use 8 to 13 and Card8 uses 15, the BACK value. These numbers are the
					// setVal cases checked in ParameterSetEnable.
					m_Card1_1 = new MasterButtonInfo(SHARED_NAME+"Card1_1",pView,ButtonType.BUTTON_TYPE_RADIO,0);
					m_Card1_1.AddNotification(ParaSetEnable);
				}
				//Card2
				if(m_Card2_1 == null)
				{
					m_Card2_1 = new MasterButtonInfo(SHARED_NAME+"Card2_1",pView,ButtonType.BUTTON_TYPE_RADIO,1);
					m_Card2_1.AddNotification(ParaSetEnable);
				}
				//Card3
				if(m_Card3_1 == null)
				{
					m_Card3_1 = new MasterButtonInfo(SHARED_NAME+"Card3_1",pView,ButtonType.BUTTON_TYPE_RADIO,2);
					m_Card3_1.AddNotification(ParaSetEnable);
				}
				//Card4
				if(m_Card4_1 == null)
				{
					m_Card4_1 = new MasterButtonInfo(SHARED_NAME+"Card4_1",pView,ButtonType.BUTTON_TYPE_RADIO,3);
					m_Card4_1.AddNotification(ParaSetEnable);
				}
				//Card5
				if(m_Card5_1 == null)
				{
					m_Card5_1 = new MasterButtonInfo(SHARED_NAME+"Card5_1",pView,ButtonType.BUTTON_TYPE_RADIO,4);
					m_Card5_1.AddNotification(ParaSetEnable);
				}
				//Card6
				if(m_Card6_1 == null)
				{
					m_Card6_1 = new MasterButtonInfo(SHARED_NAME+"Card6_1",pView,ButtonType.BUTTON_TYPE_RADIO,5);
					m_Card6_1.AddNotification(ParaSetEnable);
				}
				//Card7
				if(m_Card7_1 == null)
				{
					m_Card7_1 = new MasterButtonInfo(SHARED_NAME+"Card7_1",pView,ButtonType.BUTTON_TYPE_RADIO,6);
					m_Card7_1.AddNotification(ParaSetEnable);
				}
				//Card8
				if(m_Card8_1 == null)
				{
					// The NEXT card has no parameter; it only carries SelectedValue 7, which
					// ParameterSetEnable always allows.
					m_Card8_1 = new MasterButtonInfo(SHARED_NAME+"Card8_1","",ButtonType.BUTTON_TYPE_NON);
					m_Card8_1.SelectedValue = 7;
					m_Card8_1.AddNotification(ParaSetEnable);
				}
				//Card1_
				if(m_Card1_2 == null)
				{
					m_Card1_2 = new MasterButtonInfo(SHARED_NAME+"Card1_2",pView,ButtonType.BUTTON_TYPE_RADIO,8);
					m_Card1_2.AddNotification(ParaSetEnable);
				}
				//Card2_
				if(m_Card2_2 == null)
				{
					m_Card2_2 = new MasterButtonInfo(SHARED_NAME+"Card2_2",pView,ButtonType.BUTTON_TYPE_RADIO,9);
					m_Card2_2.AddNotification(ParaSetEnable);
				}
				//Card3_
				if(m_Card3_2 == null)
				{
					m_Card3_2 = new MasterButtonInfo(SHARED_NAME+"Card3_2",pView,ButtonType.BUTTON_TYPE_RADIO,10);
					m_Card3_2.AddNotification(ParaSetEnable);
				}
				//Card4
				if(m_Card4_2 == null)
				{
					m_Card4_2 = new MasterButtonInfo(SHARED_NAME+"Card4_2",pView,ButtonType.BUTTON_TYPE_RADIO,11);
					m_Card4_2.AddNotification(ParaSetEnable);
				}
				//Card5_
				if(m_Card5_2 == null)
				{
					m_Card5_2 = new MasterButtonInfo(SHARED_NAME+"Card5_2",pView,ButtonType.BUTTON_TYPE_RADIO,12);
					m_Card5_2.AddNotification(ParaSetEnable);
				}
				//Card6_
				if(m_Card6_2 == null)
				{
					m_Card6_2 = new MasterButtonInfo(SHARED_NAME+"Card6_2",pView,ButtonType.BUTTON_TYPE_RADIO,13);
					m_Card6_2.AddNotification(ParaSetEnable);
				}
				//Card8_
				if(m_Card8_2 == null)
				{
					m_Card8_2 = new MasterButtonInfo(SHARED_NAME+"Card8_2","",ButtonType.BUTTON_TYPE_NON);
					m_Card8_2.SelectedValue = 15;
					m_Card8_2.AddNotification(ParaSetEnable);
				}
			}
		}

		/// <summary>
		/// メニューをAtivatieする前に呼出し。
		/// </summary>
		public override void BeforeLoadMenu()
		{
			base.BeforeLoadMenu ();
			// Runs after the base preparation so the card slots match the current CardPageNo
			// whenever any menu is shown.
			LoadCardMenu(CardPageNo);
		}
		public override void OnFunctionButtonDownEvent(System.Object sender,
			System.EventArgs eventarg, int FKey)
		{
			MenuInfo subMenu=null;
			base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
			//for Option
			if(9 <= FKey && FKey <= 16)
			{
				if(SaPlatform.CurrentDialog != null)
					SaPlatform.CurrentDialog.Close();
			}
			// The same key means different things on each card page: key 9 opens Wavelength on
			// page one but Measure Mode on page two.
			if(CardPageNo == CardPage.PAGE_1)
			{
				switch(FKey)
				{
					case 9:	//Wavelength
						subMenu = m_menuAray[(int)OSA_Menu.MENU_WAVELENGTH];
						break;
					case 10:	//Level Scale
						subMenu = m_menuAray[(int)OSA_Menu.MENU_LEVELSCALE];
						break;
					case 11:	//Res/VBW/Avg
						subMenu = m_menuAray[(int)OSA_Menu.MENU_RESVBWAVG];
						break;
					case 12:	//Peak/Dip
						subMenu = m_menuAray[(int)OSA_Menu.MENU_PEAKDIP];
						break;
					case 13:	//Analysis
						subMenu = m_menuAray[(int)OSA_Menu.MENU_ANALYSIS];
						break;
					case 14:	//Trace
						subMenu = m_menuAray[(int)OSA_Menu.MENU_TRACE];
						break;
					case 15:	//Application
						// The Application menu depends on the application type, resolved by
						// GetOpenMenuID.
						subMenu = m_menuAray[GetOpenMenuID()];
						break;
					case 16:	//NEXT
						// NEXT only changes the page number; subMenu stays null, so no menu is
						// loaded.
						CardPageNo = CardPage.PAGE_2;
						break;

				}
			}
			else
			{
				switch(FKey)
				{
					case 9: //Measure Mode
						subMenu = m_menuAray[(int)OSA_Menu.MENU_MEASUREMODE];
						break;
					case 10: //Cal
						subMenu = m_menuAray[(int)OSA_Menu.MENU_CAL1];
						break;
					case 11: //Marker
						subMenu = m_menuAray[(int)OSA_Menu.MENU_MARKER];
						break;
					case 12: //Zone Marker
						subMenu = m_menuAray[(int)OSA_Menu.MENU_ZONE_MARKER];
						break;
					case 13: //Others
						subMenu = m_menuAray[(int)OSA_Menu.MENU_OTHER];
						break;
					case 14: //Config
						// Config runs on a separate thread, and the key handler returns without
						// waiting for it.
						Thread threadSendOpt = new Thread(new ThreadStart(SendConfigActive));
						threadSendOpt.Start();
						break;
					case 16: //BACK
						CardPageNo = CardPage.PAGE_1;
						break;
				}
			}

			// Keys that set no sub-menu (NEXT, BACK, Config, key 15 on page two) load nothing
			// here.
			if(subMenu != null)
				SaPlatform.LoadMenu(subMenu);
		}
		/// <summary>
		/// Copies the static card buttons for the requested page into the eight card slots;
		/// anything other than PAGE_1 is treated as page two.
		/// </summary>
		protected override void LoadCardMenu(CardPage ePageNo)
		{
			if( ePageNo == CardPage.PAGE_1 )
			{
				//PAGE1
				Card1 = m_Card1_1;
				Card2 = m_Card2_1;
				Card3 = m_Card3_1;
				Card4 = m_Card4_1;
				Card5 = m_Card5_1;
				Card6 = m_Card6_1;
				Card7 = m_Card7_1;
				Card8 = m_Card8_1;
			}
			else
			{
				//PAGE2
				Card1 = m_Card1_2;
				Card2 = m_Card2_2;
				Card3 = m_Card3_2;
				Card4 = m_Card4_2;
				Card5 = m_Card5_2;
				Card6 = m_Card6_2;
				Card7 = m_Card7_2;
				Card8 = m_Card8_2;
			}
		}

		protected void SetPowerMonitorError()
		{
			// Measurement phase 7 means power monitor and sets the Error_0212 message on every
			// present button, leaving the Enabled states alone.
			if(ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE) == 7)
			{
				string msg = ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0212 );
				SetErrorMsg(msg);
			}
		}

		protected void SetAutoMeasureError()
		{
			// Phase 5 means auto measure and gives Error_0211.
			if(ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE) == 5)
			{
				string msg = ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0211 );
				SetErrorMsg(msg);
			}
		}

		protected void SetCalError()
		{
			// Calibration in progress gives Error_0216.
			if( ViewParamLib.GetInstance().IsCalExec() )
			{
				string msg = ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0216 );
				SetErrorMsg(msg);
			}
		}
		protected void SetMeasPhaseErrorString()
		{
			// Error_0000 marks "no message": phases other than 5 to 8 set nothing.
			OSA_ErrorCode errorCode = OSA_ErrorCode.Error_0000;
			long lVal = ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
			switch( lVal ) 
			{
				case 6:	// Cal
				case 8:	// Cal
					errorCode = OSA_ErrorCode.Error_0216;
					break;
				case 7:	// Power Monitor
					errorCode = OSA_ErrorCode.Error_0212;
					break;
				case 5:	// Auto Measure
					errorCode = OSA_ErrorCode.Error_0211;
					break;
				default:
				break;
			}
			if( errorCode != OSA_ErrorCode.Error_0000 )
			{
				SetErrorMsg(ErrorControl.GetErrorMessage(errorCode));
			}
		}
		/// <summary>
		/// Returns the button's Enabled value; a null button throws.
		/// </summary>
		protected bool IsButtonEnabled(ButtonInfo button)
		{
			if(!button.Enabled)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// ボタン活性非活性切替同一処理
		/// </summary>
		/// <param name="type">チェック種別</param>
		protected bool SetAllButtonEnabled(CheckType type)
		{
			// If the library is missing it returns false without touching the buttons.
			ViewParamLib paramLib = ViewParamLib.GetInstance();
			if(paramLib == null)
				return false;
			// Re-enabling everything first lets a cleared condition restore buttons that an
			// earlier call disabled.
			SetAllButtonEnabled(true);	//初期状態[IsButtonEnabled()]

			// The checks run in a fixed order, and the first active condition wins. For example,
			// with type = Normalize|ZeroSpan (20) and both states active, only Error_0230 is
			// shown. It returns true after disabling all buttons, or false when nothing blocks.
			if((type & CheckType.PwrMonAutoMeasCal) == CheckType.PwrMonAutoMeasCal)
			{
				if(paramLib.IsPowerMonAutoMeasCal())
				{
					SetMeasPhaseErrorString();
					SetAllButtonEnabled(false);
					return true;
				}
			}
			if((type & CheckType.ApplicationOn) == CheckType.ApplicationOn)
			{
				if(paramLib.IsApplicationOn())
				{
					SetErrorMsg(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0221));
					SetAllButtonEnabled(false);
					return true;
				}
			}
			if((type & CheckType.Normalize) == CheckType.Normalize)
			{
				if(paramLib.IsNormalize())
				{
					SetErrorMsg(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0230));
					SetAllButtonEnabled(false);
					return true;
				}
			}
			if((type & CheckType.ActTraceCalc) == CheckType.ActTraceCalc)
			{
				if(paramLib.IsActTraceCalc())
				{
					SetErrorMsg(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0238));
					SetAllButtonEnabled(false);
					return true;
				}
			}
			if((type & CheckType.ZeroSpan) == CheckType.ZeroSpan)
			{
				if(paramLib.IsZeroSpan())
				{
					SetErrorMsg(ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0232));
					SetAllButtonEnabled(false);
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// ボタン活性非活性切替(サブ)
		/// </summary>
		/// <param name="enabled">活性か非活性</param>
		protected void SetAllButtonEnabled(bool enabled)
		{
			// The eight function buttons are gathered into an array so null slots can be skipped
			// in one loop.
			int button_num = 8;
			ButtonInfo[] button = {Button1,Button2,Button3,Button4,Button5,Button6,Button7,Button8};

			for(int i=0; i<button_num; i++)
			{
				if(button[i] != null)
				{
					button[i].Enabled=enabled;
				}
			}
		}

		/// <summary>
		/// エラー文字列の統一
		/// </summary>
		/// <param name="msg">エラー文字列</param>
		protected void SetErrorMsg(string msg)
		{
			// The message is written to every present button whether or not it is enabled.
			if(Button1 != null)
				Button1.ErrorMessage = msg;
			if(Button2 != null)
				Button2.ErrorMessage = msg;
			if(Button3 != null)
				Button3.ErrorMessage = msg;
			if(Button4 != null)
				Button4.ErrorMessage = msg;
			if(Button5 != null)
				Button5.ErrorMessage = msg;
			if(Button6 != null)
				Button6.ErrorMessage = msg;
			if(Button7 != null)
				Button7.ErrorMessage = msg;
			if(Button8 != null)
				Button8.ErrorMessage = msg;
		}
		private void SendConfigActive()
		{
			// The CONFIG activate command is sent only while AppMgrStat is 0.
			if(SaPlatform.AppMgrStat == 0)
			{
				SaPlatform.AppSend.SendCmdActivate( "CONFIG" );
			}
		}
		/// <summary>
		/// Open設定のMenuIDを取得
		/// </summary>
		/// <returns>Menu ID</returns>
		private long GetOpenMenuID()
		{
			// Maps the application type to a menu index; values not listed, including 0, fall back
			// to MENU_APPLICATION. For example, 5 gives MENU_OPTAMP1 and 6 gives MENU_WDM.
			long val = ViewParamLib.GetInstance().GetParamValue( ParamDef.IDP_LIST_APP_TYPE );

			long retVal = (long)OSA_Menu.MENU_APPLICATION;
			switch(val)
			{
				case 1:
					retVal = (long)OSA_Menu.MENU_DFB_LD;
					break;
				case 2:	//FP-LD
					retVal = (long)OSA_Menu.MENU_FP_LD;
					break;
				case 3:	//LED
					retVal = (long)OSA_Menu.MENU_LED;
					break;
				case 4:	//PMD
					retVal = (long)OSA_Menu.MENU_PMD;
					break;
				case 6:	//WDM
					retVal = (long)OSA_Menu.MENU_WDM;
					break;
				case 5:	//Opt Amp
					retVal = (long)OSA_Menu.MENU_OPTAMP1;
					break;
				case 7:	//LD
					retVal = (long)OSA_Menu.MENU_LD_MODULE;
					break;
				case 8:	//Opt Amp(Multi)
					retVal = (long)OSA_Menu.MENU_OAMP_MLT1;
					break;
				case 9:
					retVal = (long)OSA_Menu.MENU_WDM_FLT;
					break;
			}
			return retVal;
		}
		/// <summary>
		/// ApplicationT SelectMENUState周辺のダイアログからの呼出関数
		/// </summary>
		/// <param name="setVal">設定値</param>
		/// <returns>true:ダイアログ表示 false:ダイアログ非表示</returns>
		private bool ParameterSetEnable(long setVal)
		{
			// Returns whether a card press may go ahead, and reports an error otherwise. Outside
			// phases 5 to 8 every value is allowed. For example, phase 5 with setVal 3 returns
			// false and sends Error_0211, while NEXT (7) and BACK (15) always pass.
			bool bResult = true;
			long lVal = ViewParamLib.GetInstance().GetParamValue( ParamDef.IDP_LIST_MEAS_PHASE );
			//POWER MONITOR
			if( lVal == 7 )
			{
				bResult = false;
				switch(setVal)
				{
					case 1:
						// Under power monitor, value 1 is allowed only when the fiber-interface
						// option is present; values 8 and 12 are always allowed.
						bResult = OSACommonDef.GetOptionStatus(SaPlatform, OSAOption.MModeFiberInterface);
						if(!bResult)
						{
							ErrorControl.SendError(OSA_ErrorCode.Error_0212);
						}
						break;
					case 7:		// NEXT
					case 8:
					case 12:
					case 15:	// BACK
						bResult = true;
						break;
					default:
						ErrorControl.SendError(OSA_ErrorCode.Error_0212);
						break;
				}
			}
			//Auto Measure
			if( lVal == 5 )
			{
				bResult = false;
				switch(setVal)
				{
					case 7:		// NEXT
					case 15:	// BACK
						bResult = true;
						break;
					default:
						ErrorControl.SendError(OSA_ErrorCode.Error_0211);
						break;
				}
			}
			//Cal
			if( lVal == 6 || lVal == 8 )
			{
				bResult = false;
				switch(setVal)
				{
					case 7:		// NEXT
					case 15:	// BACK
						bResult = true;
						break;
					default:
						ErrorControl.SendError(OSA_ErrorCode.Error_0216);
						break;
				}
			}
			return bResult;

		}
		private void OnSelfActivated()
		{
			// The reset happens only when both conditions hold: remote mode and card item 13.
			if((SaPlatform.RemoteLocalStatus == RemoteLocalType.Remote) &&
				(ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_CARD_MENU_ITEM) == 13))//PM=13
			{
				//remote設定を App Select=Spectum(スペクトラム PM=0)に戻す
				DocMsg message = new DocMsg();
				message.SaDocMsgKind = DocMsgKind.SETUP;
				message.Type = DocMsgType.SETUP_CHG_PARAM;
				message.ID = (long)ParamDef.IDP_LIST_CARD_MENU_ITEM;
				// The new value is boxed as a long to match the parameter's type.
				message.Obj = 0L;
				SaPlatform.SendToDocument(message);
				// The menu and the card page are reset along with the parameter, so the display
				// returns to the first page's Wavelength menu.
				SaPlatform.LoadMenu(m_menuAray[(int)OSA_Menu.MENU_WAVELENGTH]);
				CardPageNo = CardPage.PAGE_1;
			}
		}
	}
}
