using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO2550c: the Toshiba reading alone.
    /// </summary>
    public class ToshibaeStudio2550C : ToshibaStatistics
    {
        public ToshibaeStudio2550C(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
