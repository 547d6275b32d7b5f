using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-B356W: read as the Sharp base reads it.
    /// </summary>
    public class MXB356W : SharpStatistics
    {
        public MXB356W(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
