using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C301W: read as the Sharp base reads it.
    /// </summary>
    public class MXC301W : SharpStatistics
    {
        public MXC301W(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
