using AppMainPlatform;
using OsaClassLibrary;
namespace OsaView
{
    /// <summary>
    /// Div operation for Log menu.
    /// </summary>
    public class MenuLogDiv : MenuMenuBack
    {
        /// <summary>
        /// Amount of change: 10 dB.
        /// </summary>
        static private double Div_10dB = 10;
        /// <summary>
        /// Amount of change: 5 dB.
        /// </summary>
        static private double Div_5dB = 5;
        /// <summary>
        /// Amount of change: 2 dB.
        /// </summary>
        static private double Div_2dB = 2;
        /// <summary>
        /// Amount of change: 1 dB.
        /// </summary>
        static private double Div_1dB = 1;
        /// <summary>
        /// Amount of change: 0.5 dB.
        /// </summary>
        static private double Div_05dB = 0.5;
        /// <summary>
        /// Amount of change: 0.2 dB.
        /// </summary>
        static private double Div_02dB = 0.2;
        /// <summary>
        /// Amount of change: 0.1 dB.
        /// </summary>
        static private double Div_01dB = 0.1;

        /// <summary>
        /// DocMsg.
        /// </summary>
        private DocMsg m_docMsg;
        /// <summary>
        /// Resolution of div.
        /// </summary>
        private long divReso;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="platform">The platform object.</param>
        /// <param name="paramArray">Completions.</param>
        public MenuLogDiv(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "Log(/div)";

            PageNo = 1;
            PageMax = 1;

            // The scale steps below are multiplied by this resolution to get the integer value
            // sent to the document, so the DIV parameter must be a ViewParamNum.
            divReso = ((ViewParamNum)paramArray[(int)ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS]).Resolution;

            //DocMsgの作成
            m_docMsg = new DocMsg();
            // The same message object is reused by every press; only ID and Obj change in
            // SetParam.
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
        }

        /// <summary>
        /// Complete the buttons.
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
                
            ParamBaseView[] paramArray = GetParamArray();

            // When either array is null no buttons are built and BackMenu stays unset, so SetParam
            // would load a null back menu.
            if (menuArray != null && paramArray != null)
            {
                //menus
                Button1 = new ButtonInfo("10dB", ButtonType.NORMAL);
                Button2 = new ButtonInfo("5dB", ButtonType.NORMAL);
                Button3 = new ButtonInfo("2dB", ButtonType.NORMAL);
                Button4 = new ButtonInfo("1dB", ButtonType.NORMAL);
                Button5 = new ButtonInfo("0.5dB", ButtonType.NORMAL);
                Button6 = new ButtonInfo("0.2dB", ButtonType.NORMAL);
                Button7 = new ButtonInfo("0.1dB", ButtonType.NORMAL);

                //Back Menu
                BackMenu = menuArray[(int)OSA_Menu.MENU_LEVELSCALE];
            }
        }

        /// <summary>
        /// Process before loading menu
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            //back from the child to scale
            if (LastMenu is MenuUnitdB)
            {
                // Returning from the dB unit child menu clears the entry target and goes straight
                // back to the measure menu instead of staying on this list.
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);

                //Scale information
                SaPlatform.CurrentMenu = BackMenu;
            }
        }

        /// <summary>
        /// [Function 1] button press / long press function handler
        /// Make a [Function 1] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            SetParam(Div_10dB);
        }

        /// <summary>
        /// [Function 2] button press / long press function handler
        /// Make a [Function 2] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
            SetParam(Div_5dB);
        }

        /// <summary>
        /// [Function 3] button press / long press function handler
        /// Make a [Function 3] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton3_Down()
        {
            SetParam(Div_2dB);
        }

        /// <summary>
        /// [Function 4] button press / long press function handler
        /// Make a [Function 4] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            SetParam(Div_1dB);
        }

        /// <summary>
        /// [Function 5] button press / long press function handler
        /// Make a [Function 5] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton5_Down()
        {
            SetParam(Div_05dB);
        }

        /// <summary>
        /// [Function 6] button press / long press function handler
        /// Make a [Function 6] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton6_Down()
        {
            SetParam(Div_02dB);
        }

        /// <summary>
        /// [Function 7] button press / long press function handler
        /// Make a [Function 7] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            SetParam(Div_01dB);
        }

        /// <summary>
        /// Setting the parameters.
        /// </summary>
        private void SetParam(double dValue)
        {
            //Determines the current level axis display mode.
            int nLevelScaleKind = (int)ViewParamLib.GetInstance().GetLevelScaleKind(TraceIndex.Active);

            // Indexed by the level scale kind, so the kind must be 0, 1 or 2 in this order: DIV,
            // DIV_LIN, DIV_DEG. Any other kind throws IndexOutOfRangeException.
            long[] ids = new long[] { (int)ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS,
                                      (int)ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL,
                                      (int)ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM };
            
            // The back menu is loaded before the value is sent, so the screen has already left
            // this list when the document applies the new step.
            SaPlatform.LoadMenu(BackMenu);

            m_docMsg.ID = ids[nLevelScaleKind];
            // The step is scaled to an integer and truncated toward zero; with a resolution of
            // 1000, 0.5 dB becomes 500 and 0.1 dB becomes 100.
            m_docMsg.Obj = (long)(dValue * divReso);

            //Setting messages sent.
            SaPlatform.SendToDocument(m_docMsg);
        }
    }
}
