using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M350N: read as the Sharp base reads it.
    /// </summary>
    public class MXM350N : SharpStatistics
    {
        public MXM350N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
