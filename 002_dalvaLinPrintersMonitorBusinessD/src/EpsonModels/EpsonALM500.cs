using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AL-C500: read as the Epson base reads it.
    /// </summary>
    public class EpsonALM500 : EpsonStatistics
    {
        public EpsonALM500(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
