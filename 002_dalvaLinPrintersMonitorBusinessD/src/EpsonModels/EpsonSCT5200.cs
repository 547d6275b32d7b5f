using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson SC-T5200: read as the Epson base reads it.
    /// </summary>
    public class EpsonSCT5200 : EpsonStatistics
    {
        public EpsonSCT5200(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
