using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L375: read as the Epson base reads it.
    /// </summary>
    public class EpsonL375 : EpsonStatistics
    {
        public EpsonL375(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
