using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L15150: read as the Epson base reads it.
    /// </summary>
    public class EpsonL15150 : EpsonStatistics
    {
        public EpsonL15150(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
