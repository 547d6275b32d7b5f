using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels.Engines
{
    /// <summary>
    /// The general Samsung reader: the reader of a model not listed in the factory, and the
    /// counters Samsung6545 falls back to when its web pages cannot be read. It keeps the Samsung
    /// reading.
    /// </summary>
    public class SamsungDefaultEngine : SamsungStatistics
    {
        public SamsungDefaultEngine(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
