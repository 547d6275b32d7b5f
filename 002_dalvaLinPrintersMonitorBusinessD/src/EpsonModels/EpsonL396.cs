using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L396: read as the Epson base reads it.
    /// </summary>
    public class EpsonL396 : EpsonStatistics
    {
        public EpsonL396(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
