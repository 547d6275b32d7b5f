using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3050N: read as the Sharp base reads it.
    /// </summary>
    public class MX3050N : SharpStatistics
    {
        public MX3050N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
