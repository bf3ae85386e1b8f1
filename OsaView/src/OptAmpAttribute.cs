/*
 * Display styles for optical amplifier output; a default-initialized value is Invalid.
 */
namespace OsaView
{
    /// <summary>
    /// 光アンプ表示属性
    /// </summary>
    public enum OptAmpAttribute
    {
        Invalid = 0,
        Line = 1,
        Dot = 2,
        Cross = 3,
    }
}
