using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-B456W: read as the Sharp base reads it.
    /// </summary>
    public class MXB456W : SharpStatistics
    {
        public MXB456W(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
