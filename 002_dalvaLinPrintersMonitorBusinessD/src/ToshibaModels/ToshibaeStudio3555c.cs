using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO3555c: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio3555c : ToshibaStatistics
    {
        public ToshibaeStudio3555c(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
