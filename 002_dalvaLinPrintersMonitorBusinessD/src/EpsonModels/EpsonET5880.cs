using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson ET-5880: read as the Epson base reads it.
    /// </summary>
    public class EpsonET5880 : EpsonStatistics
    {
        public EpsonET5880(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
