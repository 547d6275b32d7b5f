using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson SC-T5100: read as the Epson base reads it.
    /// </summary>
    public class EpsonSCT5100 : EpsonStatistics
    {
        public EpsonSCT5100(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
