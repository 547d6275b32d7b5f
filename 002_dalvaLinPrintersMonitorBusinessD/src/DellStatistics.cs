using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.DellModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Dell devices; it keeps the standard readings, which the models adjust.
    /// </summary>
    public abstract class DellStatistics : Statistic
    {
        /// <summary>
        /// Picks the model reader from the reported model name ("5110cn" for "Dell 5110cn");
        /// names not listed are read by DellDefaultModel.
        /// </summary>
        internal static DellStatistics GetDellInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            DellStatistics statistic = null;

            switch (printerDevice.Model.ToLower())
            {
                case "2330dn":
                    statistic = new Dell2330dn(printerDevice);
                    break;
                case "5130cdn":
                    statistic = new Dell5130cdn(printerDevice);
                    break;
                case "b5465":
                    statistic = new DellB5465(printerDevice);
                    break;
                case "c2665dnf":
                    statistic = new DellC2665dnf(printerDevice);
                    break;
                case "5110cn":
                    statistic = new DellColor5110cn(printerDevice);
                    break;
                default:
                    statistic = new DellDefaultModel(printerDevice);
                    break;
            }

            return statistic;
        }
    }
}
