using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson SC-S40600: read as the Epson base reads it.
    /// </summary>
    public class EpsonSCS40600 : EpsonStatistics
    {
        public EpsonSCS40600(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
