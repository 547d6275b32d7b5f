using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L15160: read as the Epson base reads it.
    /// </summary>
    public class EpsonL15160 : EpsonStatistics
    {
        public EpsonL15160(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
