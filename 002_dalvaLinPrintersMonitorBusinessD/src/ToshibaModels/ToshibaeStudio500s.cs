using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO500s: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio500s : ToshibaStatistics
    {
        public ToshibaeStudio500s(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
