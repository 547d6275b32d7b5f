using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2010U: read as the Sharp base reads it.
    /// </summary>
    public class MX2010U : SharpStatistics
    {
        public MX2010U(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
