using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L355: read as the Epson base reads it.
    /// </summary>
    public class EpsonL355 : EpsonStatistics
    {
        public EpsonL355(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
