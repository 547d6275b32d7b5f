using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C300P: read as the Sharp base reads it.
    /// </summary>
    public class MXC300P : SharpStatistics
    {
        public MXC300P(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
