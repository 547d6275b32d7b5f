using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-M5399: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFM5399 : EpsonStatistics
    {
        public EpsonWFM5399(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
