using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-M5190: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFR5190 : EpsonStatistics
    {
        public EpsonWFR5190(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
