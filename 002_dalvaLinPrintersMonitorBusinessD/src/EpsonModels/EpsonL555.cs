using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L555: read as the Epson base reads it.
    /// </summary>
    public class EpsonL555 : EpsonStatistics
    {
        public EpsonL555(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
