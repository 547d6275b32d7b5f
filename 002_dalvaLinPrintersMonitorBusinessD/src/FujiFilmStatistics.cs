using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.FujiFilmModels;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for FujiFilm devices; it keeps the standard reading of Statistic.
    /// </summary>
    public abstract class FujiFilmStatistics : Statistic
    {
        /// <summary>
        /// Picks the model-specific reader from the reported model name; the Apeos C3570 is the
        /// one FujiFilm model, and also reads any name not listed, so this never returns null.
        /// </summary>
        internal static FujiFilmStatistics GetFujiFilmInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            FujiFilmStatistics statistic = null;

            // The key is lower-cased, so only lower-case case labels can match.
            switch (printerDevice.Model.ToLower())
            {
                case "apeos c3570":
                default:
                    statistic = new FujiApeosC3570(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
