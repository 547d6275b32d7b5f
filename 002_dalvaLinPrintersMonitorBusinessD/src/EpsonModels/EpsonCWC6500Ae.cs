using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson CW-C6500AE: read as the Epson base reads it.
    /// </summary>
    public class EpsonCWC6500Ae : EpsonStatistics
    {
        public EpsonCWC6500Ae(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
