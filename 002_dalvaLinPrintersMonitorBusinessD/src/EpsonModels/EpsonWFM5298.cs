using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson WF-M5298: read as the Epson base reads it.
    /// </summary>
    public class EpsonWFM5298 : EpsonStatistics
    {
        public EpsonWFM5298(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
