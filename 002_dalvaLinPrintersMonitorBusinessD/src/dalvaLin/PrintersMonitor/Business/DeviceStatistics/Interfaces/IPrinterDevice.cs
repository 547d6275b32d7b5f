namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Interfaces
{
    /// <summary>
    /// Marks a model reader of a printer; its readings are those every Statistic has.
    /// </summary>
    public interface IPrinterDevice
    {
    }
}
