using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO403s: the Toshiba reading alone.
    /// </summary>
    public class Toshiba403s : ToshibaStatistics
    {
        public Toshiba403s(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
