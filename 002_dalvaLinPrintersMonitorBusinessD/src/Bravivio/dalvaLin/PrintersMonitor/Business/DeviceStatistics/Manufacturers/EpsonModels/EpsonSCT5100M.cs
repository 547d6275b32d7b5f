using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson SC-T5100M: read as the Epson base reads it.
    /// </summary>
    public class EpsonSCT5100M : EpsonStatistics
    {
        public EpsonSCT5100M(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
