using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2614N: read as the Sharp base reads it.
    /// </summary>
    public class MX2614N : SharpStatistics
    {
        public MX2614N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
