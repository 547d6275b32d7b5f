using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KonicaModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KonicaModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Konica Minolta devices: the standard reading, which the models adjust.
    /// </summary>
    public abstract class KonicaStatistics : Statistic
    {
        /// <summary>
        /// Picks the model reader from the reported model name: the description less
        /// "KONICA MINOLTA", or less "KONICA" alone when the maker was taken from the description's
        /// first word. Names not listed get KonicaColor, so this never returns null.
        /// </summary>
        internal static KonicaStatistics GetKonicaInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);

            KonicaStatistics statistic = null;
            // The key is lower-cased, so every label must be lower case.
            switch (printerDevice.Model.ToLower())
            {
                case "bizhub c284":
                case "minolta bizhub c284":
                    statistic = new MinoltaBizhubC284(printerDevice);
                    break;
                case "bizhub c253":
                case "minolta bizhub c253":
                    statistic = new MinoltabizhubC253(printerDevice);
                    break;
                default:
                    statistic = new KonicaColor(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
