/*
 * Two-page measurement menu built on a shared base that forwards commands to the document.
 * MenuMeasure and MenuMeasure2 point at each other through NextMenu, so paging wraps between them.
 * Each page labels its buttons and decorates them with application icons. In BeforeLoadMenu each
 * page disables its Swept entries while the measure-filter parameter is nonzero. A press first
 * runs the base handler, then, if the button is still enabled, calls SendAppSyncCmdMsg with a
 * command ID; that message goes out only when the platform's app-sync control agrees to start the
 * synchronised launch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
   /// <summary>
   /// 測定メニュー基底クラス
   /// </summary>
   public class MenuMeasureBase : MenuInfo
   {
      /// <summary>
      /// コンストラクタ
      /// </summary>
      public MenuMeasureBase(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
      {
      }

      /// <summary>
      /// アプリ複数起動メッセージ送信
      /// </summary>
      protected void SendAppSyncCmdMsg(long MessageID)
      {
         // UIから複数起動を実行
         if (!base.SaPlatform.AppSyncCtrl.OnExecuteAppSync())
         {
            // Nothing is sent when OnExecuteAppSync returns false, and the caller is not told,
            // since the method returns void.
            return;
         }

         // Builds a CONTROL message of type CTRL_APP_CMD whose ID is the caller's command, with
         // Sync set to false, and hands it to the platform through SendToDocument.
         DocMsg docmsg = new DocMsg();
         docmsg.SaDocMsgKind = DocMsgKind.CONTROL;
         docmsg.Type = DocMsgType.CTRL_APP_CMD;
         docmsg.ID = MessageID;
         docmsg.Sync = false;

         base.SaPlatform.SendToDocument(docmsg);
      }
   }

   /// <summary>
   /// 測定メニュー
   /// </summary>
   public class MenuMeasure : MenuMeasureBase
   {
      /// <summary>
      /// コンストラクタ
      /// </summary>
      /// <param name="platform">プラットフォーム</param>
      /// <param name="paramArray">メニューパラメタ</param>
      public MenuMeasure(Platform platform, ParamBaseView[] paramArray)
         : base(platform, paramArray)
      {
         this.menuTitle = "Measure";
         this.PageNo = 1;
         this.PageMax = 2;
      }
      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="menuArray">メニューテーブル</param>
      public override void Initialize(MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);
         ParamBaseView[] paraArray = this.GetParamArray();
         // Page 1 of 2. NextMenu points to page 2, whose own NextMenu points back here, so paging
         // cycles between the two.
         this.NextMenu = menuArray[(int)MenuInfoId.MenuMeasure2];          //次のメニュー

         Image MdeIcon = null;
         Image SpaIcon = null;
         Image SaIcon = null;

         //ボタンの定義をしているようです
         this.Button1 = new ButtonInfo("Modulation Analysis", ButtonType.Menu, menuArray[(int)MenuInfoId.MenuModulationAnalysis]);
         this.Button2 = new ButtonInfo("ACP(FFT)", ButtonType.None);
         this.Button3 = new ButtonInfo("ACP(Swept)", ButtonType.None);
         this.Button4 = new ButtonInfo("Channel\nPower(FFT)", ButtonType.None);
         this.Button5 = new ButtonInfo("Channel\nPower(Swept)", ButtonType.None);
         this.Button6 = new ButtonInfo("OBW(FFT)", ButtonType.None);
         this.Button7 = new ButtonInfo("OBW(Swept)", ButtonType.None);

         // Icons come from the app-sync control. The running application's own icon, looked up by
         // its short name, goes on Modulation Analysis; the SPA icon goes on every Swept button
         // and the SA icon on every FFT button.
         AppSyncControl sync = this.SaPlatform.AppSyncCtrl;

         // アイコンを生成
         MdeIcon = sync.GetAppIconImage(this.SaPlatform.AppInfo.ShortName);
         SpaIcon = sync.GetAppIconImage("SPA");
         SaIcon = sync.GetAppIconImage("SA");

         // Each icon is placed at offset (8, 3) inside its button and keeps its own width and
         // height; for a 24×24 icon the rectangle is (8, 3, 24, 24).
         int rectX = 8;
         int rectY = 3;

         // Modulation Analysis ボタンにアイコン追加
         if (MdeIcon != null)
         {
            // Reached only when the application icon was found; a null icon leaves the button with
            // its text only.
            this.Button1.AddImage = MdeIcon;
            this.Button1.AddImageRect = new Rectangle(rectX, rectY, MdeIcon.Width, MdeIcon.Height);
         }

         // SPAアイコン
         if (SpaIcon != null)
         {
            this.Button3.AddImage = SpaIcon; // ACP(Swept)
            this.Button3.AddImageRect = new Rectangle(rectX, rectY, SpaIcon.Width, SpaIcon.Height);
            this.Button5.AddImage = SpaIcon; // Channel Power(Swept)
            this.Button5.AddImageRect = new Rectangle(rectX, rectY, SpaIcon.Width, SpaIcon.Height);
            this.Button7.AddImage = SpaIcon; // OBW(Swept)
            this.Button7.AddImageRect = new Rectangle(rectX, rectY, SpaIcon.Width, SpaIcon.Height);
         }
         // SAアイコン
         if (SaIcon != null)
         {
            this.Button2.AddImage = SaIcon; // ACP(FFT)
            this.Button2.AddImageRect = new Rectangle(rectX, rectY, SaIcon.Width, SaIcon.Height);
            this.Button4.AddImage = SaIcon; // Channel Power(FFT)
            this.Button4.AddImageRect = new Rectangle(rectX, rectY, SaIcon.Width, SaIcon.Height);
            this.Button6.AddImage = SaIcon; // OBW(FFT)
            this.Button6.AddImageRect = new Rectangle(rectX, rectY, SaIcon.Width, SaIcon.Height);
         }
      }
      /// <summary>
      /// BeforeLoadメニュー処理
      /// </summary>
      public override void BeforeLoadMenu()
      {
         base.BeforeLoadMenu();
         ParamBaseView[] paraArray = GetParamArray();
         bool enable = true;
         // The measure filter is read as a long from the parameter's BaseValue. Any nonzero value
         // disables ACP, Channel Power and OBW Swept (buttons 3, 5 and 7) and gives each one
         // message 50; this method does not touch the FFT buttons.
         if ((long)((ParamBase)paraArray[ParameterId.MeasurementMeasureFilter]).BaseValue != 0)
         {
            enable = false;
            if (Button3 != null) Button3.ErrorMessage = BaseMessageControl.GetMessage(50);//グローバルアイテムを「OFF」にしてください。
            if (Button5 != null) Button5.ErrorMessage = BaseMessageControl.GetMessage(50);
            if (Button7 != null) Button7.ErrorMessage = BaseMessageControl.GetMessage(50);
         }
         // Enabled is reassigned on every load, so the Swept buttons come back once the filter
         // returns to 0. The null checks allow for buttons that Initialize has not yet created.
         if (Button3 != null) Button3.Enabled = enable;
         if (Button5 != null) Button5.Enabled = enable;
         if (Button7 != null) Button7.Enabled = enable;
      }
      /// <summary>
      /// Function2Button押下処理
      /// </summary>
      public override void OnFunctionButton2_Down()
      {
         // The base handler runs first, and the command is sent only if the button is still
         // enabled afterwards; a disabled Swept button therefore never sends its command.
         base.OnFunctionButton2_Down();
         if (Button2.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_ACP);
      }
      /// <summary>
      /// Function3Button押下処理
      /// </summary>
      public override void OnFunctionButton3_Down()
      {
         // BURST_ACP_SPA is the Swept counterpart of BURST_ACP on button 2, so it is blocked
         // whenever BeforeLoadMenu has disabled this button.
         base.OnFunctionButton3_Down();
         if (Button3.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_ACP_SPA);
      }
      /// <summary>
      /// Function4Button押下処理
      /// </summary>
      public override void OnFunctionButton4_Down()
      {
         base.OnFunctionButton4_Down();
         if (Button4.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_POWER);
      }
      /// <summary>
      /// Function5Button押下処理
      /// </summary>
      public override void OnFunctionButton5_Down()
      {
         // Same gate as button 3: BURST_POWER_SPA goes out only while this Swept button is
         // enabled.
         base.OnFunctionButton5_Down();
         if (Button5.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_POWER_SPA);
      }
      /// <summary>
      /// Function6Button押下処理
      /// </summary>
      public override void OnFunctionButton6_Down()
      {
         base.OnFunctionButton6_Down();
         if (Button6.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_OBW);
      }
      /// <summary>
      /// Function7Button押下処理
      /// </summary>
      public override void OnFunctionButton7_Down()
      {
         base.OnFunctionButton7_Down();
         // OBW Swept, the last of the three buttons that BeforeLoadMenu can disable on this page.
         if (Button7.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_OBW_SPA);
      }
   }

   /// <summary>
   /// 測定メニュー
   /// </summary>
   public class MenuMeasure2 : MenuMeasureBase
   {
      /// <summary>
      /// コンストラクタ
      /// </summary>
      /// <param name="platform">プラットフォーム</param>
      /// <param name="paramArray">メニューパラメタ</param>
      public MenuMeasure2(Platform platform, ParamBaseView[] paramArray)
         : base(platform, paramArray)
      {
         this.menuTitle = "Measure";
         this.PageNo = 2;
         this.PageMax = 2;
      }
      /// <summary>
      /// 初期化
      /// </summary>
      /// <param name="menuArray">メニューテーブル</param>
      public override void Initialize(MenuInfo[] menuArray)
      {
         base.Initialize(menuArray);
         ParamBaseView[] paraArray = this.GetParamArray();
         // Page 2 of 2. NextMenu leads back to page 1, completing the cycle.
         this.NextMenu = menuArray[(int)MenuInfoId.MenuMeasure];          //次のメニュー

         Image MdeIcon = null;
         Image SpaIcon = null;
         Image SaIcon = null;

         // Button 1 repeats page 1's Modulation Analysis submenu link so it can be reached from
         // either page; no button 6 is assigned in this Initialize.
         this.Button1 = new ButtonInfo("Modulation Analysis", ButtonType.Menu, menuArray[(int)MenuInfoId.MenuModulationAnalysis]);
         this.Button2 = new ButtonInfo("Burst Avg\nPower(FFT)", ButtonType.None);
         this.Button3 = new ButtonInfo("Burst Avg\nPower(Swept)", ButtonType.None);
         this.Button4 = new ButtonInfo("Spectrum\nEmission\nMask(FFT)", ButtonType.None);
         this.Button5 = new ButtonInfo("Spectrum\nEmission\nMask(Swept)", ButtonType.None);
         this.Button7 = new ButtonInfo("CCDF", ButtonType.None);

         // Same icon scheme as page 1: SPA for the Swept buttons 3 and 5, and SA for the FFT
         // buttons 2 and 4 and for CCDF on button 7.
         AppSyncControl sync = this.SaPlatform.AppSyncCtrl;

         // アイコンを生成
         MdeIcon = sync.GetAppIconImage(this.SaPlatform.AppInfo.ShortName);
         SpaIcon = sync.GetAppIconImage("SPA");
         SaIcon = sync.GetAppIconImage("SA");

         int rectX = 8;
         int rectY = 3;

         // Modulation Analysis ボタンにアイコン追加
         if (MdeIcon != null)
         {
            this.Button1.AddImage = MdeIcon;
            this.Button1.AddImageRect = new Rectangle(rectX, rectY, MdeIcon.Width, MdeIcon.Height);
         }

         // SPAアイコン
         if (SpaIcon != null)
         {
            this.Button3.AddImage = SpaIcon; // Burst Avg Power(Swept)
            this.Button3.AddImageRect = new Rectangle(rectX, rectY, SpaIcon.Width, SpaIcon.Height);
            this.Button5.AddImage = SpaIcon; // Spectrum Emission Mask(Swept)
            this.Button5.AddImageRect = new Rectangle(rectX, rectY, SpaIcon.Width, SpaIcon.Height);
         }
         // SAアイコン
         if (SaIcon != null)
         {
            this.Button2.AddImage = SaIcon; // Burst Avg Power(FFT)
            this.Button2.AddImageRect = new Rectangle(rectX, rectY, SaIcon.Width, SaIcon.Height);
            this.Button4.AddImage = SaIcon; // Spectrum Emission Mask(FFT)
            this.Button4.AddImageRect = new Rectangle(rectX, rectY, SaIcon.Width, SaIcon.Height);
            this.Button7.AddImage = SaIcon;
            this.Button7.AddImageRect = new Rectangle(rectX, rectY, SaIcon.Width, SaIcon.Height);
         }
      }
      /// <summary>
      /// BeforeLoadメニュー処理
      /// </summary>
      public override void BeforeLoadMenu()
      {
         base.BeforeLoadMenu();
         ParamBaseView[] paraArray = GetParamArray();
         bool enable = true;
         // Only the Burst Avg Power and Spectrum Emission Mask Swept buttons (3 and 5) depend on
         // the measure filter here; CCDF and the FFT buttons are not touched.
         if ((long)((ParamBase)paraArray[ParameterId.MeasurementMeasureFilter]).BaseValue != 0)
         {
            enable = false;
            if (Button3 != null) Button3.ErrorMessage = BaseMessageControl.GetMessage(50);//グローバルアイテムを「OFF」にしてください。
            if (Button5 != null) Button5.ErrorMessage = BaseMessageControl.GetMessage(50);
         }
         if (Button3 != null) Button3.Enabled = enable;
         if (Button5 != null) Button5.Enabled = enable;
      }
      /// <summary>
      /// Function2Button押下処理
      /// </summary>
      public override void OnFunctionButton2_Down()
      {
         base.OnFunctionButton2_Down();
         // As on page 1, the base handler runs before the enabled check, and only an enabled
         // button sends its command.
         if (Button2.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_POWER_SA);
      }
      /// <summary>
      /// Function3Button押下処理
      /// </summary>
      public override void OnFunctionButton3_Down()
      {
         base.OnFunctionButton3_Down();
         if (Button3.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.BURST_POWER_SA_SPA);
      }
      /// <summary>
      /// Function4Button押下処理
      /// </summary>
      public override void OnFunctionButton4_Down()
      {
         base.OnFunctionButton4_Down();
         if (Button4.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.SPEC_EMI_MASK);
      }
      /// <summary>
      /// Function5Button押下処理
      /// </summary>
      public override void OnFunctionButton5_Down()
      {
         base.OnFunctionButton5_Down();
         if (Button5.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.SPEC_EMI_MASK_SPA);
      }
      /// <summary>
      /// Function7Button押下処理
      /// </summary>
      public override void OnFunctionButton7_Down()
      {
         base.OnFunctionButton7_Down();
         // This class's BeforeLoadMenu never disables CCDF, so its command goes out unless the
         // app-sync control declines.
         if (Button7.Enabled == true)
            SendAppSyncCmdMsg((long)MsgCmdFromMenu.CCDF);
      }
   }
}
