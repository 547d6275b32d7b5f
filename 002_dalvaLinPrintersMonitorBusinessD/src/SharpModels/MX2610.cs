using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2610N and MX-C401: read as the Sharp base reads it.
    /// </summary>
    public class MX2610 : SharpStatistics
    {
        public MX2610(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
