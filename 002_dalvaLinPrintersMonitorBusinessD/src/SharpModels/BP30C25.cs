using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp BP-30C25: read as the Sharp base reads it.
    /// </summary>
    public class BP30C25 : SharpStatistics
    {
        public BP30C25(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
