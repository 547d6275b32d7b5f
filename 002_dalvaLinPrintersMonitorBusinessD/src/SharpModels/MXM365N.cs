using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M365N: read as the Sharp base reads it.
    /// </summary>
    public class MXM365N : SharpStatistics
    {
        public MXM365N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
