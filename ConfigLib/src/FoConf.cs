namespace AppMainPlatform
{
    /// <summary>
    /// Folders, file names and titles of the configuration's file operations. The pathXxData
    /// folders are under a drive ("D:" + pathPsData); the others are full paths.
    /// </summary>
    public static class FoConf
    {
        /// <summary>The internal storage drive (its letter).</summary>
        public const string defaultDevice = "D";

        public const string pathPsData = @"\Rendalor Corporation\Optical Spectrum Analyzer\User Data\All Trace Data\";
        public const string pathCpData = @"\Rendalor Corporation\Optical Spectrum Analyzer\User Data\Screenshot\";
        public const string pathTcData = @"\Rendalor Corporation\Optical Spectrum Analyzer\User Data\CSV Data\";
        public const string pathSiData = @"\Rendalor Corporation\Optical Spectrum Analyzer\User Data\System Information\";
        public const string pathDgData = @"\Rendalor Corporation\Signal Analyzer\User Data\Digitized Data\";
        public const string pathWfData = @"\Rendalor Corporation\Signal Analyzer\User Data\Measurement Results\";
        public const string pathCrData = @"\Rendalor Corporation\Signal Analyzer\User Data\Corrections\";

        public const string pathUserDataRoot = @"D:\Rendalor Corporation\Optical Spectrum Analyzer\User Data";
        public const string pathLastParam = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter";
        public const string pathParamConfig = pathLastParam + @"\Application Manager and Config";
        public const string pathCalibration = pathParamConfig + @"\Calibration";
        public const string fileName_Calibration = "Calibration_";
        public const string pathLogFiles = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Log";

        public const string titleCpData = "Screen Copy Files";
        public const string titleXmlData = "Parameter Files";
        public const string titleCsvData = "Trace Data Files";
        public const string titleSiData = "System Information Files";

        public const string extHardCopyDataBmp = ".bmp";
        public const string extHardCopyDataPng = ".png";
        public const string extCorrectionFile = ".csv";
        public const string extDigitizerData = ".dgz";
        public const string extRecallData = ".xml";
        public const string extSgWaveformInfo = ".wvi";
        public const string extSystemInformationData = ".xml";
        public const string extTraceData = ".csv";
    }
}
