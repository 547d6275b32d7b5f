using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C20590: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC20590 : EpsonStatistics
    {
        public EpsonWFC20590(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
