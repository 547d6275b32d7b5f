using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson L6191 and L6190: read as the Epson base reads it.
    /// </summary>
    public class EpsonL6191 : EpsonStatistics
    {
        public EpsonL6191(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
