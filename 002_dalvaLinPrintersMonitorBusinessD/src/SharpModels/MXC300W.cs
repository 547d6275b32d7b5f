using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-C300W: read as the Sharp base reads it.
    /// </summary>
    public class MXC300W : SharpStatistics
    {
        public MXC300W(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
