using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M623N: read as the Sharp base reads it.
    /// </summary>
    public class MXM623N : SharpStatistics
    {
        public MXM623N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
