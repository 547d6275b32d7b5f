using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO408s: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio408S : ToshibaStatistics
    {
        public ToshibaeStudio408S(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
