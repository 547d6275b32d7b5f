using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L6170: read as the Epson base reads it.
    /// </summary>
    public class EpsonL6170 : EpsonStatistics
    {
        public EpsonL6170(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
