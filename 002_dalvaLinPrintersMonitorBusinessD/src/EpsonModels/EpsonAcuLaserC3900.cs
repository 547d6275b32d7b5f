using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson ACULASER C3900: read as the Epson base reads it.
    /// </summary>
    public class EpsonAcuLaserC3900 : EpsonStatistics
    {
        public EpsonAcuLaserC3900(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
