using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson TM-T20X, and every TM- model without a case of its own: read as the Epson base reads
    /// it.
    /// </summary>
    public class EpsonTMT20X : EpsonStatistics
    {
        public EpsonTMT20X(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
