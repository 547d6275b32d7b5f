using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L8180: read as the Epson base reads it.
    /// </summary>
    public class EpsonL8180 : EpsonStatistics
    {
        public EpsonL8180(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
