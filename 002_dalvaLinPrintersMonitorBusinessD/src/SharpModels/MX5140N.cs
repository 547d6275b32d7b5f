using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-5140N: read as the Sharp base reads it.
    /// </summary>
    public class MX5140N : SharpStatistics
    {
        public MX5140N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
