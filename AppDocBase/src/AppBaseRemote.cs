/*
 * Builds the remote command table that BaseRemote is created from, fills the list of common kill
 * commands, and narrows the ESR result that the base class reports. InitializeTable drives the
 * setup: the virtual CreateCommandTable fills an ArrayList with RemoteCommandTable entries, and
 * that list is copied into a typed array for base.Create, after which KillCommonCmd is rebuilt by
 * CreateKillCmdList. By default CreateCommandTable adds every entry from CreateBaseCommandTable;
 * its two-argument overload adds only the entries picked by name. CreateBaseCommandTable first
 * declares keyword tables and parameter descriptors, then adds one entry per supported command,
 * with the SYSMEAS_END entry last. Subclasses change both sets by overriding CreateCommandTable
 * and CreateKillCmdList, while SetESR turns a base result of 1 into -1 for commands that
 * EsrControl excludes.
 */
using AppMainPlatform;
using System.Collections;

namespace AppDocBase
{
    /// <summary>
    /// アプリケーションベースのリモートコマンドテーブルの定義クラスです。
    /// </summary>
    public class AppBaseRemote : BaseRemote
    {
        /// <summary>
        /// AppBaseRemote のインスタンスを初期化します。
        /// </summary>
        public AppBaseRemote()
        { }

        /// <summary>
        /// リモートキャッシュを作成します。
        /// </summary>
        public virtual void InitializeTable()
        {
            // An untyped list lets overrides of CreateCommandTable add any number of entries
            // without knowing the final count; it is turned into an array only after they finish.
            ArrayList arrayList = new ArrayList();

            // Virtual dispatch lets a subclass override decide which entries end up in the table;
            // the default adds every entry that CreateBaseCommandTable defines.
            CreateCommandTable(arrayList);

            // The array is sized from the finished list, so an override that adds nothing produces
            // an empty table that is still passed to base.Create.
            RemoteCommandTable[] table = new RemoteCommandTable[arrayList.Count];
            for (int i = 0; i < arrayList.Count; i++)
            {
                // Each element is cast back to RemoteCommandTable. An override that adds any other
                // object type makes this cast throw InvalidCastException before base.Create is
                // reached. The list order is kept in the array.
                table[i] = (RemoteCommandTable)arrayList[i];
            }

            // base.Create receives the table only after the list is complete. Because the copy
            // keeps the list order, the entry added last (SYSMEAS_END in the default table) stays
            // last.
            base.Create(table);

            // A fresh list replaces KillCommonCmd on every call, so calling InitializeTable twice
            // does not pile up duplicate names, and any list assigned to KillCommonCmd earlier is
            // dropped.
            KillCommonCmd = new ArrayList();
            // This runs after base.Create, so the command table is already created when the kill
            // list is rebuilt. An override of CreateKillCmdList receives this new empty list.
            CreateKillCmdList(KillCommonCmd);
        }

        /// <summary>
        /// リモートコマンド情報から ESR 値を設定します。
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="cmd"></param>
        /// <param name="ParamList"></param>
        /// <param name="ErrorCode"></param>
        /// <returns></returns>
        public override int SetESR(Platform platform, string cmd, ArrayList ParamList, int ErrorCode)
        {
            // The base class does the ESR evaluation with all four arguments passed through
            // unchanged; this override only post-processes its result.
            int ret = base.SetESR(platform, cmd, ParamList, ErrorCode);

            // Only a base result of exactly 1 is reconsidered. Every other value, including 0 and
            // negative codes, is returned as the base produced it.
            if (ret == 1)
            {
                // EsrControl.Instance() returns a shared control object. Example: if the base
                // returns 1 for a cmd that IsSendESRCommand rejects, the caller gets -1; if it
                // accepts cmd, the caller gets 1.
                if (!EsrControl.Instance().IsSendESRCommand(cmd))
                {
                    // ESR設定対象外のコマンド
                    ret = -1;
                }
            }

            // ret is now either the base result or -1, and -1 replaces the base result only in the
            // single case handled above.
            return ret;
        }
        /// <summary>
        /// 共通の終了コマンド一覧
        /// </summary>
        /// <param name="arrayList"></param>
        protected virtual void CreateKillCmdList(ArrayList arrayList)
        {
            // Seven names are added in this order. An override that calls this base version before
            // adding its own names keeps these seven at the front of KillCommonCmd. The plain and
            // "?" forms of PRESEL, TTL and TITLE are added as separate strings.
            arrayList.Add("ERASEWUP");
            arrayList.Add("PRESEL");
            arrayList.Add("PRESEL?");
            arrayList.Add("TTL");
            arrayList.Add("TTL?");
            arrayList.Add("TITLE");
            arrayList.Add("TITLE?");
        }

        /// <summary>
        /// 各アプリケーションで定義したコマンドテーブルを作成します。
        /// </summary>
        /// <param name="arrayList">コマンドテーブル</param>
        protected virtual void CreateCommandTable(ArrayList arrayList)
        {
            // No filtering is done here. An override that wants a subset can call the two-argument
            // overload with the names it needs instead.
            CreateBaseCommandTable(arrayList);
        }

        /// <summary>
        /// 各アプリケーションで定義したコマンドテーブルを作成します。
        /// </summary>
        /// <param name="arrayList">コマンドテーブル</param>
        /// <param name="createCommandNameTbl">コマンドテーブルで作成するコマンド名称</param>
        protected virtual void CreateCommandTable(ArrayList arrayList, string[] createCommandNameTbl)
        {
            // A scratch list receives the complete base table so entries can be picked from it;
            // only the chosen entries reach the caller's list.
            ArrayList tmpArrayList = new ArrayList();

            CreateBaseCommandTable(tmpArrayList);

            // Entries are appended in the order of createCommandNameTbl, not in the order of the
            // base table. A null name array throws here when Length is read.
            for (int cnt = 0; cnt < createCommandNameTbl.Length; cnt++)
            {
                // This is a linear search: for each requested name the whole base table is scanned
                // from the start.
                for (int tblIndex = 0; tblIndex < tmpArrayList.Count; tblIndex++)
                {
                    // The comparison is exact and case-sensitive, so a name must match the stored
                    // ScpiName character for character. A name with no match adds nothing and
                    // raises no error. A name repeated in the array adds the same entry twice: a
                    // name array {n, unknown, n} yields two copies of n's entry and nothing for
                    // unknown.
                    if (createCommandNameTbl[cnt] == ((RemoteCommandTable)tmpArrayList[tblIndex]).ScpiName)
                    {
                        arrayList.Add(tmpArrayList[tblIndex]);
                        // break stops at the first match, so if two base entries shared a ScpiName
                        // only the earlier one could ever be selected.
                        break;
                    }
                }
            }

            // After the requested entries, the first base entry whose ScpiName is empty is
            // appended regardless of the name array. An empty name array therefore still yields a
            // one-entry table when such an entry exists.
            for (int tblIndex = 0; tblIndex < tmpArrayList.Count; tblIndex++)
            {
                // If one of the requested names was itself the empty string, the first loop
                // already added this entry, and it is added a second time here.
                if (string.Empty == ((RemoteCommandTable)tmpArrayList[tblIndex]).ScpiName)
                {
                    arrayList.Add(tmpArrayList[tblIndex]);
                    // Only the first entry with an empty name is taken; any later one is ignored.
                    break;
                }
            }
        }

        /// <summary>
        /// AppDocBase.dllで定義するコマンドテーブルを作成します。
        /// </summary>
        /// <param name="arrayList">コマンドテーブル</param>
        private void CreateBaseCommandTable(ArrayList arrayList)
        {
            // Each RemoteCommandString pairs an accepted keyword with the value it stands for and
            // a cast type. Here OFF and 0 both give 0, and ON and 1 both give 1, so the text and
            // digit forms reach the same value.
            RemoteCommandString[] onOffStrTbl =
            {
                                   new RemoteCommandString("OFF", 0L, RemoteCommandString.CastType.CST_INT64),
                                   new RemoteCommandString("ON", 1L, RemoteCommandString.CastType.CST_INT64),
                                   new RemoteCommandString("0", 0L, RemoteCommandString.CastType.CST_INT64),
                                   new RemoteCommandString("1", 1L, RemoteCommandString.CastType.CST_INT64),
                               };

            // FFT gives 0 and SWEPt gives 1. This table reaches the ACPower and OBWidth instrument
            // select entries through cmdAcpInstrumentStrParam.
            RemoteCommandString[] fftSweptStrTbl =
            {
                                      new RemoteCommandString("FFT", 0L, RemoteCommandString.CastType.CST_INT64),
                                      new RemoteCommandString("SWEPt", 1L, RemoteCommandString.CastType.CST_INT64),
                                  };

            // This extends the on/off mapping with a third value: AMAXimum and 2 both give 2. Only
            // cmdMeasStatusParam uses it, for "[:SENSe]:EVM:AVERage[:STATe]".
            RemoteCommandString[] measStateStrTbl =
            {
                                       new RemoteCommandString("OFF", 0L, RemoteCommandString.CastType.CST_INT64),
                                       new RemoteCommandString("ON", 1L, RemoteCommandString.CastType.CST_INT64),
                                       new RemoteCommandString("AMAXimum", 2L, RemoteCommandString.CastType.CST_INT64),
                                       new RemoteCommandString("0", 0L, RemoteCommandString.CastType.CST_INT64),
                                       new RemoteCommandString("1", 1L, RemoteCommandString.CastType.CST_INT64),
                                       new RemoteCommandString("2", 2L, RemoteCommandString.CastType.CST_INT64),
                                   };
            // EXTernal and EXTernal1 both give 0, SG gives 1 and IMMediate gives 10, so the values
            // are not contiguous. ":TRIGger[:SEQuence]:SOURce" uses this table, not the lettered
            // triggerSourceStrTbl.
            RemoteCommandString[] triggerStrTbl =
            {
                                     new RemoteCommandString("EXTernal", 0L, RemoteCommandString.CastType.CST_INT64),
                                     new RemoteCommandString("EXTernal1", 0L, RemoteCommandString.CastType.CST_INT64),
                                     new RemoteCommandString("SG", 1L, RemoteCommandString.CastType.CST_INT64),
                                     new RemoteCommandString("IMMediate", 10L, RemoteCommandString.CastType.CST_INT64),
                                 };

            // POSitive gives 0 and NEGative gives 1. This table is used only by
            // ":TRIGger[:SEQuence]:SLOPe".
            RemoteCommandString[] triggerSlopeStrTbl =
            {
                                     new RemoteCommandString("POSitive", 0L, RemoteCommandString.CastType.CST_INT64),
                                     new RemoteCommandString("NEGative", 1L, RemoteCommandString.CastType.CST_INT64),
                                 };

            // XML gives 0 and CSV gives 1. This table is used only by
            // ":MMEMory:STORe:RESult:MODE".
            RemoteCommandString[] fileFormatTbl =
           {
                                     new RemoteCommandString("XML", 0L, RemoteCommandString.CastType.CST_INT64),
                                     new RemoteCommandString("CSV", 1L, RemoteCommandString.CastType.CST_INT64)
                                 };

            // The letters A to Z give 0 to 25 in alphabetical order, so each value is the letter's
            // offset from A; for example K gives 10. The table is used by the second descriptor of
            // both cmdIQLoadOtherAppParam and cmdIQLoadAppParam.
            RemoteCommandString[] triggerSourceStrTbl =
           {
                                  new RemoteCommandString("A", 0L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("B", 1L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("C", 2L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("D", 3L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("E", 4L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("F", 5L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("G", 6L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("H", 7L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("I", 8L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("J", 9L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("K", 10L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("L", 11L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("M", 12L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("N", 13L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("O", 14L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("P", 15L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("Q", 16L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("R", 17L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("S", 18L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("T", 19L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("U", 20L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("V", 21L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("W", 22L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("X", 23L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("Y", 24L, RemoteCommandString.CastType.CST_INT64),
                                  new RemoteCommandString("Z", 25L, RemoteCommandString.CastType.CST_INT64),
                              };

            // This is the reverse of onOffStrTbl: 1 and ON give 0, while 0 and OFF give 1. Only
            // "[:SENSe]:SWEep:TIME:AUTO" uses it, through cmdApplicationOnStateTable, so putting
            // onOffStrTbl in its place would invert the value that command receives.
            RemoteCommandString[] onStateStrTbl =
            {
                                    new RemoteCommandString("1", 0L, RemoteCommandString.CastType.CST_INT64),
                                    new RemoteCommandString("0", 1L, RemoteCommandString.CastType.CST_INT64),
                                    new RemoteCommandString("ON", 0L, RemoteCommandString.CastType.CST_INT64),
                                    new RemoteCommandString("OFF", 1L, RemoteCommandString.CastType.CST_INT64),
                                };

            // Nineteen application names each map to an identical string with CST_STRING, while
            // every other table here maps keywords to 64-bit integers. Only cmdIQLoadAppParam uses
            // this table, in two of its descriptors.
            RemoteCommandString[] applicationStrTbl =
{
                                     new RemoteCommandString("SPECT", "SPECT", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("SIGANA", "SIGANA", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("SG", "SG", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("WIMAX", "WIMAX", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("WCDMA_BS", "WCDMA_BS", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("BER", "BER", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("3GLTE_DL", "3GLTE_DL", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("3GLTE_UL", "3GLTE_UL", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("ETC_DSRC", "ETC_DSRC", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("TDSCDMA", "TDSCDMA", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("WCDMAUL", "WCDMAUL", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("RNC", "RNC", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("PNOISE", "PNOISE", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("GSM", "GSM", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("WCDMADL", "WCDMADL", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("EXTDIG", "EXTDIG", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("UMTS", "UMTS", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("BBIF", "BBIF", RemoteCommandString.CastType.CST_STRING),
                                     new RemoteCommandString("RFDVT", "RFDVT", RemoteCommandString.CastType.CST_STRING)
                                 };

            // After a first entry with an empty keyword and value 0, INT, EXT, INTU and EXTU give
            // 1 to 4. This table is used only through cmdIQLoadRosOscParam.
            RemoteCommandString[] nullStrTbl =
            {
                                   new RemoteCommandString("", 0L, RemoteCommandString.CastType.CST_INT64),
                                   new RemoteCommandString("INT", 1L, RemoteCommandString.CastType.CST_INT64),
                                   new RemoteCommandString("EXT", 2L, RemoteCommandString.CastType.CST_INT64),
                                   new RemoteCommandString("INTU", 3L, RemoteCommandString.CastType.CST_INT64),
                                   new RemoteCommandString("EXTU", 4L, RemoteCommandString.CastType.CST_INT64),
                               };

            // Across this method the third argument of a descriptor is 0 when a keyword table is
            // given, 1 when a unit from GetCommonParamUnit is given, and 2 when both are null.
            // This descriptor array is shared by five commands: offset state, gain state, marker
            // state, trigger state and ":INITiate:CONTinuous". Changing it changes all five.
            RemoteCommandParam[] cmdOnOffMeasStateParam =
            {
                                                        new RemoteCommandParam(0, 0, 0, onOffStrTbl, null, 0, 0)
                                                    };

            // This descriptor takes a number with PRM_NOUNIT. It is shared by the EVM average
            // count, video trigger level, WIF/RFBurst level and sweep time entries, so any edit
            // affects all four.
            RemoteCommandParam[] cmdDoubleGainParam =
            {
                                                     new RemoteCommandParam(0, 0, 1, null, GetCommonParamUnit(ParamUnit.PRM_NOUNIT), 0, 0),
                                                 };

            // This descriptor uses the Hz unit with trailing arguments 0 and 1. Only the center
            // frequency entry uses it.
            RemoteCommandParam[] cmdCenterFreqParam =
            {
                                                     new RemoteCommandParam(0, 0, 1, null, GetCommonParamUnit(ParamUnit.PRM_HZ), 0, 1)
                                                 };

            // This descriptor uses the dB unit with trailing arguments 0 and 100. Only the
            // reference level offset entry uses it.
            RemoteCommandParam[] cmdOffsetLevelParam =
            {
                                                      new RemoteCommandParam(0, 0, 1, null, GetCommonParamUnit(ParamUnit.PRM_DB), 0, 100),
                                                  };

            // This descriptor uses the PRM_DBM_DM unit. It is shared by the input level entry (id
            // 109) and the reference level entry (id 120).
            RemoteCommandParam[] cmdLevelParam =
            {
                                                new RemoteCommandParam(0, 0, 1, null, GetCommonParamUnit(ParamUnit.PRM_DBM_DM), 0, 100)
                                            };

            // This descriptor wraps fftSweptStrTbl and is shared by the ACPower and OBWidth
            // instrument select entries.
            RemoteCommandParam[] cmdAcpInstrumentStrParam =
            {
                                                           new RemoteCommandParam(0, 0, 0, fftSweptStrTbl, null, 0, 0)
                                                       };

            // This descriptor wraps measStateStrTbl, the only table that accepts a third state.
            RemoteCommandParam[] cmdMeasStatusParam =
            {
                                                     new RemoteCommandParam(0, 0, 0, measStateStrTbl, null, 0, 0)
                                                 };

            // This descriptor wraps triggerStrTbl for the trigger source entry, id 1213.
            RemoteCommandParam[] cmdTriggerSourceParam =
            {
                                                        new RemoteCommandParam(0, 0, 0, triggerStrTbl, null, 0, 0)
                                                    };

            RemoteCommandParam[] cmdTriggerSlopeParam =
            {
                                                       new RemoteCommandParam(0, 0, 0, triggerSlopeStrTbl, null, 0, 0)
                                                   };

            // This descriptor uses the seconds unit. Its last argument, 1000000000, is the largest
            // trailing value among the descriptors here. Only trigger delay uses it.
            RemoteCommandParam[] cmdTriggerDelayParam =
            {
                                                       new RemoteCommandParam(0, 0, 1, null, GetCommonParamUnit(ParamUnit.PRM_SEC), 0, 1000000000)
                                                   };

            // This descriptor wraps fileFormatTbl for the result mode entry.
            RemoteCommandParam[] cmdResultFormatParam =
            {
                                                       new RemoteCommandParam(0, 0, 0, fileFormatTbl, null, 0, 0)
                                                   };

            // This array holds two descriptors with first argument 2 and second arguments 0 and 1.
            // The first takes neither a table nor a unit, and the second takes a letter from
            // triggerSourceStrTbl. Despite its name, it is shared by ":MMEMory:STORe:RESult" and
            // ":MMEMory:STORe:IQData".
            RemoteCommandParam[] cmdIQLoadOtherAppParam =
{
                                                          new RemoteCommandParam(2, 0, 2, null, null, 0, 0),
                                                          new RemoteCommandParam(2, 1, 0, triggerSourceStrTbl, null, 0, 0),
                                                      };

            // This descriptor wraps the inverted onStateStrTbl. It is used only by the sweep time
            // auto entry.
            RemoteCommandParam[] cmdApplicationOnStateTable =
		{
			new RemoteCommandParam(0, 0, 0, onStateStrTbl, null, 0, 0)
		};

            // This descriptor uses the Hz unit like cmdCenterFreqParam but with 0 for both
            // trailing arguments. Only ":MMEMory:STORe:IQData:RATE" uses it.
            RemoteCommandParam[] cmdIQDataRateParam =
{
                                                      new RemoteCommandParam(0, 0, 1, null, GetCommonParamUnit(ParamUnit.PRM_HZ), 0, 0)
                                                  };

            // This array holds four descriptors. The first has 32 as its sixth argument, unlike
            // every other descriptor in this method. The last two both take applicationStrTbl.
            // Only ":MMEMory:LOAD:IQData" uses it.
            RemoteCommandParam[] cmdIQLoadAppParam =
{
                                                     new RemoteCommandParam(2, 0, 2, null, null, 32, 0),
                                                     new RemoteCommandParam(2, 1, 0, triggerSourceStrTbl, null, 0, 0),
                                                     new RemoteCommandParam(2, 2, 0, applicationStrTbl, null, 0, 0),
                                                     new RemoteCommandParam(2, 1, 0, applicationStrTbl, null, 0, 0),
                                                 };

            // This is the only descriptor whose first argument is 1 rather than 0 or 2.
            RemoteCommandParam[] cmdIQLoadRosOscParam =
{
                                                        new RemoteCommandParam(1, 0, 0, nullStrTbl, null, 0, 0),
                                                    };

            ArrayList driveNameAll = new ArrayList(FileControl.DriveNameAll);
            // 実装するコマンドを以下に記述する(これ以外はサポート外)
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:ACPower:INSTrument[:SELect]",
                105,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdAcpInstrumentStrParam));
            // This entry and the ACPower entry before it share cmdAcpInstrumentStrParam. Every
            // settings entry in this group passes 3 for the fourth and fifth arguments, 0 for the
            // sixth and seventh, and 1 for the eighth and ninth.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:OBWidth:INSTrument[:SELect]",
                106,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdAcpInstrumentStrParam));

            // Id 107 is followed by 109 in the next entry; id 108 is not used in this table.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:FREQuency:CENTer",
                107,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdCenterFreqParam));


            // The input level entry shares cmdLevelParam with the reference level entry, id 120.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:POWer[:RF]:RANGe:ILEVel",
                109,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdLevelParam));

            // Ids do not follow list order: the offset entry (112) is added before its state entry
            // (111), and gain state (110) comes after both. The array passed to base.Create keeps
            // this list order.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":DISPlay:WINDow[1]:TRACe:Y[:SCALe]:RLEVel:OFFSet",
                112,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdOffsetLevelParam));


            // The offset state entry accepts the shared on/off keywords through
            // cmdOnOffMeasStateParam.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":DISPlay:WINDow[1]:TRACe:Y[:SCALe]:RLEVel:OFFSet:STATe",
                111,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdOnOffMeasStateParam));

            // Gain state uses the same on/off descriptor as the offset state entry above it.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:POWer[:RF]:GAIN[:STATe]",
                110,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdOnOffMeasStateParam));

            // This is the only entry that accepts the AMAXimum/2 value.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:EVM:AVERage[:STATe]",
                113,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdMeasStatusParam));

            // The average count is numeric and uses the unit-less descriptor rather than a keyword
            // table.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:EVM:AVERage:COUNt",
                114,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdDoubleGainParam));

            // Marker state is another user of the shared on/off descriptor.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CALCulate:MARKer[:STATe]",
                115,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdOnOffMeasStateParam));

            // Trigger state is another user of the shared on/off descriptor.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":TRIGger[:SEQuence][:STATe]",
                116,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdOnOffMeasStateParam));

            // Trigger delay is the only entry that uses the seconds descriptor.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":TRIGger[:SEQuence]:DELay",
                119,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdTriggerDelayParam));

            // The reference level entry shares cmdLevelParam with the input level entry, id 109.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":DISPlay:WINDow[1]:TRACe:Y[:SCALe]:RLEVel",
                120,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdLevelParam));

            // Result mode accepts XML or CSV through cmdResultFormatParam.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:STORe:RESult:MODE",
                121,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdResultFormatParam));

            // Video trigger level shares the unit-less numeric descriptor with ids 114, 123 and
            // 125.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":TRIGger[:SEQuence]:VIDeo:LEVel[:LOGarithmic]",
                122,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdDoubleGainParam));

            // This level entry also uses cmdDoubleGainParam.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":TRIGger[:SEQuence]:WIF|:RFBurst:LEVel:ABSolute",
                123,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdDoubleGainParam));

            // Sweep time auto maps ON/1 to 0 and OFF/0 to 1 through onStateStrTbl, unlike the
            // other on/off entries.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:SWEep:TIME:AUTO",
                124,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdApplicationOnStateTable));

            // Sweep time is the fourth user of the unit-less numeric descriptor.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                "[:SENSe]:SWEep:TIME",
                125,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdDoubleGainParam));


            // Id 128 follows 125, so ids 126 and 127 are not used in this table.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:STORe:IQData:RATE",
                128,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdIQDataRateParam));

            // Ids move into the 1200 range here, but this entry still follows the settings pattern
            // (3, 3, 0, 0, 1, 1, 0, 0) with the shared on/off descriptor.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":INITiate:CONTinuous",
                1200,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdOnOffMeasStateParam));

            // Entries with no parameters pass null for the descriptor list and 0 for the sixth to
            // eleventh arguments. The three INITiate mode and immediate entries use 2 for the
            // fourth and fifth.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":INITiate:MODE:SINGle",
                1201,
                2,
                2,
                0,
                0,
                0,
                0,
                0,
                0,
                null));
            // This entry has the same shape as the single mode entry above it, id 1201.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":INITiate:MODE:CONTinuous",
                1202,
                2,
                2,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The immediate INITiate entry, id 1203, is the last entry using 2 and 2.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":INITiate[:IMMediate]",
                1203,
                2,
                2,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The CONFigure entries, ids 1204 to 1212, all use 4 and 4 and have no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:ACP",
                1204,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // Each measurement appears in a plain, FFT and SWEPt form as separate entries with
            // consecutive ids.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:FFT:ACP",
                1205,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // This is the SWEPt form of ACP, id 1206.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:SWEPt:ACP",
                1206,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The SEMask group has ids 1207 to 1209.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:SEMask",
                1207,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // This is the FFT form of SEMask.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:FFT:SEMask",
                1208,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // This is the SWEPt form of SEMask.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:SWEPt:SEMask",
                1209,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The OBWidth group has ids 1210 to 1212.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:OBWidth",
                1210,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // This is the FFT form of OBWidth.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:FFT:OBWidth",
                1211,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // This is the SWEPt form, the last CONFigure entry.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":CONFigure:SWEPt:OBWidth",
                1212,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The trigger source entry returns to the settings pattern, and its keywords come from
            // triggerStrTbl.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":TRIGger[:SEQuence]:SOURce",
                1213,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdTriggerSourceParam));

            // The slope entry accepts POSitive or NEGative.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":TRIGger[:SEQuence]:SLOPe",
                1214,
                3,
                3,
                0,
                0,
                1,
                1,
                0,
                0,
                cmdTriggerSlopeParam));

            // This entry uses 1 for the fourth and fifth arguments, as the INFormation entries
            // below do. Ids 1215 to 1218 are not used in this table.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":STATus:ERRor",
                1219,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // This is the only entry with 0 in the tenth argument and 2 in the eleventh. It takes
            // the two-element cmdIQLoadOtherAppParam.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:STORe:RESult",
                1220,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                2,
                cmdIQLoadOtherAppParam));

            // This entry uses the same two-element descriptor list as the entry above, but with 2
            // in both the tenth and eleventh arguments.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:STORe:IQData",
                1224,
                4,
                4,
                0,
                0,
                0,
                0,
                2,
                2,
                cmdIQLoadOtherAppParam));

            // The cancel entry takes no parameters and uses 4 and 4.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:STORe:IQData:CANCel",
                1225,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // Id 1226 comes after 1225; ids 1222 and 1223 are not used in this table.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":INITiate:CALCulate",
                1226,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // This entry has 2 and 3 in the tenth and eleventh arguments. It takes the
            // four-element cmdIQLoadAppParam, including the application names.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData",
                1227,
                4,
                4,
                0,
                0,
                0,
                0,
                2,
                3,
                cmdIQLoadAppParam));

            // The stop entry takes no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:STOP",
                1228,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));


            // The INFormation entries, ids 1229 to 1237, use 1 and 1 like ":STATus:ERRor".
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation",
                1229,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The state entry takes no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:STATe",
                1230,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The file entry takes no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:FILE",
                1231,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The device entry takes no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:DEVice",
                1232,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The application entry takes no parameters and does not use applicationStrTbl.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:APPLication",
                1233,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The condition entry takes no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:CONDition",
                1234,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The error entry takes no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:ERRor",
                1235,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // The correction entry takes no parameters.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:CORRection",
                1236,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

            // ROSCillator is the only INFormation entry with a descriptor list, namely
            // cmdIQLoadRosOscParam.
            arrayList.Add(new RemoteCommandTable(
                string.Empty,
                ":MMEMory:LOAD:IQData:INFormation:ROSCillator",
                1237,
                1,
                1,
                0,
                0,
                0,
                0,
                0,
                0,
                cmdIQLoadRosOscParam));

            // This entry is added last and is the only one whose first argument is non-empty and
            // whose second is string.Empty. Its id, 1221, falls inside the range already used
            // above. Its position at the end is kept in the array passed to base.Create.
            arrayList.Add(new RemoteCommandTable(
                "SYSMEAS_END",
                string.Empty,
                1221,
                4,
                4,
                0,
                0,
                0,
                0,
                0,
                0,
                null));

        }
    }
}
