using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX 2508ci: the Utax reading alone.
    /// </summary>
    public class Utax2508ci : UtaxStatistics
    {
        public Utax2508ci(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
