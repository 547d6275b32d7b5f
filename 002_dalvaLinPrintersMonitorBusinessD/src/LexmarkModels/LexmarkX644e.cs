using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// Lexmark X644e, read by the Lexmark base; LexmarkX642e takes its counters from it.
    /// </summary>
    public class LexmarkX644e : LexmarkStatistics
    {
        public LexmarkX644e(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
