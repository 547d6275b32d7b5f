using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines
{
    /// <summary>
    /// Scan counters engine of the Lexmark multifunction models, which they run after their own
    /// counters; it keeps the Lexmark base reading.
    /// </summary>
    public class LexmarkScan : LexmarkStatistics
    {
        public LexmarkScan(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
