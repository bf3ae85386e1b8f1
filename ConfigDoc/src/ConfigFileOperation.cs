/*
 * Describes one operation on a configuration file as a struct. The struct holds a source path, a
 * destination path, a file kind taken from AppMainPlatform, and an ExeMode that selects move,
 * copy, delete or protect.
 */
#region Imports
using System;
using System.Windows.Forms;
using ConfigMainModule;
#endregion

namespace ConfigDoc {
    /*******************************************************************************/
    //  exeMode
    //      コンフィグファイルの操作モード。
    //          Move   ：ファイルの移動
    //          Copy   ：ファイルのコピー
    //          Delete ：ファイルの削除
    //          Protect：ファイルの存在を有効にする
    /*******************************************************************************/
    [Flags]
    public enum ExeMode : int {
        /****************/
        //  ファイルの移動/コピー
        /****************/
        Move = 0,
        Copy = 1,

        /****************/
        //  ファイルの削除
        /****************/
        Delete = 2,

        /****************/
        //  ファイルの存在を有効にする
        /****************/
        Protect = 3,
    }

    /*******************************************************************************/
    //  ファイル操作構造体
    /*******************************************************************************/
    public struct StFileOperation {
        /// <summary>
        /// Both paths are plain strings, and nothing here checks them for null or empty.
        /// </summary>
        public string strSrcFilePath;                   //  元ファイルパス
        public string strDstFilePath;                   //  出力先ファイルパス
        public AppMainPlatform.FileKind   fileKind;     //  ファイル種別
        /// <summary>
        /// Move has the value 0, so a zero-initialized StFileOperation selects Move unless this
        /// field is set.
        /// </summary>
        public ExeMode  exeMode;                        //  実行モード
    };

}	// namespace ConfigDoc
