using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C5390: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC5390 : EpsonStatistics
    {
        public EpsonWFC5390(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
