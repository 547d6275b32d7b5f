using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C21000: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC21000 : EpsonStatistics
    {
        public EpsonWFC21000(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
