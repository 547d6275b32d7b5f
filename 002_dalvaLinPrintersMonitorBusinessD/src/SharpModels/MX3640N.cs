using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3640N: read as the Sharp base reads it.
    /// </summary>
    public class MX3640N : SharpStatistics
    {
        public MX3640N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
