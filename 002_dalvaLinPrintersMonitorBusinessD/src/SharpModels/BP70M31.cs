using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp BP-70M31: read as the Sharp base reads it.
    /// </summary>
    public class BP70M31 : SharpStatistics
    {
        public BP70M31(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
