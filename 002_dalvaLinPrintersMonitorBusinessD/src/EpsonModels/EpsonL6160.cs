using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L6160: read as the Epson base reads it.
    /// </summary>
    public class EpsonL6160 : EpsonStatistics
    {
        public EpsonL6160(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
