/*
 * Lists value kinds: string, 64-bit integer, double, and TERM.
 */
using System.Xml.Serialization; 

using AppLibBase;
using AppDocBase;

namespace AppDocBase {
    public enum DIGXML_VALUE_TYPE {
        STRING,
        INT64,
        DOUBLE,
        TERM,
    }
}
