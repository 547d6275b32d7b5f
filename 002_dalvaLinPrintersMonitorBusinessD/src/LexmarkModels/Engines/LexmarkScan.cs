using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines
{
    /// <summary>
    /// Scan counters engine of the Lexmark multifunction models, which they run after their own
    /// counters.
    /// </summary>
    public class LexmarkScan : LexmarkStatistics
    {
        public LexmarkScan(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        /// <summary>
        /// Adds nothing: where these printers keep their scan counters is not known here, and the
        /// base reading would add the general counter a second time.
        /// </summary>
        public override void LoadCountersList()
        {
        }
    }
}
