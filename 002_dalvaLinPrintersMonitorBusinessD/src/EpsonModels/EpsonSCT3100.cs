using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson SC-T3100: read as the Epson base reads it.
    /// </summary>
    public class EpsonSCT3100 : EpsonStatistics
    {
        public EpsonSCT3100(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
