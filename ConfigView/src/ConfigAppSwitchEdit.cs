/*
 * Shows fourteen slot buttons in two columns of seven and lets the user swap two slots by clicking
 * them one after the other. Until InitializeDialog runs, apInfoAll is empty and every button keeps
 * its designer defaults; that method fills apInfoAll from the application switch data and writes
 * each loaded or add-in entry's short name onto the button at its parsed position. Between the two
 * clicks of a swap, the click handler keeps the pending source slot in prmButton_chk and
 * prmButton, while the Enter and Leave handlers switch a button between plain and focused images.
 * On Set, each non-empty button's text is matched back to an entry by short name, the entry gets a
 * position string built from the slot index, and one synchronous update is sent per slot, followed
 * by one menu file request. The dialog closes only when every request returns zero.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using ConfigLib;

using ConfigCommonXmlString = AppMainPlatform.ConfigCommonXmlString;
using DocMsg = AppMainPlatform.DocMsg;


namespace ConfigView
{
	/// <summary>
	/// Application switch function position edit
	/// </summary>
	public class ConfigAppSwitchEdit : AppMainPlatform.SaBaseDialog
	{
		#region Constant declaration

		/// <summary>
		/// There are two pages of seven slots each, named functionPosition0 to functionPosition13.
		/// </summary>
		private const int DEF_AppMaxLoadNum = 14;
		
		/// <summary>
		/// These are image indexes into imageListfunction: 0 for an empty slot, 1 for a filled slot
		/// and 2 for the slot chosen as the swap source.
		/// </summary>
		private const int btnImgNone = 0;
		private const int btnImgText = 1;
		private const int btnImgSele = 2;
		
		/// <summary>
		/// Each focused image index is the matching plain index plus 3. The Enter and Leave
		/// handlers rely on this pairing.
		/// </summary>
		private const int btnImgNoneFocus = 3;
		private const int btnImgTextFocus = 4;
		private const int btnImgSeleFocus = 5;
		
		/// <summary>
		/// A slot button is found by this prefix plus its index, e.g. "functionPosition9", and the
		/// click handler strips the prefix to get the index back, so renaming a button breaks both
		/// directions.
		/// </summary>
		private const string btnCtlName = "functionPosition";
		/// <summary>
		/// This text also marks a slot as empty: the save loop skips such slots, and a swap draws
		/// them with the empty image.
		/// </summary>
		private const string btnDefText = "None";

		/// <summary>
		/// This prompt is shown after the first click of a swap.
		/// </summary>
		private const string lblTextSelected = "Please select the moving destination function. ";
		/// <summary>
		/// This prompt is shown whenever no swap is pending, both at start and after each completed
		/// swap.
		/// </summary>
		private const string lblTextNotSelected = "Please select a movement former function. ";

		#endregion

		#region Variable declaration
	
		private System.Windows.Forms.Label labelFunctionEdit;
		private System.Windows.Forms.ImageList imageListfunction;
		/// <summary>
		/// GetFunctionPositionXButton searches only the direct children of this group box, so all
		/// fourteen slot buttons must stay inside it.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxFunctionPosition1;
   		
		//Local variables
		private DisplayLabel displayTitol;
		private DisplayLabel displayLabel1;
		private DisplayLabel displayLabel2;
		private DisplayLabel displayLabel3;
		private DisplayLabel displayLabel4;
		
		private System.Windows.Forms.Button buttonBase1;
		private System.Windows.Forms.Button buttonBase2;
		
		private System.Windows.Forms.Button functionPosition0;
		private System.Windows.Forms.Button functionPosition1;
		private System.Windows.Forms.Button functionPosition2;
		private System.Windows.Forms.Button functionPosition3;
		private System.Windows.Forms.Button functionPosition4;
		private System.Windows.Forms.Button functionPosition5;
		private System.Windows.Forms.Button functionPosition6;
		private System.Windows.Forms.Button functionPosition7;
		private System.Windows.Forms.Button functionPosition8;
		private System.Windows.Forms.Button functionPosition9;
		private System.Windows.Forms.Button functionPosition10;
		private System.Windows.Forms.Button functionPosition11;
		private System.Windows.Forms.Button functionPosition12;
		private System.Windows.Forms.Button functionPosition13;

		/// <summary>
		/// This is true between the first and second click of a swap, and prmButton then holds the
		/// first button's index.
		/// </summary>
		private bool prmButton_chk = false;
		/// <summary>
		/// When a swap is pending this holds a slot index from 0 to 13.
		/// </summary>
		private int prmButton = 0;

		/// <summary>
		/// This holds the XML_APPLICATION_INFO_ITEM entries that GetApplications fills. The save
		/// step rewrites an entry's position and stores it back at the same index.
		/// </summary>
		private System.Collections.ArrayList apInfoAll = new System.Collections.ArrayList();


		#endregion

		#region Component designer generated code
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor and destructor
		/// <summary>
		/// Create a new window
		/// </summary>
		/// <param name="events">Event transfer funcion </param>
		/// <param name="platform">Platform</param>
		/// <param name="paramArray">param array</param>
		/// <param name="menu">Menu information</param>
		/// <param name="ParentDialog">Parent dialog</param>
		public ConfigAppSwitchEdit(	EventCollection events, Platform platform,
									ParamBaseView[] paramArray,
									MenuInfo menu, System.Windows.Forms.Form ParentDialog): 
			base(events, platform, menu, ParentDialog)
		{
			// Only the designer setup runs here, and slot texts and images stay at designer values
			// until InitializeDialog is called.
			InitializeComponent();
		}
		#endregion

		#region Initialization function
		
		/// <summary>
		/// Initialize the window.
		/// </summary>
		public bool InitializeDialog()
		{
			TitleString = "Application Switch Function Position Edit";
		
			//Initialize button image and display character label
			functionPosition0.Text = btnDefText;
			// Every slot is reset to empty first, so a slot that no entry names shows "None".
			functionPosition1.Text = btnDefText;
			functionPosition2.Text = btnDefText;
			functionPosition3.Text = btnDefText;
			functionPosition4.Text = btnDefText;
			functionPosition5.Text = btnDefText;
			functionPosition6.Text = btnDefText;
			functionPosition7.Text = btnDefText;
			functionPosition8.Text = btnDefText;
			functionPosition9.Text = btnDefText;
			functionPosition10.Text = btnDefText;
			functionPosition11.Text = btnDefText;
			functionPosition12.Text = btnDefText;
			functionPosition13.Text = btnDefText;

			// Each slot starts with the plain empty image. Focused variants are set only by the
			// Enter handler and by clicks.
			functionPosition0.ImageIndex = btnImgNone;
			functionPosition1.ImageIndex = btnImgNone;
			functionPosition2.ImageIndex = btnImgNone;
			functionPosition3.ImageIndex = btnImgNone;
			functionPosition4.ImageIndex = btnImgNone;
			functionPosition5.ImageIndex = btnImgNone;
			functionPosition6.ImageIndex = btnImgNone;
			functionPosition7.ImageIndex = btnImgNone;
			functionPosition8.ImageIndex = btnImgNone;
			functionPosition9.ImageIndex = btnImgNone;
			functionPosition10.ImageIndex = btnImgNone;
			functionPosition11.ImageIndex = btnImgNone;
			functionPosition12.ImageIndex = btnImgNone;
			functionPosition13.ImageIndex = btnImgNone;

			// This shows the prompt for the first click of a swap.
			labelFunctionEdit.Text = lblTextNotSelected;

			// This drops any half-finished swap when the dialog is set up again.
			prmButton_chk = false;
			prmButton = 0;
			
			//Acquisition of application switch data
			ApplicationSwitchXml appSide = new ApplicationSwitchXml();
			// If this fails, the error is reported and every button stays "None".
			if(!appSide.GetApplications(ref apInfoAll))
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrSwitch_GetLoadApp);
				return false;
			}

			//Button name display
			int num = 0;
			// Entries with any other status are not shown, and their slots keep "None".
			foreach(XML_APPLICATION_INFO_ITEM apInfo in apInfoAll)
			{

				//Load app or AddIn App only
				if( apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_Loaded ||
					apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_AddIn)
				{
					int btn_num;
					try
					{
						// strMenuPosition is read as "P<page>F<slot>" with one digit each, e.g.
						// "P2F3" gives page 2, slot 3, so btn_num = (2-1)*7 + (3-1) = 9. A string
						// shorter than four characters or a non-digit throws and is reported
						// below.
						int page = Convert.ToInt32(apInfo.strMenuPosition.Substring(1,1));
						int pos = Convert.ToInt32(apInfo.strMenuPosition.Substring(3,1));
						// Page 1 gives indexes 0 to 6 and page 2 gives 7 to 13. A page 3 would
						// give 14 or more, which no button has.
						btn_num = (page-1)*7 + (pos-1);
					}
					catch
					{
						ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrSwitch_getMenuPosition);
						// Buttons already filled for earlier entries keep their names when this
						// returns.
						return false;
					}

					// A position outside pages 1-2 or slots 1-7 names no button, and the lookup
					// returns null.
					Button prmXButton = GetFunctionPositionXButton(btnCtlName+btn_num.ToString());

					if(prmXButton == null)
					{
						// For example, "P3F1" gives index 14, the lookup finds no button, and
						// initialization stops here.
						ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrSwitch_GetFuncPos);
						return false;
					}
					
					// The button text is what the save step matches against, so it must stay the
					// exact short name.
					prmXButton.Text = apInfo.strShortName;
					// This sets the filled image and restores ControlText, because the designer
					// gives every slot ControlLightLight.
					prmXButton.ImageIndex = btnImgText;
					prmXButton.ForeColor = SystemColors.ControlText;

					//Save program status
					prmXButton.Tag = apInfo.strProgramStatus;

					//Text color change(AddIn only)
					if(apInfo.strProgramStatus == ConfigCommonXmlString.Xml_Application_AddIn)
					{
						// Blue marks add-in slots on screen. The click handler refuses add-in
						// slots by their Tag, not by this colour.
						prmXButton.ForeColor = Color.Blue;
					}
					//Number of initial
					num++;
				}
			}
			// With nothing loaded there is nothing to move, so initialization fails.
			if(num == 0)
			{
				// Only entries with loaded or add-in status are counted, so a list with other
				// entries only still ends here.
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrSwitch_LoadAppnonExist);
				return false;
			}

			return true;
		}
		#endregion
		
		#region Event handler

		//******************************************************************
		/// <summary>
		/// functionPosition button(click event)
		/// </summary>
		/// <returns>None</returns>
		//******************************************************************
		private void functionPosition_Click(object sender, System.EventArgs e)
		{
			// Only the fourteen slot buttons are wired to this handler, so sender is always one of
			// them.
			Button targetButton = sender as Button;
			int nBtnIndex;

			//Get clicked button information
			try
			{
				// Tag is null on slots that were never filled, so empty slots can be moved. Add-in
				// slots are refused on both the first and second click, so they never take part in
				// a swap.
				if(ConfigCommonXmlString.Xml_Application_AddIn.Equals((string)targetButton.Tag))
				{
					ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrSwitch_AddInMove);
					return ;
				}
				
				// The slot index is taken from the digits after the common name prefix.
				nBtnIndex = Convert.ToInt32(targetButton.Name.Replace(btnCtlName,""));
			}
			catch
			{
				// A name without digits after the prefix makes the conversion fail and is reported
				// here.
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrSwitch_GetFuncPos);
				return;
			}
		
			//When selected 1st button already selected
			if(prmButton_chk)
			{
				//Switch 2 application
				Button setButton = GetFunctionPositionXButton(btnCtlName + prmButton);
				// Clicking the same slot twice gives one button for both roles, so its text is
				// unchanged and it ends with the focused image of its state.
				Button getButton = GetFunctionPositionXButton(btnCtlName + nBtnIndex);

				// The swap moves only Text. Tag and the add-in colour stay with a button, which is
				// enough because only add-in buttons carry a Tag that is ever tested.
				string work_text =  setButton.Text;
				
				//1st button application
				setButton.Text = getButton.Text;
				// Any slot whose text equals "None" is treated as empty.
				if(setButton.Text == btnDefText)
				{
					// The first button gets a non-focus image because focus is now on the button
					// just clicked.
					setButton.ImageIndex = btnImgNone;
					// ControlLightLight matches the designer colour for empty slots.
					setButton.ForeColor = SystemColors.ControlLightLight;
				}
				else
				{
					setButton.ImageIndex = btnImgText;
					setButton.ForeColor = SystemColors.ControlText;
				}
				
				//2nd button application
				getButton.Text = work_text;
				// At this point setButton holds the second slot's old text and getButton holds the
				// first slot's.
				if(getButton.Text == btnDefText)
				{
					// The second button has focus, so it gets the focused variant.
					getButton.ImageIndex = btnImgNoneFocus;
					getButton.ForeColor = SystemColors.ControlLightLight;
				}
				else
				{
					getButton.ImageIndex = btnImgTextFocus;
					getButton.ForeColor = SystemColors.ControlText;
				}

				// The swap is complete, so the prompt returns to asking for a source slot.
				labelFunctionEdit.Text = lblTextNotSelected;
				
				//clear
				prmButton_chk = false;
				prmButton = 0;
			}
			//First button click
			else
			{
				// The index comes from this click, so the button here is the one just clicked.
				Button setButton = GetFunctionPositionXButton(btnCtlName + nBtnIndex);
				// This marks the source slot until the second click.
				setButton.ImageIndex = btnImgSeleFocus;
				setButton.ForeColor = SystemColors.ControlText;

				// The second click may land on any slot that is not an add-in slot, including an
				// empty one or the source itself.
				labelFunctionEdit.Text = lblTextSelected;

				prmButton_chk = true;
				prmButton = nBtnIndex;
			}
		}

		//******************************************************************
		/// <summary>
		/// functionPosition button(focus enter event)
		/// </summary>
		/// <returns>None</returns>
		//******************************************************************
		private void functionPosition_Enter(object sender, System.EventArgs e)
		{
			// For example, a filled slot at index 1 becomes 4 when it gets focus, and a value
			// already focused stays the same. Indexes outside 0 to 5 are left unchanged.
			Button targetButton = sender as Button;
			// This keeps the slot state (empty, filled or selected) and switches only to its
			// focused image.
			switch(targetButton.ImageIndex)
			{
	       	 	case btnImgNone:
	       	 	case btnImgNoneFocus:
		        	targetButton.ImageIndex = btnImgNoneFocus;
		        	break;
	
		       	case btnImgText:
	       	 	case btnImgTextFocus:
		        	targetButton.ImageIndex = btnImgTextFocus;
		        	break;

		       	case btnImgSele:
	       	 	case btnImgSeleFocus:
		        	targetButton.ImageIndex = btnImgSeleFocus;
		        	break;
		    }
		}

		//******************************************************************
		/// <summary>
		/// functionPosition button(focus leave event)
		/// </summary>
		/// <returns>None</returns>
		//******************************************************************
		private void functionPosition_Leave(object sender, System.EventArgs e)
		{
			// For example, the source slot leaves with 5 and drops to 2, so it stays marked as
			// selected while focus moves to the second slot.
			Button targetButton = sender as Button;
			// This keeps the slot state and switches back to its unfocused image.
			switch(targetButton.ImageIndex)
			{
	       	 	case btnImgNone:
	       	 	case btnImgNoneFocus:
		        	targetButton.ImageIndex = btnImgNone;
		        	break;
	
		       	case btnImgText:
	       	 	case btnImgTextFocus:
		        	targetButton.ImageIndex = btnImgText;
		        	break;

		       	case btnImgSele:
	       	 	case btnImgSeleFocus:
		        	targetButton.ImageIndex = btnImgSele;
		        	break;
		    }
		}

		//****************************************************************
		/// <summary>
		/// Set button click processing.
		/// </summary>
		/// <param name="sender">Event originator</param>
		/// <param name="e">None</param>
		/// <returns>None</returns>
		//****************************************************************
		public void SetButton_Click(object sender, EventArgs e)
		{
			// The dialog closes only when every document request succeeded.
			if(button_ChangeDataSet_XML())
			{
				// On failure the dialog stays open and the slots keep their current arrangement.
				Close();
			}
		}

		//******************************************************************
		/// <summary>
		/// Cancel button(clicked event)
		/// </summary>
		/// <returns>None</returns>
		//******************************************************************
		public void CancelButton_Click(object sender, System.EventArgs e)
		{
			// Cancel sends nothing. Swaps change only button texts, so apInfoAll and the stored
			// data stay as they were loaded.
			Close();
		}

		#endregion

		/// <summary>
		/// This returns true only when every slot update and the final menu request return 0. For
		/// example, slot 9 with text "Mail" gives page 9/7+1 = 2 and pos 9%7+1 = 3, so the matching
		/// entry gets "P2F3", the same format InitializeDialog parses.
		/// </summary>
		private bool button_ChangeDataSet_XML()
		{
			
			if(apInfoAll == null){
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ErrSwitch_GetFuncPos);
				return false;
			}

			// The entry found by the inner search stays in apiItem, and it is what the update
			// message carries.
			XML_APPLICATION_INFO_ITEM apiItem = new XML_APPLICATION_INFO_ITEM();
			for(int i = 0; i < DEF_AppMaxLoadNum; ++i)
			{
				// i runs from 0 to 13, so page is 1 or 2 and pos is 1 to 7.
				int page = (i / 7) + 1;	//sum..1~3
				int pos = (i % 7) + 1;	//sum..1~7
	
				//Button text Acquisition
				Button displayButton = GetFunctionPositionXButton(btnCtlName+i.ToString());

				//Button name change for collective application
				if(displayButton.Text != btnDefText)
				{
					// Empty slots skip this search and send nothing, so entries not shown on a
					// button keep their old position strings.
					for(int j = 0 ; j < apInfoAll.Count ; j++)
					{
						//Short name matching search
						apiItem = (XML_APPLICATION_INFO_ITEM)apInfoAll[j];
						// Short names are the only link from a slot back to its entry, so the
						// first entry whose short name matches takes this position.
						if(apiItem.strShortName == displayButton.Text)
						{
							//Update application menu position
							apiItem.strMenuPosition = "P"+ page.ToString() + "F" + pos.ToString();
							
							//Rewrite array, too
							apInfoAll[j] = apiItem;

							// The search stops at the first match, so later entries with the same
							// short name are not moved.
							break;
						}
					}

					//Request XML data changing process
					DocMsg sendMsg = new DocMsg();
					sendMsg.SaDocMsgKind = DocMsgKind.CONTROL;
					sendMsg.Type		 = DocMsgType.CTRL_APP_CMD;
					sendMsg.ID			 = (long)DocMsgEditType.UpdateSw_ApplicationOptionItem;
					// This passes the entry whose strMenuPosition was just rewritten.
					sendMsg.Obj			 = apiItem;
					sendMsg.Sync		 = true;
					sendMsg.Sender		 = SenderName.View;

					// Each slot is sent synchronously. On a nonzero result, the updates already
					// sent stay applied, the menu file request is skipped and the dialog stays
					// open.
					if(SaPlatform.SendToDocument(sendMsg) != 0)
					{
						return false;
					}
				}
			}
			
			//XML file update
			DocMsg sendMsg2 = new DocMsg();
			// This request is sent once, after every slot update has succeeded, and it carries no
			// object.
			sendMsg2.SaDocMsgKind = DocMsgKind.CONTROL;
			sendMsg2.Type		  = DocMsgType.CTRL_APP_CMD;
			sendMsg2.ID	  = (long)DocMsgEditType.UpdateSw_ApplicationMenuXml;
			sendMsg2.Obj		  = null;
			sendMsg2.Sync		  = true;
			sendMsg2.Sender       = SenderName.View;
			if(SaPlatform.SendToDocument(sendMsg2) != 0)
			{
				return false;
			}

			// Reaching this point means all requests returned zero, so SetButton_Click closes the
			// dialog.
			return true;
		}
		
		#region others
		/// <summary>
		/// Find and acquire the specified control from group box of function button.
		/// </summary>
		/// <param name="name">Control name</param>
		/// <returns>Control</returns>
		private Button GetFunctionPositionXButton(string name)
		{
			// Only direct children of the group box are searched. The method returns null when no
			// child has that name.
			foreach(Control ctrl in groupBoxFunctionPosition1.Controls)
			{
				// Names are compared with exact, case-sensitive string equality, so the name must
				// match the prefix and digits exactly.
				if(name == ctrl.Name)
				{
					// A child whose name matched but was not a Button would throw here. The
					// display labels in the group box have names that never start with the slot
					// prefix.
					return (Button)ctrl;
				}	
			}

			// Callers in InitializeDialog test for null. The click and save paths use the result
			// directly and rely on indexes 0 to 13 always naming a button.
			return null;
		}
		#endregion
	
		#region Dispose

		//****************************************************************
		/// <summary>
		///Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">If True,Remove managed resources, too</param>
		/// <returns>None</returns>
		//****************************************************************
		protected override void Dispose( bool disposing )
		{
			// The image list is created with components as its container, so disposing components
			// also releases the slot images.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base dialog releases the rest, including the controls added in
			// InitializeComponent.
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Method required to support Designer，
		/// do not change it using the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigAppSwitchEdit));
			this.labelFunctionEdit = new System.Windows.Forms.Label();
			this.groupBoxFunctionPosition1 = new System.Windows.Forms.GroupBox();
			this.functionPosition12 = new System.Windows.Forms.Button();
			this.imageListfunction = new System.Windows.Forms.ImageList(this.components);
			this.functionPosition11 = new System.Windows.Forms.Button();
			this.functionPosition10 = new System.Windows.Forms.Button();
			this.functionPosition9 = new System.Windows.Forms.Button();
			this.functionPosition8 = new System.Windows.Forms.Button();
			this.functionPosition7 = new System.Windows.Forms.Button();
			this.functionPosition6 = new System.Windows.Forms.Button();
			this.functionPosition5 = new System.Windows.Forms.Button();
			this.functionPosition4 = new System.Windows.Forms.Button();
			this.functionPosition3 = new System.Windows.Forms.Button();
			this.functionPosition2 = new System.Windows.Forms.Button();
			this.functionPosition1 = new System.Windows.Forms.Button();
			this.functionPosition0 = new System.Windows.Forms.Button();
			this.functionPosition13 = new System.Windows.Forms.Button();
			this.displayLabel1 = new AppMainPlatform.DisplayLabel();
			this.displayLabel4 = new AppMainPlatform.DisplayLabel();
			this.displayLabel3 = new AppMainPlatform.DisplayLabel();
			this.displayLabel2 = new AppMainPlatform.DisplayLabel();
			this.buttonBase1 = new System.Windows.Forms.Button();
			this.buttonBase2 = new System.Windows.Forms.Button();
			this.displayTitol = new AppMainPlatform.DisplayLabel();
			this.groupBoxFunctionPosition1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// labelFunctionEdit
			// 
			this.labelFunctionEdit.BackColor = System.Drawing.Color.Black;
			this.labelFunctionEdit.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelFunctionEdit.ForeColor = System.Drawing.Color.White;
			this.labelFunctionEdit.Location = new System.Drawing.Point(16, 72);
			this.labelFunctionEdit.Name = "labelFunctionEdit";
			this.labelFunctionEdit.Size = new System.Drawing.Size(384, 24);
			this.labelFunctionEdit.TabIndex = 20;
			// 
			// groupBoxFunctionPosition1
			// 
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition12);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition11);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition10);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition9);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition8);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition7);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition6);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition5);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition4);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition3);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition2);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition1);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition0);
			this.groupBoxFunctionPosition1.Controls.Add(this.functionPosition13);
			this.groupBoxFunctionPosition1.Controls.Add(this.displayLabel1);
			this.groupBoxFunctionPosition1.Controls.Add(this.displayLabel4);
			this.groupBoxFunctionPosition1.Controls.Add(this.displayLabel3);
			this.groupBoxFunctionPosition1.Controls.Add(this.displayLabel2);
			this.groupBoxFunctionPosition1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxFunctionPosition1.ForeColor = System.Drawing.Color.White;
			this.groupBoxFunctionPosition1.Location = new System.Drawing.Point(96, 96);
			this.groupBoxFunctionPosition1.Name = "groupBoxFunctionPosition1";
			this.groupBoxFunctionPosition1.Size = new System.Drawing.Size(408, 640);
			this.groupBoxFunctionPosition1.TabIndex = 21;
			this.groupBoxFunctionPosition1.TabStop = false;
			this.groupBoxFunctionPosition1.Text = "Function Position";
			// 
			// functionPosition12
			// 
			this.functionPosition12.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition12.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition12.ImageList = this.imageListfunction;
			this.functionPosition12.Location = new System.Drawing.Point(222, 440);
			this.functionPosition12.Name = "functionPosition12";
			this.functionPosition12.Size = new System.Drawing.Size(158, 84);
			this.functionPosition12.TabIndex = 13;
			this.functionPosition12.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition12.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition12.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// imageListfunction
			// 
			this.imageListfunction.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListfunction.ImageSize = new System.Drawing.Size(158, 84);
			this.imageListfunction.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListfunction.ImageStream")));
			this.imageListfunction.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// functionPosition11
			// 
			this.functionPosition11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition11.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition11.ImageList = this.imageListfunction;
			this.functionPosition11.Location = new System.Drawing.Point(222, 356);
			this.functionPosition11.Name = "functionPosition11";
			this.functionPosition11.Size = new System.Drawing.Size(158, 84);
			this.functionPosition11.TabIndex = 12;
			this.functionPosition11.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition11.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition11.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition10
			// 
			this.functionPosition10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition10.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition10.ImageList = this.imageListfunction;
			this.functionPosition10.Location = new System.Drawing.Point(222, 272);
			this.functionPosition10.Name = "functionPosition10";
			this.functionPosition10.Size = new System.Drawing.Size(158, 84);
			this.functionPosition10.TabIndex = 11;
			this.functionPosition10.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition10.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition10.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition9
			// 
			this.functionPosition9.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition9.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition9.ImageList = this.imageListfunction;
			this.functionPosition9.Location = new System.Drawing.Point(222, 188);
			this.functionPosition9.Name = "functionPosition9";
			this.functionPosition9.Size = new System.Drawing.Size(158, 84);
			this.functionPosition9.TabIndex = 10;
			this.functionPosition9.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition9.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition9.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition8
			// 
			this.functionPosition8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition8.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition8.ImageList = this.imageListfunction;
			this.functionPosition8.Location = new System.Drawing.Point(222, 104);
			this.functionPosition8.Name = "functionPosition8";
			this.functionPosition8.Size = new System.Drawing.Size(158, 84);
			this.functionPosition8.TabIndex = 9;
			this.functionPosition8.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition8.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition8.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition7
			// 
			this.functionPosition7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition7.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition7.ImageList = this.imageListfunction;
			this.functionPosition7.Location = new System.Drawing.Point(222, 20);
			this.functionPosition7.Name = "functionPosition7";
			this.functionPosition7.Size = new System.Drawing.Size(158, 84);
			this.functionPosition7.TabIndex = 8;
			this.functionPosition7.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition7.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition7.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition6
			// 
			this.functionPosition6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition6.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition6.ImageList = this.imageListfunction;
			this.functionPosition6.Location = new System.Drawing.Point(32, 524);
			this.functionPosition6.Name = "functionPosition6";
			this.functionPosition6.Size = new System.Drawing.Size(158, 84);
			this.functionPosition6.TabIndex = 7;
			this.functionPosition6.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition6.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition6.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition5
			// 
			this.functionPosition5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition5.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition5.ImageList = this.imageListfunction;
			this.functionPosition5.Location = new System.Drawing.Point(32, 440);
			this.functionPosition5.Name = "functionPosition5";
			this.functionPosition5.Size = new System.Drawing.Size(158, 84);
			this.functionPosition5.TabIndex = 6;
			this.functionPosition5.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition5.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition5.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition4
			// 
			this.functionPosition4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition4.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition4.ImageList = this.imageListfunction;
			this.functionPosition4.Location = new System.Drawing.Point(32, 356);
			this.functionPosition4.Name = "functionPosition4";
			this.functionPosition4.Size = new System.Drawing.Size(158, 84);
			this.functionPosition4.TabIndex = 5;
			this.functionPosition4.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition4.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition4.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition3
			// 
			this.functionPosition3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition3.ImageList = this.imageListfunction;
			this.functionPosition3.Location = new System.Drawing.Point(32, 272);
			this.functionPosition3.Name = "functionPosition3";
			this.functionPosition3.Size = new System.Drawing.Size(158, 84);
			this.functionPosition3.TabIndex = 4;
			this.functionPosition3.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition3.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition3.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition2
			// 
			this.functionPosition2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition2.ImageList = this.imageListfunction;
			this.functionPosition2.Location = new System.Drawing.Point(32, 188);
			this.functionPosition2.Name = "functionPosition2";
			this.functionPosition2.Size = new System.Drawing.Size(158, 84);
			this.functionPosition2.TabIndex = 3;
			this.functionPosition2.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition2.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition2.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition1
			// 
			this.functionPosition1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition1.ImageList = this.imageListfunction;
			this.functionPosition1.Location = new System.Drawing.Point(32, 104);
			this.functionPosition1.Name = "functionPosition1";
			this.functionPosition1.Size = new System.Drawing.Size(158, 84);
			this.functionPosition1.TabIndex = 2;
			this.functionPosition1.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition1.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition1.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition0
			// 
			this.functionPosition0.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition0.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition0.ImageList = this.imageListfunction;
			this.functionPosition0.Location = new System.Drawing.Point(32, 20);
			this.functionPosition0.Name = "functionPosition0";
			this.functionPosition0.Size = new System.Drawing.Size(158, 84);
			this.functionPosition0.TabIndex = 1;
			this.functionPosition0.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition0.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition0.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// functionPosition13
			// 
			this.functionPosition13.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.functionPosition13.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.functionPosition13.ImageList = this.imageListfunction;
			this.functionPosition13.Location = new System.Drawing.Point(222, 524);
			this.functionPosition13.Name = "functionPosition13";
			this.functionPosition13.Size = new System.Drawing.Size(158, 84);
			this.functionPosition13.TabIndex = 14;
			this.functionPosition13.Click += new System.EventHandler(this.functionPosition_Click);
			this.functionPosition13.Enter += new System.EventHandler(this.functionPosition_Enter);
			this.functionPosition13.Leave += new System.EventHandler(this.functionPosition_Leave);
			// 
			// displayLabel1
			// 
			this.displayLabel1.BackColor = System.Drawing.Color.Gainsboro;
			this.displayLabel1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.displayLabel1.ForeColor = System.Drawing.Color.Black;
			this.displayLabel1.FormatProp = null;
			this.displayLabel1.LabelTypeProp = AppMainPlatform.LabelType.Text;
			this.displayLabel1.Location = new System.Drawing.Point(32, 612);
			this.displayLabel1.Name = "displayLabel1";
			this.displayLabel1.Size = new System.Drawing.Size(16, 20);
			this.displayLabel1.TabIndex = 40;
			this.displayLabel1.Text = "1";
			this.displayLabel1.ValueProp = ((System.Int64)(0));
			// 
			// displayLabel4
			// 
			this.displayLabel4.BackColor = System.Drawing.Color.Gainsboro;
			this.displayLabel4.ForeColor = System.Drawing.Color.Black;
			this.displayLabel4.FormatProp = null;
			this.displayLabel4.LabelTypeProp = AppMainPlatform.LabelType.Text;
			this.displayLabel4.Location = new System.Drawing.Point(222, 612);
			this.displayLabel4.Name = "displayLabel4";
			this.displayLabel4.Size = new System.Drawing.Size(16, 20);
			this.displayLabel4.TabIndex = 39;
			this.displayLabel4.ValueProp = ((System.Int64)(0));
			// 
			// displayLabel3
			// 
			this.displayLabel3.BackColor = System.Drawing.Color.Gainsboro;
			this.displayLabel3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.displayLabel3.FormatProp = null;
			this.displayLabel3.LabelTypeProp = AppMainPlatform.LabelType.Text;
			this.displayLabel3.Location = new System.Drawing.Point(56, 612);
			this.displayLabel3.Name = "displayLabel3";
			this.displayLabel3.Size = new System.Drawing.Size(16, 20);
			this.displayLabel3.TabIndex = 38;
			this.displayLabel3.ValueProp = ((System.Int64)(0));
			// 
			// displayLabel2
			// 
			this.displayLabel2.BackColor = System.Drawing.Color.Gainsboro;
			this.displayLabel2.ForeColor = System.Drawing.Color.Black;
			this.displayLabel2.FormatProp = null;
			this.displayLabel2.LabelTypeProp = AppMainPlatform.LabelType.Text;
			this.displayLabel2.Location = new System.Drawing.Point(246, 612);
			this.displayLabel2.Name = "displayLabel2";
			this.displayLabel2.Size = new System.Drawing.Size(16, 20);
			this.displayLabel2.TabIndex = 37;
			this.displayLabel2.Text = "2";
			this.displayLabel2.ValueProp = ((System.Int64)(0));
			// 
			// buttonBase1
			// 
			this.buttonBase1.BackColor = System.Drawing.SystemColors.Control;
			this.buttonBase1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonBase1.Location = new System.Drawing.Point(614, 722);
			this.buttonBase1.Name = "buttonBase1";
			this.buttonBase1.Size = new System.Drawing.Size(100, 30);
			this.buttonBase1.TabIndex = 25;
			this.buttonBase1.Text = "Set";
			this.buttonBase1.Click += new System.EventHandler(this.SetButton_Click);
			// 
			// buttonBase2
			// 
			this.buttonBase2.BackColor = System.Drawing.SystemColors.Control;
			this.buttonBase2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonBase2.Location = new System.Drawing.Point(740, 722);
			this.buttonBase2.Name = "buttonBase2";
			this.buttonBase2.Size = new System.Drawing.Size(100, 30);
			this.buttonBase2.TabIndex = 26;
			this.buttonBase2.Text = "Cancel";
			this.buttonBase2.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// displayTitol
			// 
			this.displayTitol.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.displayTitol.ForeColor = System.Drawing.Color.White;
			this.displayTitol.FormatProp = null;
			this.displayTitol.LabelTypeProp = AppMainPlatform.LabelType.Text;
			this.displayTitol.Location = new System.Drawing.Point(16, 38);
			this.displayTitol.Name = "displayTitol";
			this.displayTitol.Size = new System.Drawing.Size(592, 34);
			this.displayTitol.TabIndex = 27;
			this.displayTitol.Text = "Application Switch Function Position Edit";
			this.displayTitol.ValueProp = ((System.Int64)(0));
			// 
			// ConfigAppSwitchEdit
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(858, 768);
			this.Controls.Add(this.displayTitol);
			this.Controls.Add(this.buttonBase2);
			this.Controls.Add(this.buttonBase1);
			this.Controls.Add(this.groupBoxFunctionPosition1);
			this.Controls.Add(this.labelFunctionEdit);
			this.Name = "ConfigAppSwitchEdit";
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.labelFunctionEdit, 0);
			this.Controls.SetChildIndex(this.groupBoxFunctionPosition1, 0);
			this.Controls.SetChildIndex(this.buttonBase1, 0);
			this.Controls.SetChildIndex(this.buttonBase2, 0);
			this.Controls.SetChildIndex(this.displayTitol, 0);
			this.groupBoxFunctionPosition1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
