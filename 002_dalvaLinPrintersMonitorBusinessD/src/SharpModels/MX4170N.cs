using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-4070N: read as the Sharp base reads it.
    /// </summary>
    public class MX4170N : SharpStatistics
    {
        public MX4170N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
