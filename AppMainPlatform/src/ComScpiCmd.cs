/*
 * Collects SCPI-style command strings as public constants for the platform code; the sealed class
 * has only a private constructor, so it is used only through its constant names.
 */
namespace AppMainPlatform
{
    sealed class ComScpiCmd
    {
        public const string Cal001   = ":CALibration:YTF";
        public const string Disp001  = ":DISPlay:ANNotation:TITLe:DATA";
        public const string Disp002  = ":DISPlay:ANNotation:TITLe[:STATe]";
        public const string Disp003  = ":DISPlay:ANNotation:WUP:ERASe";
        public const string Sens001  = "[:SENSe]:POWer[:RF]:PADJust";
        public const string Ex001    = ":LOADLASTPRM";
        public const string Ex002    = ":VIEWINIT";

        private ComScpiCmd()
        {
            //インスタンス化禁止
        }
    }
}
