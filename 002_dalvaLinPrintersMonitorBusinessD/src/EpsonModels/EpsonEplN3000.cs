using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson EPL-N3000: read as the Epson base reads it.
    /// </summary>
    public class EpsonEplN3000 : EpsonStatistics
    {
        public EpsonEplN3000(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
