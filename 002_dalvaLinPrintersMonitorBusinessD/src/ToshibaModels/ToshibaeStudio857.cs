using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO857: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio857 : ToshibaStatistics
    {
        public ToshibaeStudio857(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
