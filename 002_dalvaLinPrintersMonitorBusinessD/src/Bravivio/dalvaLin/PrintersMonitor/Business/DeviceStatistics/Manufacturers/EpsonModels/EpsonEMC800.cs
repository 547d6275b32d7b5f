using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson EM-C800: read as the Epson base reads it.
    /// </summary>
    public class EpsonEMC800 : EpsonStatistics
    {
        public EpsonEMC800(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
