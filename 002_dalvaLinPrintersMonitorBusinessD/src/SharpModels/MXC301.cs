using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C301: read as the Sharp base reads it.
    /// </summary>
    public class MXC301 : SharpStatistics
    {
        public MXC301(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
