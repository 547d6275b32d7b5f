using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-M21000: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFM21000 : EpsonStatistics
    {
        public EpsonWFM21000(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
