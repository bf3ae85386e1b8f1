namespace DCNTL.Library
{
    using System;
    using System.Runtime.InteropServices;
    using RethrowException;

    /// <summary>
	/// .NET wrapper class for spectrum analyzer control
	/// </summary>
	public class CDCntlLib : MarshalByRefObject, IDisposable
    {
        #region InternalData
        /// <summary>
        /// @brief Object having disposed already
        /// </summary>
        protected bool disposed = false;

        /// <summary>
        /// @brief DCntlLibrary internally defined structure
        /// </summary>
        private DCNT_INSTANCE_INFO m_DCntlInstanceInfo;

        /// <summary>
        /// Integrated measurement switch information class
        /// </summary>
        private AccumuInfoSwitch m_AccumuInfoSwitch;

        /// <summary>
        /// Class designator information
        /// </summary>
        private LicenseInfo m_LicenseInfo;

        /// <summary>
        /// Option information
        /// </summary>
        private OptionInfo m_OptionInfo;

        /// <summary>
        /// Information on performance
        /// </summary>
        private ProductInfo m_ProductInfo;

        /// <summary>
        /// Calibration information
        /// </summary>
        private CalStatusInfo m_CalStatusInfo;

        /// <summary>
        /// Copy settings
        /// </summary>
        private CopySetupInfo m_CopySetupInfo;

        /// <summary>
        /// Common parameters
        /// </summary>
        private CommonParameter m_CommonParameter;

        /// <summary>
        /// FlashROM API
        /// </summary>
        private FlashROM m_FlashROM;

        /// <summary>
        /// Sa calibration basic information management
        /// </summary>
        private Cal_SaBase m_CalSaBaseInfo;

        /// <summary>
        /// Sg calibration basic information management
        /// </summary>
        private Cal_SgBase m_CalSgBaseInfo;

        /// <summary>
        /// Optical calibration information
        /// </summary>
        private OpticalCalInfo m_OpticalCalInfo;

        /// <summary>
        /// OSA information
        /// </summary>
        private OSAInfo m_OSAInfo;

        #endregion

        /// <summary>
        /// Integrated measurement switch information class
        /// </summary>
        public AccumuInfoSwitch  PropertyAccumuInfoSwitch 
        {
            get { return m_AccumuInfoSwitch; }
            // The setter accepts any object, including null or one built around another instance.
            // Nothing ties the replacement to this object's instance info.
            set { m_AccumuInfoSwitch = value; }
        }

        /// <summary>
        /// Class designator information
        /// </summary>
        public LicenseInfo  PropertyLicenseInfo 
        {
            get { return m_LicenseInfo; }
            set { m_LicenseInfo = value; }
        }

        /// <summary>
        /// Option information
        /// </summary>
        public OptionInfo  PropertyOptionInfo 
        {
            get { return m_OptionInfo; }
            set { m_OptionInfo = value; }
        }

        /// <summary>
        /// Information on performance
        /// </summary>
        public ProductInfo  PropertyProductInfo 
        {
            get { return m_ProductInfo; }
            set { m_ProductInfo = value; }
        }

        /// <summary>
        /// Calibration information
        /// </summary>
        public CalStatusInfo  PropertyCalStatusInfo 
        {
            get { return m_CalStatusInfo; }
            set { m_CalStatusInfo = value; }
        }

        /// <summary>
        /// Copy settings
        /// </summary>
        public CopySetupInfo  PropertyCopySetupInfo 
        {
            get { return m_CopySetupInfo; }
            set { m_CopySetupInfo = value; }
        }

        /// <summary>
        /// FlashROM API
        /// </summary>
        public FlashROM  PropertyFlashROM 
        {
            get { return m_FlashROM; }
            set { m_FlashROM = value; }
        }

        /// <summary>
        /// Sa calibration basic information management
        /// </summary>
        public Cal_SaBase  PropertyCalSaBaseInfo 
        {
            get { return m_CalSaBaseInfo; }
            set { m_CalSaBaseInfo = value; }
        }

        /// <summary>
        /// Sg calibration basic information management
        /// </summary>
        public Cal_SgBase  PropertyCalSgBaseInfo 
        {
            get { return m_CalSgBaseInfo; }
            set { m_CalSgBaseInfo = value; }
        }

        /// <summary>
        /// Common parameters
        /// </summary>
        public CommonParameter  PropertyCommonParameter 
        {
            get { return m_CommonParameter; }
            set { m_CommonParameter = value; }
        }

        /// <summary>
        /// Optical calibration information
        /// </summary>
        public OpticalCalInfo  PropetyOpticalCalInfo 
        {
            get { return m_OpticalCalInfo; }
            set { m_OpticalCalInfo = value; }
        }

        /// <summary>
        /// OSA information
        /// </summary>
        public OSAInfo  PropetyOSAInfo 
        {
            get { return m_OSAInfo; }
            set { m_OSAInfo = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CDCntlLib()
        {
            try
            {
                // Create must run first, because it fills m_DCntlInstanceInfo through its ref
                // argument and every helper below is built from that field.
                DCNTL_Create (ref m_DCntlInstanceInfo);

                // Each helper receives the same instance info, so all settings objects address the
                // one native instance created above.
                m_AccumuInfoSwitch  = new AccumuInfoSwitch  (m_DCntlInstanceInfo);
                m_LicenseInfo       = new LicenseInfo       (m_DCntlInstanceInfo);
                m_OptionInfo        = new OptionInfo        (m_DCntlInstanceInfo);
                m_ProductInfo       = new ProductInfo       (m_DCntlInstanceInfo);
                m_CalStatusInfo     = new CalStatusInfo     (m_DCntlInstanceInfo);
                m_CopySetupInfo     = new CopySetupInfo     (m_DCntlInstanceInfo);
                m_FlashROM          = new FlashROM          (m_DCntlInstanceInfo);
                m_CalSaBaseInfo     = new Cal_SaBase        (m_DCntlInstanceInfo);
                m_CalSgBaseInfo     = new Cal_SgBase        (m_DCntlInstanceInfo);
                m_CommonParameter   = new CommonParameter   (m_DCntlInstanceInfo);
                m_OpticalCalInfo    = new OpticalCalInfo    (m_DCntlInstanceInfo);
                m_OSAInfo           = new OSAInfo           (m_DCntlInstanceInfo);

                // Open runs only after Create and all helper constructors have finished. An
                // exception in any of them skips it.
                DCNTL_Open_FromCshop (m_DCntlInstanceInfo);
            }
            catch
            {
                // A constructor cannot return false. With an empty message the original exception
                // is rethrown so no partly built object reaches the caller.
                IntPtr          pExceptionString = RethrowExceptionClass.GetExceptionString (Marshal.GetExceptionPointers());
                string          strMsg = Marshal.PtrToStringAnsi (pExceptionString);
                if(strMsg.Length > 0)
                {
                    throw NewException (strMsg);
                }
                throw;
            }
        }

        /// <summary>
        /// Destructor, this is called automatically
        /// </summary>
        ~CDCntlLib()
        {
            // Runs only when Dispose was never called, because Dispose(true) always suppresses
            // finalization in its finally block.
            this.Dispose ();
        }

        /// <summary>
        /// Initialization(control object)
        /// </summary>
        /// <returns></returns>
        public bool CreateInitData()
        {
            try
            {
                return DCNTL_DCntlLibInitDataCreate(m_DCntlInstanceInfo);
            }
            catch
            {
                IntPtr          pExceptionString = RethrowExceptionClass.GetExceptionString (Marshal.GetExceptionPointers());
                string          strMsg = Marshal.PtrToStringAnsi (pExceptionString);
                if(strMsg.Length > 0)
                {
                    throw NewException (strMsg);
                }

                return false;
            }
        }

		/// <summary>
		/// Termination process(control object)
		/// </summary>
		/// <returns></returns>
        public bool Terminate()
        {
            try
            {
                // Close pairs with the Open done in the constructor and runs before Terminate,
                // which pairs with Create. The result of Close is not returned; only the result of
                // Terminate is.
                DCNTL_Close(m_DCntlInstanceInfo);
                bool bResult = DCNTL_Terminate(ref m_DCntlInstanceInfo);
                disposed = true;
                return bResult;
            }
            catch
            {
                IntPtr          pExceptionString = RethrowExceptionClass.GetExceptionString (Marshal.GetExceptionPointers());
                string          strMsg = Marshal.PtrToStringAnsi (pExceptionString);
                if(strMsg.Length > 0)
                {
                    throw NewException (strMsg);
                }

                return false;
            }
        }

		/// <summary>
		/// Timer START(control object)
		/// </summary>
        public void TimeStart () 
        {
            try
            {
                // The native call returns nothing, so a failure with an empty message is swallowed
                // and the caller gets no signal.
                DCNTL_TimeStart (m_DCntlInstanceInfo);
            }
            catch
            {
                IntPtr          pExceptionString = RethrowExceptionClass.GetExceptionString (Marshal.GetExceptionPointers());
                string          strMsg = Marshal.PtrToStringAnsi (pExceptionString);
                if(strMsg.Length > 0)
                {
                    throw NewException (strMsg);
                }
            }
        }

		/// <summary>
		/// Timer STOP(control object)
		/// </summary>
		/// <returns></returns>
        public uint TimeStop () 
        {
            try
            {
                // The elapsed value comes back as a uint from the native call.
                return DCNTL_TimeStop (m_DCntlInstanceInfo);
            }
            catch
            {
                IntPtr          pExceptionString = RethrowExceptionClass.GetExceptionString (Marshal.GetExceptionPointers());
                string          strMsg = Marshal.PtrToStringAnsi (pExceptionString);
                if(strMsg.Length > 0)
                {
                    throw NewException (strMsg);
                }

                // A failure with an empty message returns 0, which cannot be told apart from a
                // genuine zero reading.
                return 0;
            }
        }

        #region IDisposable Members

		/// <summary>
		/// Call this function when the object called Terminate instead of destructor
		/// </summary>
        public void Dispose() 
        {
            // Always passes true, so both explicit disposal and the finalizer take the path that
            // calls DCNTL_Terminate.
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing) 
        {
            if (disposed)
            {
                return;
            }
            if (disposing == true) 
            {
                try
                {
                    // This path calls only DCNTL_Terminate; DCNTL_Close runs only through the
                    // public Terminate method.
                    DCNTL_Terminate (ref m_DCntlInstanceInfo);
                }
                finally 
                {
                    // Done in finally so the flag is set and finalization is suppressed even when
                    // DCNTL_Terminate throws.
                    disposed = true;
                    GC.SuppressFinalize(this);     
                }
            }
            // Reached for both values of disposing. When it is false, no native call is made and
            // only the flag changes.
            disposed = true;

            return;
        }
        #endregion

        /// <summary>
        /// Builds the exception thrown by every wrapper in this class, always a plain
        /// System.Exception carrying the native message.
        /// </summary>
        private System.Exception NewException (string strMsg)
        {
            return new System.Exception (strMsg);
        }

        /// <summary>
        /// Open(control object)
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Open_FromCshop(DCNT_INSTANCE_INFO stDCntlInstanceInfo);

        /// <summary>
        /// Close(control object)
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Close(DCNT_INSTANCE_INFO stDCntlInstanceInfo);

        /// <summary>
        /// Create(control object)
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Create(ref DCNT_INSTANCE_INFO stDCntlInstanceInfo);

        /// <summary>
        /// Termination process(control object)
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Terminate(ref DCNT_INSTANCE_INFO stDCntlInstanceInfo);

        /// <summary>
        /// Timer START
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern void DCNTL_TimeStart(DCNT_INSTANCE_INFO stDCntlInstanceInfo);

        /// <summary>
        /// Timer STOP
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern uint DCNTL_TimeStop(DCNT_INSTANCE_INFO stDCntlInstanceInfo);

        /// <summary>
        /// Initialization
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_DCntlLibInitDataCreate(DCNT_INSTANCE_INFO stDCntlInstanceInfo);
    }
}
