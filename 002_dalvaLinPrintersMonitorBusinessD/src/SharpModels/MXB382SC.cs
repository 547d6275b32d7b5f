using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-B382SC: read as the Sharp base reads it.
    /// </summary>
    public class MXB382SC : SharpStatistics
    {
        public MXB382SC(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
