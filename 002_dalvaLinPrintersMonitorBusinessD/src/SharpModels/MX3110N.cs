using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3110N: read as the Sharp base reads it.
    /// </summary>
    public class MX3110N : SharpStatistics
    {
        public MX3110N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
