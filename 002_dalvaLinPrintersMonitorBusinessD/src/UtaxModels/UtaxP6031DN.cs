using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX P-6031DN: the Utax reading alone.
    /// </summary>
    public class UtaxP6031DN : UtaxStatistics
    {
        public UtaxP6031DN(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
