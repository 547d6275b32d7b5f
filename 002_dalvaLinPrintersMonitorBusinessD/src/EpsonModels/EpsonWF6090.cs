using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-6090: read as the Epson base reads it.
    /// </summary>
    public class EpsonWF6090 : EpsonStatistics
    {
        public EpsonWF6090(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
