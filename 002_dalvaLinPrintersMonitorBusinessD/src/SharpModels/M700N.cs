using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M700N: read as the Sharp base reads it.
    /// </summary>
    public class M700N : SharpStatistics
    {
        public M700N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
