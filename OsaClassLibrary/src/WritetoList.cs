using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Selects the destination; zero is Pin.
    /// </summary>
    [FlagsAttribute]
    public enum WritetoList
    {
        Pin  = 0,		// Pin  (メタファイル)
        Pout = 1,		// Pout (テキスト)
        Pase = 2,		// Pase 
    };
}
