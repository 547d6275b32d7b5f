using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AL-C4200: read as the Epson base reads it.
    /// </summary>
    public class EpsonALC4200 : EpsonStatistics
    {
        public EpsonALC4200(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
