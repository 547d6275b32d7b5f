using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L565: read as the Epson base reads it.
    /// </summary>
    public class EpsonL565Series : EpsonStatistics
    {
        public EpsonL565Series(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
