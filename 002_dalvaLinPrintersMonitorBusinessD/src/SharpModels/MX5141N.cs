using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-5141N: read as the Sharp base reads it.
    /// </summary>
    public class MX5141N : SharpStatistics
    {
        public MX5141N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
