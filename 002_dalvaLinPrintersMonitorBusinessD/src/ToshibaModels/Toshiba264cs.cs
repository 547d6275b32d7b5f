using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.ToshibaModels
{
    /// <summary>
    /// Reader of the e-STUDIO264cs: the Toshiba reading alone.
    /// </summary>
    public class Toshiba264cs : ToshibaStatistics
    {
        public Toshiba264cs(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }
    }
}
