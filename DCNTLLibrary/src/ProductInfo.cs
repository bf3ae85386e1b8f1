/*
 * Wraps the product and board information exports of DCntlLibrary.dll in instance methods. The
 * constructor stores one DCNT_INSTANCE_INFO, and every wrapper passes a copy of it, with its own
 * arguments, straight to the matching native export. Setters hand strings or structs to native
 * code. Getters either fill the caller's struct through ref, or read text into a fixed-capacity
 * StringBuilder and copy it into a ref string. All wrappers share one failure path: an exception
 * from the call becomes a message in m_strErrorMsg, which is then either thrown as a plain
 * Exception or reported as false.
 */
using System;
using RethrowException;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    public sealed class ProductInfo
    {
        /// <summary>
        /// Set once by the constructor and never changed. Each native call receives its own
        /// by-value copy.
        /// </summary>
        private DCNT_INSTANCE_INFO m_DCntlInstanceInfo;
        /// <summary>
        /// Written only in the catch paths. A successful call neither clears nor updates it, so it
        /// is null until the first caught failure and afterwards keeps the latest message, which
        /// may be empty.
        /// </summary>
        private string m_strErrorMsg;

        /// <summary>
        /// All imports use DllImport defaults: string and StringBuilder parameters are marshalled
        /// as ANSI text, and the bool result is read as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, DCNT_PRODUCT_INFO_ITEM stProduct);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref DCNT_PRODUCT_INFO_ITEM stProduct);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductNameOfArticle(DCNT_INSTANCE_INFO stDCntlInstanceInfo, string strNameOfArticle);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductNameOfArticle(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strNameOfArticle);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductModelName(DCNT_INSTANCE_INFO stDCntlInstanceInfo, string strModelName);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductModelName(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strModelName);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductClassif(DCNT_INSTANCE_INFO stDCntlInstanceInfo, string strClassif);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductClassif(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strClassif);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductSerialNum(DCNT_INSTANCE_INFO stDCntlInstanceInfo, string strSerialNum);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductSerialNum(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strSerialNum);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductUsbVendorID(DCNT_INSTANCE_INFO stDCntlInstanceInfo, string strUsbVendorID);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductUsbVendorID(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strUsbVendorID);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductUsbProductID(DCNT_INSTANCE_INFO stDCntlInstanceInfo, string strUsbProductID);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductUsbProductID(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strUsbProductID);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetProductUsbSerialNumber(DCNT_INSTANCE_INFO stDCntlInstanceInfo, string strUsbSerialNumber);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductUsbSerialNumber(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strUsbSerialNumber);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetProductInfoDataVer(DCNT_INSTANCE_INFO stDCntlInstanceInfo, System.Text.StringBuilder strDataVer);

        /// <summary>
        /// The board index goes through as given. This class never compares it with
        /// BOARD_INDEX_SIZE.DEF_BOARD_INFO_MAX (16).
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_SetBoardInformation(DCNT_INSTANCE_INFO stDCntlInstanceInfo, int nIndex, DCNT_BOARD_INFO stBoardInfo);
        [DllImport("DCntlLibrary.dll")]
        static extern private bool DCNTL_GetBoardInformation(DCNT_INSTANCE_INFO stDCntlInstanceInfo, int nIndex, ref DCNT_BOARD_INFO stBoardInfo);
       

        /// <summary>
        /// No method checks or replaces the stored value, so every call on this object targets the
        /// instance given here.
        /// </summary>
        public ProductInfo(DCNT_INSTANCE_INFO pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        /// <summary>
        /// Sends a whole product record in a single call; the individual field setters below each
        /// send one text value.
        /// </summary>
        public bool SetProductInfo(DCNT_PRODUCT_INFO_ITEM stProduct)
        {
            try
            {
                // Returns the native result directly. A native false means failure without an
                // exception and leaves m_strErrorMsg as it was.
                return DCNTL_SetProductInfo(m_DCntlInstanceInfo, stProduct);
            }
            catch
            {
                // The bare catch takes any exception raised during the native call, whatever its
                // type.
                IntPtr pResult;
                // Marshal.GetExceptionPointers refers to the exception being handled, so this call
                // must stay inside the catch block. The helper's returned pointer is then read as
                // a zero-terminated ANSI string.
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                // A non-empty message is thrown again as a new plain Exception that carries only
                // the text, so the original exception's type and stack are lost. An empty message
                // makes the method return false, the same as a native failure.
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// The caller's struct is both input and output: its current contents are marshalled in and
        /// the native values are copied back on return.
        /// </summary>
        public bool GetProductInfo(ref DCNT_PRODUCT_INFO_ITEM stProduct)
        {
            try
            {
                return DCNTL_GetProductInfo(m_DCntlInstanceInfo, ref stProduct);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// Each text setter passes the caller's string unchanged to one native export.
        /// </summary>
        public bool SetProductNameOfArticle(string strNameOfArticle)
        {
            try
            {
                // The string travels as a temporary zero-terminated ANSI copy for the duration of
                // the call, and a null reference arrives as a null pointer.
                return DCNTL_SetProductNameOfArticle(m_DCntlInstanceInfo, strNameOfArticle);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// Reads the article name through a caller-owned ref string instead of a return value,
        /// because the bool result is kept for success or failure.
        /// </summary>
        public bool GetProductNameOfArticle(ref string strNameOfArticle)
        {
            try
            {
                // A capacity of 32 sets the size of the buffer handed to native code, the largest
                // of the text getters here.
                var strData = new System.Text.StringBuilder(32);
                bool fResult = DCNTL_GetProductNameOfArticle(m_DCntlInstanceInfo, strData);
                // The caller's string is overwritten whenever the native call returns, whether
                // fResult is true or false. Only an exception, which skips this line, leaves it
                // unchanged.
                strNameOfArticle = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool SetProductModelName(string strModelName)
        {
            try
            {
                // Same flow as SetProductNameOfArticle, calling the model name export instead.
                return DCNTL_SetProductModelName(m_DCntlInstanceInfo, strModelName);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool GetProductModelName(ref string strModelName)
        {
            try
            {
                // The capacity here is 24, smaller than the 32 used for the article name.
                var strData = new System.Text.StringBuilder(24);
                bool fResult = DCNTL_GetProductModelName(m_DCntlInstanceInfo, strData);
                strModelName = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool SetProductClassif(string strClassif)
        {
            try
            {
                // Sends strClassif as ANSI text. A null reference is passed as a null pointer.
                return DCNTL_SetProductClassif(m_DCntlInstanceInfo, strClassif);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// Follows the same read-then-copy order as GetProductNameOfArticle, so a false result can
        /// still replace the caller's string.
        /// </summary>
        public bool GetProductClassif(ref string strClassif)
        {
            try
            {
                // Capacity 24, the same as the model name and serial number reads.
                var strData = new System.Text.StringBuilder(24);
                bool fResult = DCNTL_GetProductClassif(m_DCntlInstanceInfo, strData);
                strClassif = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool SetProductSerialNum(string strSerialNum)
        {
            try
            {
                // Same single-call pattern as the other text setters.
                return DCNTL_SetProductSerialNum(m_DCntlInstanceInfo, strSerialNum);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool GetProductSerialNum(ref string strSerialNum)
        {
            try
            {
                // Capacity 24. The serial number comes back as text, not as a number.
                var strData = new System.Text.StringBuilder(24);
                bool fResult = DCNTL_GetProductSerialNum(m_DCntlInstanceInfo, strData);
                strSerialNum = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// The USB text setters and getters pair up as with the product fields, but their read
        /// buffers are smaller.
        /// </summary>
        public bool SetProductUsbVendorID(string strUsbVendorID)
        {
            try
            {
                return DCNTL_SetProductUsbVendorID(m_DCntlInstanceInfo, strUsbVendorID);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool GetProductUsbVendorID(ref string strUsbVendorID)
        {
            try
            {
                // The USB vendor ID, product ID and serial number reads all use a buffer of
                // capacity 16.
                var strData = new System.Text.StringBuilder(16);
                bool fResult = DCNTL_GetProductUsbVendorID(m_DCntlInstanceInfo, strData);
                strUsbVendorID = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool SetProductUsbProductID(string strUsbProductID)
        {
            try
            {
                // Same single-call flow as SetProductUsbVendorID, for the product ID export.
                return DCNTL_SetProductUsbProductID(m_DCntlInstanceInfo, strUsbProductID);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool GetProductUsbProductID(ref string strUsbProductID)
        {
            try
            {
                // Capacity 16, the same as the vendor ID read.
                var strData = new System.Text.StringBuilder(16);
                bool fResult = DCNTL_GetProductUsbProductID(m_DCntlInstanceInfo, strData);
                strUsbProductID = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool SetProductUsbSerialNumber(string strUsbSerialNumber)
        {
            try
            {
                // Same single-call flow, calling the USB serial number export.
                return DCNTL_SetProductUsbSerialNumber(m_DCntlInstanceInfo, strUsbSerialNumber);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        public bool GetProductUsbSerialNumber(ref string strUsbSerialNumber)
        {
            try
            {
                // Capacity 16, the same as the other two USB reads, and smaller than the 24 used
                // for the product serial number.
                var strData = new System.Text.StringBuilder(16);
                bool fResult = DCNTL_GetProductUsbSerialNumber(m_DCntlInstanceInfo, strData);
                strUsbSerialNumber = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// There is no matching setter in this class; the data version can only be read.
        /// </summary>
        public bool GetProductInfoDataVer(ref string strDataVer)
        {
            try
            {
                // The capacity comes from DCNTL.DATA_VER_LEN (16) rather than a literal, unlike
                // the other getters.
                var strData = new System.Text.StringBuilder((int)DCNTL.DATA_VER_LEN);
                bool fResult = DCNTL_GetProductInfoDataVer(m_DCntlInstanceInfo, strData);
                strDataVer = strData.ToString();
                return fResult;
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns the text from the most recent caught failure, or null if none has happened.
        /// After later successful calls it may still describe an earlier failure.
        /// </summary>
        public string GetLastError()
        {
            return m_strErrorMsg;
        }
        /// <summary>
        /// Always wraps the message in a base System.Exception, so callers can only catch Exception
        /// to handle these failures.
        /// </summary>
        private Exception NewException(string strMsg)
        {
            return new Exception(strMsg);
        }

        /// <summary>
        /// stBoardInfo is passed by value: the marshaler builds a native copy, including its fixed
        /// text buffers, for the call only.
        /// </summary>
        public bool SetBoardInformation(int nIndex, DCNT_BOARD_INFO stBoardInfo)
        {
            try
            {
                return DCNTL_SetBoardInformation(m_DCntlInstanceInfo, nIndex, stBoardInfo);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }

        /// <summary>
        /// The caller must pass an existing struct through ref. Its fields are sent in, then
        /// replaced by the record for nIndex.
        /// </summary>
        public bool GetBoardInformation(int nIndex, ref DCNT_BOARD_INFO stBoardInfo)
        {
            try
            {
                // On return, each ByValTStr field of stBoardInfo is read back up to its zero
                // terminator, within its fixed buffer size.
                return DCNTL_GetBoardInformation(m_DCntlInstanceInfo, nIndex, ref stBoardInfo);
            }
            catch
            {
                IntPtr pResult;
                pResult = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pResult);
                if (m_strErrorMsg.Length > 0)
                    throw NewException(m_strErrorMsg);
                else
                    return false;
            }
        }        
    }
}
