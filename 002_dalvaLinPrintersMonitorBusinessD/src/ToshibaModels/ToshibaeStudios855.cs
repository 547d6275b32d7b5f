using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO855: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudios855 : ToshibaStatistics
    {
        public ToshibaeStudios855(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
