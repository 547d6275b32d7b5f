using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-4110N: read as the Sharp base reads it.
    /// </summary>
    public class MX4110N : SharpStatistics
    {
        public MX4110N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
