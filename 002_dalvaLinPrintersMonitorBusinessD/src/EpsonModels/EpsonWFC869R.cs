using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C869R: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC869R : EpsonStatistics
    {
        public EpsonWFC869R(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
