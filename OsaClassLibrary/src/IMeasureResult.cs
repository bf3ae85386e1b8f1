namespace OsaClassLibrary
{
    /// <summary>
    /// A measurement result the document hands to the view (MeasureResultBase and its Result*
    /// classes).
    /// </summary>
    public interface IMeasureResult
    {
    }
}
