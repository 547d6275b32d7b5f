using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Engines
{
    /// <summary>
    /// Xerox AltaLink engine: the standard counters and supplies of XeroxStatistics.
    /// </summary>
    public class XeroxAltaLinkEngine : XeroxStatistics
    {
        public XeroxAltaLinkEngine(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
