using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2700N, MX-4500N and MX-2300N: read as the Sharp base reads it.
    /// </summary>
    public class MX2700 : SharpStatistics
    {
        public MX2700(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
