using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO6516ac: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio6516ac : ToshibaStatistics
    {
        public ToshibaeStudio6516ac(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
