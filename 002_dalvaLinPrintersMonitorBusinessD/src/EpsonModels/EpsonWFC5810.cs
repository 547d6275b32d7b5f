using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C5810: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC5810 : EpsonStatistics
    {
        public EpsonWFC5810(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
