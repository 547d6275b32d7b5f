using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M310N: read as the Sharp base reads it.
    /// </summary>
    public class MXM310N : SharpStatistics
    {
        public MXM310N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
