/*
 * Base menu for the configuration views that adds eight card buttons shown over two pages. The
 * card buttons are static fields. The first Initialize on any subclass creates each slave button
 * and registers it with the platform, and later menus reuse the same objects. Before a menu loads,
 * the buttons for the current page are copied into Card1 to Card8. Pressing a card sends a
 * card-key event to the app manager. For ordinary cards other than one labelled Config, it also
 * queues closing the configuration window and sends the manager a close notice.
 */
using System;
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// Config ±âş» ¸Ţ´ş
	public class MenuConfigBase : MenuInfo
	{
		/// <summary>
		/// Prefix for every slave button name. For example, the page 2, slot 3 button is named
		/// OsaSharedButtonCard3_2.
		/// </summary>
		const string SHARED_NAME = "OsaSharedButton";

		Platform m_Platform;
		ParamBaseView[] m_ParamArray;
		MenuInfo[] m_MenuArray;
		protected const string m_strInvalidButton = "Invalid Button";
		protected string m_strInvalidInAutoMeasure;
		protected string m_strInvalidInCalibration;

		/// <summary>
		/// Static, so every menu derived from this class shares these buttons; null means the
		/// button has not been created yet.
		/// </summary>
		static ButtonInfo m_CardP1C1 = null;
		static ButtonInfo m_CardP1C2 = null;
		static ButtonInfo m_CardP1C3 = null;
		static ButtonInfo m_CardP1C4 = null;
		static ButtonInfo m_CardP1C5 = null;
		static ButtonInfo m_CardP1C6 = null;
		static ButtonInfo m_CardP1C7 = null;
		static ButtonInfo m_CardP1C8 = null;
		static ButtonInfo m_CardP2C1 = null;
		static ButtonInfo m_CardP2C2 = null;
		static ButtonInfo m_CardP2C3 = null;
		static ButtonInfo m_CardP2C4 = null;
		static ButtonInfo m_CardP2C5 = null;
		static ButtonInfo m_CardP2C6 = null;
		static ButtonInfo m_CardP2C7 = null;
		static ButtonInfo m_CardP2C8 = null;

		public MenuConfigBase(Platform platform, ParamBaseView[] paramArray)
			:base(platform, paramArray)
		{
			menuTitle = "Configuration";

			PageNo = 1;
			PageMax = 1;

			m_Platform = platform;
			m_ParamArray = paramArray;
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			m_MenuArray = menuArray;

			NextMenu = null;

			// ĆäŔĚÁö 1
			if (m_CardP1C1 == null)
			{
				// Because of the null test, each button is created and added to SlaveButtons once
				// per process, however many menus call Initialize.
				m_CardP1C1 = new SlaveButtonInfo(SHARED_NAME + "Card1_1", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP1C1);
			}
			if (m_CardP1C2 == null)
			{
				m_CardP1C2 = new SlaveButtonInfo(SHARED_NAME + "Card2_1", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP1C2);
			}
			if (m_CardP1C3 == null)
			{
				m_CardP1C3 = new SlaveButtonInfo(SHARED_NAME + "Card3_1", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP1C3);
			}
			if (m_CardP1C4 == null)
			{
				m_CardP1C4 = new SlaveButtonInfo(SHARED_NAME + "Card4_1", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP1C4);
			}
			if (m_CardP1C5 == null)
			{
				m_CardP1C5 = new SlaveButtonInfo(SHARED_NAME + "Card5_1", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP1C5);
			}
			if (m_CardP1C6 == null)
			{
				m_CardP1C6 = new SlaveButtonInfo(SHARED_NAME + "Card6_1", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP1C6);
			}
			if (m_CardP1C7 == null)
			{
				m_CardP1C7 = new SlaveButtonInfo(SHARED_NAME + "Card7_1", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP1C7);
			}
			if (m_CardP1C8 == null)
			{
				// Slot 8 is BUTTON_TYPE_NON on both pages, and ConfigWindowClose treats that type
				// as a card that leaves the window open.
				m_CardP1C8 = new SlaveButtonInfo(SHARED_NAME + "Card8_1", "", ButtonType.BUTTON_TYPE_NON); // OSA Menu
				m_Platform.SlaveButtons.Add(m_CardP1C8);
			}

			// ĆäŔĚÁö 2
			if (m_CardP2C1 == null)
			{
				m_CardP2C1 = new SlaveButtonInfo(SHARED_NAME + "Card1_2", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP2C1);
			}
			if (m_CardP2C2 == null)
			{
				m_CardP2C2 = new SlaveButtonInfo(SHARED_NAME + "Card2_2", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP2C2);
			}
			if (m_CardP2C3 == null)
			{
				m_CardP2C3 = new SlaveButtonInfo(SHARED_NAME + "Card3_2", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP2C3);
			}
			if (m_CardP2C4 == null)
			{
				m_CardP2C4 = new SlaveButtonInfo(SHARED_NAME + "Card4_2", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP2C4);
			}
			if (m_CardP2C5 == null)
			{
				m_CardP2C5 = new SlaveButtonInfo(SHARED_NAME + "Card5_2", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP2C5);
			}
			if (m_CardP2C6 == null)
			{
				m_CardP2C6 = new SlaveButtonInfo(SHARED_NAME + "Card6_2", "", ButtonType.NORMAL);
				m_Platform.SlaveButtons.Add(m_CardP2C6);
			}
			if (m_CardP2C7 == null)
			{
				// Page 2 has no seventh button: the slot stays null and nothing is registered for
				// it.
				m_CardP2C7 = null;
			}
			if (m_CardP2C8 == null)
			{
				m_CardP2C8 = new SlaveButtonInfo(SHARED_NAME + "Card8_2", "", ButtonType.BUTTON_TYPE_NON); // ·ÎµĺµÇľîŔÖ´Â ÇĎŔ§ ¸Ţ´ş OSA
				m_Platform.SlaveButtons.Add(m_CardP2C8);
			}

			// Each Initialize resets the page to 1, so a menu that is initialized again shows the
			// first card page.
			CardPageNo = CardPage.PAGE_1;
		}

		public override void BeforeLoadMenu()
		{
			base.BeforeLoadMenu();
			// The cards are assigned before the menu is shown; LoadCardMenu works from the current
			// CardPageNo.
			LoadCardMenu(CardPageNo);
		}

		// ÄŤµĺ¸Ţ´ş ·Îµĺ
		// Config żˇĽ­ OSA ¸Ţ´ş°ˇ »ęŔç
		protected override void LoadCardMenu(CardPage ePageNo)
		{
			// The page is chosen from the CardPageNo property, not the ePageNo argument, and any
			// value other than PAGE_1 selects page 2.
			if (CardPageNo == CardPage.PAGE_1)
			{
				// Page 1
				Card1 = m_CardP1C1;
				Card2 = m_CardP1C2;
				Card3 = m_CardP1C3;
				Card4 = m_CardP1C4;
				Card5 = m_CardP1C5;
				Card6 = m_CardP1C6;
				Card7 = m_CardP1C7;
				Card8 = m_CardP1C8;
			}
			else
			{
				// Page 2
				Card1 = m_CardP2C1;
				Card2 = m_CardP2C2;
				Card3 = m_CardP2C3;
				Card4 = m_CardP2C4;
				Card5 = m_CardP2C5;
				Card6 = m_CardP2C6;
				Card7 = m_CardP2C7;
				Card8 = m_CardP2C8;
			}
		}

		// Config ŔüżëÄŤµĺ ąöĆ°
		public override void OnCardButton1_Down()
		{
			base.OnCardButton1_Down();

			// Card7 may be null on page 2; OnCardButton7_Down checks it before OnCardButton_n_Down
			// reads its text.
			OnCardButton_n_Down(Card1);
		}

		public override void OnCardButton2_Down()
		{
			base.OnCardButton2_Down();

			OnCardButton_n_Down(Card2);
		}

		public override void OnCardButton3_Down()
		{
			base.OnCardButton3_Down();

			OnCardButton_n_Down(Card3);
		}

		public override void OnCardButton4_Down()
		{
			base.OnCardButton4_Down();

			OnCardButton_n_Down(Card4);
		}

		public override void OnCardButton5_Down()
		{
			base.OnCardButton5_Down();

			OnCardButton_n_Down(Card5);
		}

		public override void OnCardButton6_Down()
		{
			base.OnCardButton6_Down();

			OnCardButton_n_Down(Card6);
		}

		public override void OnCardButton7_Down()
		{
			base.OnCardButton7_Down();

			if (Card7 != null)
				OnCardButton_n_Down(Card7);
		}

		public override void OnCardButton8_Down()
		{
			base.OnCardButton8_Down();

			OnCardButton_n_Down(Card8);
		}

		/// <summary>
		/// The card-key event goes out first and the close check runs after it. For example, a card
		/// with the text Setup sends CARD_MENU_EVENT,Setup and then starts closing the window.
		/// </summary>
		private void OnCardButton_n_Down(ButtonInfo CButtonInfo)
		{
			// Enterpriseżˇ ą«ľůŔ» ÇŘľßÇŘ...Ŕ̉ĚşĄĆ® ŔüĽŰ
			SendCardKeyEvent("CARD_MENU_EVENT," + CButtonInfo.ButtonText);

			// ŔüżëÄŤµĺ¸¦ µéľîżŔ¸é ÄÁĆ®·Ń ĂµŔĚ ĽĽĂÄÁüŔĚ¸ç Ĺőµµżěżˇ¸ł´Ů.
			ConfigWindowClose(CButtonInfo);
		}

		// ÄÁĆ®·Ń ĂµŔ» ¸ŢŔÎ°úşÎĹÍ ŔŻ¸®ÇĎ±â Ŕ§ÇŘ¸¦ şŻ°ćÇΊþ
		// ŔüżëÄŤµĺ ·Î·Á ŔűżëµÇÁö ľĘŔ¸´Ď, OSA Menu ąöĆ°Ŕ» ´©¸Ł´Â°Ĺ ŔüżëÄŤµĺ ·Á¶óÇĎ´ÂÁö ŔüźŰş»´Ů.
		// ´Ů±ą¸Í żäĂ»Â÷żř¸ł´Ů.
		private void ConfigWindowClose(ButtonInfo CButtonInfo)
		{
			// BUTTON_TYPE_NON cards (slot 8 on both pages) leave the window open and send nothing
			// further.
			if (CButtonInfo.SaButtonType == ButtonType.BUTTON_TYPE_NON)
			{
				// OSA CARD ŔüżëÄŃµĺ¶ó¸é
			}
			else
			{
				// Config : 0xF1F1
				// ŔüżëÄŤµĺ¸¦ µéľîżŔ¸é ÄÁĆ®·Ń ĂµŔĚ ĽĽĂÄÁüŔĚ¸ç Ĺőµµżěżˇ¸ł´Ů.
				if (CButtonInfo.ButtonText == "Config")
				{
					// A card whose text is exactly Config keeps the configuration window open; the
					// comparison is case-sensitive.
					return;
				}
                
				// BeginInvoke only queues the close on the platform's thread. When this runs on
				// that thread, the SendNotifyClose below goes out before the view actually closes.
				SaPlatform.BeginInvoke(new VoidHandler(ConfigWindowClose));
				SaPlatform.AppMgrInterface.SendNotifyClose("CONFIG", "MGR", false);
			}
		}

        private delegate void VoidHandler();
        
        /// <summary>
        /// Casts the active view to ConfigurationView; if the active view is of another type, the
        /// cast throws.
        /// </summary>
        private void ConfigWindowClose()
        {
            ((ConfigurationView)SaPlatform.Active.pView).ConfigWindowClose();
        }
		// Message : ml±â żäĂ».
		private void SendCardKeyEvent(String szEventDetail)
		{
			// AppManager ,Event,CardKeyEvent,CCU,CARD_MENU_EVENT,2000,       

			// Enterpriseżˇ ą«ľůŔ» ÇŘľßÇŘ...Ŕ̉ĚşĄĆ® ŔüĽŰ
			SaPlatform.AppMgrInterface.SendCardKeyEvent(
				"CONFIG", "OSA", szEventDetail);
		}
	}
}
