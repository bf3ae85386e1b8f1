/*
 * Preselector menu with three buttons. Auto Tune and Tune Preset each send a CONTROL document
 * message, CTRL_PRESEL_AUTO or CTRL_PRESEL_PRESET. The middle button is an entry field bound to
 * element 10 of the parameter array kept from the constructor.
 */
using System;
using System.Windows.Forms;


namespace AppMainPlatform
{
	public class MenuPreselector : MenuInfo
	{
		private EventCollection m_Event;
		private ParamBaseView[] m_ParamArray;

		const long lPresetVal = 0;


		#region constructor

		/// <Override />
		public MenuPreselector(Platform platform, ParamBaseView[] paramArray, EventCollection events) :
			base(platform, paramArray)
		{
			m_Event      = events;
			// Kept because Initialize builds the entry button from index 10 of this array, so the
			// array must hold at least eleven elements.
			m_ParamArray = paramArray;
			
			this.menuTitle = "Preselector";

			PageNo = 1;
			PageMax = 1;

			this.BackMenu = null;
			this.NextMenu = null;
		}

		#endregion
		
		#region public method

		/// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			Button1 = new ButtonInfo("Preselector\nAuto Tune", 
                ButtonType.BUTTON_TYPE_NON);
            Button2 = new ButtonInfo(m_ParamArray[10],
				ButtonType.BUTTON_TYPE_ENTRY);
			Button3 = new ButtonInfo("Preselector Tune\nPreset",
				ButtonType.BUTTON_TYPE_NON);
		}

		/// <Override />
		public override void OnFunctionButton1_Down()
		{
			DocMsg docMsg = new DocMsg();
			docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			docMsg.Type	= DocMsgType.CTRL_PRESEL_AUTO;

			// Only the kind and type are set; no ID or object is attached.
			SaPlatform.SendToDocument(docMsg);
		}

		/// <Override />
		public override void OnFunctionButton3_Down()
		{
			DocMsg docMsg = new DocMsg();
			docMsg.SaDocMsgKind = DocMsgKind.CONTROL;
			docMsg.Type	= DocMsgType.CTRL_PRESEL_PRESET;
			
			SaPlatform.SendToDocument(docMsg);
		}

		#endregion
	}
}
