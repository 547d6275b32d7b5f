using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3570N: read as the Sharp base reads it.
    /// </summary>
    public class MX3570N : SharpStatistics
    {
        public MX3570N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
