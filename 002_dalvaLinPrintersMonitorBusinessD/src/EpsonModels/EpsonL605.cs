using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L605: read as the Epson base reads it.
    /// </summary>
    public class EpsonL605 : EpsonStatistics
    {
        public EpsonL605(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
