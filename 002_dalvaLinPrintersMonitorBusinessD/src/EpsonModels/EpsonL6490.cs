using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L6490: read as the Epson base reads it.
    /// </summary>
    public class EpsonL6490 : EpsonStatistics
    {
        public EpsonL6490(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
