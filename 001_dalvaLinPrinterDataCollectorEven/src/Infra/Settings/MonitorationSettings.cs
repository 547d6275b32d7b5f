namespace dalvaLin.PrinterDataCollector.Infra.Settings
{
    /// <summary>
    /// The monitoring settings the host builds at start; the events collector reads none of them.
    /// </summary>
    public class MonitorationSettings
    {
    }
}
