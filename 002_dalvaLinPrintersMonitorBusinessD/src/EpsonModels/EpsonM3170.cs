using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson M3170: read as the Epson base reads it.
    /// </summary>
    public class EpsonM3170 : EpsonStatistics
    {
        public EpsonM3170(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
