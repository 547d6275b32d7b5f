using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson ET-4850: read as the Epson base reads it.
    /// </summary>
    public class EpsonET4850 : EpsonStatistics
    {
        public EpsonET4850(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
