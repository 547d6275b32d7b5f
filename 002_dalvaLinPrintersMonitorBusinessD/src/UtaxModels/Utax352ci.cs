using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX 352ci: the Utax reading alone.
    /// </summary>
    public class Utax352ci : UtaxStatistics
    {
        public Utax352ci(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
