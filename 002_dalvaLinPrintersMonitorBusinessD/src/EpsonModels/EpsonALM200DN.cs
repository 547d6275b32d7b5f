using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AL-M200DN: read as the Epson base reads it.
    /// </summary>
    public class EpsonALM200DN : EpsonStatistics
    {
        public EpsonALM200DN(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
