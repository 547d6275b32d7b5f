using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AM-C6000: read as the Epson base reads it.
    /// </summary>
    public class EpsonAMC6000 : EpsonStatistics
    {
        public EpsonAMC6000(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
