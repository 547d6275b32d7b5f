using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-5111N: read as the Sharp base reads it.
    /// </summary>
    public class MX5111n : SharpStatistics
    {
        public MX5111n(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
