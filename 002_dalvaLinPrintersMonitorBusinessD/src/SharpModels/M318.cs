using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp AR-M318: read as the Sharp base reads it.
    /// </summary>
    public class M318 : SharpStatistics
    {
        public M318(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
