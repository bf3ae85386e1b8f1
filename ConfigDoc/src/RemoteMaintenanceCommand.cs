/*
 * Handles remote maintenance commands and queries that read or write the device's product data,
 * usage counters, option entries and licenses through the platform's DCNTL data library. Each
 * public method takes its arguments as positional elements of an ArrayList. It returns ST_OK or
 * ST_NG, and reports each failure through ErrorControlConfig with a numeric error code.
 * MaintenanceModeCommand stores the maintenance switch and notifies the manager; every other
 * public method first calls MaintenanceModeCheck, so the switch must be ON before they do
 * anything. Setters check ranges, write one value through the library and then call
 * FlashROMDataPackageWrite to commit it. Queries put their answer in
 * m_Platform.Remote.LastQueryResult, mostly upper-cased, and leave it untouched when they fail.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AppMainPlatform;
using ConfigLib;

namespace ConfigDoc
{
    /// <summary>
    ///リモートメンテナンス処理クラス
    /// </summary>
    public class RemoteMaintenanceCommand
    {
        /// <summary>
        /// Upper bound for the accumulated hours value, equal to UInt32.MaxValue. With the zero
        /// minimum it keeps an Int64 argument inside the range that the later (UInt32) cast can
        /// hold exactly.
        /// </summary>
        private const UInt32 maxHouresWorked = 4294967295;
        private const UInt32 minHouresWorked = 0;

        /// <summary>
        /// Range for the mechanical switch number, 0 to 99. The number is shifted up by one before
        /// the library lookup, so the library sees entries 1 to 100.
        /// </summary>
        private const Int64 DEF_MechSwMaxNumber = 99;
        private const Int64 DEF_MechSwMinNumber = 0;

        /// <summary>
        /// Range for hard and soft option numbers, 0 to 999. Every option command and query checks
        /// it before any lookup, update or registration.
        /// </summary>
        private const Int64 DEF_MaxOptionNumber = 999;
        private const Int64 DEF_MinOptionNumber = 0;

        /// <summary>
        /// Range of the USB ID commands, 0 to UInt32.MaxValue. MechanicalSwitchCounterCommand also
        /// uses it to bound the count it later casts to UInt32.
        /// </summary>
        private const Int64 DEF_UsbIDMaxNumber = 4294967295;
        private const Int64 DEF_UsbIDMinNumber = 0;

        /// <summary>
        /// Count at or above which a failed add is reported as error 130 instead of 98. It is used
        /// for software licenses, SGWave licenses, and hard and soft option entries.
        /// </summary>
        private const Int64 DEF_LicenseMaxNumber = 100;

        /// <summary>
        /// Display switch value that means "delete the option entry" rather than "store this value
        /// as the new switch".
        /// </summary>
        private const int DEF_OptionSw_Delete = -1;
        /// <summary>
        /// Text returned for stored display switch values 0 to 3, by index. The queries return an
        /// empty string for any stored value above 3.
        /// </summary>
        private string[] stOptionSwitch = { "OFF", "ON", "NODISPOFF", "NODISPON" };

        /// <summary>
        /// Parameter documents given by the caller. They are kept here and handed to CommonClass.
        /// </summary>
        private ParamBaseDoc[]   m_Param;
        private AppMainPlatform.Platform    m_Platform;

        private CommonClass m_Common = null;

        /// <summary>
        /// Data library taken from the platform in the constructor. Every read, write and flash
        /// commit in this class goes through this reference.
        /// </summary>
        private DCNTL.Library.CDCntlLib m_cDataInfo = null;

        //Constructor
        public RemoteMaintenanceCommand(AppMainPlatform.Platform platform, ParamBaseDoc[] param)
        {
            m_Param = param;
            m_Platform = platform;
            // The reference is read once here. Later calls use this field and do not read the
            // platform's DataLib property again.
            m_cDataInfo = m_Platform.DataLib;
            m_Common = new CommonClass(m_Platform, m_Param);
        }

        //メンテナンススイッチ設定
        public ReturnStatus MaintenanceModeCommand(object Obj)
        {
            // Element [1] selects the mode. The casts throw on a missing element or on a value
            // boxed as a different type, and this happens before anything is written.
            ArrayList AList = (ArrayList)Obj;
            Int32 inUse = (Int32)AList[0];
            Int32 eAlarmIfType = (Int32)AList[1];

            string strLogString;
            DCNTL.Library.MAINTENANCE_MODE eMaintenaneMode;
            // 0 turns maintenance mode on; any other value, for example 1 or -1, turns it off. The
            // matching ON/OFF text is sent to the manager later.
            if (eAlarmIfType == 0)
            {
                eMaintenaneMode = DCNTL.Library.MAINTENANCE_MODE.MT_MODE_ON;
                strLogString = "ON";
            }
            else
            {
                eMaintenaneMode = DCNTL.Library.MAINTENANCE_MODE.MT_MODE_OFF;
                strLogString = "OFF";
            }            

            //メンテナンススイッチの状態をSmallROMに保存
            bool rt = true;

            // This method does not call MaintenanceModeCheck. That is how a remote client can
            // switch maintenance on before it uses the other commands, which all require the mode
            // to be ON.
            try
            {
               // The mode is stored before the manager is told. A false return and an exception
               // both lead to error 98 and ST_NG, and in that case SendReqMainte is never called.
               rt = m_cDataInfo.PropertyCopySetupInfo.SetMaintenanceMode(eMaintenaneMode);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                //エラーメッセージボックス表示
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "[MaintenanceModeCommand]");

                //メンテナンスモード状態保存失敗
                return ReturnStatus.ST_NG;
            }

            // SendReqMainte receives fixed source and target tags plus the ON/OFF text. Any
            // nonzero return code counts as failure, and the stored mode is not rolled back in
            // that case.
            int iRetCode;

            //メンテナンス状態の制御
            iRetCode = AppConfig.ConfigIF.GetInstance().GetConfigIFInstance().SendReqMainte(
                "CONFIG",
                "MGR",
                strLogString);

            //メンテナンス状態の制御のAppMgr.SendReqMainte
            if (iRetCode != 0)
            {
                //エラーメッセージボックス表示
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode06, "[Config]AppMgr.SendReqMainte Send Error");

                //メンテナンスモードの制御失敗
                return ReturnStatus.ST_NG;
            }
            // Success means both steps passed: the mode was stored and the manager accepted the
            // request.
            return ReturnStatus.ST_OK;
        }



        //製品種別名称指定
        public ReturnStatus ProductTypeCommand(object Obj)
        {
            // Element [0] is the new product type name. A non-string value throws
            // InvalidCastException before the maintenance check runs.
            ArrayList AList = (ArrayList)Obj;
            string strPTypeName = (string)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                    return ReturnStatus.ST_NG;

            // Library setters can fail by returning false or by throwing. Both cases end up as rt
            // == false, so a single path reports error 26.
            bool rt = true;
            try
            {
                rt = m_cDataInfo.PropertyProductInfo.SetProductNameOfArticle(strPTypeName);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [ProductTypeCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the changed value to flash; until this call succeeds, the change is not
            // persisted. The call is outside the try block, so an exception thrown here reaches
            // the caller instead of becoming ST_NG.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }

        //製品名称返送
        public ReturnStatus ProductTypeQuery(object Obj)
        {
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            // A fresh item is filled by reference. If the read fails, LastQueryResult keeps
            // whatever an earlier query left there.
            DCNTL.Library.DCNT_PRODUCT_INFO_ITEM item = new DCNTL.Library.DCNT_PRODUCT_INFO_ITEM();

            try
            {
                rt = m_cDataInfo.PropertyProductInfo.GetProductInfo(ref item);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [ProductTypeQuery]");
                return ReturnStatus.ST_NG;
            }
            // Only the article name field of the product info is returned, and it is not
            // upper-cased, unlike most other queries.
            m_Platform.Remote.LastQueryResult = item.strNameOfArticle;

            return ReturnStatus.ST_OK;
        }

        //型式指定
        public ReturnStatus ProductModelCommand(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            // Element [0] is the new model name.
            string strPModelName = (string)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            try
            {
                // Same write-then-commit pattern as ProductTypeCommand; only the product info
                // field differs.
                rt = m_cDataInfo.PropertyProductInfo.SetProductModelName(strPModelName);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [ProductModelCommand]");
                return ReturnStatus.ST_NG;
            }

            // An exception from the flash commit is not caught here and reaches the caller.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }

        //型式名称返送
        public ReturnStatus ProductModelQuery(object Obj)
        {
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            DCNTL.Library.DCNT_PRODUCT_INFO_ITEM item = new DCNTL.Library.DCNT_PRODUCT_INFO_ITEM();

            try
            {
               // Reads the same product info record that ProductTypeQuery reads; this method
               // returns its model name instead.
               rt = m_cDataInfo.PropertyProductInfo.GetProductInfo(ref item);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [ProductModelQuery]");
                return ReturnStatus.ST_NG;
            }
            // The model name is returned as stored, without upper-casing.
            m_Platform.Remote.LastQueryResult = item.strModelName;

            return ReturnStatus.ST_OK;
        }
        
        //シリアル番号返送
        public ReturnStatus SerialNumberCommand(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            // Element [0] is the serial number string to store.
            string strSerialNumber = (string)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            try
            {
                // The library receives the string exactly as given. Upper-casing only happens when
                // SerialNumberQuery reads it back.
                rt = m_cDataInfo.PropertyProductInfo.SetProductSerialNum(strSerialNumber);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [SerialNumberCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the new serial number to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }
            return ReturnStatus.ST_OK;
        }

        //シリアル番号返送
        public ReturnStatus SerialNumberQuery(object Obj)
        {
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            DCNTL.Library.DCNT_PRODUCT_INFO_ITEM item = new DCNTL.Library.DCNT_PRODUCT_INFO_ITEM();

            try
            {
                rt = m_cDataInfo.PropertyProductInfo.GetProductInfo(ref item);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [ProductItemInfo]");
                return ReturnStatus.ST_NG;
            }
            // The serial is returned upper-cased, so "ab12" is reported as "AB12". A null
            // strSerialNum would throw NullReferenceException here.
            m_Platform.Remote.LastQueryResult = item.strSerialNum.ToUpper();

            return ReturnStatus.ST_OK;
        }

        //稼働時間積算
        public ReturnStatus RunningTimeCountCommand(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            // The requested total is read as an Int64, so negative and oversized values can be
            // caught by the range check before the value is narrowed.
            Int64 ItemNumber = (Int64)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > maxHouresWorked
             || ItemNumber < minHouresWorked)
            {
                // Error 10 carries both limits in its text: "Max limit = 4294967295", a newline,
                // then "Min limit = 0".
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                 "Max limit = " + maxHouresWorked.ToString() + "\n" +
                                 "Min limit = " + minHouresWorked.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            bool rt = true;
            try
            {
                // After the range check the cast keeps the value exactly; for example, 5000 is
                // stored as 5000.
                rt = m_cDataInfo.PropertyAccumuInfoSwitch.SetHouresWorked((UInt32)ItemNumber);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [RunningTimeCountCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the new hours value to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }





        //稼働時間返送
        public ReturnStatus RunningTimeCountQuery(object Obj)
        {

            // Starts at zero and is filled by GetHouresWorked. The stored value is the base that
            // the running time of this process is added to.
            UInt32 unHouresWorked = (UInt32)0;
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            try
            {
                // A failed read returns ST_NG and leaves LastQueryResult unchanged.
                rt = m_cDataInfo.PropertyAccumuInfoSwitch.GetHouresWorked(ref unHouresWorked);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [RunningTimeCountCommand]");
                return ReturnStatus.ST_NG;
            }

            DateTime dateOn;
            DateTime dateOff;

            // The reported total is the stored value plus the time elapsed since the start time
            // that ConfigIF returns.
            AppConfig.ConfigIF rConfigIF = AppConfig.ConfigIF.GetInstance();
            dateOn = rConfigIF.GetConfigStartTime();
            dateOff = System.DateTime.Now;
            TimeSpan span = dateOff - dateOn;
            // The cast truncates TotalMinutes; for example, a span of 90.7 minutes adds 90.
            UInt32 unConfigRunHour = (UInt32)span.TotalMinutes;

            // This is UInt32 addition. In C#'s default unchecked context, a sum above
            // UInt32.MaxValue wraps around instead of throwing.
            unHouresWorked += unConfigRunHour;
            // The string has digits only, so ToUpper leaves it unchanged.
            m_Platform.Remote.LastQueryResult = unHouresWorked.ToString().ToUpper();

            return ReturnStatus.ST_OK;
        }

        //機械SW動作回数積算
        public ReturnStatus MechanicalSwitchCounterCommand(object Obj)
        {
            // Element [0] is the zero-based switch number and element [1] is the new operation
            // count.
            ArrayList AList = (ArrayList)Obj;
            Int64 SwitchNumber = (Int64)AList[0];
            Int64 ItemNumber = (Int64)AList[1];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (SwitchNumber > DEF_MechSwMaxNumber || SwitchNumber < DEF_MechSwMinNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MechSwMaxNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MechSwMinNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            // The count is bounded to 0..UInt32.MaxValue, which is what lets the later (UInt32)
            // cast keep it exactly.
            if (ItemNumber > DEF_UsbIDMaxNumber
             || ItemNumber < DEF_UsbIDMinNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                 "Max limit = " + DEF_UsbIDMaxNumber.ToString() + "\n" +
                                 "Min limit = " + DEF_UsbIDMinNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            DCNTL.Library.DCNT_ACCUMU_INFO_SWITCH AccumuItem = new DCNTL.Library.DCNT_ACCUMU_INFO_SWITCH();
            bool rt = true;

            try
            {
                // Switch numbers are zero-based in the command and one-based in the library:
                // switch 0 reads entry 1 and switch 99 reads entry 100. The entry is read here
                // only to learn its name.
                rt = m_cDataInfo.PropertyAccumuInfoSwitch.GetAccumuInfoSwitch((UInt16)(SwitchNumber + 1), ref AccumuItem);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                // Error 37 is sent without extra text when the switch entry cannot be read.
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode37);
                return ReturnStatus.ST_NG;
            }

            // The counter update below is keyed by this name, not by index, so the entry read
            // above decides which counter changes.
            string strSwName = AccumuItem.strSwitchName;

            UInt32 nos = (UInt32)ItemNumber;
            try
            {
                // Replaces the stored count with the given value; it is not added to the existing
                // count.
                rt = m_cDataInfo.PropertyAccumuInfoSwitch.UpdateSwitchNumOfTimeChange(strSwName, nos);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [MechanicalSwitchCounterCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the new counter value to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }

        //機械SW動作回数返送
        public ReturnStatus MechanicalSwitchCounterQuery(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            Int64 SwitchNumber = (Int64)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (SwitchNumber > DEF_MechSwMaxNumber || SwitchNumber < DEF_MechSwMinNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MechSwMaxNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MechSwMinNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            DCNTL.Library.DCNT_ACCUMU_INFO_SWITCH AccumuItem = new DCNTL.Library.DCNT_ACCUMU_INFO_SWITCH();
            bool rt = true;

            try
            {
                // Uses the same zero-to-one-based shift as MechanicalSwitchCounterCommand, so both
                // methods address the same entry for a given switch number.
                rt = m_cDataInfo.PropertyAccumuInfoSwitch.GetAccumuInfoSwitch((UInt16)(SwitchNumber + 1), ref AccumuItem);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode37);
                return ReturnStatus.ST_NG;
            }
            // The operation count is returned as decimal digits.
            m_Platform.Remote.LastQueryResult = AccumuItem.uiSwitchNumOfTimeChange.ToString().ToUpper();

            return ReturnStatus.ST_OK;
        }

        //装着オプション表示スイッチ設定
        public ReturnStatus OptionDisplaySwitchCommand(object Obj)
        {
            // Element [0] is the option number and element [1] is the display switch value, where
            // -1 means delete.
            ArrayList AList = (ArrayList)Obj;
            Int64 ItemNumber = (Int64)AList[0];
            int eAlarmIfType = (int)AList[1];

            bool rt;
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }
            ArrayList ArrayHardOption = new ArrayList();
            rt = true;
            try
            {

                // The full hard option list is read first, to confirm the number is registered
                // before anything is changed.
                rt = m_cDataInfo.PropertyOptionInfo.GetArrayHardOption(ref ArrayHardOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Read [OptionDisplaySwitchCommand]");
                return ReturnStatus.ST_NG;
            }

            Int32 i = 0;
            // Linear search by option number. If no element matches, the loop ends with i equal to
            // Count, and this also holds for an empty list.
            for (i = 0; i < ArrayHardOption.Count; i++)
            {
                if (((DCNTL.Library.DCNT_OPTION_INFO_ITEM)ArrayHardOption[i]).uiOptionNum == (uint)ItemNumber)
                    break;
            }


            if (i == ArrayHardOption.Count)
            {
                // Error 36 is sent when the option number is not in the hard option list.
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode36);
                return ReturnStatus.ST_NG;
            }

            DCNTL.Library.DCNT_OPTION_INFO_ITEM get_HardOption = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();

            rt = true;
            try
            {
                // Reads the current entry; its switch field is then overwritten with the requested
                // value.
                rt = m_cDataInfo.PropertyOptionInfo.GetHardOptionInfo((uint)ItemNumber, ref get_HardOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Read [OptionDisplaySwitchCommand]");
                return ReturnStatus.ST_NG;
            }


            rt = true;
            try
            {
                // -1 removes the entry. Any other value is cast to uint and stored, so -2, for
                // example, would be stored as 4294967294.
                if (eAlarmIfType == DEF_OptionSw_Delete)
                {
                    // オプション表示スイッチ = -1 で、装着オプション情報の削除
                    rt = m_cDataInfo.PropertyOptionInfo.DeleteHardOptionInfo((uint)ItemNumber);
                }
                else
                {
                    // 装着オプション情報の更新
                    get_HardOption.uiOptionSwitch = (uint)eAlarmIfType;
                    // Only the option number and the new switch value are passed to the library;
                    // the other fields of the entry read above are not sent.
                    rt = m_cDataInfo.PropertyOptionInfo.UpdateHardOptionInfo((uint)ItemNumber, get_HardOption.uiOptionSwitch);
                }
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [OptionDisplaySwitchCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the deletion or the update to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }

        //装着オプション表示スイッチ返送
        public ReturnStatus OptionDisplaySwitchQuery(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            // Element [0] is the option number to look up.
            Int64 ItemNumber = (Int64)AList[0];

            bool rt;
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }
            DCNTL.Library.DCNT_OPTION_INFO_ITEM get_HardOption = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();
            ArrayList ArrayHardOption = new ArrayList();
            rt = true;
            try
            {
                rt = m_cDataInfo.PropertyOptionInfo.GetArrayHardOption(ref ArrayHardOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [OptionDisplaySwitchCommand]");
                return ReturnStatus.ST_NG;
            }

            Int32 i = 0;
            // Same existence check as in OptionDisplaySwitchCommand: i ends equal to Count when
            // nothing matches.
            for (i = 0; i < ArrayHardOption.Count; i++)
            {
                if (((DCNTL.Library.DCNT_OPTION_INFO_ITEM)ArrayHardOption[i]).uiOptionNum == (uint)ItemNumber)
                    break;
            }

            if (i == ArrayHardOption.Count)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode36);
                return ReturnStatus.ST_NG;
            }
            rt = true;

            try
            {
                // Reads the entry to get its stored switch value.
                rt = m_cDataInfo.PropertyOptionInfo.GetHardOptionInfo((uint)ItemNumber, ref get_HardOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [OptionDisplaySwitchQuery]");
                return ReturnStatus.ST_NG;
            }
            // Cleared before mapping, so a stored switch above 3 produces an empty answer instead
            // of a stale one.
            m_Platform.Remote.LastQueryResult = "";

            // Mapping: 0 gives OFF, 1 ON, 2 NODISPOFF, 3 NODISPON. The upper bound keeps the array
            // index in range.
            if (get_HardOption.uiOptionSwitch <= 3u)
            {
                m_Platform.Remote.LastQueryResult = stOptionSwitch[(int)get_HardOption.uiOptionSwitch].ToUpper();
            }

            return ReturnStatus.ST_OK;
        }


        //ハード的な装着オプション情報登録
        public ReturnStatus OptionInformationCommand(object Obj)
        {
            // Element [0] is the option number and element [1] is the option name to register.
            ArrayList AList = (ArrayList)Obj;
            Int64 ItemNumber = (Int64)AList[0];
            string strOptionName = (string)AList[1];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            // Becomes either an existing list entry with the new name, or a new entry built from
            // the product model name.
            DCNTL.Library.DCNT_OPTION_INFO_ITEM item = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();
            DCNTL.Library.DCNT_PRODUCT_INFO_ITEM product = new DCNTL.Library.DCNT_PRODUCT_INFO_ITEM();
            ArrayList ArrayHardOption = new ArrayList();
            bool rt = true;
            try
            {
                // The current hard option list is needed to find an exact match or a conflicting
                // number.
                rt = m_cDataInfo.PropertyOptionInfo.GetArrayHardOption(ref ArrayHardOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [OptionDisplaySwitchCommand]");
                return ReturnStatus.ST_NG;
            }




            // Two outcomes are tracked: an exact number match, and another entry that shares the
            // same last two digits.
            int i = 0;
            bool bOptInfoMachFlg = false;bool bOptInfoNumMachFlg = false;
            // Only the last two digits are compared for conflicts; for example, 205 % 100 = 5,
            // which collides with an existing 105 or 5.
            uint OptNumAnd100 = (uint)ItemNumber % 100;
            for (i = 0; i < ArrayHardOption.Count; i++)
            {
                item = (DCNTL.Library.DCNT_OPTION_INFO_ITEM)ArrayHardOption[i];
                // An exact match reuses the existing entry with the new name and stops the search.
                // Conflict flags set by earlier elements are then ignored.
                if (item.uiOptionNum == (uint)ItemNumber)
                {
                    item.strOptionName = strOptionName;
                    bOptInfoMachFlg = true;
                    break;

                }
                else
                {
                    // A different number with the same remainder marks a conflict. The loop keeps
                    // going, because a later element might still be an exact match.
                    uint ItemOptNumAnd100 = item.uiOptionNum % 100;
                    if (ItemOptNumAnd100 == OptNumAnd100)
                    {
                        bOptInfoNumMachFlg = true;
                    }
                }
            }
           
           
            // The new entry is built only when no entry has this number and no other entry shares
            // its last two digits.
            if (!bOptInfoMachFlg)
            {
                if (!bOptInfoNumMachFlg)
                {
                    rt = true;
                    try
                    {
                        // The product model name is needed to build the new option's model name.
                        rt = m_cDataInfo.PropertyProductInfo.GetProductInfo(ref product);
                    }
                    catch (Exception)
                    {
                        rt = false;
                    }

                    if (!rt)
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [OptionDisplaySwitchCommand]");
                        return ReturnStatus.ST_NG;
                    }

                    // Every field is overwritten, so anything left over from the last list element
                    // that was examined does not leak into the new entry.
                    item.uiOptionNum = (uint)ItemNumber;
                    item.strOptionName = strOptionName;
                    // The model name gets the option number appended as three digits; for example,
                    // model ABC with option 5 gives "ABC-005".
                    item.strOptionModelName = product.strModelName + string.Format("-{0:000}", ItemNumber);
                    // A new entry starts with display switch 0, which queries report as OFF.
                    item.uiOptionSwitch = 0;
                }
                else
                {
                    // A last-two-digits conflict is reported through SendError, not
                    // SendError_ForRemote, with the option number in the text.
                    ErrorControlConfig.SendError(ErrorCodeId_Config.den_ErrCode128, "Hard Option No."+ItemNumber.ToString());
                    return ReturnStatus.ST_NG;
                }
            }
            try
            {
                // Both a renamed existing entry and a new entry go through AddHardOptionInfo.
                rt = m_cDataInfo.PropertyOptionInfo.AddHardOptionInfo(item);
                if (!rt)
                {
                    UInt16 cabNo = 0;
                    // After a failed add, the entry count decides the error: 100 or more gives
                    // error 130, otherwise error 98.
                    rt = m_cDataInfo.PropertyOptionInfo.GetHardOptinCount(ref cabNo);
                    if (rt)
                    {
                        if(cabNo >= DEF_LicenseMaxNumber)
                        {
                            ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [SoftwareOptionInformationCommand]");
                            return ReturnStatus.ST_NG;
                        }
                    }

                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [OptionInformationCommand]");
                    return ReturnStatus.ST_NG;
                }

                // Commits the new or renamed entry to flash. This call is inside the outer try, so
                // an exception from it is handled by the catch below.
                rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
                if (!rt)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                    return ReturnStatus.ST_NG;
                }


                return ReturnStatus.ST_OK;
            }
            catch
            {
                // An exception anywhere in the add, count or commit steps ends here. The count is
                // read again to decide whether error 130 applies.
                UInt16 cabNo = 0; 
                try
                {
                    rt = m_cDataInfo.PropertyOptionInfo.GetHardOptinCount(ref cabNo);
                }
                catch (Exception)
                {
                    rt = false;

                }

                if (rt)
                {
                    if (cabNo >= DEF_LicenseMaxNumber)
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [SoftwareOptionInformationCommand]");
                    }
                }

                // Error 98 is sent and the method returns ST_NG whether or not the limit error was
                // sent just before.
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [SoftwareOptionInformationCommand]");


                return ReturnStatus.ST_NG;
            }
        }


        //ハード的な装着オプション情報返送
        public ReturnStatus OptionInformationQuery(object Obj)
        {
            // Element [0] is the option number to test.
            ArrayList AList = (ArrayList)Obj;
            Int64 ItemNumber = (Int64)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            ArrayList ArrayHardOption = new ArrayList();
            bool rt = true;
            try
            {
                // If the list cannot be read, the method returns ST_NG instead of OFF.
                rt = m_cDataInfo.PropertyOptionInfo.GetArrayHardOption(ref ArrayHardOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [OptionDisplaySwitchCommand]");
                return ReturnStatus.ST_NG;
            }
            int i = 0;
            for (i = 0; i < ArrayHardOption.Count; i++)
            {
                // A registered number gives ON. Only the number is compared, not the name or the
                // switch.
                if (((DCNTL.Library.DCNT_OPTION_INFO_ITEM)ArrayHardOption[i]).uiOptionNum == (uint)ItemNumber)
                {
                    m_Platform.Remote.LastQueryResult = "ON";
                    break;
                }
            }

            // No match, including an empty list, gives OFF. This is still ST_OK, because absence
            // is a valid answer.
            if (i == ArrayHardOption.Count)
            {
                m_Platform.Remote.LastQueryResult = "OFF";
            }

            return ReturnStatus.ST_OK;
        }


        //USBベンダーID設定
        public ReturnStatus UsbVendorIdCommand(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            // Element [0] is the numeric vendor ID.
            Int64 ItemNumber = (Int64)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_UsbIDMaxNumber || ItemNumber < DEF_UsbIDMinNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_UsbIDMaxNumber.ToString() + "\n" +
                                "Min limit = " + DEF_UsbIDMinNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            // Stored as hex text with at least four digits: 1234 becomes "0x04D2". Values above
            // 0xFFFF get more digits, for example 65536 becomes "0x10000".
            string USBVendorID = "0x" + ItemNumber.ToString("X4");

            bool rt = true;
            try
            {
                rt = m_cDataInfo.PropertyProductInfo.SetProductUsbVendorID(USBVendorID);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [UsbVendorIdCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the vendor ID to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }

        //USBベンダーID返送
        public ReturnStatus UsbVendorIdQuery(object Obj)
        {
    
            // Filled by reference with the stored vendor ID text.
            string strVender = "";
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            try
            {
                rt = m_cDataInfo.PropertyProductInfo.GetProductUsbVendorID(ref strVender);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [UsbVendorIdQuery]");
                return ReturnStatus.ST_NG;
            }
            // Upper-casing makes the stored text uppercase; for example, "0x04d2" is returned as
            // "0X04D2".
            m_Platform.Remote.LastQueryResult = strVender.ToUpper();

            return ReturnStatus.ST_OK;
        }

        //USBプロダクトID設定
        public ReturnStatus UsbProductIdCommand(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            // Element [0] is the numeric product ID.
            Int64 ItemNumber = (Int64)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_UsbIDMaxNumber || ItemNumber < DEF_UsbIDMinNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_UsbIDMaxNumber.ToString() + "\n" +
                                "Min limit = " + DEF_UsbIDMinNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            // Same formatting as the vendor ID: 255 becomes "0x00FF".
            string USBProductID = "0x" + ItemNumber.ToString("X4");

            bool rt = true;
            try
            {
                rt = m_cDataInfo.PropertyProductInfo.SetProductUsbProductID(USBProductID);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [UsbProductIdCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the product ID to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }

        //USBプロダクトID返送
        public ReturnStatus UsbProductIdQuery(object Obj)
        {
       
            string strProduct = "";
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            try
            {
                // Filled by reference with the stored product ID text.
                rt = m_cDataInfo.PropertyProductInfo.GetProductUsbProductID(ref strProduct);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [UsbProductIdQuery]");
                return ReturnStatus.ST_NG;
            }
            // Returned upper-cased, the same way as the vendor ID.
            m_Platform.Remote.LastQueryResult = strProduct.ToUpper();
            
            return ReturnStatus.ST_OK;
        }

        //USBシリアル番号指定設定
        public ReturnStatus UsbSerialNumberCommand(object Obj)
        {
            ArrayList AList = (ArrayList)Obj;
            // Element [0] is the USB serial number, stored as given.
            string strUsbSerialNumber = (string)AList[0];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            try
            {
                // Failure, by false return or by exception, is reported as error 26.
                rt = m_cDataInfo.PropertyProductInfo.SetProductUsbSerialNumber(strUsbSerialNumber);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode26, "Write [UsbSerialNumberCommand]");
                return ReturnStatus.ST_NG;
            }

            // Commits the USB serial number to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }

            return ReturnStatus.ST_OK;
        }

        //USBシリアル番号指定返送
        public ReturnStatus UsbSerialNumberQuery(object Obj)
        {
            string strUsbSerialNumber = "";
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            bool rt = true;
            try
            {
                // Filled by reference with the stored USB serial text.
                rt = m_cDataInfo.PropertyProductInfo.GetProductUsbSerialNumber(ref strUsbSerialNumber);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [UsbSerialNumberQuery]");
                return ReturnStatus.ST_NG;
            }
            // Returned upper-cased; for example, "abc" is reported as "ABC".
            m_Platform.Remote.LastQueryResult = strUsbSerialNumber.ToUpper();


            return ReturnStatus.ST_OK;
        }

        //アプリケーションライセンス情報設定
        public ReturnStatus  InstallApplicationLicenseCommand(object Obj)
        {
            // Elements [0] to [2] are the model name, serial number and license name.
            ArrayList AList = (ArrayList)Obj;
            string strModel_Name = (string)AList[0];
            string strSerial_Number = (string)AList[1];
            string strLicense_Name = (string)AList[2];
            
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            // The license record holds exactly the three given strings. Fields not set here are
            // left at their defaults.
            DCNTL.Library.DCNT_LICENSE_SOFT_INFO item = new DCNTL.Library.DCNT_LICENSE_SOFT_INFO();

            item.strLicenseSerialNum = strSerial_Number;
            item.strLicenseModelName = strModel_Name;
            item.strLicenseName = strLicense_Name;
            // The outer try catches exceptions from the flash commit. The inner try blocks turn
            // library exceptions into rt == false.
            try
            {
                bool rt = true;
                try
                {
                    rt = m_cDataInfo.PropertyLicenseInfo.AddSoftLicenseInfo(item);
                }
                catch (Exception)
                {
                    rt = false;
                }

                // A rejected add is explained by the license count: 100 or more gives error 130,
                // anything else or an unreadable count gives error 98.
                if (!rt)
                {
                    UInt16 cabNo = 0;
                    try
                    {
                        rt = m_cDataInfo.PropertyLicenseInfo.GetSoftLicenseCount(ref cabNo);
                    }
                    catch (Exception)
                    {
                        rt = false;
                    }


                    if (rt)
                    {
                        if (cabNo >= DEF_LicenseMaxNumber)
                        {
                            ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [InstallApplicationLicenseCommand]");
                            return ReturnStatus.ST_NG;
                        }
                    }
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [InstallApplicationLicenseCommand]");
                    
                    return ReturnStatus.ST_NG;
                }

                // Commits the new license to flash. An exception here goes to the catch below.
                rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
                if (!rt)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                    return ReturnStatus.ST_NG;
                }
                return ReturnStatus.ST_OK;

            }

            catch
            {
                // Reached only when the flash commit throws. The count is read again to choose
                // between error 130 and error 98.
                UInt16 cabNo = 0;
                bool rt = true;

                try
                {
                    rt = m_cDataInfo.PropertyLicenseInfo.GetSoftLicenseCount(ref cabNo);
                }
                catch (Exception)
                {
                    rt = false;
                }

                // In this path exactly one error is sent: 98 when the count cannot be read or is
                // below 100, and 130 when it is 100 or more.
                if (!rt)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [InstallApplicationLicenseCommand]");
                }
                else
                {
                    if (cabNo >= DEF_LicenseMaxNumber)
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [InstallApplicationLicenseCommand]");
                    }
                    else
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [InstallApplicationLicenseCommand]");
                    }
                }

                


                return ReturnStatus.ST_NG;
            }
        }

        //SGWaveライセンス情報設定
        public ReturnStatus InstallSGWaveLicenseCommand(object Obj)
        {
            // Elements [0] to [3] are the model name, serial number, license name and SGWave
            // version.
            ArrayList AList = (ArrayList)Obj;
            string strModel_Name = (string)AList[0];
            string strSerial_Number = (string)AList[1];
            string strLicense_Name = (string)AList[2];
            string strSGWave_Version = (string)AList[3];
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            DCNTL.Library.DCNT_LICENSE_SG_INFO item = new DCNTL.Library.DCNT_LICENSE_SG_INFO();
            item.strLicenseSerialNum = strSerial_Number;
            item.strLicenseModelName = strModel_Name;
            item.strLicenseName = strLicense_Name;
            item.strSGWaveVer = strSGWave_Version;
            try
            {
                // Here the add and count calls have no inner try, so any exception from them goes
                // straight to the outer catch.
                bool rt = m_cDataInfo.PropertyLicenseInfo.AddSGWaveLicenseInfo(item);
                if (!rt)
                {
                    UInt16 cabNo = 0;
                    // After a rejected add, a count of 100 or more gives error 130; otherwise
                    // error 98 is sent.
                    rt = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount(ref cabNo);
                    if (rt)
                    {
                        if (cabNo >= DEF_LicenseMaxNumber)
                        {
                            ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [InstallSGWaveLicenseCommand]");
                            return ReturnStatus.ST_NG;
                        }
                    }
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [InstallSGWaveLicenseCommand]");
                    return ReturnStatus.ST_NG;
                }

                // Commits the SGWave license to flash.
                rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
                if (!rt)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [InstallSGWaveLicenseCommand]");
                    return ReturnStatus.ST_NG;
                }
                return ReturnStatus.ST_OK;
            }

            catch
            {
                // Handles exceptions from the add, count and commit calls. The count is read again
                // to choose the error.
                UInt16 cabNo = 0;
                bool rt = true;
                try
                {
                    rt = m_cDataInfo.PropertyLicenseInfo.GetSGWaveLicenseCount(ref cabNo);
                }
                catch (Exception)
                {
                    rt = false;
                }

                if (rt)
                {
                    if (cabNo > DEF_LicenseMaxNumber)
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [InstallSGWaveLicenseCommand]");
                        return ReturnStatus.ST_NG;
                    }
                }
                // Error 98 is sent whenever the limit error did not already return.
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [InstallSGWaveLicenseCommand]");

                return ReturnStatus.ST_NG;
            }
        }

        //ソフト的な装置オプション表示スイッチ設定
        public ReturnStatus SoftwareOptionDisplaySwitchCommand(object Obj)
        {
            // Element [0] is the model name, [1] the option number and [2] the display switch,
            // where -1 means delete.
            ArrayList AList = (ArrayList)Obj;
            string strModel_Name = (string)AList[0];
            Int64 ItemNumber = (Int64)AList[1];
            int eAlarmIfType = (int)AList[2];

            bool rt;
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            rt = true;
            try
            {
                // Software options are keyed by number plus model name. Unlike the hard option
                // command, no existence check is done first; a missing entry shows up as a library
                // failure.
                if (eAlarmIfType == DEF_OptionSw_Delete)
                {
                    // オプション表示スイッチ = -1 で、装着オプション情報の削除
                    rt = m_cDataInfo.PropertyOptionInfo.DeleteSoftOptionInfo((uint)ItemNumber, strModel_Name);
                }
                else
                {
                    // Values other than -1 are cast to uint and stored as the new switch.
                    rt = m_cDataInfo.PropertyOptionInfo.UpdateSoftOptionInfo((uint)ItemNumber, strModel_Name, (uint)eAlarmIfType);
                }
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                // Any failure of the delete or update, including an exception, is reported as
                // error 22 without extra text.
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode22);
                return ReturnStatus.ST_NG;
            }

            // Commits the change to flash.
            rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [PTYPE]");
                return ReturnStatus.ST_NG;
            }


            return ReturnStatus.ST_OK;
        }

        //ソフト的な装置オプション表示スイッチ返送
        public ReturnStatus SoftwareOptionDisplaySwitchQuery(object Obj)
        {
            // Element [0] is the model name and element [1] is the option number.
            ArrayList AList = (ArrayList)Obj;
            string strModel_Name = (string)AList[0];
            Int64 ItemNumber = (Int64)AList[1];

            bool rt;
            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }

            DCNTL.Library.DCNT_OPTION_INFO_ITEM get_SoftOption = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();

            rt = true;
            try
            {
                // First checks that the number is registered for this model. If it is not, error
                // 36 is sent and no list is read.
                rt = m_cDataInfo.PropertyOptionInfo.IsSoftOptionNum((uint)ItemNumber, strModel_Name);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode36);
                return ReturnStatus.ST_NG;
            }
            ArrayList ArraySoftOption = new ArrayList();
            rt = true;
            try
            {
                // The full software option list is read for a second existence check.
                rt = m_cDataInfo.PropertyOptionInfo.GetArraySoftOption(ref ArraySoftOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [OptionDisplaySwitchCommand]");
                return ReturnStatus.ST_NG;
            }

            int i = 0;
            for (i = 0; i < ArraySoftOption.Count; i++)
            {
                DCNTL.Library.DCNT_OPTION_INFO_ITEM item = (DCNTL.Library.DCNT_OPTION_INFO_ITEM)ArraySoftOption[i];
                // Matches the number exactly and the model name ignoring case, so "abc" matches
                // "ABC".
                if (item.uiOptionNum == (uint)ItemNumber && string.Compare(item.strOptionModelName, strModel_Name, true) == 0)
                    break;
            }

            if (i == ArraySoftOption.Count)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode36);
                return ReturnStatus.ST_NG;
            }

            rt = true;
            try
            {
                // Reads the matched entry to get its stored switch value.
                rt = m_cDataInfo.PropertyOptionInfo.GetSoftOptionInfo((uint)ItemNumber, strModel_Name, ref get_SoftOption);
            }
            catch (Exception)
            {
                rt = false;
            }

            if (!rt)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [SoftwareOptionDisplaySwitchQuery]");
                return ReturnStatus.ST_NG;
            }
            // Cleared first, so a stored switch above 3 gives an empty answer.
            m_Platform.Remote.LastQueryResult = "";

            // Same 0 to 3 mapping as the hard option query; the bound keeps the array index in
            // range.
            if (get_SoftOption.uiOptionSwitch <= 3u)
            {
                m_Platform.Remote.LastQueryResult = stOptionSwitch[(int)get_SoftOption.uiOptionSwitch].ToUpper();
            }


            return ReturnStatus.ST_OK;
        }

        //ソフト的な装置オプション情報登録
        public ReturnStatus  SoftwareOptionInformationCommand(object Obj)
        {
            // Element [0] is the model name, [1] the option number and [2] the option name.
            ArrayList AList = (ArrayList)Obj;
            string strModel_Name = (string)AList[0];
            Int64 ItemNumber = (Int64)AList[1];
            string strOptionName = (string)AList[2];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }
            DCNTL.Library.DCNT_OPTION_INFO_ITEM item = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();
            bool rt = true;
            try
            {
                // If an entry already exists for this number and model, it is reused and only its
                // name changes.
                rt = m_cDataInfo.PropertyOptionInfo.GetSoftOptionInfo((uint)ItemNumber, strModel_Name, ref item);
            }
            catch (Exception)
            {
                rt = false;
            }

            // A false return or an exception here both mean "no existing entry", so a read error
            // also leads to building a new entry.
            if (rt)
            {
                item.strOptionName = strOptionName;
            }
            else
            {
                // A new entry starts with display switch 0, which queries report as OFF.
                item.strOptionModelName = strModel_Name;
                item.strOptionName = strOptionName;
                item.uiOptionNum = (uint)ItemNumber;
                item.uiOptionSwitch = 0;
            }

            try
            {
                // Both the renamed and the new entry are passed to AddSoftOptionInfo.
                rt = m_cDataInfo.PropertyOptionInfo.AddSoftOptionInfo(item);
                if (!rt)
                {
                    UInt16 cabNo = 0;
                    // After a rejected add, a count of 100 or more gives error 130; otherwise
                    // error 98 is sent.
                    rt = m_cDataInfo.PropertyOptionInfo.GetSoftOptinCount(ref cabNo);
                    if (rt)
                    {
                        if (cabNo >= DEF_LicenseMaxNumber)
                        {
                            ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [SoftwareOptionInformationCommand]");
                            return ReturnStatus.ST_NG;
                        }
                    }
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [SoftwareOptionInformationCommand]");
                    return ReturnStatus.ST_NG;
                }

                // Commits the entry to flash. An exception here goes to the catch below.
                rt = m_cDataInfo.PropertyFlashROM.FlashROMDataPackageWrite();
                if (!rt)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode03, "Write [SoftwareOptionInformationCommand]");
                    return ReturnStatus.ST_NG;
                }

                return ReturnStatus.ST_OK;
            }
            catch
            {
                // Handles exceptions from the add, count and commit calls. The count is read again
                // to decide whether error 130 is sent before error 98.
                UInt16 cabNo = 0;
                try
                {
                    rt = m_cDataInfo.PropertyOptionInfo.GetSoftOptinCount(ref cabNo);
                }
                catch (Exception)
                {
                    rt = false;
                }
                if (rt)
                {
                    if (cabNo >= DEF_LicenseMaxNumber)
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode130, "Write [SoftwareOptionInformationCommand]");
                    }
                }
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Write [SoftwareOptionInformationCommand]");

                return ReturnStatus.ST_NG;
            }
        }

        //ソフト的な装置オプション情報返送
        public ReturnStatus SoftwareOptionInformationQuery(object Obj)
        {
            // Element [0] is the model name and element [1] is the option number.
            ArrayList AList = (ArrayList)Obj;
            string strModel_Name = (string)AList[0];
            Int64 ItemNumber = (Int64)AList[1];

            //0.メンテナンスモードチェック
            if (!MaintenanceModeCheck())
                return ReturnStatus.ST_NG;

            //0.設定値リミットチェック
            if (ItemNumber > DEF_MaxOptionNumber || ItemNumber < DEF_MinOptionNumber)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode10,
                                "Max limit = " + DEF_MaxOptionNumber.ToString() + "\n" +
                                "Min limit = " + DEF_MinOptionNumber.ToString(), "");
                return ReturnStatus.ST_NG;
            }
            bool rt = true;
            try
            {
                // An exception here counts as "not registered", so the answer is OFF rather than
                // an error.
                rt = m_cDataInfo.PropertyOptionInfo.IsSoftOptionNum((uint)ItemNumber, strModel_Name);
            }
            catch (Exception)
            {
                rt = false;
            }

            // The answer is only ON or OFF, and the method returns ST_OK either way.
            if (rt)
            {
                m_Platform.Remote.LastQueryResult = "ON";
            }
            else
            {
                m_Platform.Remote.LastQueryResult = "OFF";
            }


            return ReturnStatus.ST_OK;
        }

        //
        // *** Private Function
        //
        //メンテウィチのチェック
        private bool MaintenanceModeCheck()
        {
            // Starts as OFF, so a read that returns true without setting the value still blocks
            // the command.
            DCNTL.Library.MAINTENANCE_MODE eMaintenaneMode = DCNTL.Library.MAINTENANCE_MODE.MT_MODE_OFF;
            bool rt = true;
            try
            {
                rt = m_cDataInfo.PropertyCopySetupInfo.GetMaintenanceMode(ref eMaintenaneMode);
            }
            catch (Exception)
            {
                rt = false;
            }

            // A failed read sends error 98 and blocks the caller. Every public method except
            // MaintenanceModeCommand stops at this point.
            if (!rt)
            {
                //メンテナンスモードチェック失敗
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode98, "Read [MaintenanceModeCheck]");
                return false;
            }
            else if (eMaintenaneMode == DCNTL.Library.MAINTENANCE_MODE.MT_MODE_OFF)
            {
                //メンテナンス以外でリモートメンテ操作が行われた場合は警告
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.den_ErrCode23);
                // Mode OFF sends error 23, a warning that a remote maintenance operation was
                // attempted outside maintenance mode.
                return false;
            }

            // Any mode other than MT_MODE_OFF lets the caller continue.
            return true;
        }
    }
}
