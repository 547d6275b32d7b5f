using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AL-M300: read as the Epson base reads it.
    /// </summary>
    public class EpsonALM300 : EpsonStatistics
    {
        public EpsonALM300(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
