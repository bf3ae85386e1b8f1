/*
 * Reads and edits the application-switch XML through a ConfigXML instance taken from the base
 * class once the constructor has set the file name and the two XPath roots. ClearApplications
 * loads the document, makes sure an empty Applications element sits under the parameters path, and
 * saves. When the base path is absent, it first builds the root skeleton: ApplicationRoot, its
 * Name attribute, ApplicationDefine, SoftOptionData, and Parameters with Flags and Resources.
 * GetApplicationStruct_FromUserName does not touch the XML; it scans an already-built list of
 * XML_APPLICATION_INFO_ITEM values for a user name. The XML steps return false on the first
 * failure, so only a run where every step succeeds reaches the save.
 */
namespace AppMainPlatform.ConfigXml;
using System.IO;

using System.Collections;
using System;
using AppMessageDefine;
using static AppMessageDefine.ApplicationSwitchDef;
using static AppMainPlatform.ConfigXml.ConfigXmlAppSwitch;

/// <summary>
///     [概要] アプリケーション切替情報XMLを処理するための基本クラスです。<br />
/// [概要]
/// </summary>
/// <remarks>エラー番号（EXC） : 6200	（見直し有り）<br />
/// [備考] </remarks>
public class ApplicationSwitchXml : ApplicationSwitchBase
{



    #region "メンバ変数"
    /// <summary>
    /// Obtained in the constructor after the file name and paths are set; every XML read and write
    /// in this class goes through this instance.
    /// </summary>
    private ConfigXML m_XmlBase; //XML入出力クラスインスタンス
    #endregion

    #region "ApplicationSwitchXml"
    /// <summary>
    ///     [概要] コンストラクタです。
    /// [概要]
    /// </summary>
    public ApplicationSwitchXml() : base()
    {
        // The file path is the directory constant and the file name constant joined by the
        // platform separator, for example dir + '\' + name on Windows.
        this.SetXmlFileNameBase(ApplicationSwitchBase.DEF_APPLICATIONSWITCH_FILE_PATH + System.IO.Path.DirectorySeparatorChar + ApplicationSwitchBase.DEF_APPLICATIONSWITCH_FILE_NAME);
        this.SetBasicPathBase("/SignalAnalyzerProject/ApplicationRoots");
        this.SetParametersPathBase("/SignalAnalyzerProject");
        this.m_XmlBase = this.GetXmlBase();
    }
    #endregion

    #region "ClearApplications"
    /// <summary>
    ///     [概要] 【データ部】<br />
    ///     アプリケーション情報を消去します。
    /// [概要]
    /// </summary>
    /// <returns>処理結果（True=正常、False=異常）</returns>
    /// <remarks>デフォルトでは上位キーのみ作成する。<br />
    /// [備考] </remarks>
    public override bool ClearApplications()
    {
        //初期化
        if (this.m_XmlBase.XmlDocLoad() == false)
            return false;

        //XMLパス存在チェック
        int iCntElement = 0;
        // The match count picks the branch: 1 means the skeleton already exists, and 0 means it
        // must be built.
        this.m_XmlBase.GetSameElement(this.GetBasePath(), ref iCntElement);
        if (iCntElement == 1)
        {
            //パス存在時の処理：
            //下位のみを削除して正常終了(Application以外の要素が無いので、XPATH記述無しでもOK)
            int iCnt = 0;
            // Clearing requires exactly one Applications element, so zero or several make the
            // method return false without saving.
            if (this.m_XmlBase.GetSameElement(this.GetParametersPath() + "/Parameters/Applications", ref iCnt) == false || iCnt != 1)
            {
                return false;
            }

            // Removes the existing Applications element together with its children; it is added
            // back empty after this branch.
            this.m_XmlBase.DeleteElementSelectNum(1, this.GetParametersPath() + "/Parameters/Applications");
        }
        else if (iCntElement == 0)
        {
            //パス無し時の処理：
            //XMLにアプリケーション以下の構造を書き込んで正常終了
            if (this.m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject", DEF_ApplicationRoot) == false)
            {
                return false;
            }

            // The new ApplicationRoot gets the Name attribute with the DEF_Configuration value
            // right after it is created.
            if (this.m_XmlBase.SetAttributeElementSelectNum(1, "/SignalAnalyzerProject/ApplicationRoot", DEF_Name, DEF_Configuration) == false)
            {
                return false;
            }

            // Children are appended in this order: ApplicationDefine, SoftOptionData and
            // Parameters, then Flags and Resources inside Parameters. Parameters must exist before
            // its children can be added.
            if (this.m_XmlBase.SetChildElementSelectNum(1, this.GetBasePath(), DEF_ApplicationDefine) == false)
            {
                return false;
            }

            if (this.m_XmlBase.SetChildElementSelectNum(1, this.GetBasePath(), DEF_SoftOptionData) == false)
            {
                return false;
            }

            if (this.m_XmlBase.SetChildElementSelectNum(1, this.GetBasePath(), DEF_Parameters) == false)
            {
                return false;
            }

            if (this.m_XmlBase.SetChildElementSelectNum(1, this.GetBasePath() + "/Parameters", DEF_Flags) == false)
            {
                return false;
            }

            if (this.m_XmlBase.SetChildElementSelectNum(1, this.GetBasePath() + "/Parameters", DEF_Resources) == false)
            {
                return false;
            }
        }
        // Both branches reach this step, which appends the new empty Applications element before
        // the document is saved.
        if (this.m_XmlBase.SetChildElementSelectNum(1, this.GetParametersPath() + "/Parameters", DEF_Applications) == false)
        {
            return false;
        }

        //XMLを保存する    
        return this.m_XmlBase.XmlDocSave();
    }
    #endregion

    #region "GetApplicationStruct_FromUserName"
    /// <summary>
    ///     [概要] 【データ部】<br />
    ///     アプリケーション定義情報から条件をひとつ指定してアプリケーション情報を取得します。
    /// [概要]
    /// </summary>
    /// <param name="enName">enAppSwitchInfo：比較する情報を指定します（今回はUserNameのみ）。</param>
    /// <param name="strName">String：比較する文字列</param>
    /// <param name="apInfoAll">ArrayList：XML_APPLICATION_INFO_ITEM構造体のコレクションのArrayList</param>
    /// <param name="apInfo">XML_APPLICATION_INFO_ITEM：取得したアプリケーション情報</param>
    /// <returns>処理結果（True=正常、False=異常）</returns>
    /// <remarks>異常時にはアプリケーション情報は「情報なし」を指定して終了する。<br />
    /// [備考] </remarks>
    public bool GetApplicationStruct_FromUserName(enAppSwitchInfo enName, string strName, ArrayList apInfoAll, out XML_APPLICATION_INFO_ITEM apInfo)
    {
        bool functionReturnValue = false;
        // As an out parameter, apInfo must be assigned before any return, including the null-list
        // exit.
        apInfo = new XML_APPLICATION_INFO_ITEM();

        // A null list gives false, with apInfo left as a freshly constructed item.
        if (apInfoAll is null)
            return false;

        //コレクションに格納している配列をチェック（この順序でリストに設定されている）
        for (int loopCnt = 0; loopCnt < apInfoAll.Count; loopCnt++)
        {
            // Each entry is cast without a check, so the list must hold only
            // XML_APPLICATION_INFO_ITEM values.
            apInfo = (XML_APPLICATION_INFO_ITEM)apInfoAll[loopCnt];

            //名前を指定して取得
            if (enName == enAppSwitchInfo.UserName)
            {
                //比較する名前から取得
                if (strName.CompareTo(apInfo.strUserName) == 0)
                {
                    // The first entry whose user name compares equal under the current culture
                    // wins. For example, with two entries named "A" at positions 0 and 2, the one
                    // at 0 is returned.
                    return true;
                }
            }
        }
        // Reached only when nothing matched; the result is false.
        return functionReturnValue;
    }
    #endregion

}
