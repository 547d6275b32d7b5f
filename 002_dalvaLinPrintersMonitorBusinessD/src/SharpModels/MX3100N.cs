using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-3100N: read as the Sharp base reads it.
    /// </summary>
    public class MX3100N : SharpStatistics
    {
        public MX3100N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
