using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX 4006ci: the Utax reading alone.
    /// </summary>
    public class Utax4006ci : UtaxStatistics
    {
        public Utax4006ci(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
