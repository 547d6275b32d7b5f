using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L3250: read as the Epson base reads it.
    /// </summary>
    public class EpsonL3250 : EpsonStatistics
    {
        public EpsonL3250(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
