using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp BP-70C31: read as the Sharp base reads it.
    /// </summary>
    public class BP70C31 : SharpStatistics
    {
        public BP70C31(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
