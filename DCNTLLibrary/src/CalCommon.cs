using System;

namespace DCNTL.Library
{
    /// <summary>
    /// Base of the calibration table wrappers Cal_SaBase and Cal_SgBase. It keeps the instance info
    /// that every native call takes and the text of the last failure, and reshapes the managed
    /// tables to and from the flat row-major arrays of the native layouts.
    /// </summary>
    public class CalCommon
    {
        private DCNT_INSTANCE_INFO m_DCntlInstanceInfo;
        private string m_strErrorMsg;

        public CalCommon(DCNT_INSTANCE_INFO pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        /// <summary>
        /// The instance every call of the derived class addresses.
        /// </summary>
        protected DCNT_INSTANCE_INFO DCntlInstanceInfo
        {
            get { return m_DCntlInstanceInfo; }
        }

        /// <summary>
        /// Text of the last native failure; set only on failure, null until one has happened.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_strErrorMsg; }
            set { m_strErrorMsg = value; }
        }

        protected Exception NewException(string strMsg)
        {
            return new Exception(strMsg);
        }

        // [a, b] -> [a * b] and back, element [i, j] at i * b + j.
        protected int[] ToOneArray(int[,] lValue, int n1st, int n2nd)
        {
            return (int[])Copy(lValue, new int[n1st * n2nd], sizeof(int));
        }

        protected int[] ToOneArray(int[,,] lValue, int n1st, int n2nd, int n3rd)
        {
            return (int[])Copy(lValue, new int[n1st * n2nd * n3rd], sizeof(int));
        }

        protected int[,] ToTwoArray(int[] lValue, int n1st, int n2nd)
        {
            return (int[,])Copy(lValue, new int[n1st, n2nd], sizeof(int));
        }

        protected int[,,] ToThreeArray(int[] lValue, int n1st, int n2nd, int n3rd)
        {
            return (int[,,])Copy(lValue, new int[n1st, n2nd, n3rd], sizeof(int));
        }

        protected float[] ToOneArrayFloat(float[,] lValue, int n1st, int n2nd)
        {
            return (float[])Copy(lValue, new float[n1st * n2nd], sizeof(float));
        }

        protected float[,] ToTwoArrayFloat(float[] lValue, int n1st, int n2nd)
        {
            return (float[,])Copy(lValue, new float[n1st, n2nd], sizeof(float));
        }

        /// <summary>
        /// Fills all of dst from the start of src; arrays of any rank are laid out row-major.
        /// </summary>
        private static Array Copy(Array src, Array dst, int nElementSize)
        {
            Buffer.BlockCopy(src, 0, dst, 0, dst.Length * nElementSize);
            return dst;
        }
    }
}
