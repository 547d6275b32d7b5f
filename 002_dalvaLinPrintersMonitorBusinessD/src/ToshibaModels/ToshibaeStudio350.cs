using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO350: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio350 : ToshibaStatistics
    {
        public ToshibaeStudio350(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
