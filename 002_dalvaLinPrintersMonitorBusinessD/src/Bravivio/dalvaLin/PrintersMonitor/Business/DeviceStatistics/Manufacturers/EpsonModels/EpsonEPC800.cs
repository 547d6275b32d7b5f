using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson EP-C800: read as the Epson base reads it.
    /// </summary>
    public class EpsonEPC800 : EpsonStatistics
    {
        public EpsonEPC800(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
