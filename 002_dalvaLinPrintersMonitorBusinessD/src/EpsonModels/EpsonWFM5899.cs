using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-M5899: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFM5899 : EpsonStatistics
    {
        public EpsonWFM5899(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
