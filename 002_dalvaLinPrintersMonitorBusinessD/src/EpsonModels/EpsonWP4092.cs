using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WP-4092: read as the Epson base reads it.
    /// </summary>
    public class EpsonWP4092 : EpsonStatistics
    {
        public EpsonWP4092(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
