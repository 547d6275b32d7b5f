using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M314N: read as the Sharp base reads it.
    /// </summary>
    public class MXM314N : SharpStatistics
    {
        public MXM314N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
