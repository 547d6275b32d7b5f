using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO385s and e-STUDIO305cs and e-STUDIO305cp: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio385s : ToshibaStatistics
    {
        public ToshibaeStudio385s(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
