using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO856: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio856 : ToshibaStatistics
    {
        public ToshibaeStudio856(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
