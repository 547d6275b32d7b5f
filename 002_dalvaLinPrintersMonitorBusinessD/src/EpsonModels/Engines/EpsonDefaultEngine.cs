using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels.Engines
{
    /// <summary>
    /// The Epson reading of firmware, serial, counters and supplies as EpsonStatistics does it.
    /// The factory uses it for models without a reader of their own, and model readers create one
    /// to get the part of that reading they keep.
    /// </summary>
    public class EpsonDefaultEngine : EpsonStatistics
    {
        public EpsonDefaultEngine(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
