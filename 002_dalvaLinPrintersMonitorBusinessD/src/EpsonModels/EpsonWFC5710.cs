using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C5710: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC5710 : EpsonStatistics
    {
        public EpsonWFC5710(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
