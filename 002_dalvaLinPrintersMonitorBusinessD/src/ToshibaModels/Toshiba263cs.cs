using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO263cs: the Toshiba reading alone.
    /// </summary>
    public class Toshiba263cs : ToshibaStatistics
    {
        public Toshiba263cs(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
