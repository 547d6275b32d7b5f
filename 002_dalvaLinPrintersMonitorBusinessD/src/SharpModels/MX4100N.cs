using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-4100N: read as the Sharp base reads it.
    /// </summary>
    public class MX4100N : SharpStatistics
    {
        public MX4100N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
