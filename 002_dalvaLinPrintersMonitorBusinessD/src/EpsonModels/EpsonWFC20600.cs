using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C20600: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC20600 : EpsonStatistics
    {
        public EpsonWFC20600(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
