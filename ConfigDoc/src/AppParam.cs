/*
 * Builds, defaults, checks and wires the configuration parameters for a document: remote-port and
 * interface settings, reference settings, drive selection, progress values, a file name, a set of
 * remote-command OK/NG flags, and accessory menu entries. CreateParams fills array slots indexed
 * by PARAMNO with numeric, list or string parameter objects. SetCommonParameter then writes the
 * label, enabled flag, default, range and choices into the same PARAMNO slots, using the setter
 * that matches the kind created for each. Initialize runs the base setup and then binds two helper
 * objects and a terminator-change notification to the filled array. CheckInputParam and
 * SendMessage check numeric input against its limits and report violations to the view.
 */
using System;
using AppMainPlatform;

namespace ConfigDoc
{
    /// <summary>
    /// AppParam
    /// </summary>
    public class AppParam : BaseParamMgr
    {
        /// <summary>
        /// Both helpers stay null until Initialize runs SetAfterDelegate, so nothing may use them
        /// before Initialize.
        /// </summary>
        private ReferenceSignal m_RefSignal = null;
        /// <summary>
        /// Like m_RefSignal, this is assigned only in SetAfterDelegate, and a new object is built
        /// on every Initialize call. If Initialize ran a second time, both fields would point at
        /// fresh helpers built from the array as it is then, and AddAfterNotification would be
        /// called once more on the terminator parameter.
        /// </summary>
        private ExternalReferenceFrequency m_ExtRefFreq = null;

        #region Constructor

        /// <summary>
        /// AppParam
        /// </summary>
        /// <param name="basedoc">BaseDocument</param>
        /// <param name="platform">Platform</param>
        /// <param name="loopmax">ループ数</param>
        public AppParam(BaseDocument basedoc, Platform platform, int loopmax)
            :
            base(basedoc, platform, loopmax)
        {
        }


        #endregion


        #region Initialize

        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            // The base initialization must run first. SetAfterDelegate reads SaParamArray and
            // SaPlatform, which are expected to be ready after base.Initialize.
            base.Initialize();

            // The before-hooks are installed ahead of the after-hooks. SetBeforeDelegate currently
            // registers nothing.
            this.SetBeforeDelegate();
            // SetAfterDelegate reads the REF_SIGNAL, EXT_REF_AMP and REMOTE_TERMINATOR slots of
            // SaParamArray directly, so those slots must already hold objects at this point. If
            // REMOTE_TERMINATOR were still null, the cast to ParamBase would yield null and the
            // AddAfterNotification call would throw NullReferenceException. A null in either of
            // the other two slots would be handed to the helper constructors as null.
            this.SetAfterDelegate();
        }

        #endregion


        #region CreateParams

        /// <summary>
        /// CreateParams
        /// </summary>
        /// <param name="paramArray">ParamBaseDoc</param>
        public override void CreateParams(ParamBaseDoc[] paramArray)
        {
            //Addr = 100
            paramArray[(int)PARAMNO.PORT_NO_TMC] = new DocParamNum((int)PARAMNO.PORT_NO_TMC, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 101
            paramArray[(int)PARAMNO.SCPI_PORT_NO] = new DocParamNum((int)PARAMNO.SCPI_PORT_NO, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 102
            paramArray[(int)PARAMNO.USE_TELNET] = new DocParamNum((int)PARAMNO.USE_TELNET, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 103
            paramArray[(int)PARAMNO.USE_HEADER] = new DocParamNum((int)PARAMNO.USE_HEADER, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 104
            paramArray[(int)PARAMNO.REMOTE_TERMINATOR] = new DocParamList((int)PARAMNO.REMOTE_TERMINATOR, "CRLF", true, true, IniLevel.IncludeBlankIni);

            //Addr = 105
            paramArray[(int)PARAMNO.REMOTE_LANGUAGE] = new DocParamList((int)PARAMNO.REMOTE_LANGUAGE, "Remote Language", true, true, IniLevel.IncludeBlankIni);

            //Addr = 106
            paramArray[(int)PARAMNO.ERR_BEEP_MODE] = new DocParamNum((int)PARAMNO.ERR_BEEP_MODE, "int", true, true, IniLevel.IncludeBlankIni);
            
            //Addr = 107
            paramArray[(int)PARAMNO.CONFIG_RESET] = new DocParamNum((int)PARAMNO.CONFIG_RESET, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 108
            paramArray[(int)PARAMNO.LCD_DISPLAY] = new DocParamNum((int)PARAMNO.LCD_DISPLAY, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 109
            paramArray[(int)PARAMNO.CPL_CHECK] = new DocParamNum((int)PARAMNO.CPL_CHECK, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 110
            paramArray[(int)PARAMNO.OVERWRITE] = new DocParamNum((int)PARAMNO.OVERWRITE, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 111
            paramArray[(int)PARAMNO.PRESET_BOOT] = new DocParamNum((int)PARAMNO.PRESET_BOOT, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 112
            paramArray[(int)PARAMNO.PRESET_RESET] = new DocParamNum((int)PARAMNO.PRESET_RESET, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 113
            paramArray[(int)PARAMNO.NETWORK_ON_POWER] = new DocParamNum((int)PARAMNO.NETWORK_ON_POWER, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 114
            paramArray[(int)PARAMNO.IBVerify] = new DocParamNum((int)PARAMNO.IBVerify, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 115
            paramArray[(int)PARAMNO.IBVERIFYTIME] = new DocParamNum((int)PARAMNO.IBVERIFYTIME, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 116
            paramArray[(int)PARAMNO.OPCBIT15] = new DocParamNum((int)PARAMNO.OPCBIT15, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 117
            paramArray[(int)PARAMNO.ERRQUEUE_880_819] = new DocParamNum((int)PARAMNO.ERRQUEUE_880_819, "int", true, true, IniLevel.IncludeBlankIni);

            //Addr = 194
            paramArray[(int)PARAMNO.REF_SIGNAL] = new DocParamNum((int)PARAMNO.REF_SIGNAL, "Reference Signal", true, true, IniLevel.IncludeBlankIni);

            //Addr = 195
            paramArray[(int)PARAMNO.RBW_FILTER] = new DocParamNum((int)PARAMNO.RBW_FILTER, "Reference Signal", true, true, IniLevel.IncludeBlankIni);

            //Addr = 196
            paramArray[(int)PARAMNO.EXT_REF_FREQ] = new DocParamNum((int)PARAMNO.EXT_REF_FREQ, "External Reference Frequency", true, true, IniLevel.IncludeBlankIni);

            //Addr = 197
            paramArray[(int)PARAMNO.EXT_REF_AMP] = new DocParamNum((int)PARAMNO.EXT_REF_AMP, "External Reference Frequency", true, true, IniLevel.IncludeBlankIni);

            //Addr = 118
            paramArray[(int)PARAMNO.SELECT_DEVICE] = new DocParamList((int)PARAMNO.SELECT_DEVICE, "DEVICE", true, true, IniLevel.IncludeBlankIni);

            //Addr = 119
            paramArray[(int)PARAMNO.PROGRESS] = new DocParamNum((int)PARAMNO.PROGRESS, "Progress", true, true);

            //Addr = 120
            paramArray[(int)PARAMNO.PROGRESS2] = new DocParamNum((int)PARAMNO.PROGRESS2, "Progress2", true, true);

            //Addr = 121
            paramArray[(int)PARAMNO.INST_SELECT_DEVICE] = new DocParamList((int)PARAMNO.INST_SELECT_DEVICE, "Install Select Device", true, true, IniLevel.IncludeBlankIni);

            //Addr = 123
            paramArray[(int)PARAMNO.TXT_FILENAME] = new DocParamString((int)PARAMNO.TXT_FILENAME, "File Name", true, true, IniLevel.IncludeBlankIni);

            //Addr = 124
            paramArray[(int)PARAMNO.CMD_LOAD] = new DocParamList((int)PARAMNO.CMD_LOAD, "IDP_RMTCMD_LOAD", true, true, IniLevel.IncludeBlankIni);

            //Addr = 125
            paramArray[(int)PARAMNO.CMD_UNLOAD] = new DocParamList((int)PARAMNO.CMD_UNLOAD, "IDP_RMTCMD_UNLOAD", true, true, IniLevel.IncludeBlankIni);

            //Addr = 126
            paramArray[(int)PARAMNO.CMD_TRM] = new DocParamList((int)PARAMNO.CMD_TRM, "IDP_RMTCMD_TRM", true, true, IniLevel.IncludeBlankIni);

            //Addr = 127
            paramArray[(int)PARAMNO.CMD_DELM] = new DocParamList((int)PARAMNO.CMD_DELM, "IDP_RMTCMD_DELM", true, true, IniLevel.IncludeBlankIni);

            //Addr = 128
            paramArray[(int)PARAMNO.CMD_USBCNCT] = new DocParamList((int)PARAMNO.CMD_USBCNCT, "IDP_RMTCMD_USBCNCT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 129
            paramArray[(int)PARAMNO.CMD_SOUND] = new DocParamList((int)PARAMNO.CMD_SOUND, "IDP_RMTCMD_SOUND", true, true, IniLevel.IncludeBlankIni);

            //Addr = 130
            paramArray[(int)PARAMNO.CMD_COLOR] = new DocParamList((int)PARAMNO.CMD_COLOR, "IDP_RMTCMD_COLOR", true, true, IniLevel.IncludeBlankIni);

            //Addr = 132
            paramArray[(int)PARAMNO.CMD_MVRCDAT] = new DocParamList((int)PARAMNO.CMD_MVRCDAT, "IDP_RMTCMD_MVRCDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 133
            paramArray[(int)PARAMNO.CMD_CPRCDAT] = new DocParamList((int)PARAMNO.CMD_CPRCDAT, "IDP_RMTCMD_CPRCDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 134
            paramArray[(int)PARAMNO.CMD_MVCOPYDAT] = new DocParamList((int)PARAMNO.CMD_MVCOPYDAT, "IDP_RMTCMD_MVCOPYDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 135
            paramArray[(int)PARAMNO.CMD_CPCOPYDAT] = new DocParamList((int)PARAMNO.CMD_CPCOPYDAT, "IDP_RMTCMD_CPCOPYDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 136
            paramArray[(int)PARAMNO.CMD_MVTRCEDAT] = new DocParamList((int)PARAMNO.CMD_MVTRCEDAT, "IDP_RMTCMD_MVTRCEDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 137
            paramArray[(int)PARAMNO.CMD_CPTRCEDAT] = new DocParamList((int)PARAMNO.CMD_CPTRCEDAT, "IDP_RMTCMD_CPTRCEDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 138
            paramArray[(int)PARAMNO.CMD_MVDGTZDAT] = new DocParamList((int)PARAMNO.CMD_MVDGTZDAT, "IDP_RMTCMD_MVDGTZDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 139
            paramArray[(int)PARAMNO.CMD_CPDGTZDAT] = new DocParamList((int)PARAMNO.CMD_CPDGTZDAT, "IDP_RMTCMD_CPDGTZDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 140
            paramArray[(int)PARAMNO.CMD_MVCORRDAT] = new DocParamList((int)PARAMNO.CMD_MVCORRDAT, "IDP_RMTCMD_MVCORRDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 141
            paramArray[(int)PARAMNO.CMD_CPCORRDAT] = new DocParamList((int)PARAMNO.CMD_CPCORRDAT, "IDP_RMTCMD_CPCORRDAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 142
            paramArray[(int)PARAMNO.CMD_MVSYSINFO] = new DocParamList((int)PARAMNO.CMD_MVSYSINFO, "IDP_RMTCMD_MVSYSINFO", true, true, IniLevel.IncludeBlankIni);

            //Addr = 143
            paramArray[(int)PARAMNO.CMD_CPSYSINFO] = new DocParamList((int)PARAMNO.CMD_CPSYSINFO, "IDP_RMTCMD_CPSYSINFO", true, true, IniLevel.IncludeBlankIni);

            //Addr = 144
            paramArray[(int)PARAMNO.CMD_SYSINFO] = new DocParamList((int)PARAMNO.CMD_SYSINFO, "IDP_RMTCMD_SYSINFO", true, true, IniLevel.IncludeBlankIni);

            //Addr = 145
            paramArray[(int)PARAMNO.CMD_TMCNT] = new DocParamList((int)PARAMNO.CMD_TMCNT, "IDP_RMTCMD_TMCNT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 146
            paramArray[(int)PARAMNO.CMD_OPTINFO] = new DocParamList((int)PARAMNO.CMD_OPTINFO, "IDP_RMTCMD_OPTINFO", true, true, IniLevel.IncludeBlankIni);

            //Addr = 147
            paramArray[(int)PARAMNO.CMD_SOFTVER] = new DocParamList((int)PARAMNO.CMD_SOFTVER, "IDP_RMTCMD_SOFTVER", true, true, IniLevel.IncludeBlankIni);

            //Addr = 148
            paramArray[(int)PARAMNO.CMD_FPGAVER] = new DocParamList((int)PARAMNO.CMD_FPGAVER, "IDP_RMTCMD_FPGAVER", true, true, IniLevel.IncludeBlankIni);

            //Addr = 149
            paramArray[(int)PARAMNO.CMD_HARDREV] = new DocParamList((int)PARAMNO.CMD_HARDREV, "IDP_RMTCMD_HARDREV", true, true, IniLevel.IncludeBlankIni);

            //Addr = 150
            paramArray[(int)PARAMNO.CMD_ERROR] = new DocParamList((int)PARAMNO.CMD_ERROR, "IDP_RMTCMD_ERROR", true, true, IniLevel.IncludeBlankIni);

            //Addr = 151
            paramArray[(int)PARAMNO.CMD_SWKEYINST] = new DocParamList((int)PARAMNO.CMD_SWKEYINST, "IDP_RMTCMD_SWKEYINST", true, true, IniLevel.IncludeBlankIni);

            //Addr = 152
            paramArray[(int)PARAMNO.CMD_SWKEYDEL] = new DocParamList((int)PARAMNO.CMD_SWKEYDEL, "IDP_RMTCMD_SWKEYDEL", true, true, IniLevel.IncludeBlankIni);

            //Addr = 153
            paramArray[(int)PARAMNO.CMD_SWKEYNAME] = new DocParamList((int)PARAMNO.CMD_SWKEYNAME, "IDP_RMTCMD_SWKEYNAME", true, true, IniLevel.IncludeBlankIni);

            //Addr = 154
            paramArray[(int)PARAMNO.CMD_SWKEYNUM] = new DocParamList((int)PARAMNO.CMD_SWKEYNUM, "IDP_RMTCMD_SWKEYNUM", true, true, IniLevel.IncludeBlankIni);

            //Addr = 155
            paramArray[(int)PARAMNO.CMD_WVKEYINST] = new DocParamList((int)PARAMNO.CMD_WVKEYINST, "IDP_RMTCMD_WVKEYINST", true, true, IniLevel.IncludeBlankIni);

            //Addr = 156
            paramArray[(int)PARAMNO.CMD_WVKEYDEL] = new DocParamList((int)PARAMNO.CMD_WVKEYDEL, "IDP_RMTCMD_WVKEYDEL", true, true, IniLevel.IncludeBlankIni);

            //Addr = 157
            paramArray[(int)PARAMNO.CMD_WVKEYNAME] = new DocParamList((int)PARAMNO.CMD_WVKEYNAME, "IDP_RMTCMD_WVKEYNAME", true, true, IniLevel.IncludeBlankIni);

            //Addr = 158
            paramArray[(int)PARAMNO.CMD_WVKEYNUM] = new DocParamList((int)PARAMNO.CMD_WVKEYNUM, "IDP_RMTCMD_WVKEYNUM", true, true, IniLevel.IncludeBlankIni);

            //Addr = 159
            paramArray[(int)PARAMNO.CMD_WVKEYVER] = new DocParamList((int)PARAMNO.CMD_WVKEYVER, "IDP_RMTCMD_WVKEYVER", true, true, IniLevel.IncludeBlankIni);

            //Addr = 160
            paramArray[(int)PARAMNO.CMD_MAINTE] = new DocParamList((int)PARAMNO.CMD_MAINTE, "IDP_RMTCMD_MAINTE", true, true, IniLevel.IncludeBlankIni);

            //Addr = 161
            paramArray[(int)PARAMNO.CMD_PTYPE] = new DocParamList((int)PARAMNO.CMD_PTYPE, "IDP_RMTCMD_PTYPE", true, true, IniLevel.IncludeBlankIni);

            //Addr = 162
            paramArray[(int)PARAMNO.CMD_PMODEL] = new DocParamList((int)PARAMNO.CMD_PMODEL, "IDP_RMTCMD_PMODEL", true, true, IniLevel.IncludeBlankIni);

            //Addr = 163
            paramArray[(int)PARAMNO.CMD_SERNUM] = new DocParamList((int)PARAMNO.CMD_SERNUM, "IDP_RMTCMD_SERNUM", true, true, IniLevel.IncludeBlankIni);

            //Addr = 164
            paramArray[(int)PARAMNO.CMD_MCTIME] = new DocParamList((int)PARAMNO.CMD_MCTIME, "IDP_RMTCMD_MCTIME", true, true, IniLevel.IncludeBlankIni);

            //Addr = 165
            paramArray[(int)PARAMNO.CMD_MCAT] = new DocParamList((int)PARAMNO.CMD_MCAT, "IDP_RMTCMD_MCAT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 166
            paramArray[(int)PARAMNO.CMD_MCOPT] = new DocParamList((int)PARAMNO.CMD_MCOPT, "IDP_RMTCMD_MCOPT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 167
            paramArray[(int)PARAMNO.CMD_OPTSW] = new DocParamList((int)PARAMNO.CMD_OPTSW, "IDP_RMTCMD_OPTSW", true, true, IniLevel.IncludeBlankIni);

            //Addr = 168
            paramArray[(int)PARAMNO.CMD_OPT] = new DocParamList((int)PARAMNO.CMD_OPT, "IDP_RMTCMD_OPT", true, true, IniLevel.IncludeBlankIni);

            //Addr = 169
            paramArray[(int)PARAMNO.CMD_USBVDID] = new DocParamList((int)PARAMNO.CMD_USBVDID, "IDP_RMTCMD_USBVDID", true, true, IniLevel.IncludeBlankIni);

            //Addr = 170
            paramArray[(int)PARAMNO.CMD_USBPDID] = new DocParamList((int)PARAMNO.CMD_USBPDID, "IDP_RMTCMD_USBPDID", true, true, IniLevel.IncludeBlankIni);

            //Addr = 171
            paramArray[(int)PARAMNO.CMD_USBSERNUM] = new DocParamList((int)PARAMNO.CMD_USBSERNUM, "IDP_RMTCMD_USBSERNUM", true, true, IniLevel.IncludeBlankIni);

            //Addr = 172
            paramArray[(int)PARAMNO.CMD_MINSTAPPLIC] = new DocParamList((int)PARAMNO.CMD_MINSTAPPLIC, "IDP_RMTCMD_MINSTAPPLIC", true, true, IniLevel.IncludeBlankIni);

            //Addr = 173
            paramArray[(int)PARAMNO.CMD_MINSTWAVLIC] = new DocParamList((int)PARAMNO.CMD_MINSTWAVLIC, "IDP_RMTCMD_MINSTWAVLIC", true, true, IniLevel.IncludeBlankIni);

            //Addr = 174
            paramArray[(int)PARAMNO.CMD_MCSWOPTSW] = new DocParamList((int)PARAMNO.CMD_MCSWOPTSW, "IDP_RMTCMD_MCSWOPTSW", true, true, IniLevel.IncludeBlankIni);

            //Addr = 175
            paramArray[(int)PARAMNO.CMD_MCSWOPTINF] = new DocParamList((int)PARAMNO.CMD_MCSWOPTINF, "IDP_RMTCMD_MCSWOPTINF", true, true, IniLevel.IncludeBlankIni);

            // Accessory menu parameters are appended starting at ParamCommon.ACC_PARAM_OFFSET.
            // That range must not overlap the PARAMNO slots filled above.
            AccessoryMenuArrayDef arr = new AccessoryMenuArrayDef();
            // Every assignment above writes to a fixed index given by its PARAMNO value, so the
            // order of the statements does not matter. For example, the REF_SIGNAL to EXT_REF_AMP
            // block comes before SELECT_DEVICE in the source but still lands in its own slots.
            // PROGRESS and PROGRESS2 are the only entries in this method created without an
            // IniLevel argument, so they get whatever the shorter constructor overload sets. The
            // accessory call runs last, so any slot it writes replaces what was placed there
            // above. paramArray must be long enough for both the PARAMNO indexes and the accessory
            // range.
            arr.CreateDocParams(ParamCommon.ACC_PARAM_OFFSET, paramArray);
        }

        #endregion

        #region SetCommonParameter

        /// <summary>
        /// SetCommonParameter
        /// </summary>
        /// <param name="array">ParamBase[]</param>
        public override void SetCommonParameter(ParamBase[] array)
        {
            // The array is rejected when it holds more than 222 entries, and also when it is null.
            // Either way no defaults are written and no error is reported, so every parameter
            // keeps whatever its constructor gave it.
            if ((null == array) || (array.Length > 222))
            {
                // The limit is inclusive. An array of exactly 222 entries goes on to the setters
                // below, while one of 223 returns here. Passing the check does not guarantee that
                // every index is present. If the array is shorter than the highest PARAMNO index
                // or accessory index used below, the indexer throws IndexOutOfRangeException
                // partway through. In that case the entries set before the failure keep their new
                // defaults.
                return;
            }
            // The match, colselect and language-independent tables below are built on every call.
            // match and colselect are not referenced later in this method.
            string[] match = 
            { 
                "Config1", 
                "Parameter", 
                "menu"
            };

            // This is shared by every CMD_* list entry. Index 0 is "OK" and index 1 is "NG", which
            // matches their range of 0 to 1 with a default of 0.
            string[] select =
            {
                "OK",
                "NG"
            };

            // Two separate references are taken for SELECT_DEVICE and INST_SELECT_DEVICE. Each
            // list's maximum is its Length - 1, so an empty drive list gives a maximum of -1.
            string[] drvselect = FileControl.DriveNameAll;
            // Both device lists use FileControl.DefaultDriveIndex as their default, and that value
            // is passed as read, without comparing it to Length - 1. With three drive names, for
            // example, the range set below is 0 to 2 for each list. The two lists are configured
            // independently, so SELECT_DEVICE and INST_SELECT_DEVICE each get their own copy of
            // the range and default.
            string[] drvselect2 = FileControl.DriveNameAll;

            // The index order here must match the Terminator enum, because OnTerminatorChanged
            // casts the selected index straight to Terminator. For example, 0 is CR/LF and 2 is
            // EOI only, and the range set below is 0 to 2.
            string[] terminator =
            {
                "CR/LF",
                "LF",
                "None(EOI Only)"
            };

            // Index 0 is Native and index 1 is SCPI. The list range below is 0 to 1, with Native
            // as the default.
            string[] language =
            {
                "Native",
                "SCPI"
            };

            // CMD_COLOR is configured further down with the shared OK/NG table select, not with
            // this table, and its range of 0 to 1 therefore pairs with OK and NG.
            string[] colselect =
            {
                "BMP Color",
                "PNG"
            };

            //Addr = 100
            array[(int)PARAMNO.PORT_NO_TMC].ParameterSetNumVal(
                "Integer",
                true,
                1,
                1,
                30,
                1,
                "");

            //Addr = 101
            array[(int)PARAMNO.SCPI_PORT_NO].ParameterSetNumVal(
                "Integer",
                true,
                52690,
                49152,
                65535,
                1,
                "");

            //Addr = 102
            array[(int)PARAMNO.USE_TELNET].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 103
            array[(int)PARAMNO.USE_HEADER].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");

            //Addr = 104
            array[(int)PARAMNO.REMOTE_TERMINATOR].ParameterSetList(
                "Param",
                true,
                0,
                0,
                2,
                terminator);

            //Addr = 105
            array[(int)PARAMNO.REMOTE_LANGUAGE].ParameterSetList(
                "Param",
                true,
                0,
                0,
                1,
                language);

            //Addr = 106
            array[(int)PARAMNO.ERR_BEEP_MODE].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");

            //Addr = 107
            array[(int)PARAMNO.CONFIG_RESET].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 108
            array[(int)PARAMNO.LCD_DISPLAY].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");
            //Addr = 109
            array[(int)PARAMNO.CPL_CHECK].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 110
            array[(int)PARAMNO.OVERWRITE].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");
            //Addr = 111
            array[(int)PARAMNO.PRESET_BOOT].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 112
            array[(int)PARAMNO.PRESET_RESET].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");

            //Addr = 113
            array[(int)PARAMNO.NETWORK_ON_POWER].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 114
            array[(int)PARAMNO.IBVerify].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");

            //Addr = 115
            array[(int)PARAMNO.IBVERIFYTIME].ParameterSetNumVal(
                "Integer",
                true,
                1000,
                1,
                1000,
                1,
                "");
            //Addr = 116
            array[(int)PARAMNO.OPCBIT15].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");

            //Addr = 117
            array[(int)PARAMNO.ERRQUEUE_880_819].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 194
            array[(int)PARAMNO.REF_SIGNAL].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");

            //Addr = 195
            array[(int)PARAMNO.RBW_FILTER].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 196
            array[(int)PARAMNO.EXT_REF_FREQ].ParameterSetNumVal(
                "Integer",
                true,
                1,
                0,
                1,
                1,
                "");

            //Addr = 197
            array[(int)PARAMNO.EXT_REF_AMP].ParameterSetNumVal(
                "Integer",
                true,
                0,
                0,
                1,
                1,
                "");

            //Addr = 118
            array[(int)PARAMNO.SELECT_DEVICE].ParameterSetList(
                "Select Device",
                true,
                FileControl.DefaultDriveIndex,
                0,
                drvselect.Length - 1,
                drvselect);

            //Addr = 119
            array[(int)PARAMNO.PROGRESS].ParameterSetNumVal(
                "intProgressVal",
                false,
                0,
                0,
                100,
                1,
                "");

            //Addr = 120
            array[(int)PARAMNO.PROGRESS2].ParameterSetNumVal(
                "intProgressVal2",
                false,
                0,
                0,
                100,
                1,
                "");

            //Addr = 121
            array[(int)PARAMNO.INST_SELECT_DEVICE].ParameterSetList(
                "Select Device",
                true,
                FileControl.DefaultDriveIndex,
                0,
                drvselect2.Length - 1,
                drvselect2);

            //Addr = 123
            array[(int)PARAMNO.TXT_FILENAME].ParameterSetString(
                "File Name",
                true,
                "",
                0,
                512,
                "");

            //Addr = 130
            array[(int)PARAMNO.CMD_COLOR].ParameterSetList(
                "IDP_RMTCMD_COLOR",
                true,
                0,
                0,
                1,
                select);

            //Addr = 132
            array[(int)PARAMNO.CMD_MVRCDAT].ParameterSetList(
                "IDP_RMTCMD_MVRCDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 133
            array[(int)PARAMNO.CMD_CPRCDAT].ParameterSetList(
                "IDP_RMTCMD_CPRCDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 134
            array[(int)PARAMNO.CMD_MVCOPYDAT].ParameterSetList(
                "IDP_RMTCMD_MVCOPYDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 135
            array[(int)PARAMNO.CMD_CPCOPYDAT].ParameterSetList(
                "IDP_RMTCMD_CPCOPYDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 136
            array[(int)PARAMNO.CMD_MVTRCEDAT].ParameterSetList(
                "IDP_RMTCMD_MVTRCEDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 137
            array[(int)PARAMNO.CMD_CPTRCEDAT].ParameterSetList(
                "IDP_RMTCMD_CPTRCEDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 138
            array[(int)PARAMNO.CMD_MVDGTZDAT].ParameterSetList(
                "IDP_RMTCMD_MVDGTZDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 139
            array[(int)PARAMNO.CMD_CPDGTZDAT].ParameterSetList(
                "IDP_RMTCMD_CPDGTZDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 140
            array[(int)PARAMNO.CMD_MVCORRDAT].ParameterSetList(
                "IDP_RMTCMD_MVCORRDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 141
            array[(int)PARAMNO.CMD_CPCORRDAT].ParameterSetList(
                "IDP_RMTCMD_CPCORRDAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 142
            array[(int)PARAMNO.CMD_MVSYSINFO].ParameterSetList(
                "IDP_RMTCMD_MVSYSINFO",
                true,
                0,
                0,
                1,
                select);

            //Addr = 143
            array[(int)PARAMNO.CMD_CPSYSINFO].ParameterSetList(
                "IDP_RMTCMD_CPSYSINFO",
                true,
                0,
                0,
                1,
                select);

            //Addr = 127
            array[(int)PARAMNO.CMD_DELM].ParameterSetList(
                "IDP_RMTCMD_DELM",
                true,
                0,
                0,
                1,
                select);

            //Addr = 150
            array[(int)PARAMNO.CMD_ERROR].ParameterSetList(
                "IDP_RMTCMD_ERROR",
                true,
                0,
                0,
                1,
                select);

            //Addr = 148
            array[(int)PARAMNO.CMD_FPGAVER].ParameterSetList(
                "IDP_RMTCMD_FPGAVER",
                true,
                0,
                0,
                1,
                select);

            //Addr = 149
            array[(int)PARAMNO.CMD_HARDREV].ParameterSetList(
                "IDP_RMTCMD_HARDREV",
                true,
                0,
                0,
                1,
                select);

            //Addr = 124
            array[(int)PARAMNO.CMD_LOAD].ParameterSetList(
                "IDP_RMTCMD_LOAD",
                true,
                0,
                0,
                1,
                select);

            //Addr = 146
            array[(int)PARAMNO.CMD_OPTINFO].ParameterSetList(
                "IDP_RMTCMD_OPTINFO",
                true,
                0,
                0,
                1,
                select);

            //Addr = 147
            array[(int)PARAMNO.CMD_SOFTVER].ParameterSetList(
                "IDP_RMTCMD_SOFTVER",
                true,
                0,
                0,
                1,
                select);

            //Addr = 129
            array[(int)PARAMNO.CMD_SOUND].ParameterSetList(
                "IDP_RMTCMD_SOUND",
                true,
                0,
                0,
                1,
                select);

            //Addr = 152
            array[(int)PARAMNO.CMD_SWKEYDEL].ParameterSetList(
                "IDP_RMTCMD_SWKEYDEL",
                true,
                0,
                0,
                1,
                select);

            //Addr = 151
            array[(int)PARAMNO.CMD_SWKEYINST].ParameterSetList(
                "IDP_RMTCMD_SWKEYINST",
                true,
                0,
                0,
                1,
                select);

            //Addr = 153
            array[(int)PARAMNO.CMD_SWKEYNAME].ParameterSetList(
                "IDP_RMTCMD_SWKEYNAME",
                true,
                0,
                0,
                1,
                select);

            //Addr = 154
            array[(int)PARAMNO.CMD_SWKEYNUM].ParameterSetList(
                "IDP_RMTCMD_SWKEYNUM",
                true,
                0,
                0,
                1,
                select);

            //Addr = 144
            array[(int)PARAMNO.CMD_SYSINFO].ParameterSetList(
                "IDP_RMTCMD_SYSINFO",
                true,
                0,
                0,
                1,
                select);

            //Addr = 145
            array[(int)PARAMNO.CMD_TMCNT].ParameterSetList(
                "IDP_RMTCMD_TMCNT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 126
            array[(int)PARAMNO.CMD_TRM].ParameterSetList(
                "IDP_RMTCMD_TRM",
                true,
                0,
                0,
                1,
                select);

            //Addr = 125
            array[(int)PARAMNO.CMD_UNLOAD].ParameterSetList(
                "IDP_RMTCMD_UNLOAD",
                true,
                0,
                0,
                1,
                select);

            //Addr = 128
            array[(int)PARAMNO.CMD_USBCNCT].ParameterSetList(
                "IDP_RMTCMD_USBCNCT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 156
            array[(int)PARAMNO.CMD_WVKEYDEL].ParameterSetList(
                "IDP_RMTCMD_WVKEYDEL",
                true,
                0,
                0,
                1,
                select);

            //Addr = 155
            array[(int)PARAMNO.CMD_WVKEYINST].ParameterSetList(
                "IDP_RMTCMD_WVKEYINST",
                true,
                0,
                0,
                1,
                select);

            //Addr = 157
            array[(int)PARAMNO.CMD_WVKEYNAME].ParameterSetList(
                "IDP_RMTCMD_WVKEYNAME",
                true,
                0,
                0,
                1,
                select);

            //Addr = 158
            array[(int)PARAMNO.CMD_WVKEYNUM].ParameterSetList(
                "IDP_RMTCMD_WVKEYNUM",
                true,
                0,
                0,
                1,
                select);

            //Addr = 159
            array[(int)PARAMNO.CMD_WVKEYVER].ParameterSetList(
                "IDP_RMTCMD_WVKEYVER",
                true,
                0,
                0,
                1,
                select);

            // Addr = 160. This uses the same OK/NG list as the other remote command entries.
            array[(int)PARAMNO.CMD_MAINTE].ParameterSetList(
                "IDP_RMTCMD_MAINTE",
                true,
                0,
                0,
                1,
                select);

            //Addr = 165
            array[(int)PARAMNO.CMD_MCAT].ParameterSetList(
                "IDP_RMTCMD_MCAT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 166
            array[(int)PARAMNO.CMD_MCOPT].ParameterSetList(
                "IDP_RMTCMD_MCOPT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 164
            array[(int)PARAMNO.CMD_MCTIME].ParameterSetList(
                "IDP_RMTCMD_MCTIME",
                true,
                0,
                0,
                1,
                select);

            //Addr = 172
            array[(int)PARAMNO.CMD_MINSTAPPLIC].ParameterSetList(
                "IDP_RMTCMD_MINSTAPPLIC",
                true,
                0,
                0,
                1,
                select);

            //Addr = 173
            array[(int)PARAMNO.CMD_MINSTWAVLIC].ParameterSetList(
                "IDP_RMTCMD_MINSTWAVLIC",
                true,
                0,
                0,
                1,
                select);

            //Addr = 168
            array[(int)PARAMNO.CMD_OPT].ParameterSetList(
                "IDP_RMTCMD_OPT",
                true,
                0,
                0,
                1,
                select);

            //Addr = 167
            array[(int)PARAMNO.CMD_OPTSW].ParameterSetList(
                "IDP_RMTCMD_OPTSW",
                true,
                0,
                0,
                1,
                select);

            //Addr = 162
            array[(int)PARAMNO.CMD_PMODEL].ParameterSetList(
                "IDP_RMTCMD_PMODEL",
                true,
                0,
                0,
                1,
                select);

            //Addr = 161
            array[(int)PARAMNO.CMD_PTYPE].ParameterSetList(
                "IDP_RMTCMD_PTYPE",
                true,
                0,
                0,
                1,
                select);

            //Addr = 163
            array[(int)PARAMNO.CMD_SERNUM].ParameterSetList(
                "IDP_RMTCMD_SERNUM",
                true,
                0,
                0,
                1,
                select);

            //Addr = 169
            array[(int)PARAMNO.CMD_USBVDID].ParameterSetList(
                "IDP_RMTCMD_USBVDID",
                true,
                0,
                0,
                1,
                select);

            //Addr = 170
            array[(int)PARAMNO.CMD_USBPDID].ParameterSetList(
                "IDP_RMTCMD_USBPDID",
                true,
                0,
                0,
                1,
                select);

            //Addr = 171
            array[(int)PARAMNO.CMD_USBSERNUM].ParameterSetList(
                "IDP_RMTCMD_USBSERNUM",
                true,
                0,
                0,
                1,
                select);

            // Addr = 174.
            array[(int)PARAMNO.CMD_MCSWOPTSW].ParameterSetList(
                "IDP_RMTCMD_MCSWOPTSW",
                true,
                0,
                0,
                1,
                select);

            // Addr = 175. This is the last CMD_* entry. Accessory defaults are applied after it.
            array[(int)PARAMNO.CMD_MCSWOPTINF].ParameterSetList(
                "IDP_RMTCMD_MCSWOPTINF",
                true,
                0,
                0,
                1,
                select);

            //--- Accessory Menu Init Params ---
            AccessoryMenuArrayDef arr = new AccessoryMenuArrayDef();
            // This must use the same AccessoryMenuArrayDef layout as CreateParams, so that
            // ACC_PARAM_OFFSET lines up with the entries created there.
            arr.SetCommonParams(array);
        }

        #endregion

        #region MessageHandler

        /// <summary>
        /// MessageHandler
        /// </summary>
        /// <param name="msg">DocMsg</param>
        /// <returns>ReturnStatus</returns>
        public override ReturnStatus MessageHandler(DocMsg msg)
        {
            // No document messages are handled here. Every message is acknowledged with NoError.
            ReturnStatus ret;

            // msg is never dereferenced, so even a null message returns NoError. A caller cannot
            // tell from the result whether any action was taken.
            ret = ReturnStatus.NoError;

            // This is the only exit of the method, so its result does not depend on the message at
            // all.
            return ret;
        }

        #endregion

        #region BeforeDelegate
        /// <summary>
        /// This is a placeholder hook, called from Initialize before SetAfterDelegate.
        /// </summary>
        private void SetBeforeDelegate()
        {
        }

        #endregion

        #region AfterDelegate

        /// <summary>
        /// This runs after base.Initialize, once SaParamArray is filled. The casts below throw if
        /// the REF_SIGNAL or EXT_REF_AMP slots are not DocParamNum.
        /// </summary>
        private void SetAfterDelegate()
        {
            // ReferenceSignal is bound to the REF_SIGNAL parameter.
            int num = (int)PARAMNO.REF_SIGNAL;
            // The cast to DocParamNum matches the DocParamNum object that CreateParams places in
            // the REF_SIGNAL slot. SetCommonParameter gives that slot a default of 1 and a range
            // of 0 to 1. The same SaPlatform instance is shared with the terminator handler, so
            // both helpers act on the platform this manager was constructed with.
            this.m_RefSignal = new ReferenceSignal(
                this.SaPlatform, 
                (DocParamNum)this.SaParamArray[num]);

            // ExternalReferenceFrequency is bound to EXT_REF_AMP, not to EXT_REF_FREQ.
            num = (int)PARAMNO.EXT_REF_AMP;
            // The EXT_REF_AMP slot, which SetCommonParameter defaults to 0 with a range of 0 to 1,
            // is the one bound here. The EXT_REF_FREQ slot, defaulting to 1, gets no helper object
            // in this method. Like REF_SIGNAL, this slot was created as a DocParamNum, so the cast
            // matches CreateParams.
            this.m_ExtRefFreq = new ExternalReferenceFrequency(
                this.SaPlatform, 
                (DocParamNum)this.SaParamArray[num]);

            ((ParamBase)this.SaParamArray[(int)PARAMNO.REMOTE_TERMINATOR]).
                AddAfterNotification(new AfterFuncDelegate(this.OnTerminatorChanged));
        }

        /// <summary>
        /// This only fetches the parameter array and changes no state.
        /// </summary>
        private void SetDispData(long id, Object newvalue)
        {
            // The id and newvalue arguments are not consulted. The method's only effect is the
            // GetParamArray call itself, and its result goes out of scope at the closing brace.
            ParamBaseDoc[] param = this.GetParamArray();
        }

        #endregion

        #region ComponentMethod

        /// <summary>
        /// ConfigOfLoop
        /// </summary>
        public void ConfigOfLoop(long id, Object newval)
        {
        }

        /// <summary>
        /// ConfigOfLoop2
        /// </summary>
        public void ConfigOfLoop2(long id, Object newval)
        {
        }

        /// <summary>
        /// 入力された値のチェックを行う
        /// </summary>
        public bool CheckInputParam(long id, Object val)
        {
            // The unboxing cast requires val to be a boxed long. A boxed int or double throws
            // InvalidCastException rather than returning false.
            long DefVal = (long)val;
            // The limits are inclusive, so a value equal to Max or Min passes. For example,
            // SCPI_PORT_NO accepts both 49152 and 65535, while 65536 is rejected.
            if (DefVal > ((DocParamNum)this.GetParamArray()[id]).Max)
            {
                // Both limits are reported even though only the maximum was exceeded, so the user
                // sees the whole valid range.
                string add = "Max limit = " + ((DocParamNum)this.GetParamArray()[id]).Max.ToString()
                    + "\nMin limit = " + ((DocParamNum)this.GetParamArray()[id]).Min.ToString();

                // The error is shown through the view. The return value of SendMessage is ignored,
                // and the check fails regardless of it.
                this.SendMessage("Out of Range", add, true);

                // The parameter is looked up through GetParamArray on each access, so this branch
                // fetches the array four times: once for the comparison and three times to build
                // the message. Suppose Max and Min hold the range set in SetCommonParameter. Then
                // IBVERIFYTIME with val 1001L fails here with "Max limit = 1000\nMin limit = 1",
                // and the caller receives false.
                return false;
            }
            else if (DefVal < ((DocParamNum)this.GetParamArray()[id]).Min)
            {
                // This builds the same text as the upper-limit branch, so both violations show an
                // identical message.
                string add = "Max limit = " + ((DocParamNum)this.GetParamArray()[id]).Max.ToString()
                    + "\nMin limit = " + ((DocParamNum)this.GetParamArray()[id]).Min.ToString();

                // Tracing IBVERIFYTIME with val 0L: 0 > 1000 is false, so control reaches this
                // branch, and 0 < 1 is true. The message therefore lists Max first, as "Max limit
                // = 1000\nMin limit = 1", and its title is the same "Out of Range" used by the
                // upper-limit branch.
                this.SendMessage("Out of Range", add, true);

                // Only one message is sent per failed check, because the two branches are
                // exclusive. A value can exceed Max or fall below Min, but not both, as long as
                // Min is not greater than Max.
                return false;
            }

            // Only numeric range is checked. The id must index a DocParamNum entry, otherwise the
            // casts above throw.
            return true;
        }

        /// <summary>
        /// SetData
        /// </summary>
        /// <param name="ID">Parameter ID</param>
        /// <param name="newvalue">New parameter value</param>
        public void SetData(long ID, Object newvalue)
        {
        }

        /// <summary>
        /// ChangeEnabled
        /// </summary>
        /// <param name="ID">Parameter ID</param>
        /// <param name="newvalue">New parameter value</param>
        public void ChangeEnabeled(long ID, Object newvalue)
        {
        }

        /// <summary>
        /// CustomConfigChangeEnable
        /// </summary>
        /// <param name="ID">Parameter ID</param>
        /// <param name="newvalue">New parameter value</param>
        public void CustomConfigChangeEnabeled(long ID, Object newvalue)
        {
        }

        /// <summary>
        /// SendMessage
        /// </summary>
        /// <param name="mes">Message</param>
        /// <param name="add">Additional message</param>
        /// <param name="err">Error flag</param>
        public bool SendMessage(string mes, string add, bool err)
        {
            // mes becomes the main text and add the additional text. CheckInputParam, for example,
            // passes "Out of Range" as mes and the two-line limit text as add.
            MessageInfo inf = new MessageInfo(mes, add);
            // A new ViewMsg is built on every call, so no message state carries over between calls
            // or between concurrent callers of this method.
            ViewMsg vm = new ViewMsg();

            // The err flag picks the view message type: SpecificErrorMessage when true,
            // SpecificInformation when false.
            if (err)
            {
                // When err is true, the message type becomes ViewMsgType.ERROR. Every call from
                // CheckInputParam passes true, so range violations always arrive at the view as
                // errors.
                vm.SaViewMsgType = ViewMsgType.ERROR;
            }
            else
            {
                // When err is false, the message type becomes ViewMsgType.WARNING. No method in
                // this class passes false.
                vm.SaViewMsgType = ViewMsgType.WARNING;
            }

            // The MessageInfo travels as the untyped Obj payload, so the view must read it back as
            // MessageInfo to get the title and the additional text.
            vm.Obj = inf;

            // The view's result is passed back unchanged.
            bool ret = this.SaPlatform.SendToView(vm);

            // This is the bool returned by SaPlatform.SendToView, unchanged. CheckInputParam
            // ignores it and returns false whether or not the view accepted the message.
            return ret;
        }

        /// <summary>
        /// OnTerminatorChanged
        /// </summary>
        /// <param name="ID">Parameter ID</param>
        /// <param name="obj">Parameter value</param>
        private void OnTerminatorChanged(long ID, Object obj)
        {
            // The ID and obj arguments are ignored. The value is re-read from the parameter
            // itself, and its list index is cast to Terminator, so it relies on the order of the
            // terminator list in SetCommonParameter.
            long data = (long)((DocParamList)this.SaParamArray[(long)PARAMNO.REMOTE_TERMINATOR]).BaseValue;
            // Changing the terminator parameter takes effect on the platform at once. No other
            // path shown here updates RemoteTerminator.
            this.SaPlatform.RemoteTerminator = (Terminator)data;
        }
        #endregion
    }
}
