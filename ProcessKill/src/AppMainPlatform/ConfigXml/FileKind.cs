/*
 * Names seven file kinds with implicit consecutive values, so ParameterSave is 0 and
 * SystemInformation is 6; inserting or reordering members shifts every later value.
 */
using System;
using System.Xml.Serialization;

namespace AppMainPlatform.ConfigXml
{
    /// <summary>
    /// ファイル種別の定義
    /// </summary>
    [FlagsAttribute()]
    public enum FileKind
    {
        ParameterSave,                  // 0
        Copy,                           // 1
        Trace,                          // 2
        Digitizer,                      // 3
        SgWave,                         // 4
        Correction,                     // 5
        SystemInformation,              // 6
    }
}
