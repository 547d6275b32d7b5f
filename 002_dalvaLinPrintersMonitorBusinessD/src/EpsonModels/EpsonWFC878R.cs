using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C878R: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFC878R : EpsonStatistics
    {
        public EpsonWFC878R(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
