using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO6508a: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio6508a : ToshibaStatistics
    {
        public ToshibaeStudio6508a(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
