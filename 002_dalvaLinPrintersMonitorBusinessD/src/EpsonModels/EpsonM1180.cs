using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson M1180: read as the Epson base reads it.
    /// </summary>
    public class EpsonM1180 : EpsonStatistics
    {
        public EpsonM1180(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
