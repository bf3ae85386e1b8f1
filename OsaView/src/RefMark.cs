/*
 * Draws the text "REF" near the left edge of the graph in log scale and hides it in linear scale.
 * Its vertical position depends on whether the active trace is being calculated and whether
 * normalization is on. Initialize only creates the text object and registers no parameter
 * notifications, so Update runs only when it is called from elsewhere.
 */
using System;
using System.Drawing;


using GraphLibrary;
using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
    /// <summary>
    /// リファレンスマークマーカ
    /// </summary>
    public class RefMark : GraphPartsBase
    {
		private StrObject text;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RefMark()
		{
		}

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="graphInstance">グラフインスタンス</param>
        public override void Initialize(OSAGraph graphInstance)
		{
			base.Initialize( graphInstance );

            // テキスト設定
            text = new StrObject(graphInstance, null, 0);
			text.FontSize = 12;
			text.FontWeight = 400;
			text.TextColor = Color.White;
		}

        /// <summary>
        /// リファレンスマークマーカを更新する
        /// </summary>
        /// <param name="id">呼び出し元ID</param>
        /// <param name="newvalue">リファレンスデータ</param>
        public override void Update(long id, Object newvalue)
		{
			if (IsNullParamLib())
			{
				return;
			}

			// リニアスケール時(リファレンスなし)
            if (paramLib.IsLogScale() == false)         
			{
                SetObjectEnable(text, false);
				osaGraph.IsNeedRedraw = true;
				return;
			}

			bool normalized = paramLib.IsNormalize();	// 正規化スイッチ測定タイプ
            bool isActivTrace = paramLib.IsActTraceCalc();                  // アクティブトレース

			// X is fixed at 3 pixels; Y is chosen below, and AddOffsetPoint is applied before
			// drawing.
			Point textMarkXY = new Point(3, 0);
			int yPos = 0;

            // The divisions are integer divisions. With Height 600 and FontSize 12, a normalized
            // active trace or a base or compare trace gives 600/6+6 = 106, while an active trace
            // without normalization gives 300-6 = 294.
            if (isActivTrace)      // アクティブトレース
			{
				if (normalized)		// 正規化有効
				{
					yPos = osaGraph.Height / 6 + text.FontSize / 2;
					textMarkXY.Y = yPos;
				}
				else				// 正規化無効
				{
					yPos = osaGraph.Height / 2 - text.FontSize / 2;
					textMarkXY.Y = yPos;
				}
			}
			else					// ベース/比較トレース
			{
	          	yPos = osaGraph.Height / 6 + text.FontSize / 2;
				textMarkXY.Y = yPos;
			}

			// 表示
			text.SetData(AddOffsetPoint(textMarkXY), "REF");
            SetObjectEnable(text, true);
			osaGraph.IsNeedRedraw = true;
		}
    }
}
