using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-5071: read as the Sharp base reads it.
    /// </summary>
    public class MX5071 : SharpStatistics
    {
        public MX5071(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
