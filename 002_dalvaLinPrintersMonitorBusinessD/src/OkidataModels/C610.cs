using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels
{
    /// <summary>
    /// Okidata C610, read by the Okidata base; Mb480 and Mb491 start from its counters and supplies.
    /// </summary>
    public class C610 : OkidataStatistics
    {
        public C610(PrinterDevice printerDevice)
        {
            m_printerDevice = printerDevice;
        }
    }
}
