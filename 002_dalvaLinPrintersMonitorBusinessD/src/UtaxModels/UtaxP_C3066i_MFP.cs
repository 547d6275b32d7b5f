using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.UtaxModels
{
    /// <summary>
    /// Reader of the UTAX P-C3066i: the Utax reading alone.
    /// </summary>
    public class UtaxP_C3066i_MFP : UtaxStatistics
    {
        public UtaxP_C3066i_MFP(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
    }
}
