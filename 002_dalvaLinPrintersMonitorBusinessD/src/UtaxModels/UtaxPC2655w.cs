using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX P-C2655w MFP: the Utax reading alone.
    /// </summary>
    public class UtaxPC2655w : UtaxStatistics
    {
        public UtaxPC2655w(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
