using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L365: read as the Epson base reads it.
    /// </summary>
    public class EpsonL365 : EpsonStatistics
    {
        public EpsonL365(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
