using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C250: read as the Sharp base reads it.
    /// </summary>
    public class MXC250 : SharpStatistics
    {
        public MXC250(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
