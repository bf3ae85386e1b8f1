/*
 * Provides a menu whose key 8 can become a Close key that ends the current entry.
 * closeNeedParamDic holds parameter IDs that subclasses register. While it is non-empty, each
 * opening swaps key 8 for the Close button, enabled only when the current entry parameter's ID is
 * registered. Presses on keys 1 to 7 update Close before their base handler runs. Pressing Close
 * clears the entry and reruns the opening step, so the key state is recomputed.
 */
using System;
using OsaClassLibrary;
using System.Collections.Specialized;

// Platform部品のために使うもの
using AppMainPlatform;		// アプリ全体の管理
using OSAParam;				// OSAのパラメータ
using AnalyzerCommonDef;	// 共通定義

namespace OsaView
{
    /// <summary>
    /// 「Close」付きメニュー（MENU）処理クラス.
    ///	created : 2007/05/21
    /// </summary>
    public class MenuMenuClose : OSAMenuBase
    {
        /// <summary>
        /// Close時にCloseボタン表示させるパラメータ定義プロパティ
        /// </summary>
        public ListDictionary CloseNeedParamDic
        {
            // Subclasses add IDs through this property after base.Initialize; while the dictionary
            // stays empty, key 8 is left untouched.
            set { closeNeedParamDic = value; }
            get { return closeNeedParamDic; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform">照会先</param>
        /// <param name="paramArray">パラメータ</param>
        public MenuMenuClose(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            // メニューの名称
            menuTitle = "";
            // このメニューのページ数
            // 大カテゴリ→小カテゴリ→小カテゴリ.....→小カテゴリ
            //     →小カテゴリ→大カテゴリ という順番で
            // ページ数を振ります。
            // 例えば、「大カテゴリ」→「小カテゴリ」→「More」→「小カテゴリ」
            //           →「小カテゴリ」→「Return」 という流れのメニューであれば
            //   大カテゴリはPageNo＝１,
            //   小カテゴリはPageNo＝２、４、５。
            PageNo = 1;
            // メニューの総ページ数
            // 今、実際に表示しているページ数ではなく、
            // このメニューを含めたそのメインキーが表示するメニューのページ数です。
            // 上の説明で言ったら、１から５なので
            //   PageMax＝５です。
            PageMax = 1;

            // Created in the constructor, so Contains and Count can be called before any ID is
            // registered.
            closeNeedParamDic = new ListDictionary();
        }

        #region 初期化
        // 初期化
        // メニューが作られた時に呼ばれる
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            // メニューFNCでのメニュー生成の時は、引数のコマンドは
            // nullが来るので、0のparamIDにコマンドを格納して渡します。
            ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Close exists only after Initialize ran with both arrays non-null; until then
                // ActivateCloseButton does nothing.
                close = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
            }
        }

        #endregion 初期化

        // メニューに入るときの処理
        public override void BeforeLoadMenu()
        {
			// Key 8 is swapped and its enabled state computed before base.BeforeLoadMenu runs.
			SetCloseButton();

			// メニューオープン前の処理
			base.BeforeLoadMenu();
        }

        #region ファンクションキー関連処理
        public override void OnFunctionButton1()
        {
            // Close is updated from the pressed key before the base handler runs; keys 2 to 7
            // below follow the same order.
            ActivateCloseButton(Button1);
            base.OnFunctionButton1();
        }

        public override void OnFunctionButton2()
        {
            ActivateCloseButton(Button2);
            base.OnFunctionButton2();
        }

        public override void OnFunctionButton3()
        {
            ActivateCloseButton(Button3);
            base.OnFunctionButton3();
        }

        public override void OnFunctionButton4()
        {
            ActivateCloseButton(Button4);
            base.OnFunctionButton4();
        }

        public override void OnFunctionButton5()
        {
            ActivateCloseButton(Button5);
            base.OnFunctionButton5();
        }

        public override void OnFunctionButton6()
        {
            ActivateCloseButton(Button6);
            base.OnFunctionButton6();
        }

        public override void OnFunctionButton7()
        {
            ActivateCloseButton(Button7);
            base.OnFunctionButton7();
        }

        /// <summary>
        /// With no entry parameter active, pressing key 8 does nothing here, because the base
        /// handler is not called.
        /// </summary>
        public override void OnFunctionButton8_Down()
        {
            // エントリーパラメータがあったら、Closeさせて抜ける
            if (SaPlatform.SaEntryInfo.entryParam != null)
            {
                // nullで閉じる
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                // After the entry is cleared, rerunning the opening step makes
                // IsEntryParamNeedClose return false, so Close is disabled again.
                this.BeforeLoadMenu();
            }
        }
        #endregion ファンクションキー関連処理

        /// <summary>
        /// Recomputes Close without the base opening step, for callers that need key 8 refreshed
        /// while the menu stays open.
        /// </summary>
        public void UpdateCloseButton()
        {
			SetCloseButton();
		}

        /// <summary>
        /// Returns true only when an entry parameter is active and its ID is a key in
        /// closeNeedParamDic. Example: with IDP_NUM_COND_SWEEP_AVERAGE registered and sweep average
        /// being entered, the result is true; with no entry, it is false.
        /// </summary>
        protected Boolean IsEntryParamNeedClose()
        {
            if (SaPlatform.SaEntryInfo.entryParam == null)
            {
                return false;
            }
            else
            {
                Int64 id = SaPlatform.SaEntryInfo.entryParam.ID;

                // closeNeedParamDic に含まれていなければ抜ける
                if (closeNeedParamDic.Contains(id) == false)
                {
                    return false;
                }
            }

            return true;
        }

        private void SetCloseButton()
        {
            // Closeボタンの処理ができるのなら処理
			if( closeNeedParamDic.Count > 0 )
			{
                // Key 8 and close refer to the same ButtonInfo, so later changes to close.Enabled
                // show on key 8 directly.
                Button8 = close;
                close.Enabled = IsEntryParamNeedClose();
            }
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();
			// This runs after close.Enabled was computed, so Close reflects the entry that was
			// active before it is cleared here.
			if (viewParamLib != null && viewParamLib.IsPowerMonAutoMeasCal())
			{
				SaPlatform.SaEntryInfo.SetCurrentParameter(null);
			}
        }

        /// <summary>
        /// A pressed key whose parameter is enabled and registered enables Close. Otherwise, an
        /// enabled key disables Close. A disabled key with an unregistered parameter leaves Close
        /// as it was.
        /// </summary>
        private void ActivateCloseButton(ButtonInfo targetButton)
        {
            if (close == null)
            {
                return;
            }
            ParamBaseView targetParam = targetButton.ButtonParameter;
            if ((targetParam != null) && targetParam.Enabled
                && closeNeedParamDic.Contains(targetParam.ID))
            {
                close.Enabled = true;
            }
            else if (targetButton.Enabled)
            {
                close.Enabled = false;
            }
        }

        /// <summary>
        /// Keys are parameter IDs as Int64; the values are not read in this class.
        /// </summary>
        ListDictionary closeNeedParamDic = null;
        ButtonInfo close = null;
    }
}
