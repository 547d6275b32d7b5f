using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson ET-M1170: read as the Epson base reads it.
    /// </summary>
    public class EpsonETM1170 : EpsonStatistics
    {
        public EpsonETM1170(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
