using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C5790: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC5790 : EpsonStatistics
    {
        public EpsonWFC5790(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
