using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels
{
    /// <summary>
    /// Sharp BP-C533WD: read as the Sharp base reads it.
    /// </summary>
    public class BPC533WD : SharpStatistics
    {
        public BPC533WD(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
