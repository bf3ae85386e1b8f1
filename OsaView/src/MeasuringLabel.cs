namespace OsaView
{
    /// <summary>Blinking "Interval" label of the main screen, shown while its phase is current.</summary>
    public class MeasuringLabel : BlinkLabel
    {
    }
}
