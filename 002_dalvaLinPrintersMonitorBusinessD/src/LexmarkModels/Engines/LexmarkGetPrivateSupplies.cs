using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines
{
    /// <summary>
    /// Supplies engine of the LexmarkXM9165, which then sets the supply serials by position; it
    /// keeps the Lexmark base reading.
    /// </summary>
    public class LexmarkGetPrivateSupplies : LexmarkStatistics
    {
        public LexmarkGetPrivateSupplies(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
