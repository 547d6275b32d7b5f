using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp AR-M355N: read as the Sharp base reads it.
    /// </summary>
    public class ARM355N : SharpStatistics
    {
        public ARM355N(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
