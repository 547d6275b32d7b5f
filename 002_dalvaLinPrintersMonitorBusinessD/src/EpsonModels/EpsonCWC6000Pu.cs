using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson CW-C6000PU: read as the Epson base reads it.
    /// </summary>
    public class EpsonCWC6000Pu : EpsonStatistics
    {
        public EpsonCWC6000Pu(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
