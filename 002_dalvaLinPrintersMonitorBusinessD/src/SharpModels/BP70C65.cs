using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp BP-70C65: read as the Sharp base reads it.
    /// </summary>
    public class BP70C65 : SharpStatistics
    {
        public BP70C65(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
