using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C20750: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC20750 : EpsonStatistics
    {
        public EpsonWFC20750(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
