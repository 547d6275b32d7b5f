using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO456: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio456 : ToshibaStatistics
    {
        public ToshibaeStudio456(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
