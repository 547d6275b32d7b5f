using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-B382: read as the Sharp base reads it.
    /// </summary>
    public class MXB382 : SharpStatistics
    {
        public MXB382(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
