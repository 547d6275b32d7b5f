using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-4140N: read as the Sharp base reads it.
    /// </summary>
    public class MX4140N : SharpStatistics
    {
        public MX4140N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
