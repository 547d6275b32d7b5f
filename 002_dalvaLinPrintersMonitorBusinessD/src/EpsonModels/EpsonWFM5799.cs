using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-M5799: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFM5799 : EpsonStatistics
    {
        public EpsonWFM5799(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
