using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3610N: read as the Sharp base reads it.
    /// </summary>
    public class MX3610N : SharpStatistics
    {
        public MX3610N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
