using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO2540c: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio2540c : ToshibaStatistics
    {
        public ToshibaeStudio2540c(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
