using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO527s: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio527s : ToshibaStatistics
    {
        public ToshibaeStudio527s(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
