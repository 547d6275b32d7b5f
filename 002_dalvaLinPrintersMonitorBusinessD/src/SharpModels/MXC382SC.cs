using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C382SC: read as the Sharp base reads it.
    /// </summary>
    public class MXC382SC : SharpStatistics
    {
        public MXC382SC(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
