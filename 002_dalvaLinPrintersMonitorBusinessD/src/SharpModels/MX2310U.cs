using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2310U: read as the Sharp base reads it.
    /// </summary>
    public class MX2310U : SharpStatistics
    {
        public MX2310U(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
