using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson M3180: read as the Epson base reads it.
    /// </summary>
    public class EpsonM3180 : EpsonStatistics
    {
        public EpsonM3180(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
