using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3071: read as the Sharp base reads it.
    /// </summary>
    public class MX3071 : SharpStatistics
    {
        public MX3071(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
