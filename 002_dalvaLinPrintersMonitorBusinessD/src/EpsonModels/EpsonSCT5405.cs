using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson SC-T5405: read as the Epson base reads it.
    /// </summary>
    public class EpsonSCT5405 : EpsonStatistics
    {
        public EpsonSCT5405(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
