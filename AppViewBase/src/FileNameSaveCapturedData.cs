/*
 * Asks for the file name under which captured data are saved, starting from a default name. A
 * cancel is reported back to the owning MenuSaveCapturedData rather than closing this dialog. F7,
 * or Enter while the edit pallet's current code is "end", acts as Set; F8 acts as Cancel. Set
 * compares the typed name with the default and takes the Cancel path when they match, so only a
 * changed name reaches the base class's Set handling.
 */
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using AppLibBase;

using AppViewBase.Menu;

namespace AppViewBase
{
    /// -------------------------------------------------------------------
    /// <summary>
    /// 
    /// 
    /// 文字列入力ダイアログクラス
    /// 
    /// 
    /// </summary>
    /// -------------------------------------------------------------------
    public class FileNameSaveCapturedData : StringDialog
    {
        // 使用しているリソースを破棄する。
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// CapturedDataSaveメニューのインスタンス
        /// </summary>
        private MenuSaveCapturedData m_hMenuSaveCapturedData;
        /// <summary>
        /// デフォルトのファイル名
        /// </summary>
        protected string m_strDefaultName;
        /// <summary>
        /// Opened by MenuSaveCapturedData, which gets the Cancel key; defaultName is the name shown first
        /// (keeping it counts as a cancel).
        /// </summary>
        public FileNameSaveCapturedData(MenuSaveCapturedData menu, EventCollection events, Platform platform, MenuInfo dialogMenu, ViewParamString param, string defaultName)
            : base(events, platform, dialogMenu, param)
        {
            // components is created here so that Dispose has a container to release.
            InitializeComponent();
            m_hMenuSaveCapturedData = menu;
            m_strDefaultName = defaultName;
            // Seeding InputString with the same value kept in m_strDefaultName is what lets Set
            // detect an untouched name.
            InputString = defaultName;
        }
        /// -----------------------------------------------------------
        /// <summary>
        ///              
        /// リソースの後始末をする。
        /// 
        /// </summary>
        /// <param name="disposing">
        /// マネージャ リソースが破棄される場合は true。
        /// アンマネージャ リソースだけが破棄される場合は false。</param>
        /// -----------------------------------------------------------
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region デザイナで生成されたコード

        /// -----------------------------------------------------------
        /// <summary>
        /// 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// 
        /// </summary>
        /// -----------------------------------------------------------
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// -----------------------------------------------------------
        /// <summary>
        /// 
        /// OnKeyDown
        /// 
        /// </summary>
        /// <param name="e">
        ///              
        /// </param>
        /// -----------------------------------------------------------
        protected override void OnKeyDown( KeyEventArgs e )
        {
            // Only Enter reaches base.OnKeyDown, and only when the pallet's current code is not
            // "end"; every key other than Enter, F7 and F8 is swallowed here.
            switch(e.KeyData)
            {
            case Keys.Enter:
                // The "end" key on the pallet confirms the input the same way F7 does.
                if( EditPallet.CurrentCode() == "end")
                {
                    OnDialogFunctionButton7_Down();
                }
                else
                {
                    base.OnKeyDown( e );
                }
                break;
            case Keys.F7:
                OnDialogFunctionButton7_Down();
                break;
            case Keys.F8:
                OnDialogFunctionButton8_Down();
                break;
            }
        }

        // ****************************************************************************
        /// <summary>
        /// Set ボタン押下時
        /// （入力された文字列の再チェック。
        /// 問題なければ終了させる。）
        /// </summary>
        // ----------------------------------------------------------------------------
        public override void OnDialogFunctionButton7_Down()
        {
            // ファイル名はデフォルトファイル名のままの場合
            if(string.Compare(InputString, m_strDefaultName) == 0)
            {
                // Cancelの処理を実行
                OnDialogFunctionButton8_Down();
                // Returning here keeps the base Set handling from running for an unchanged name;
                // string.Compare without options is case-sensitive, so with the default "Data01"
                // an input of "data01" still counts as changed.
                return;
            }

            base.OnDialogFunctionButton7_Down();
        }


        // ****************************************************************************
        /// <summary>
        /// Cancel ボタン押下時
        /// </summary>
        // ----------------------------------------------------------------------------
        public override void OnDialogFunctionButton8_Down()
        {
            // Nothing here closes the dialog; control passes to the owning menu's Cancel handler.
            m_hMenuSaveCapturedData.OnFileNameSaveCapturedDataFunctionButton8_Down();
        }
    }
}
