using System;
using System.Reflection;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;
using OsaView;
using Xunit;

namespace OsaView.Tests
{
    // Soft keys of the OSA view's menus, pressed on the view as the platform builds it (as in
    // ViewInterfaceTests) in the Opt Amp (Multi Channel) application.
    public class MenuTests
    {
        private class HostPlatform : AppMainPlatform.Platform
        {
            public HostPlatform()
                : base("", "", new BaseAppInfo("MS9740A", "Optical Spectrum Analyzer", "OSA", "1.0", ""))
            {
                SaWndStatMode = WndStatMode.ACT;
                SaWndStatMgr = new OSAWndStatManager(this);
                DataLib = new DCNTL.Library.CDCntlLib();
                SaEntryInfo = new PlatformEntry(this);
            }

            public override ReturnStatus SendToDocument(DocMsg msg) { return ReturnStatus.SUCCESS; }

            public override void LoadMenu(MenuInfo menu) { CurrentMenu = menu; }
        }

        private static void WithMenus(Action<MenuInfo[]> test)
        {
            FieldInfo library = typeof(ViewParamLib).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            library.SetValue(null, null);
            var platform = new HostPlatform();
            IView view = new ViewInterface();
            var events = new EventCollection();
            events.KeyEvent = delegate { };
            events.WheelEvent = delegate { };
            object obj = view.Build(events);
            ((BaseView)obj).SaPlatform = platform;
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
            ((DocParamList)ary[(int)ParamDef.IDP_LIST_APP_TYPE]).Value = (long)AppTypeList.OptAmp_Multi_Test;
            var values = new ViewMsg();
            values.SaViewMsgType = ViewMsgType.SYSTEM;
            values.ID = (long)ViewMsgID.DOC_REQVAL;
            values.Obj = ary;
            try
            {
                Assert.True(view.SendCommand(obj, values));
                Assert.True(view.SetPlatform(obj, platform));
                test(((BaseView)obj).GetMenuArray());
            }
            finally
            {
                if (platform.SaMainForm != null)
                    ((Form)platform.SaMainForm).Close();
                MenuInfo.Stop();
                library.SetValue(null, null);
            }
        }

        // FN1 of the trigger method choice is "Spect Div On" (value 1): the method page is
        // rebuilt from that value.
        [Fact]
        public void OptampMethodKeyRecordsTheValueOfItsButton()
        {
            WithMenus(menus =>
            {
                var menu = (MenuOptampMethod)menus[(int)OSA_Menu.MENU_OPTAMP_METHOD];
                menu.RaiseFunctionButtonDownEvent(MENUKEYINFO.Functionkey1);
                Assert.Equal(1, menu.SetVal);
            });
        }

        // Back from the display mode choice restores the stored display mode (Trace & Table, 0).
        [Fact]
        public void OptampMultiDisplayBackRestoresTheDisplayMode()
        {
            WithMenus(menus =>
            {
                var menu = (MenuOptampMLTDisplay)menus[(int)OSA_Menu.MENU_OAMP_MLT_DISP];
                menu.RaiseFunctionButtonDownEvent(MENUKEYINFO.Functionkey8);
                Assert.Equal(0, menu.SetVal);
            });
        }
    }
}
