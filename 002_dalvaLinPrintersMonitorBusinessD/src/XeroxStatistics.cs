using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base reader for Xerox devices; it keeps the standard reading of Statistic and maps the
    /// colorant names the printers report to the names the supplies carry.
    /// </summary>
    public abstract class XeroxStatistics : Statistic
    {
        /// <summary>
        /// Picks the model-specific reader from the reported model name; names not listed fall
        /// back to XeroxAltaLinkEngine, so this never returns null.
        /// </summary>
        internal static XeroxStatistics GetXeroxInstance(PrinterDevice printerDevice)
        {
            LoadModelName(ref printerDevice);
            XeroxStatistics statistic = null;

            // The key is lower-cased, so only lower-case case labels can match.
            switch (printerDevice.Model.ToLower())
            {
                case "colorqube 8570dn":
                    statistic = new XeroxColorqube8570dn(printerDevice);
                    break;
                case "colorqube 8580dn":
                    statistic = new XeroxColorQube8580DN(printerDevice);
                    break;
                case "colorqube 8870":
                    statistic = new XeroxColorqube8870(printerDevice);
                    break;
                case "colorqube 8880dn":
                    statistic = new XeroxColorQube8880DN(printerDevice);
                    break;
                case "colorqube 8900s":
                    statistic = new XeroxColorQube8900S(printerDevice);
                    break;
                case "phaser 5550dn":
                    statistic = new XeroxPhaser5550DN(printerDevice);
                    break;
                case "phaser 6180mfp-n":
                    statistic = new XeroxPhaser6180MFPN(printerDevice);
                    break;
                case "phaser 6180mfp-d":
                    statistic = new XeroxPhaser6180MFP_D(printerDevice);
                    break;
                case "workcentre 3550":
                    statistic = new XeroxWorkCentre3550(printerDevice);
                    break;
                case "workcentre 3655s":
                    statistic = new XeroxWorkCentre3655s(printerDevice);
                    break;
                case "workcentre 7132":
                    statistic = new XeroxWorkCentre7132(printerDevice);
                    break;
                case "workcentre 7970":
                    statistic = new XeroxWorkCentre7970(printerDevice);
                    break;
                case "workcentre ec7856":
                    statistic = new XeroxWorkCentreEC7856(printerDevice);
                    break;
                case "workcentre m123":
                    statistic = new XeroxWorkCentreM123(printerDevice);
                    break;
                case "workcentre m20i":
                    statistic = new XeroxWorkCentreM20i(printerDevice);
                    break;
                default:
                    statistic = new XeroxAltaLinkEngine(printerDevice);
                    break;
            }

            return statistic;
        }

        /// <summary>
        /// Maps a colorant name in English, Spanish or Portuguese to a fixed English name, the
        /// first colour found winning ("Toner Preto" gives "Black"); no match gives "NoApply".
        /// </summary>
        protected string GetColorantValue(string colorantDescription)
        {
            string colorant = colorantDescription.ToLower();

            if (colorant.Contains("black") || colorant.Contains("negro") || colorant.Contains("preto"))
                return "Black";
            if (colorant.Contains("cyan") || colorant.Contains("ciano"))
                return "Cyan";
            if (colorant.Contains("magenta"))
                return "Magenta";
            if (colorant.Contains("yellow") || colorant.Contains("amarillo") || colorant.Contains("amarelo"))
                return "Yellow";
            if (colorant.Contains("white"))
                return "White";
            if (colorant.Contains("red"))
                return "Red";
            if (colorant.Contains("green"))
                return "Green";
            if (colorant.Contains("blue"))
                return "Blue";

            return "NoApply";
        }
    }
}
