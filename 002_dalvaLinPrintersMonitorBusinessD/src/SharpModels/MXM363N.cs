using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M363N: read as the Sharp base reads it.
    /// </summary>
    public class MXM363N : SharpStatistics
    {
        public MXM363N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
