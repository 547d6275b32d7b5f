using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C607P: read as the Sharp base reads it.
    /// </summary>
    public class MXC607P : SharpStatistics
    {
        public MXC607P(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
