using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO478s: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio478s : ToshibaStatistics
    {
        public ToshibaeStudio478s(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
