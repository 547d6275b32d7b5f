using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OkidataModels;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Okidata devices; it keeps the standard readings, which the models adjust.
    /// </summary>
    public abstract class OkidataStatistics : Statistic
    {
        /// <summary>
        /// Picks the model reader from the reported model name ("MC780" for "OKI MC780"); names not
        /// listed are read by C610, which keeps the base reading.
        /// </summary>
        internal static OkidataStatistics GetOkidataInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            OkidataStatistics statistic = null;

            switch (printerDevice.Model.ToLower())
            {
                case "es9541":
                    statistic = new ES9541(printerDevice);
                    break;
                case "es2032":
                    statistic = new Es2032(printerDevice);
                    break;
                case "mc362":
                    statistic = new MC362(printerDevice);
                    break;
                case "mc780":
                    statistic = new MC780(printerDevice);
                    break;
                case "mps5501b":
                    statistic = new MPS5501b(printerDevice);
                    break;
                case "mb480":
                    statistic = new Mb480(printerDevice);
                    break;
                case "mb491":
                    statistic = new Mb491(printerDevice);
                    break;
                case "mb780":
                    statistic = new OKIMB780(printerDevice);
                    break;
                case "c610":
                    statistic = new C610(printerDevice);
                    break;
                default:
                    statistic = new C610(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
