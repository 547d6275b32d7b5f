using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson CW-C6500PE: read as the Epson base reads it.
    /// </summary>
    public class EpsonCWC6500Pe : EpsonStatistics
    {
        public EpsonCWC6500Pe(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
