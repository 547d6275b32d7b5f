using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX P-5532DN: the Utax reading alone.
    /// </summary>
    public class UtaxP5532DN : UtaxStatistics
    {
        public UtaxP5532DN(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
