/*
 * Holds product information as fixed-length strings that the interop marshaller copies inline,
 * each field's buffer size taken from the PRODUCT enum, so the field order and these lengths
 * together fix the native layout.
 */
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    //
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
    // %/// 製品情報
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%

    /// <summary>
    /// 製品情報構造体
    /// </summary>
    public struct DCNT_PRODUCT_INFO_ITEM
    {
        /// <summary>
        /// ByValTStr reserves 32 characters in place, and a longer string is cut to 31 plus a
        /// terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)(PRODUCT.ARTICLE_NAME_LEN))]
        public string strNameOfArticle;         // 名称
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)(PRODUCT.MODEL_NAME_LEN))]
        public string strModelName;             // 機種名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)(PRODUCT.CLASSIF_LEN))]
        public string strClassif;               // 分類
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)(PRODUCT.SERIAL_NUM_LEN))]
        public string strSerialNum;             // 製造番号

        // Usb
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)(PRODUCT.VENDOR_ID_LEN))]
        public string strUsbVendorID;           // Vendor ID
        /// <summary>
        /// The vendor ID and product ID fields each take 16 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)(PRODUCT.PRODUCT_ID_LEN))]
        public string strUsbProductID;          // Product ID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)(PRODUCT.USB_SERIAL_NUMBER_LEN))]
        public string strUsbSerialNumber;       // UsbSerialNumber
    }

}
