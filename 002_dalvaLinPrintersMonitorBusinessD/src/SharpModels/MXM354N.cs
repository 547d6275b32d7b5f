using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-M354N: read as the Sharp base reads it.
    /// </summary>
    public class MXM354N : SharpStatistics
    {
        public MXM354N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
