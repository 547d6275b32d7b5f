using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3070N: read as the Sharp base reads it.
    /// </summary>
    public class MX3070N : SharpStatistics
    {
        public MX3070N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
