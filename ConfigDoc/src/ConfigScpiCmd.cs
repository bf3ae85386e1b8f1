/*
 * Holds SCPI command header strings as compile-time constants, grouped by prefix into diagnostic,
 * mass-memory, sense and system sets. The class has no state or behaviour of its own: code reads
 * the text as ConfigScpiCmd.Name. In each header, bracketed nodes are optional and the upper-case
 * letters mark the short form that an SCPI parser also accepts.
 */
using AppMainPlatform;
using ConfigLib;
using ConfigXmlClass;
using ClassLibrary.LogInformation;
using DCntlLibraryCs;
using AppConfig;
using System.Windows.Forms;
using ClassLibrary;
using static ConfigLib.SAHCS;
using static AppConfig.ConfigVersionInfo;

namespace ConfigDoc
{
    /// <summary>
    /// Sealed with a private constructor and only const members, so it cannot be instantiated or
    /// inherited and serves purely as a named home for the strings.
    /// </summary>
    internal sealed class ConfigScpiCmd
    {
        /// <summary>
        /// Each Diag header sits under :DIAGnostic with the optional [:MAINtenance] node, so the
        /// short :DIAG:MODE and the long :DIAGnostic:MAINtenance:MODE spellings both name the
        /// Diag001 command.
        /// </summary>
        public const string Diag001 = ":DIAGnostic[:MAINtenance]:MODE";
        public const string Diag002 = ":DIAGnostic[:MAINtenance]:PRODuct:TYPE";
        public const string Diag003 = ":DIAGnostic[:MAINtenance]:PRODuct:MODel";
        public const string Diag004 = ":DIAGnostic[:MAINtenance]:SERial";
        public const string Diag005 = ":DIAGnostic[:MAINtenance]:MCTime";
        public const string Diag006 = "";
        public const string Diag007 = "";
        public const string Diag008 = "";
        public const string Diag009 = ":DIAGnostic[:MAINtenance]:COMMunicate:USB:VDID";
        public const string Diag010 = ":DIAGnostic[:MAINtenance]:COMMunicate:USB:PDID";
        public const string Diag011 = ":DIAGnostic[:MAINtenance]:COMMunicate:USB:SERial";
        public const string Diag012 = ":DIAGnostic[:MAINtenance]:APPLication:LICence:INSTall";
        public const string Diag013 = ":DIAGnostic[:MAINtenance]:WAVeform:LICence:INSTall";
        public const string Diag014 = ":DIAGnostic[:MAINtenance]:APPLication:OPTion:SWITch";
        public const string Diag015 = ":DIAGnostic[:MAINtenance]:APPLication:OPTion:INFormation";


        /// <summary>
        /// The Mmem constants cover catalog, copy, delete, move, protect and store operations for
        /// each file kind. Mmem035 and Mmem036 are the bare :MMEMory:DELete and :MMEMory:CATalog
        /// headers, with no file-kind node after them.
        /// </summary>
        public const string Mmem001 = ":MMEMory:CATalog:CORRection";
        public const string Mmem002 = ":MMEMory:CATalog:DIGitize";
        public const string Mmem003 = ":MMEMory:CATalog:SCReen";
        public const string Mmem004 = ":MMEMory:CATalog:STATe";
        public const string Mmem005 = ":MMEMory:CATalog:SYSinfo";
        public const string Mmem006 = ":MMEMory:CATalog:TRACe";
        public const string Mmem007 = ":MMEMory:COPY:CORRection";
        public const string Mmem008 = ":MMEMory:COPY:DIGitize";
        public const string Mmem009 = ":MMEMory:COPY:GRAPhics";
        public const string Mmem010 = ":MMEMory:COPY:XML";
        public const string Mmem011 = ":MMEMory:COPY:SYSinfo";
        public const string Mmem012 = ":MMEMory:COPY:CSV";
        public const string Mmem013 = ":MMEMory:DELete:CORRection";
        public const string Mmem014 = ":MMEMory:DELete:DIGitize";
        public const string Mmem015 = ":MMEMory:DELete:SCReen";
        public const string Mmem016 = ":MMEMory:DELete:SYSinfo";
        public const string Mmem017 = ":MMEMory:DELete:STATe";
        public const string Mmem018 = ":MMEMory:DELete:TRACe";
        public const string Mmem019 = ":MMEMory:MOVE:CORRection";
        public const string Mmem020 = ":MMEMory:MOVE:DIGitize";
        public const string Mmem021 = ":MMEMory:MOVE:GRAPhics";
        public const string Mmem022 = ":MMEMory:MOVE:XML";
        public const string Mmem023 = ":MMEMory:MOVE:SYSinfo";
        public const string Mmem024 = ":MMEMory:MOVE:CSV";
        public const string Mmem025 = ":MMEMory:PROTection:CORRection[:STATe]";
        public const string Mmem026 = ":MMEMory:PROTection:DIGitize[:STATe]";
        public const string Mmem027 = ":MMEMory:PROTect:GRAPhics";
        public const string Mmem028 = ":MMEMory:PROTect:XML";
        public const string Mmem029 = ":MMEMory:PROTect:SYSinfo";
        public const string Mmem030 = ":MMEMory:PROTect:CSV";
        public const string Mmem031 = ":MMEMory:STORe:COLor";
        public const string Mmem032 = ":MMEMory:STORe:GRAPhics";
        public const string Mmem033 = ":MMEMory:STORe:SETTing";
        public const string Mmem034 = "";
        public const string Mmem035 = ":MMEMory:DELete";
        public const string Mmem036 = ":MMEMory:CATalog";


        /// <summary>
        /// The [:SENSe] root is optional, so :ROSC:SOUR:AUTO is an accepted short spelling of
        /// Sens001.
        /// </summary>
        public const string Sens001 = "[:SENSe]:ROSCillator:SOURce:AUTO";
        public const string Sens002 = "[:SENSe]:ROSCillator:EXTernal:FREQuency";


        /// <summary>
        /// The numeric suffix only orders the constants and does not bind a constant to its prefix:
        /// further down, the Syst group also holds :FORMat, [:SENSe] and :MMEMory headers.
        /// </summary>
        public const string Syst001 = ":SYSTem:APPLication:LICence:COUNt";
        public const string Syst002 = ":SYSTem:APPLication:LICence:DELete";
        public const string Syst003 = ":SYSTem:APPLication:LICence:INSTall";
        public const string Syst004 = ":SYSTem:APPLication:LICence:NAME";
        public const string Syst005 = ":SYSTem:APPLication:LOAD";
        public const string Syst006 = ":SYSTem:APPLication:UNLoad";
        public const string Syst007 = ":SYSTem:APPLication:VERSion";
        public const string Syst008 = ":SYSTem:BUZZer";
        /// <summary>
        /// Filed under Syst, although its root node is :FORMat.
        /// </summary>
        public const string Syst009 = ":FORMat:DELimiter";
        public const string Syst010 = ":SYSTem:COMMunicate:USB:CONNect";
        public const string Syst011 = ":SYSTem:FPGA:VERSion";
        public const string Syst012 = ":SYSTem:FPGA:VERSion:CATalog";
        public const string Syst013 = ":SYSTem:HARDware:OPTion:CATalog";
        public const string Syst014 = ":SYSTem:SOFTware:OPTion:CATalog";
        public const string Syst015 = ":SYSTem:HARDware:REVision";
        public const string Syst016 = ":SYSTem:HARDware:REVision:CATalog";
        public const string Syst017 = ":SYSTem:INFormation:CATalog";
        public const string Syst018 = ":SYSTem:INFormation:CALTime";
        public const string Syst019 = ":SYSTem:INFormation:MODel";
        public const string Syst020 = ":SYSTem:INFormation:RTIMe";
        public const string Syst021 = ":SYSTem:INFormation:SERial";
        public const string Syst022 = ":SYSTem:INFormation:TYPE";
        public const string Syst023 = ":SYSTem:INFormation:SWITch";
        public const string Syst024 = ":SYSTem:LANGuage";
        public const string Syst025 = ":SYSTem:PON:ETIMe";
        public const string Syst026 = ":SYSTem:WAVeform:LICence:COUNt";
        public const string Syst027 = ":SYSTem:WAVeform:LICence:DELete";
        public const string Syst028 = ":SYSTem:WAVeform:LICence:INSTall";
        public const string Syst029 = ":SYSTem:WAVeform:LICence:NAME";
        public const string Syst030 = ":SYSTem:WAVeform:LICence:VERSion";
        public const string Syst031 = ":SYSTem:APPLication:VERSion:CATalog";
        public const string Syst032 = ":SYSTem:TEMPerature:RF";

        /// <summary>
        /// These three headers sit in the Syst group but belong to the optional [:SENSe] root.
        /// Syst033 ends with the optional [:STATe] node, so a bare :CORR reaches the same command.
        /// </summary>
        public const string Syst033 = "[:SENSe]:CORRection[:STATe]";
        public const string Syst034 = "[:SENSe]:CORRection:MAKE";
        public const string Syst035 = "[:SENSe]:CORRection:MAKE:CLEar";

        /// <summary>
        /// Store and load of correction data, kept in the Syst group although their root is
        /// :MMEMory.
        /// </summary>
        public const string Syst036 = ":MMEMory:STORe:CORRection";
        public const string Syst037 = ":MMEMory:LOAD:CORRection";

        /// <summary>
        /// Syst038 is the bare :SYSTem:INFormation node that Syst017 to Syst023 extend with their
        /// own sub-nodes.
        /// </summary>
        public const string Syst038 = ":SYSTem:INFormation";
        public const string Syst039 = ":SYSTem:SOFTware:VERSion";
                

        //---------------------------------------------------------------------
        private ConfigScpiCmd()
        {
        }
    }
}
