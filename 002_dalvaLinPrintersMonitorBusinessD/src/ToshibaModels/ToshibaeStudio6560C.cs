using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO6560c: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio6560C : ToshibaStatistics
    {
        public ToshibaeStudio6560C(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
