/*
 * Holds one shared set of fonts and colours for drawing an item in its selected or unselected
 * state, built once in static fields and exposed through read-only static properties. The two
 * fonts differ only in weight, bold when selected and regular otherwise. The background changes
 * from light gray to white on selection, while the text stays black in both states.
 */
using System;
using System.Drawing;

namespace ConfigView
{
    /// <summary>
    /// 各コントロールやタブで使用される定数などをまとめたクラス
    /// </summary>
    public sealed class ConfigViewCommon
    {
        /// <summary>
        /// 選択時フォント
        /// </summary>
        private static Font m_Font_Selected = new Font("MS UI Gothic", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(128)));
        /// <summary>
        /// 未選択時フォント
        /// </summary>
        private static Font m_Font_UnSelected = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
        /// <summary>
        /// 選択時背景色
        /// </summary>
        private static Color m_Color_Back_Selected = System.Drawing.Color.White;
        /// <summary>
        /// 未選択時背景色
        /// </summary>
        private static Color m_Color_Back_UnSelected = System.Drawing.Color.LightGray;
        /// <summary>
        /// 選択時文字色
        /// </summary>
        private static Color m_Color_Fore_Selected = System.Drawing.Color.Black;
        /// <summary>
        /// 未選択時文字色
        /// </summary>
        private static Color m_Color_Fore_UnSelected = System.Drawing.Color.Black;
        #region Property
        /// <summary>
        /// Returns the same static Font object on every call, so a caller that disposes it leaves
        /// every other user of this property with a disposed font; the same holds for
        /// Font_UnSelected.
        /// </summary>
        public static Font Font_Selected
        {
            get
            {
                return m_Font_Selected;
            }
        }
        public static Font Font_UnSelected
        {
            get
            {
                return m_Font_UnSelected;
            }
        }
        public static Color Color_Back_Selected
        {
            get
            {
                return m_Color_Back_Selected;
            }
        }
        public static Color Color_Back_UnSelected
        {
            get
            {
                return m_Color_Back_UnSelected;
            }
        }
        public static Color Color_Fore_Selected
        {
            get
            {
                return m_Color_Fore_Selected;
            }
        }
        public static Color Color_Fore_UnSelected
        {
            get
            {
                return m_Color_Fore_UnSelected;
            }
        }
        #endregion
    }
}
