using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2640N: read as the Sharp base reads it.
    /// </summary>
    public class MX2640N : SharpStatistics
    {
        public MX2640N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
