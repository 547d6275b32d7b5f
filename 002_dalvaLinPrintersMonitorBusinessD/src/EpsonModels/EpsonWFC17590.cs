using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C17590: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC17590 : EpsonStatistics
    {
        public EpsonWFC17590(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
