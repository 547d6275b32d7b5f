using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SamsungModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Samsung devices: the standard reading, which the models adjust.
    /// </summary>
    public abstract class SamsungStatistics : Statistic
    {
        /// <summary>
        /// Picks the model reader from the reported model name; names not listed get
        /// SamsungDefaultEngine, so this never returns null.
        /// </summary>
        internal static SamsungStatistics GetSamsungInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);

            SamsungStatistics statistic = null;
            // The key is lower-cased, so every label must be lower case.
            switch (printerDevice.Model.ToLower())
            {
                case "scx-6545":
                    statistic = new Samsung6545(printerDevice);
                    break;
                default:
                    statistic = new SamsungDefaultEngine(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
