using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp BP-70C55: read as the Sharp base reads it.
    /// </summary>
    public class BP70C55 : SharpStatistics
    {
        public BP70C55(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
