using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO6525ac: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeSTUDIO6525AC : ToshibaStatistics
    {
        public ToshibaeSTUDIO6525AC(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
