using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2616N: read as the Sharp base reads it.
    /// </summary>
    public class MX2616N : SharpStatistics
    {
        public MX2616N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
