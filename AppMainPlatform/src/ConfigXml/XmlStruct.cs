using System;
using System.Collections;
using System.Web;

namespace AppMainPlatform.ConfigXml
{
    #region enum定義
    /// <summary>
    /// セーブ、リコール時の返り値
    /// </summary>
    public enum ReturnCodeSaveRecall
    {
        /// <summary>
        /// 成功
        /// </summary>
        SUCCESS = 0,
        /// <summary>
        /// 保存に失敗しました。
        /// </summary>
        WRITE_ERR = 1,
        /// <summary>
        /// 保存に失敗しました。
        /// <para>パラメータの長さが超えた場合</para>
        /// </summary>
        WRITE_ERR_LENGTH = 2,
        /// <summary>
        /// 読込みに失敗しました。
        /// </summary>
        READ_ERR = 3,
        /// <summary>
        /// 読込みに失敗しました。
        /// <para>オプションの不一致</para>
        /// </summary>
        OPTION_MISMATCH = 4,
        /// <summary>
        /// 読込みに失敗しました。
        /// <para>マシンモデルの不一致</para>
        /// </summary>
        MODEL_ERR = 5,
        /// <summary>
        /// 処理中
        /// </summary>
        NON_PROCESSING = 6,
    }

    /// <summary>
    /// アプリケーションスイッチに用いる情報のタイプ
    /// </summary>
    public enum enAppSwitchInfo
    {
        /// <summary>
        /// アプリケーション名
        /// </summary>
        AppName = 0,
        /// <summary>
        /// アプリケーション短縮名
        /// </summary>
        ShortName,
        /// <summary>
        /// 内部名
        /// </summary>
        InternalName,
        /// <summary>
        /// ユーザー表示名
        /// </summary>
        UserName,
    };
    #endregion

    #region 構造体

    /// <summary> ハードウェア情報 </summary>
    public struct XML_HARDWARE_VERSION_INFO
    {
        /// <summary> ファームウェア情報</summary>
        public String strFirmwareVersion;
        /// <summary> ファームウェア作成日</summary>
        public String strFirmwareDate;

        /// <summary> FPLDソフトBLD情報</summary>
        public String strFPGAVersion;
        /// <summary> FPLDソフトBLD日付</summary>
        public String strFPGADate;

        /// <summary> CPLDバージョン</summary>
        public String strCPLDVersion;
        /// <summary> CPLDバージョン作成日</summary>
        public String strCPLDDate;
    }

    /// <summary> license.xmlファイルから読み込んだ各種認定情報 </summary>
    public struct XML_LICENSE_CRETIFICATION_INFORMATION
    {
        /// <summary> ソフトライセンスの認定情報 </summary>
        public ArrayList ArrSoftLicense;

        /// <summary> SGライセンスの認定情報 </summary>
        public ArrayList ArrSgWaveLicense;

        /// <summary> ソフトオプションの認定情報 </summary>
        public ArrayList ArrSoftOption;

        /// <summary> ハードオプションの認定情報 </summary>
        public ArrayList ArrHardOption;
    }
    #endregion
}
