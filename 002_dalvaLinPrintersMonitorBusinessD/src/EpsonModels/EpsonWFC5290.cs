using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C5290: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC5290 : EpsonStatistics
    {
        public EpsonWFC5290(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
