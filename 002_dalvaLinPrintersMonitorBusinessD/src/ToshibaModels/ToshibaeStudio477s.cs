using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO477s: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio477s : ToshibaStatistics
    {
        public ToshibaeStudio477s(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
