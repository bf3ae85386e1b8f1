using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;
using OsaView;
using Xunit;

namespace OsaView.Tests
{
    // The OSA view as the platform builds it: ViewInterface creates the view, the document's
    // parameter values reach it, it is handed the platform (menus, main form and graph) and its
    // top menu is loaded.
    public class ViewInterfaceTests
    {
        // The host of the view: records what is sent to the document and loads menus.
        private class HostPlatform : AppMainPlatform.Platform
        {
            public readonly List<DocMsg> Sent = new List<DocMsg>();

            public HostPlatform()
                : base("", "", new BaseAppInfo("MS9740A", "Optical Spectrum Analyzer", "OSA", "1.0", ""))
            {
                SaWndStatMode = WndStatMode.ACT;
                SaWndStatMgr = new OSAWndStatManager(this);
                DataLib = new DCNTL.Library.CDCntlLib();
                SaEntryInfo = new PlatformEntry(this);
            }

            public override ReturnStatus SendToDocument(DocMsg msg)
            {
                Sent.Add(msg);
                return ReturnStatus.SUCCESS;
            }

            public override void LoadMenu(MenuInfo menu)
            {
                CurrentMenu = menu;
            }
        }

        // The document's parameters with their initial values (the OSA's parameter table).
        private static ParamBaseDoc[] DocumentParameters(Platform platform)
        {
            var ary = new ParamBaseDoc[(int)ParamDef.SizeofParamDef];
            new DocParamDef();
            foreach (MethodInfo create in typeof(DocParamDef).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (!create.Name.StartsWith("Create"))
                    continue;
                create.Invoke(null, new object[] { ary });
                MethodInfo set = typeof(DocParamDef).GetMethod("Set" + create.Name.Substring(6));
                set.Invoke(null, set.GetParameters().Length == 2 ? new object[] { platform, ary } : new object[] { ary });
            }
            return ary;
        }

        // The view built as the platform builds it, with the document's values (changed by set).
        private static object BuildView(IView view, HostPlatform platform, Action<ParamBaseDoc[]> set)
        {
            var events = new EventCollection();
            events.KeyEvent = delegate { };
            events.WheelEvent = delegate { };
            object obj = view.Build(events);
            ((BaseView)obj).SaPlatform = platform;
            var values = new ViewMsg();
            values.SaViewMsgType = ViewMsgType.SYSTEM;
            values.ID = (long)ViewMsgID.DOC_REQVAL;
            ParamBaseDoc[] ary = DocumentParameters(platform);
            set(ary);
            values.Obj = ary;
            Assert.True(view.SendCommand(obj, values));
            return obj;
        }

        [Fact]
        public void BuildsTheViewAndLoadsTheTopMenu()
        {
            var platform = new HostPlatform();
            IView view = new ViewInterface();
            object obj = BuildView(view, platform, ary => { });
            try
            {
                Assert.True(view.SetPlatform(obj, platform));

                // Every view parameter sits at the slot of its id (the document addresses them by id).
                ParamBaseView[] parameters = ((BaseView)obj).GetParamArray();
                Assert.Equal((int)ParamDef.SizeofParamDef, parameters.Length);
                for (int id = 101; id < parameters.Length; id++)
                {
                    if (parameters[id] != null)
                        Assert.Equal(id, parameters[id].ID);
                }

                MenuInfo[] menus = ((BaseView)obj).GetMenuArray();
                platform.TopMenu = menus[(int)OSA_Menu.MENU_START];
                platform.LoadMenu(platform.TopMenu);
                Assert.IsType<MenuWavelength>(platform.CurrentMenu);
                // The first soft key of the top menu enters the centre wavelength.
                Assert.Same(parameters[(int)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH],
                            platform.CurrentMenu.GetButton(0).ButtonParameter);
                Assert.IsType<OsaView.MainForm>(platform.SaMainForm);
            }
            finally
            {
                if (platform.SaMainForm != null)
                    ((Form)platform.SaMainForm).Close();
                MenuInfo.Stop();
            }
        }

        // A PMD test result from the document is shown on the PMD panel: the group delay in fs
        // and the first and last peaks.
        [Fact]
        public void PmdResultIsShownOnThePmdPanel()
        {
            var platform = new HostPlatform();
            IView view = new ViewInterface();
            object obj = BuildView(view, platform,
                ary => ((DocParamList)ary[(int)ParamDef.IDP_LIST_APP_TYPE]).Value = (long)AppTypeList.PMD_Test);
            try
            {
                Assert.True(view.SetPlatform(obj, platform));
                var pmd = new MeasDocInterfaceWrapperOSA.OSA_PMD_RESULT();
                pmd.nDiffGroupDelay = 2822;
                pmd.n1stPeakWave = 1310000;
                pmd.nLastPeakWave = 1550000;
                pmd.nPeakCount = 2;
                var result = new ResultPMD();
                result.SetStructToData(ref pmd);
                result.bValid = true;
                var msg = new ViewMsg();
                msg.SaViewMsgType = ViewMsgType.DATA;
                msg.ID = (long)OSAViewMsgID.OSA_DATA_UPDATE_PMD;
                msg.Obj = result;
                Assert.True(view.SendCommand(obj, msg));
                Control form = (Control)platform.SaMainForm;
                Assert.Equal("28.22", form.Controls.Find("m_DifferentiateGroupDelay", true)[0].Text.Trim());
                Assert.Equal("1 310.000", form.Controls.Find("m_1stPeakWavelength", true)[0].Text.Trim());
                Assert.Equal("1 550.000", form.Controls.Find("m_LastPeakWavelength", true)[0].Text.Trim());
            }
            finally
            {
                if (platform.SaMainForm != null)
                    ((Form)platform.SaMainForm).Close();
                MenuInfo.Stop();
            }
        }

        // A WDM filter result after a WDM result whose masked span was invalid: the filter has no
        // masked span, so the view asks the document to clear the message, not to show it.
        [Fact]
        public void WdmFilterResultClearsTheInvalidMaskedSpanMessage()
        {
            // The view's parameter library is kept for the process: this view's values make a new one.
            FieldInfo library = typeof(ViewParamLib).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            library.SetValue(null, null);
            var platform = new HostPlatform();
            IView view = new ViewInterface();
            object obj = BuildView(view, platform,
                ary => ((DocParamList)ary[(int)ParamDef.IDP_LIST_APP_TYPE]).Value = (long)AppTypeList.WDM_Flt_Test);
            try
            {
                Assert.True(view.SetPlatform(obj, platform));
                var header = new MeasDocInterfaceWrapperOSA.OSA_WDM_RESULT();
                header.nPeakCount = 1;
                header.bIsInvalidMask = 1;
                var peaks = new MeasDocInterfaceWrapperOSA.OSA_WDM_DETAIL_RESULT[MeasDocInterfaceWrapperOSA.WDM_RESULT_ARRAY_NUM];
                peaks[0].nWave = 1550000;
                peaks[0].nWaveCurvePoint = new int[MeasDocInterfaceWrapperOSA.FITTING_CURVE_NUM];
                peaks[0].dLevelCurvePoint = new double[MeasDocInterfaceWrapperOSA.FITTING_CURVE_NUM];
                var wdm = new ResultWDM();
                wdm.SetStructToData(ref header, ref peaks);
                wdm.bValid = true;
                WDMResultData.GetInstance().SetDatas(wdm);
                Assert.True(WDMResultData.GetInstance().InvalidMaskedSpan);

                header.bIsInvalidMask = 0;
                var channels = new MeasDocInterfaceWrapperOSA.OSA_WDM_FLT_DETAIL_RESULT[MeasDocInterfaceWrapperOSA.WDM_RESULT_ARRAY_NUM];
                channels[0].nCHWl = 1550000;
                var filter = new ResultWDM();
                filter.SetStructToData(ref header, ref channels);
                filter.bValid = true;
                var msg = new ViewMsg();
                msg.SaViewMsgType = ViewMsgType.DATA;
                msg.ID = (long)OSAViewMsgID.OSA_DATA_UPDATE_WDM_FLT;
                msg.Obj = filter;
                platform.Sent.Clear();
                Assert.True(view.SendCommand(obj, msg));
                DocMsg message = platform.Sent.Find(m => m.ID == (long)OSAViewMsgID.DATA_ERROR_CONTINUOUS);
                Assert.NotNull(message);
                Assert.Equal((long)DispMessageCtrl.MessageType.NONE_MESSAGE, message.Obj);
            }
            finally
            {
                WDMResultData.GetInstance().ClearDatas();
                if (platform.SaMainForm != null)
                    ((Form)platform.SaMainForm).Close();
                MenuInfo.Stop();
                library.SetValue(null, null);
            }
        }

        // Soft keys of the Opt Amp (Multi Channel) choice menus record the value of their choice:
        // FN1 of the trigger method is "Spect Div On" (1), and Back from the display mode choice
        // restores the stored display mode (Trace & Table, 0).
        [Fact]
        public void OptampChoiceMenusRecordTheirValues()
        {
            FieldInfo library = typeof(ViewParamLib).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            library.SetValue(null, null);
            var platform = new HostPlatform();
            IView view = new ViewInterface();
            object obj = BuildView(view, platform,
                ary => ((DocParamList)ary[(int)ParamDef.IDP_LIST_APP_TYPE]).Value = (long)AppTypeList.OptAmp_Multi_Test);
            try
            {
                Assert.True(view.SetPlatform(obj, platform));
                MenuInfo[] menus = ((BaseView)obj).GetMenuArray();
                var method = (MenuOptampMethod)menus[(int)OSA_Menu.MENU_OPTAMP_METHOD];
                method.RaiseFunctionButtonDownEvent(MENUKEYINFO.Functionkey1);
                Assert.Equal(1, method.SetVal);
                var display = (MenuOptampMLTDisplay)menus[(int)OSA_Menu.MENU_OAMP_MLT_DISP];
                display.RaiseFunctionButtonDownEvent(MENUKEYINFO.Functionkey8);
                Assert.Equal(0, display.SetVal);
            }
            finally
            {
                if (platform.SaMainForm != null)
                    ((Form)platform.SaMainForm).Close();
                MenuInfo.Stop();
                library.SetValue(null, null);
            }
        }
    }
}
