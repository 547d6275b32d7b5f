using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    /// <summary>
    /// Epson AL-M320DN: read as the Epson base reads it.
    /// </summary>
    public class EpsonALM320DN : EpsonStatistics
    {
        public EpsonALM320DN(PrinterDevice printerDevice) => cj = printerDevice;
    }
}
