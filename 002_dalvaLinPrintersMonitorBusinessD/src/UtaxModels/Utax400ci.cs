using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX 400ci: the Utax reading alone.
    /// </summary>
    public class Utax400ci : UtaxStatistics
    {
        public Utax400ci(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
