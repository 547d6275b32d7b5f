using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-5190: read as the Epson base reads it.
    /// </summary>
    public class EpsonWF5190 : EpsonStatistics
    {
        public EpsonWF5190(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
