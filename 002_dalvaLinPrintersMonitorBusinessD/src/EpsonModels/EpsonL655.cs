using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L655: read as the Epson base reads it.
    /// </summary>
    public class EpsonL655 : EpsonStatistics
    {
        public EpsonL655(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
