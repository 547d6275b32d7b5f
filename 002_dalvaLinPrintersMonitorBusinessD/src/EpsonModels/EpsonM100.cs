using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson M100: read as the Epson base reads it.
    /// </summary>
    public class EpsonM100 : EpsonStatistics
    {
        public EpsonM100(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
