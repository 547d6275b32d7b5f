using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-C579R: read as the Epson base reads it.
    /// </summary>
    public class EpsonWF579R : EpsonStatistics
    {
        public EpsonWF579R(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
