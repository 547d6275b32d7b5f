using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson ET-4750: read as the Epson base reads it.
    /// </summary>
    public class EpsonET4750 : EpsonStatistics
    {
        public EpsonET4750(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
