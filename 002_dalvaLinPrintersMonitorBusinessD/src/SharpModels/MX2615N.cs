using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2615N: read as the Sharp base reads it.
    /// </summary>
    public class MX2615N : SharpStatistics
    {
        public MX2615N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
