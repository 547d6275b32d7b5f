using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO2050c: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio2050c : ToshibaStatistics
    {
        public ToshibaeStudio2050c(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
