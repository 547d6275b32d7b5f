using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO430s and e-STUDIO530s: the Toshiba reading alone.
    /// </summary>
    public class Toshiba430S : ToshibaStatistics
    {
        public Toshiba430S(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
