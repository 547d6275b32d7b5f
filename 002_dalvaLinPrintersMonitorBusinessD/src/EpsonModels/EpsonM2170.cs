using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson M2170: read as the Epson base reads it.
    /// </summary>
    public class EpsonM2170 : EpsonStatistics
    {
        public EpsonM2170(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
