using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M450N and MX-M363U: read as the Sharp base reads it.
    /// </summary>
    public class M450N : SharpStatistics
    {
        public M450N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
