using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AL-M4000: read as the Epson base reads it.
    /// </summary>
    public class EpsonALM4000 : EpsonStatistics
    {
        public EpsonALM4000(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
