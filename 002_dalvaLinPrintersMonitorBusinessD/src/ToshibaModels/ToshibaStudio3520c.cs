using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO3520c: the Toshiba reading alone.
    /// </summary>
    public class ToshibaStudio3520c : ToshibaStatistics
    {
        public ToshibaStudio3520c(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
