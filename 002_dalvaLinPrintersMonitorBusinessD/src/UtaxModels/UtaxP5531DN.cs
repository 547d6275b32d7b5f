using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX P-5531DN: the Utax reading alone.
    /// </summary>
    public class UtaxP5531DN : UtaxStatistics
    {
        public UtaxP5531DN(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
