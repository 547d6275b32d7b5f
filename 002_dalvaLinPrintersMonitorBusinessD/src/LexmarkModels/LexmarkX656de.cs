using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// Lexmark X656de, read by the Lexmark base; DellB5465 takes its counters from it.
    /// </summary>
    public class LexmarkX656de : LexmarkStatistics
    {
        public LexmarkX656de(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
