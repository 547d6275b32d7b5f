using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M453N: read as the Sharp base reads it.
    /// </summary>
    public class MXM453N : SharpStatistics
    {
        public MXM453N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
