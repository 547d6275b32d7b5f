using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3501N: read as the Sharp base reads it.
    /// </summary>
    public class MX3501N : SharpStatistics
    {
        public MX3501N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
