using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX 357ci: the Utax reading alone.
    /// </summary>
    public class Utax357ci : UtaxStatistics
    {
        public Utax357ci(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
