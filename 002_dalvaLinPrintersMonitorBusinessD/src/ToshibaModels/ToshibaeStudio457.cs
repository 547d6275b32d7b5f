using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO457: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio457 : ToshibaStatistics
    {
        public ToshibaeStudio457(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
