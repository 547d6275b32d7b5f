using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-6051: read as the Sharp base reads it.
    /// </summary>
    public class MX6051 : SharpStatistics
    {
        public MX6051(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
