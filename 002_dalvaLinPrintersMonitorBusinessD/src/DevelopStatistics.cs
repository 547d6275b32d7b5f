using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DevelopModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Develop devices; the models and DevelopDefaultEngine read the Develop
    /// counters, everything else is the standard reading.
    /// </summary>
    public abstract class DevelopStatistics : Statistic
    {
        /// <summary>
        /// Picks the model reader from the reported model name; names not listed get
        /// DevelopDefaultModel, so this never returns null.
        /// </summary>
        internal static DevelopStatistics GetDevelopInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);

            DevelopStatistics statistic = null;
            // The key is lower-cased, so every label must be lower case.
            switch (printerDevice.Model.ToLower())
            {
                case "ineo +280":
                    statistic = new DevelopIneo280(printerDevice);
                    break;
                case "ineo +3351":
                    statistic = new DevelopIneo3351(printerDevice);
                    break;
                case "ineo +458":
                    statistic = new DevelopIneo458(printerDevice);
                    break;
                default:
                    statistic = new DevelopDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
