namespace ConfigView
{
    using AppMainPlatform;
    using ConfigLib;

    /// <summary>
    /// The configuration view's parameter and menu tables. View parameter slot i mirrors document
    /// parameter i (BaseView.SetParamAll copies them by index): the platform's common parameters
    /// 0-11 and the configuration parameters of AppParam (ConfigLib.ParamDef 100-197). Menu slot
    /// i is the menu of ConfigMenu value i; slots below MENUTOP1 are not used.
    /// </summary>
    public static class ArrayDef
    {
        const long NoMenu = -1;

        public static void CreateViewParameter(out ParamBaseView[] array)
        {
            array = new ParamBaseView[(int)AppConfig.SaViewParam.EndOfEnum];
            // Common parameters of BaseDocument (0 title entry, 1 title, ... 8 correction, 9 reference signal).
            long[] strings = { 0, 2, 4, 6, 7, (long)ParamDef.IDP_CORR_FILE_NAME };
            long[] lists = { 1, 3, 5, 8, 9, (long)ParamDef.IDP_LIST_TERMINATOR, (long)ParamDef.IDP_LIST_RMT_LANG_MODE,
                (long)ParamDef.IDP_LIST_SELECT_DEVICE, (long)ParamDef.IDP_INSTALL_UNINSTALL_DEVICE };
            foreach (long id in strings)
            {
                array[id] = new ViewParamString(id, NoMenu);
            }
            foreach (long id in lists)
            {
                array[id] = new ViewParamList(id, NoMenu, 1);
            }
            for (long id = 10; id <= 11; id++)
            {
                array[id] = new ViewParamNum(id, NoMenu, 1);
            }
            for (long id = (long)ParamDef.IDP_NUM_INTEGER_GPIBADDRESS; id <= (long)ParamDef.IDP_NUM_IVALUE_PROGRESS_PARAM2; id++)
            {
                if (array[id] == null)
                {
                    array[id] = new ViewParamNum(id, NoMenu, 1);
                }
            }
            for (long id = (long)ParamDef.IDP_NUM_REFERENCE_SIGNAL_AUTO; id <= (long)ParamDef.IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_13MHz; id++)
            {
                array[id] = new ViewParamNum(id, NoMenu, 1);
            }
        }

        public static void CreateMenu(out MenuInfo[] array, Platform platform, ParamBaseView[] paramArray, EventCollection events)
        {
            array = new MenuInfo[(int)ConfigMenu.MENU_END + 1];
            array[(int)ConfigMenu.MENUTOP1] = new MenuTop1(platform, paramArray, events);
            array[(int)ConfigMenu.MENUTOP2] = new MenuTop2(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_COMDATASETTING] = new MenuComDataSetting(platform, paramArray);
            array[(int)ConfigMenu.MENU_APPSWITCHSETTING1] = new MenuAppSwitchSetting1(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_APPSWITCHSETTING2] = new MenuAppSwitchSetting2(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SYSTEMINFO1] = new MenuSystemInfo1(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SYSTEMINFO2] = new MenuSystemInfo2(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_FILEOPERATION1] = new MenuFileOperation1(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_FILEOPERATION2] = new MenuFileOperation2(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_FILEOPERATION3] = new MenuFileOperation3(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_FILEOPERATION4] = new MenuFileOperation4(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SELECTINSTALL] = new MenuSelectInstall(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SELECTINSTALLTYPE] = new MenuSelectInstallType(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SELECTUNINSTALLTYPE] = new MenuSelectUnInstallType(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SELECTREADDEVICE] = new MenuSelectReadDevice(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SOFTWAREINSTALL] = new MenuSoftwareInstall(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_SOFTWAREUNINSTALL] = new MenuSoftwareUnInstall(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_CONFIRM_INSTALL] = new MenuConfirmInstall(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_CONFIRM_UNINSTALL] = new MenuConfirmUnInstall(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_CLOSE] = new MenuConfigClose(platform, paramArray);
            array[(int)ConfigMenu.MENU_SET] = new MenuConfigSet(platform, paramArray);
            array[(int)ConfigMenu.MENU_UNITHZ] = new MenuFreqUnits(platform, paramArray);
            array[(int)ConfigMenu.PRESET] = new MenuInitialize(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_DEVICE_SET] = new MenuDeviceSet(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_CORRECTION] = new MenuCorrection(platform, paramArray);
            array[(int)ConfigMenu.MENU_SAVE_CORR] = new MenuSaveCorr(platform, paramArray, events);
            array[(int)ConfigMenu.MENU_LOAD_CORR] = new MenuLoadCorr(platform, paramArray, events);
            platform.TopMenu = array[(int)ConfigMenu.MENUTOP1];
        }
    }
}
