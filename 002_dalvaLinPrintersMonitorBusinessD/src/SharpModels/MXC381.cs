using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C381: read as the Sharp base reads it.
    /// </summary>
    public class MXC381 : SharpStatistics
    {
        public MXC381(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
