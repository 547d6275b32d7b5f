using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp MX-2651: read as the Sharp base reads it.
    /// </summary>
    public class MX2651 : SharpStatistics
    {
        public MX2651(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
