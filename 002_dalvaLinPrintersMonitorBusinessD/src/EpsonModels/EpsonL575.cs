using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L575: read as the Epson base reads it.
    /// </summary>
    public class EpsonL575 : EpsonStatistics
    {
        public EpsonL575(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
