using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C879R: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC879R : EpsonStatistics
    {
        public EpsonWFC879R(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
