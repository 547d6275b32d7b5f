using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L4160: read as the Epson base reads it.
    /// </summary>
    public class EpsonL4160 : EpsonStatistics
    {
        public EpsonL4160(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
