using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AL-M400: read as the Epson base reads it.
    /// </summary>
    public class EpsonALM400 : EpsonStatistics
    {
        public EpsonALM400(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
