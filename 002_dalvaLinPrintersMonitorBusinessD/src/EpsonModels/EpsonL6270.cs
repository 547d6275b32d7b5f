using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L6270: read as the Epson base reads it.
    /// </summary>
    public class EpsonL6270 : EpsonStatistics
    {
        public EpsonL6270(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
