using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Océ devices; it keeps the standard reading of Statistic.
    /// </summary>
    public abstract class OceStatistics : Statistic
    {
        /// <summary>
        /// Picks the model-specific reader from the reported model name; names not listed fall
        /// back to OceDefaultModel, so this never returns null.
        /// </summary>
        internal static OceStatistics GetOceInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            OceStatistics statistic = null;

            // The key is lower-cased, so only lower-case case labels can match.
            switch (printerDevice.Model.ToLower())
            {
                case "imagepress c700":
                    statistic = new OceImagePRESSC700(printerDevice);
                    break;
                case "imagepress v1000":
                    statistic = new OceImagePRESSV1000(printerDevice);
                    break;
                case "varioprint 110":
                    statistic = new OceVarioPrint110(printerDevice);
                    break;
                default:
                    statistic = new OceDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
