using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2600N: read as the Sharp base reads it.
    /// </summary>
    public class MX2600 : SharpStatistics
    {
        public MX2600(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
