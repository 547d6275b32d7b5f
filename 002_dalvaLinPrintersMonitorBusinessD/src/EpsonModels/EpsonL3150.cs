using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L3150: read as the Epson base reads it.
    /// </summary>
    public class EpsonL3150 : EpsonStatistics
    {
        public EpsonL3150(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
