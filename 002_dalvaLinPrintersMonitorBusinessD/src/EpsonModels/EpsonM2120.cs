using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson M2120: read as the Epson base reads it.
    /// </summary>
    public class EpsonM2120 : EpsonStatistics
    {
        public EpsonM2120(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
