using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UnknownModels.Engines
{
    /// <summary>
    /// Reader of a printer whose make has no reader of its own: the standard MIBs alone.
    /// </summary>
    public class UnknownDefaultModel : UnknownStatistics
    {
        public UnknownDefaultModel(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
