using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp AR-M207, AR-M237 and MX-M200D: read as the Sharp base reads it.
    /// </summary>
    public class M207 : SharpStatistics
    {
        public M207(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
