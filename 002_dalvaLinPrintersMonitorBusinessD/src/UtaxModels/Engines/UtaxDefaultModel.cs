using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels.Engines
{
    /// <summary>
    /// Reader of a UTAX model with no reader of its own: the Utax reading alone.
    /// </summary>
    public class UtaxDefaultModel : UtaxStatistics
    {
        public UtaxDefaultModel(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
