using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C5890: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC5890 : EpsonStatistics
    {
        public EpsonWFC5890(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
