using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M503N: read as the Sharp base reads it.
    /// </summary>
    public class MXM503N : SharpStatistics
    {
        public MXM503N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
