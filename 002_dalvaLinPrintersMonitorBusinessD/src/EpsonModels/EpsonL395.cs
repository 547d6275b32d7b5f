using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L395: read as the Epson base reads it.
    /// </summary>
    public class EpsonL395 : EpsonStatistics
    {
        public EpsonL395(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
