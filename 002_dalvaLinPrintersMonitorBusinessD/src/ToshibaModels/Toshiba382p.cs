using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO382p and e-STUDIO383p: the Toshiba reading alone.
    /// </summary>
    public class Toshiba382p : ToshibaStatistics
    {
        public Toshiba382p(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
