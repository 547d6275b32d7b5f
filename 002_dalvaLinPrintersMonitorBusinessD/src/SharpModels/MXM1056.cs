using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M1056: read as the Sharp base reads it.
    /// </summary>
    public class MXM1056 : SharpStatistics
    {
        public MXM1056(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
