using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson TM-C3500: read as the Epson base reads it.
    /// </summary>
    public class EpsonTMC3500 : EpsonStatistics
    {
        public EpsonTMC3500(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
