using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO6540c: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio6540c : ToshibaStatistics
    {
        public ToshibaeStudio6540c(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
