using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Canon devices; it keeps the standard reading of Statistic, which the
    /// models and engines override where a Canon table or page says more.
    /// </summary>
    public abstract class CanonStatistics : Statistic
    {
        /// <summary>
        /// Picks the model-specific reader from the reported model name: MAXIFY models go to the
        /// Maxify engine and LBP models to the LBP engine; names not listed fall back to
        /// CanonDefaultModel, so this never returns null.
        /// </summary>
        internal static CanonStatistics GetCanonInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            CanonStatistics statistic = null;

            // The key is lower-cased, so only lower-case case labels can match.
            switch (printerDevice.Model.ToLower())
            {
                case "imagepress c700":
                    statistic = new C700(printerDevice);
                    break;
                case "g3060":
                    statistic = new CanonG3060(printerDevice);
                    break;
                case "g600":
                    statistic = new CanonG600(printerDevice);
                    break;
                case "g6000":
                    statistic = new CanonG6000(printerDevice);
                    break;
                case "g7000":
                    statistic = new CanonG7000(printerDevice);
                    break;
                case "gm2000":
                    statistic = new CanonGM2000(printerDevice);
                    break;
                case "gm4000":
                    statistic = new CanonGM4000(printerDevice);
                    break;
                case "gx5000":
                    statistic = new CanonGX5000(printerDevice);
                    break;
                case "gx6000":
                    statistic = new CanonGX6000(printerDevice);
                    break;
                case "gx7000":
                    statistic = new CanonGX7000(printerDevice);
                    break;
                case "ipf510":
                    statistic = new CanoniPF510(printerDevice);
                    break;
                case var _ when printerDevice.Model.ToLower().StartsWith("maxify"):
                    statistic = new CanonMaxifyEngine(printerDevice);
                    break;
                case var _ when printerDevice.Model.ToLower().StartsWith("lbp"):
                    statistic = new CanonLBPEngine(printerDevice);
                    break;
                default:
                    statistic = new CanonDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
