using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SatoModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SatoModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for SATO label printers: the standard reading.
    /// </summary>
    public abstract class SatoStatistics : Statistic
    {
        /// <summary>
        /// Picks the model reader from the reported model name; names not listed get
        /// SatoDefaultModel, so this never returns null.
        /// </summary>
        internal static SatoStatistics GetSatoInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);

            SatoStatistics statistic = null;
            // The key is lower-cased, so every label must be lower case.
            switch (printerDevice.Model.ToLower())
            {
                case "ws208":
                    statistic = new SatoWS208(printerDevice);
                    break;
                default:
                    statistic = new SatoDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
