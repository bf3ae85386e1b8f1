/*
 * Provides two enums: one records whether a call came from a view control or a remote control, and
 * the other is an OFF/ON file status.
 */
namespace ConfigDoc {
    /*******************************************************************************/
    //  Enum : enControlFrom
    //      コントロールから呼び出されているかどうか
    /*******************************************************************************/
    public enum enControlFrom {
        /// <summary>
        /// View has the value 0, so an unset field of this type reads as View.
        /// </summary>
        View,                   // コントロールから呼び出されている
        Remote                  // リモートコントロールから呼び出されている
    };

    /*******************************************************************************/
    //  Enum : enFileStatus
    /*******************************************************************************/
    public enum enFileStatus {
        /// <summary>
        /// OFF is 0 and ON is 1, so the default status is OFF.
        /// </summary>
        OFF,
        ON
    }
};
