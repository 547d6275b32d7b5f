using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M4051: read as the Sharp base reads it.
    /// </summary>
    public class MXM4051 : SharpStatistics
    {
        public MXM4051(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
