/*
 * Copies application configuration between three XML stores: the SaveRecall file this instance
 * opens, the live applicationSwitch file, and the LastParamConfig file. Save and
 * SaveLastParamConfig read four sections from applicationSwitch, clear the target, and write them
 * back in a fixed order: define, soft options, resources, applications. Recall and Cancel go the
 * other way, comparing each application's status in both stores to fill the Load and Unload lists
 * that GetArrAppLoad and GetArrAppUnload hand out. All reads and writes on the SaveRecall file go
 * through the shared m_XmlBase handle. Every sequence stops at the first step that returns false.
 */
using System;

namespace AppMainPlatform.ConfigXml
{
    /// <summary>
    /// Relies on members inherited from ApplicationSwitchBase: the path setters, GetApplications,
    /// the Set* writers, ClearApplicationRoot_CommonSub, and constants such as DEF_Name and
    /// DEF_ApplicationRoot.
    /// </summary>
    public class SaveRecallXml : ApplicationSwitchBase
    {
        //==================================================================================================================
        //=== 定数定義
        //==================================================================================================================
        private const string DEF_Loaded = "Loaded";
        private const string DEF_Unloaded = "Unloaded";
        //-----------------------------------------------------------------------
        private const string DEF_BasicData          = "BasicData";
        private const string DEF_ProductType        = "ProductType";
        private const string DEF_Company            = "Company";
        private const string DEF_SerialNumber       = "SerialNumber";
        private const string DEF_BasicData_Base     = "/SignalAnalyzerProject/BasicData";
        /// <summary>
        /// The ProductType lookup in GetBasicData_ProduectType reads from the first element on this
        /// path.
        /// </summary>
        private const string DEF_BasicData_Base_Attr= "/SignalAnalyzerProject/BasicData/Attribute";
        /// <summary>
        /// Its count decides in ClearHardOptionData whether old Name attributes must be removed
        /// before the new option list is written.
        /// </summary>
        private const string DEF_HardOptionData_Base= "/SignalAnalyzerProject/HardOptionData";
        private const string DEF_HardOptionData_Attr = "/SignalAnalyzerProject/HardOptionData/Attribute";

        //==================================================================================================================
        //=== クラス内変数の宣言
        //==================================================================================================================
        private ConfigXML m_XmlBase;
        /// <summary>
        /// Filled only by CreateLoadUnloadList with XML_APPLICATION_INFO_ITEM entries that must
        /// move to the loaded state. Save and SaveLastParamConfig clear it and never fill it, so
        /// after those calls it is empty.
        /// </summary>
        private System.Collections.ArrayList m_ArrAppLoad = new System.Collections.ArrayList();
        /// <summary>
        /// Filled by CreateLoadUnloadList with entries that must move out of the loaded state. It
        /// holds the saved entry on a status mismatch, or the current entry when the name is absent
        /// from the other store.
        /// </summary>
        private System.Collections.ArrayList m_ArrAppUnload = new System.Collections.ArrayList();
        /// <summary>
        /// Collects loaded applications that exist only in the current list. Only Recall clears it;
        /// CreateLoadUnloadList appends without clearing, so the list also grows during Cancel.
        /// </summary>
        private System.Collections.ArrayList   m_ArrIsApplicationIf = new System.Collections.ArrayList();
        //==================================================================================================================
        //== FUNCTION : SaveRecallXml
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strFileName"></param>
        //==================================================================================================================
        public SaveRecallXml(string strFileName)
            :
            base()
        {
            //-------------------------------------------------------------------------
            SetXmlFileNameBase(strFileName);
            // The two paths are set before GetXmlBase is called, because GetBasePath and
            // GetParametersPath are read later by ClearApplicationRoot_SaveRecall.
            SetBasicPathBase("/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/ApplicationRoots");
            SetParametersPathBase("/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']");
            // Every load, find, update and save on the SaveRecall file below goes through this one
            // handle. The parameterless constructor does not assign it, so that form suits the
            // methods that work through their own ApplicationSwitchXml or LastParamConfigXml
            // objects.
            m_XmlBase = GetXmlBase();
        }
        //==================================================================================================================
        //== FUNCTION : SaveRecallXml
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ（SaveRecallXmlのみのインスタンスを可能）
        /// ※Save/Recallシーケンスの終了時に本クラスメソッドを使用するため
        /// </summary>
        //==================================================================================================================
        public SaveRecallXml()
            :
            base()
        {
        }
        //==================================================================================================================
        //== FUNCTION : Save
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// SaveRecallファイルXMLデータの保存
        /// （Save処理・本関数は、applicationSwitch.xmlファイルからSaveRecall.xmlファイルへのデータ変換を行う）
        /// </summary>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        public bool Save()
        {
            // The lists are emptied so that a caller reading them after Save does not see results
            // from an earlier Recall or Cancel.
            m_ArrAppLoad.Clear();
            m_ArrAppUnload.Clear();
            //-------------------------------------------------------------------------
            //--- applicationSwitch.xmlファイルのデータ取得 ---
            ApplicationSwitchXml xml = new ApplicationSwitchXml();
            // A two-element array is handed to GetApplicationDefine, which fills it by reference;
            // the same array is passed unchanged to SetApplicationDefine below.
            XML_APPLICATION_DEFINE_ITEM[] dfn = new XML_APPLICATION_DEFINE_ITEM[2];
            // All four sections are read before the target is touched, so a read failure returns
            // false with the SaveRecall file left as it was.
            bool ret = xml.GetApplicationDefine(ref dfn);
            if (false == ret) return (false);

            System.Collections.ArrayList lstOption = new System.Collections.ArrayList();
            ret = xml.GetSoftOptionData(ref lstOption);
            if (false == ret) return (false);

            System.Collections.ArrayList lstResrc = new System.Collections.ArrayList();
            ret = xml.GetResources(ref lstResrc);
            if (false == ret) return (false);

            System.Collections.ArrayList lstApp = new System.Collections.ArrayList();
            ret = xml.GetApplications(ref lstApp);
            if (false == ret) return (false);

            //--- SaveRecallファイルXMLデータ全削除 ---
            ret = ClearApplicationRoot_SaveRecall();
            // Clearing happens only after all reads succeed. From here on, a failing Set call
            // returns false with the file already cleared and saved, holding only the sections
            // written up to that point.
            if (false == ret) return (false);

            //--- SaveRecallファイルXMLデータ作成 ---
            ret = SetApplicationDefine(dfn);
            // The sections are written in the order define, soft options, resources, applications.
            // SaveLastParamConfig and Cancel use the same order.
            if (false == ret) return (false);

            ret = SetSoftOptionData(lstOption);
            if (false == ret) return (false);

            ret = SetResources(lstResrc);
            if (false == ret) return (false);

            ret = SetApplications(lstApp);
            if (false == ret) return (false);

            // This is only reached when SetApplications returned true, so it always returns true.
            return (ret);
        }
        //==================================================================================================================
        //== FUNCTION : ClearApplicationRoot_SaveRecall
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// SaveRecallファイルXMLデータ全削除
        /// </summary>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        public bool ClearApplicationRoot_SaveRecall()
        {
            //-------------------------------------------------------------------------
            //--- XMLデータの読み込み ---
            bool ret = m_XmlBase.XmlDocLoad();
            // Reloads the document from disk first, so the element counts below reflect the stored
            // file.
            if (false == ret) return (false);

            //-------------------------------------------------------------------------
            //--- "ApplicationRoot"エレメントの存在チェック ---
            int num = 0;
            // num is the number of elements matching GetBasePath(). It selects one of three cases:
            // exactly one (clear old content), none (build the skeleton), or more than one
            // (neither branch runs, and only the common clear below is applied).
            m_XmlBase.GetSameElement(GetBasePath(), ref num);
            if (1 == num)
            {                                                                   //--- "Configuration"内の"ApplicationRoot"エレメント削除 ---
                // Removes the first ApplicationRoot under the base path. The results of these
                // deletions are overwritten and do not stop the method.
                ret = m_XmlBase.DeleteElementSelectNum(1, GetBasePath() + "/ApplicationRoot" );

                // Two identical calls each remove the first remaining Parameters element. For
                // example, with three Parameters children, two are removed and one is left.
                ret = m_XmlBase.DeleteElementSelectNum(1, GetParametersPath() + "/Parameters" );

                ret = m_XmlBase.DeleteElementSelectNum(1, GetParametersPath() + "/Parameters" );

            }
            else if (0 == num)
            {															//--- "ApplicationRoot"エレメント作成 ---
                // num now counts the existing ApplicationRoot elements under the project root. The
                // new one is appended after them and gets index num + 1; with two already present,
                // the Name attribute goes on element 3.
                m_XmlBase.GetSameElement("/SignalAnalyzerProject/ApplicationRoot", ref num);
                // Adds an ApplicationRoot child to the first SignalAnalyzerProject element.
                ret = m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject", DEF_ApplicationRoot);
                if (false == ret)
                    return (false);
                // Tags the newly added element with Name='Configuration' so the XPath used in the
                // next step and in the constructor's paths can find it.
                ret = m_XmlBase.SetAttributeElementSelectNum((num + 1),
                                                        "/SignalAnalyzerProject/ApplicationRoot", 
                                                        DEF_Name, DEF_Configuration);
                if (false == ret)
                    return (false);

                // Creates the ApplicationRoots container that GetBasePath-based lookups expect,
                // completing the skeleton for an empty file.
                ret = m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']", DEF_ApplicationRoots);
                if (false == ret)
                    return (false);
            }
            //-------------------------------------------------------------------------
            //--- "ApplicationRoot"エレメント配下のエレメント・属性の全削除 ---
            ret = ClearApplicationRoot_CommonSub();
            // A false result here returns before anything is saved, so XmlDocSave runs only after
            // the common clear succeeded.
            if (false == ret) return (false);

            //-------------------------------------------------------------------------
            //--- XMLデータの保存 ---
            bool retBack = ret;
            // Writes the cleared or newly built structure to disk. Later Set calls in Save then
            // add to this saved state.
            ret = m_XmlBase.XmlDocSave();
            if (false == ret || false == retBack) return (false);

            return (true);
        }

        //***********************************************************************************
        //*** サブファンクション
        //***
        //***
        //***********************************************************************************

        //==================================================================================================================
        //== FUNCTION : Recall_LoadAndCheck
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// SaveRecallデータのLoad＆チェック
        /// </summary>
        /// <param name="strProductType">out.プロダクト情報</param>
        /// <param name="xmlStruct">out.ハードウェアオプション情報</param>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        public bool Recall_LoadAndCheck(out string strProductType, out XmlDataInfo xmlStruct)
        {
            //-------------------------------------------------------------------------
            strProductType = "";
            // Both outputs get defined values before any step can fail: an empty string and null.
            // A caller that gets false should not use them.
            xmlStruct = null;

            //--- XMLデータの読み込み ---
            bool ret = m_XmlBase.XmlDocLoad();
            // The document is loaded here rather than in the helpers, which read from m_XmlBase as
            // already loaded.
            if (false == ret) return (false);

            //--- プロダクトのチェック ---
            ret = Check_ProduectType(out strProductType);
            // The product type is only read, not compared. Any comparison against the running
            // product is left to the caller that receives strProductType.
            if (false == ret) return (false);

            //--- ハードウェアオプションのチェック ---
            ret = Check_OptionInfo(out xmlStruct);
            // The hardware option list from the HardOptionData section is handed back through
            // xmlStruct.
            if (false == ret) return (false);

            return true;
        }
        //==================================================================================================================
        //== FUNCTION : Recall
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// SaveRecallファイルXMLデータの保存
        /// （Recall処理・本関数は、SaveRecall.xmlファイルからapplicationSwitch.xmlファイルへのデータ変換を行う。）
        /// </summary>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        public bool Recall()
        {
            // All three lists are reset so Load, Unload and the current-only list reflect only
            // this Recall.
            m_ArrAppLoad.Clear();
            m_ArrAppUnload.Clear();
            m_ArrIsApplicationIf.Clear();
            //-------------------------------------------------------------------------
            //--- SaveRecallファイルXMLデータ取得 ---
            System.Collections.ArrayList lstSwApp = new System.Collections.ArrayList();
            // Reads the saved application entries through the inherited GetApplications on this
            // instance's SaveRecall file.
            bool ret = GetApplications(ref lstSwApp);
            if (false == ret) return (false);

            ApplicationSwitchXml xml = new ApplicationSwitchXml();

            System.Collections.ArrayList lstApp = new System.Collections.ArrayList();
            // Reads the applications currently recorded in applicationSwitch. They are compared
            // against the saved ones before anything in that file changes.
            ret = xml.GetApplications( ref lstApp );
            if (false == ret) return (false);

            //--- Load／Unlaodリストの作成 ---
            ret = CreateLoadUnloadList( lstApp, lstSwApp);
            // Fails when either list is empty, because CreateLoadUnloadList rejects an empty
            // input. Nothing has been written to applicationSwitch at that point.
            if (false == ret) return (false);

            //--- applicationSwitch.xmlファイルのデータ作成(Applications関連の更新) ---
            for(int i=0;i<lstSwApp.Count;i++)
            {
                // Each saved entry is written over its counterpart in applicationSwitch.
                // Applications present only in applicationSwitch are not touched by this loop and
                // are handled next.
                XML_APPLICATION_INFO_ITEM inf = (XML_APPLICATION_INFO_ITEM)lstSwApp[i];
                ret = xml.UpdateApplications( inf );
                if (false == ret) return (false);
            }

            // Loaded applications missing from the saved file keep their Loaded status after the
            // loop above. The next loop sets each of them to Unloaded.
            XML_APPLICATION_INFO_ITEM infIfApp;
            //--- アプリケーションからIFへの切替え文字列を消す ---
            for (int id = 0; id < m_ArrIsApplicationIf.Count; id++)
            {
                infIfApp = (XML_APPLICATION_INFO_ITEM)m_ArrIsApplicationIf[id];
                // Every entry in the list was added because its status was Loaded, so for this
                // Recall the test matches each item.
                if (infIfApp.strProgramStatus.Equals(DEF_Loaded))
                {
                    // Marks the application Unloaded in applicationSwitch by name. The check below
                    // tests ret from the earlier update loop, not this call's outcome.
                    xml.UpdateAppProgramStatus(infIfApp.strName, DEF_Unloaded);
                    if (false == ret) return(false);
                }
            }

            return (ret);
        }
        //==================================================================================================================
        //== FUNCTION : SaveLastParamConfig
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// LastParamConfigXmlファイルXMLデータの保存
        /// （Save処理・本関数は、applicationSwitch.xmlファイルからLastParamConfigXml.xmlファイルへのデータ変換を行う）
        /// </summary>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        public bool SaveLastParamConfig()
        {
            // Same read sequence as Save, but the destination is the LastParamConfig file through
            // its own object, so m_XmlBase is not used.
            m_ArrAppLoad.Clear();
            m_ArrAppUnload.Clear();
            //-------------------------------------------------------------------------
            //--- applicationSwitch.xmlファイルのデータ取得 ---
            ApplicationSwitchXml xml = new ApplicationSwitchXml();
            XML_APPLICATION_DEFINE_ITEM[] dfn = new XML_APPLICATION_DEFINE_ITEM[2];
            bool ret = xml.GetApplicationDefine(ref dfn);
            if (false == ret) return (false);

            System.Collections.ArrayList lstOption = new System.Collections.ArrayList();
            ret = xml.GetSoftOptionData(ref lstOption);
            if (false == ret) return (false);

            System.Collections.ArrayList lstResrc = new System.Collections.ArrayList();
            ret = xml.GetResources(ref lstResrc);
            if (false == ret) return (false);

            System.Collections.ArrayList lstApp = new System.Collections.ArrayList();
            ret = xml.GetApplications(ref lstApp);
            if (false == ret) return (false);

            //--- LastParamConfigファイルXMLデータ全削除 ---
            LastParamConfigXml xmlLastConfig = new LastParamConfigXml();
            // Clearing runs only after all four reads succeed, so a read failure leaves the
            // LastParamConfig file unchanged.
            ret = xmlLastConfig.ClearApplicationRoot_LastParamConfig();
            if (false == ret) return (false);

            //--- LastParamConfigファイルXMLデータ作成 ---
            ret = xmlLastConfig.SetApplicationDefine(dfn);
            if (false == ret) return (false);

            // As in Save, a failure stops the sequence with the target already cleared and only
            // the earlier sections written.
            ret = xmlLastConfig.SetSoftOptionData(lstOption);
            if (false == ret) return (false);

            ret = xmlLastConfig.SetResources(lstResrc);
            if (false == ret) return (false);

            ret = xmlLastConfig.SetApplications(lstApp);
            if (false == ret) return (false);

            return (ret);
        }

        //--------------------------------------------------------------------------------------
        //  サブノーマル関数
        //--------------------------------------------------------------------------------------
        //==================================================================================================================
        //== FUNCTION : Check_ProduectType
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// プロダクトのチェック
        /// </summary>
        /// <param name="strProductType">out.プロダクト情報</param>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        private bool Check_ProduectType(out string strProductType)
        {
            // Only forwards the lookup result; no check on the value is made.
            bool ret = false;
            strProductType = "";

            //--- ProductTypeの取得 ---
            ret = GetBasicData_ProduectType( ref strProductType );
            // Returning on false before the final return has no effect now; the result is the same
            // either way.
            if (false == ret) return (false);			//--- ※将来機能の追加対応に備えて実装 ---

            return (ret);
        }
        //==================================================================================================================
        //== FUNCTION : Check_OptionInfo
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// ハードウェアオプション情報のチェック
        /// </summary>
        /// <param name="xmlStruct">out.オプション情報</param>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        private bool Check_OptionInfo(out XmlDataInfo xmlStruct)
        {
            //-------------------------------------------------------------------------
            //--- ハードウェアオプション情報の取得 ---
            return GetBasicData_HardOptionData( out xmlStruct );
        }
        //==================================================================================================================
        //== FUNCTION : GetBasicData_ProduectType
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// ProduectTypeの取得
        /// </summary>
        /// <param name="strProductType">ref.ProduectType情報</param>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        private bool GetBasicData_ProduectType(ref string strProductType)
        {
            // Looks up DEF_ProductType in the first element matching BasicData/Attribute and
            // writes the found text into strProductType. The return value reports whether the
            // lookup succeeded.
            return(m_XmlBase.FindElementSelectNum(1, DEF_BasicData_Base_Attr, DEF_ProductType, ref strProductType));
        }
        //==================================================================================================================
        //== FUNCTION : GetBasicData_HardOptionData
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// HardOptionの取得
        /// </summary>
        /// <param name="xmlStruct">out.HardOption情報</param>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        private bool GetBasicData_HardOptionData( out XmlDataInfo xmlStruct )
        {
            // Collects every element under HardOptionData/Attribute into xmlStruct in a single
            // call.
            string tmpPath = DEF_HardOptionData_Attr;
            return (m_XmlBase.GetElementDataList(tmpPath, out xmlStruct));
        } 
        //***********************************************************************************
        //*** LastParamConfigXml　↔ ApplicationSwitchXml　間の関数群
        //***
        //*** （現時点で相互に通信を行っている。）
        //***
        //***********************************************************************************                
        //==================================================================================================================
        //== FUNCTION : Cancel
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// LastParamConfigファイルXMLデータのコピー・保存
        /// （Cancel処理・本関数は、LastParamConfigXml.xmlファイルからApplicationSwitchXml.xmlファイルへのデータ変換を行う）
        /// </summary>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        public bool Cancel()
        {
            // Cancel restores applicationSwitch from LastParamConfig, the store written by
            // SaveLastParamConfig.
            m_ArrAppLoad.Clear();
            m_ArrAppUnload.Clear();
            //-------------------------------------------------------------------------
            //--- LastParamConfigファイルのデータ取得 ---

            LastParamConfigXml xml = new LastParamConfigXml();
            // The four sections are read from LastParamConfig first. Any failure returns false
            // before applicationSwitch is modified.
            XML_APPLICATION_DEFINE_ITEM[] dfn = new XML_APPLICATION_DEFINE_ITEM[2];
            bool ret = xml.GetApplicationDefine(ref dfn);
            if (false == ret) return (false);

            System.Collections.ArrayList lstOption = new System.Collections.ArrayList();
            ret = xml.GetSoftOptionData(ref lstOption);
            if (false == ret) return (false);

            System.Collections.ArrayList lstResrc = new System.Collections.ArrayList();
            ret = xml.GetResources(ref lstResrc);
            if (false == ret) return (false);

            System.Collections.ArrayList lstApp = new System.Collections.ArrayList();
            ret = xml.GetApplications(ref lstApp);
            if (false == ret) return (false);

            //-------------------------------------------------------------------------
            //--- 元XMLファイルの取得・比較により、Load／Unload 決定
            ApplicationSwitchXml xmlAppBckup = new ApplicationSwitchXml();
            // Reads the current applicationSwitch applications before they are erased. The
            // comparison needs the state that is about to be replaced.
            System.Collections.ArrayList lstAppBckup = new System.Collections.ArrayList();
            ret = xmlAppBckup.GetApplications(ref lstAppBckup);
            if (false == ret) return (false);

            // Current applicationSwitch entries are passed as the first argument and
            // LastParamConfig entries as the second, matching how Recall orders them. Either list
            // being empty makes Cancel fail here.
            ret = CreateLoadUnloadList(lstAppBckup, lstApp);
            if (false == ret) return (false);

            //--- applicationSwitch.xmlファイルのデータ全削除・更新 ---
            ret = xmlAppBckup.ClearApplicationRoot_AppSw_ApplicationRootsAll();
            if (false == ret) return (false);

            //--- applicationSwitch.xmlファイルのデータ作成 ---
            ret = xmlAppBckup.SetApplicationDefine(dfn);
            // Written after ClearApplicationRoot_AppSw_ApplicationRootsAll removed the old
            // content, in the same section order as Save.
            if (false == ret) return (false);

            ret = xmlAppBckup.SetSoftOptionData(lstOption);
            if (false == ret) return (false);

            ret = xmlAppBckup.SetResources(lstResrc);
            if (false == ret) return (false);

            ret = xmlAppBckup.SetApplications(lstApp);
            if (false == ret) return (false);

            return (ret);
        }
        //==================================================================================================================
        //== FUNCTION : CreateLoadUnloadList
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Load／Unload アプリケーションリスト作成
        /// </summary>
        /// <param name="ArrApplication">lstApp</param>
        /// <param name="ArrSaveRecall">  lstSwApp</param>
        /// <returns>bool: True  = 成功
        ///               False = 失敗</returns>
        //==================================================================================================================
        private bool CreateLoadUnloadList(System.Collections.ArrayList ArrApplication,
                                          System.Collections.ArrayList ArrSaveRecall)
        {
            // The method returns true whenever both inputs are non-empty; no later step changes
            // ret.
            bool ret = true;
            //-------------------------------------------------------------------------
            //--- 初期値チェック ---
            if (0 == ArrApplication.Count)
            {
                return false;
            }
            if (0 == ArrSaveRecall.Count)
            {
                return false;
            }

            // Reached only with two non-empty lists. An empty input returns false earlier and
            // leaves the previous contents of both lists in place.
            m_ArrAppLoad.Clear();
            m_ArrAppUnload.Clear();
            XML_APPLICATION_INFO_ITEM infAppl;
            XML_APPLICATION_INFO_ITEM infSave;
            //-------------------------------------------------------------------------
            //--- LoadList／UnloadListの作成① ---
            //***アプリケーションX<->バックアップファイルXMLデータ Xがアプリケーションデータ
            for (int appid = 0; appid < ArrApplication.Count; appid++)
            {
                // Records whether any entry in the other store shares this application's name.
                bool softSameFlg = false;
                infAppl = (XML_APPLICATION_INFO_ITEM)ArrApplication[appid];
                //***アプリケーションX<->バックアップファイルXMLデータ Xがバックアップデータ
                for (int id = 0; id < ArrSaveRecall.Count; id++)
                {
                    infSave = (XML_APPLICATION_INFO_ITEM)ArrSaveRecall[id];
                    // Names are matched with string.Equals, which is case-sensitive, so "App" and
                    // "app" count as different applications.
                    if (infAppl.strName.Equals(infSave.strName))
                    {
                        softSameFlg = true;

                        // Unload when the current entry is Loaded and the other store's is not.
                        // The item added is the other store's entry, not the current one.
                        if (infAppl.strProgramStatus.Equals(DEF_Loaded) &
                            !infSave.strProgramStatus.Equals(DEF_Loaded))
                        {//--- Aplication(X) をUnload
                            // The break ends the scan on a status mismatch. When both statuses
                            // agree the scan continues, so a later entry with the same name can
                            // still be compared.
                            m_ArrAppUnload.Add(infSave);
                            break;
                        }
                        // Load when the current entry is not Loaded but the other store's is. Both
                        // sides of & are always evaluated.
                        if (!infAppl.strProgramStatus.Equals(DEF_Loaded) &
                            infSave.strProgramStatus.Equals(DEF_Loaded))
                        {//--- Aplication(X) をLoad
                            // Example: current {A:Loaded, B:Unloaded, C:Loaded} and other
                            // {A:Unloaded, B:Loaded, D:Loaded} give Load [B] so far from this
                            // first pass.
                            m_ArrAppLoad.Add(infSave);
                            break;
                        }
                    }
                }//for (int id = 0; id < ArrSaveRecall.Count; id++)
                // An application that is loaded now but absent from the other store is unloaded.
                // In the example, C goes to Unload and to m_ArrIsApplicationIf, giving Unload [A,
                // C].
                if (false == softSameFlg && infAppl.strProgramStatus.Equals(DEF_Loaded))
                {
                    m_ArrAppUnload.Add(infAppl);
                    m_ArrIsApplicationIf.Add(infAppl);
                }
            }//for (int appid = 0; appid < ArrApplication.Count; appid++)

            //アプリケーションX<->バックアップファイルXMLデータ Xがバックアップデータ
            for (int i = 0; i < ArrSaveRecall.Count; i++)
            {
                // The second pass looks for applications that exist only in the other store.
                bool appfoundflg = false;
                infSave = (XML_APPLICATION_INFO_ITEM)ArrSaveRecall[i];
                //アプリケーションX<->バックアップファイルXMLデータ Xがアプリケーションデータ
                for (int j = 0; j < ArrApplication.Count; j++)
                {
                    infAppl = (XML_APPLICATION_INFO_ITEM)ArrApplication[j];
                    // The inner loop has no break; it only records whether any current entry has
                    // this name.
                    if (infSave.strName.Equals(infAppl.strName))
                    {
                        appfoundflg = true;
                    }
                }//for (int j = 0; j < ArrApplication.Count; j++)
                // In the example, D is absent from the current list and Loaded, so it is added,
                // giving Load [B, D]. Entries that exist only in the other store and are not
                // Loaded are ignored.
                if(false==appfoundflg && infSave.strProgramStatus.Equals(DEF_Loaded))
                {
                    m_ArrAppLoad.Add(infSave);
                }
            }// for (int i = 0; i < ArrSaveRecall.Count; i++)
            // The lists are returned through the fields, not through the return value.
            return (ret);
        }
        //==================================================================================================================
        //== FUNCTION : GetArrAppLoad
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Loadすべきアプリケーションリスト取得
        /// </summary>
        /// <returns>bool: ArrayList</returns>
        //==================================================================================================================
        public System.Collections.ArrayList GetArrAppLoad()
        {
            // Returns the field itself, so the caller shares the list and its contents change on
            // the next Recall, Cancel, Save or SaveLastParamConfig.
            return (m_ArrAppLoad);
        }
        //==================================================================================================================
        //== FUNCTION : GetArrAppUnload
        //------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Unloadすべきアプリケーションリスト取得
        /// </summary>
        /// <returns>bool: ArrayList</returns>
        //==================================================================================================================
        public System.Collections.ArrayList GetArrAppUnload()
        {
            // Same sharing as GetArrAppLoad: the caller receives the live list held by this
            // instance.
            return (m_ArrAppUnload);
        }

        //==================================================================================================================
        //== FUNCTION : GetFileList
        //------------------------------------------------------------------------------------------------------------------
        //  XML Data 見出し(Root)情報出力用 
        //==================================================================================================================
        public bool GetFileList(ref System.Collections.ArrayList ArrFileName)
        {
            // Reloads the SaveRecall file so the names reported are the ones stored on disk.
            bool ret = m_XmlBase.XmlDocLoad();
            if (false == ret)  return (false);
            int num = 0;
            int num2 = 0;
            string strFN="";
            // num is read but not used afterwards. The call still fails the method when the lookup
            // itself reports false.
            ret = m_XmlBase.GetSameElement("/SignalAnalyzerProject/ApplicationRoot", ref num);
            if (false == ret) return (false);
            // num2 counts FileList/Attribute elements under any ApplicationRoot. Each one is read
            // by its 1-based position in the loop.
            ret = m_XmlBase.GetSameElement("/SignalAnalyzerProject/ApplicationRoot" + "/FileList/Attribute", ref num2);
            if (false == ret) return (false);
            for (int i = 0; i < num2; i++)
            {
                // Reads DEF_FileName from element i + 1; for example, num2 = 3 reads elements 1, 2
                // and 3.
                ret = m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/ApplicationRoot" + "/FileList/Attribute",
                                                     DEF_FileName, ref strFN);
                // Appends to the caller's list without clearing it. strFN keeps its previous value
                // from one pass to the next.
                ArrFileName.Add(strFN);
            }
            return (true);
        }

        //==================================================================================================================
        //== FUNCTION : SaveBaseHardOption
        //------------------------------------------------------------------------------------------------------------------
        //=== BasicData & HardOptionData に保存中の情報上書き
        //==================================================================================================================
        public bool SaveBaseHardOption(System.Collections.ArrayList arrProduct
                                      , System.Collections.ArrayList hOptLicAll)
        {
            // Rewrites the stored product identity and hardware options in one load–edit–save
            // cycle on the SaveRecall file.
            bool ret = true;
            //--- XMLデータの読み込み ---
            ret = m_XmlBase.XmlDocLoad();
            if (false == ret) return(false);
            //--- BasicData 保存 ---
            UpdateBaseData(DEF_Company      , (string)arrProduct[0]);
            UpdateBaseData(DEF_ProductType  , (string)arrProduct[1]);
            UpdateBaseData(DEF_SerialNumber , (string)arrProduct[2]);
            UpdateBaseData(DEF_Version      , (string)arrProduct[3]);
            //--- HardOptionData 削除→(あれば)保存 
            if (0 <= hOptLicAll.Count)
            {
                // Count is never negative, so this always runs. An empty hOptLicAll still rebuilds
                // HardOptionData, with no entries.
                ClearHardOptionData(hOptLicAll);
            }
            //--- XMLデータの保存 ---
            ret = m_XmlBase.XmlDocSave();
            // Saving is the only step whose failure changes the result. A BasicData update or
            // option write that returns false is not reported.
            if (false == ret) return (false);
            return(ret);
        }
        //--------------------------------------------------------------------------------------
        // 更新 BaseData
        //--------------------------------------------------------------------------------------
        public bool UpdateBaseData(string strName,string strValue)
        {
            // Updates a value only when exactly one matching Attribute exists; zero or several
            // matches return false without writing.
            bool ret = true;
            //--- Attributeエレメント検索 ---
            int num = 0;
            // For strName "Company" the XPath is
            // /SignalAnalyzerProject/BasicData/Attribute[@Name='Company'], and num receives the
            // match count.
            ret = m_XmlBase.GetSameElement(DEF_BasicData_Base + 
                                           "/Attribute[@Name='" + strName + "']", ref num);
            //--- Attributeエレメント存在確認 ---
            if (false == ret || 1 != num)
            {
                return (false);
            }
            // Writes strValue under the name strName on the single matched element, index 1.
            ret = m_XmlBase.UpdateElementSelectNum(1, DEF_BasicData_Base +
                                                   "/Attribute[@Name='" + strName + "']", 
                                                   strName, strValue);
            if (false == ret)
            {
                return (false);
            }       
            return (ret);
        }
        //==================================================================================================================
        //== FUNCTION : ClearHardOptionData
        //------------------------------------------------------------------------------------------------------------------
        //=== HardOptionData 削除→情報保存
        //==================================================================================================================
        public bool ClearHardOptionData(System.Collections.ArrayList hOptLicAll)
        {
            // Old hardware option names are removed before the new list is written, so entries
            // from another serial number do not remain.
            bool ret = false;
            //-------------------------------------------------------------------------
            //--- HardOption　の削除（存在すれば、なくてもエラーにはしない） ---
            int num = 0;
            // A missing HardOptionData section is not an error; it only skips the removal step.
            ret =  m_XmlBase.GetSameElement(DEF_HardOptionData_Base, ref num);      //--- Serial番号違いの読み込みコトもあり得るため、前のXMLファイル削除
            if (1 <= num)
            {
                // The removal result is discarded and ret is forced to true, so a failed removal
                // does not stop the rewrite.
                ret = m_XmlBase.DeleteAttributeElementAll(DEF_HardOptionData_Attr, DEF_Name);//--- 属性 "Name" をすべて削除 
                ret = true;
            }
            // Adds a HardOptionData child under the first SignalAnalyzerProject element. This runs
            // whether or not the section already existed.
            ret = m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject", DEF_HardOptionData);
            if (false == ret) return (false);
            
            //--- "OFF"があることを考慮
            if (0 < hOptLicAll.Count)
            { 
                // Each option gets its own Attribute element, written in the order given in
                // hOptLicAll, including entries whose switch is off.
                int numNow = 0;
                for (int i = 0; i < hOptLicAll.Count; i++)
                {
                    XML_LICENSE_OPTION_LICENSE hOptLic 
                        = (XML_LICENSE_OPTION_LICENSE)hOptLicAll[i];
                    // A new Attribute is appended under the first HardOptionData before its
                    // attributes are set.
                    ret = m_XmlBase.SetChildElementSelectNum(1, DEF_HardOptionData_Base, DEF_Attribute);
                    if (false == ret) return (false);
                    // numNow becomes the count of matching Attribute elements, which is the index
                    // of the one just appended. With two already present, numNow is 3.
                    ret = m_XmlBase.GetSameElement(DEF_HardOptionData_Attr, ref numNow);
                    if (false == ret) return (false);

                    // Sets Name to the option number and then Value to the option switch on
                    // element numNow.
                    ret = m_XmlBase.SetAttributeElementSelectNum(numNow, 
                                                            DEF_HardOptionData_Attr, DEF_Name,
                                                            hOptLic.strOptionNo);
                    if (false == ret) return (false);
                    ret = m_XmlBase.SetAttributeElementSelectNum(numNow, 
                                                            DEF_HardOptionData_Attr, DEF_Value,
                                                            hOptLic.strOptionSwitch);
                    if (false == ret) return (false);
                }
            }
            return (ret);
        }
    }
}
