using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO233: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio233 : ToshibaStatistics
    {
        public ToshibaeStudio233(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
