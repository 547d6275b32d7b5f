using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson ET-3850: read as the Epson base reads it.
    /// </summary>
    public class EpsonET3850 : EpsonStatistics
    {
        public EpsonET3850(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
