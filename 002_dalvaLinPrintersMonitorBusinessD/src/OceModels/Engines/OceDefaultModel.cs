using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels.Engines
{
    /// <summary>
    /// Default Océ reader: the Océ counter table as the imagePRESS C700 reads it (general, total,
    /// large, duplex, scan, report and the detailed indexes).
    /// </summary>
    public class OceDefaultModel : OceImagePRESSC700
    {
        public OceDefaultModel(PrinterDevice printerDevice) : base(printerDevice)
        {
        }
    }
}
