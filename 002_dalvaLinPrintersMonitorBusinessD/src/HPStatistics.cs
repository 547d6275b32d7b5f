/*
 * Turns an HP device into the object that reads its counters, and gives those objects the decoding
 * helpers they share. GetHPInstance first fills in the device's model name, then matches it
 * lower-cased against one case per known model; any other DesignJet name goes to the plotter
 * engine, and every other name goes to HPDefaultModel. The handlers read through the inherited cj
 * device, which each subclass constructor sets. GetValueFromByteArray turns an SNMP octet-string
 * counter into an int. GetPartNumberFromDescription cuts a part number out of a supply
 * description. LoadModelNamePlotters lets a plotter handler fill in its model name on its own
 * device.
 */
using System;
using System.Globalization;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers
{
    /// <summary>
    /// Base for the HP model handlers and engines; it keeps the standard reading of Statistic and
    /// adds the helpers the HP models share.
    /// </summary>
    public abstract class HPStatistics : Statistic
    {
        /// <summary>
        /// Picks a handler from the reported model name (the description less "HP"); a DesignJet
        /// not listed is read by the plotter engine, any other name by HPDefaultModel, so this
        /// never returns null.
        /// </summary>
        internal static HPStatistics GetHPInstance(PrinterDevice printerDevice)
        {
            // The switch below reads printerDevice.Model, so this call must come before it; the
            // device is passed by reference, so whatever the call sets there is what the switch
            // sees.
            LoadModelName(ref printerDevice);

            HPStatistics statistic = null;
            // Each label is compared whole against the lower-cased name: "Color LaserJet M452dn"
            // becomes "color laserjet m452dn" and matches, but a longer name such as "color
            // laserjet m452dn series" matches no label and drops to the DesignJet guard or the
            // default.
            switch (printerDevice.Model.ToLower())
            {
                // The CP1518ni is the CP1515n with more memory and reports the same counters.
                case "color laserjet cp1515n":
                case "color laserjet cp1518ni":
                    statistic = new HPColorLaserJetCP1515n(printerDevice);
                    break;
                case "color laserjet 2600n":
                    statistic = new HPLaserJet2600n(printerDevice);
                    break;
                case "color laserjet cp2025":
                    statistic = new HPColorLaserjetCP2025(printerDevice);
                    break;
                case "color laserjet cp2025dn":
                    statistic = new HPColorLaserJetCP2025dn(printerDevice);
                    break;
                case "color laserjet cp2025n":
                    statistic = new HPColorLaserJetCP2025n(printerDevice);
                    break;
                case "color laserjet cp3525":
                    statistic = new HPColorLaserJetCP3525(printerDevice);
                    break;
                case "color laserjet e85055":
                    statistic = new HPColorLaserJetE85055(printerDevice);
                    break;
                case "color laserjet flow e57540":
                    statistic = new HPColorLaserjetFlowE57540(printerDevice);
                    break;
                case "color laserjet flow e78330":
                    statistic = new HPColorLaserJetFlowE78330(printerDevice);
                    break;
                case "color laserjet flow e78635":
                    statistic = new HPColorLaserJetFlowE78635(printerDevice);
                    break;
                case "color laserjet flow e87650":
                    statistic = new HPColorLaserJetFlowE87650(printerDevice);
                    break;
                case "color laserjet flow e87660":
                    statistic = new HPColorLaserJetFlowE87660(printerDevice);
                    break;
                case "color laserjet flow e87760":
                    statistic = new HPColorLaserJetFlowE87760(printerDevice);
                    break;
                case "color laserjet m452dn":
                    statistic = new HPColorLaserJetM452dn(printerDevice);
                    break;
                case "color laserjet m452dw":
                    statistic = new HPColorLaserJetM452dw(printerDevice);
                    break;
                case "color laserjet m553":
                    statistic = new HPColorLaserJetM553(printerDevice);
                    break;
                case "color laserjet m651":
                    statistic = new HPColorLaserjetm651(printerDevice);
                    break;
                case "color laserjet mfp e87650":
                    statistic = new ColorLaserJetMFPE87650(printerDevice);
                    break;
                case "color laserjet pro mfp m479fdw":
                    statistic = new HPColorLaserJetProMFPM479fdw(printerDevice);
                    break;
                case "designjet t1530":
                    statistic = new HPDesignjetT1530(printerDevice);
                    break;
                case "designjet t2530":
                    statistic = new HPDesignJetT2530(printerDevice);
                    break;
                case "designjet t2600":
                    statistic = new HPDesignJetT2600(printerDevice);
                    break;
                case "designjet t830":
                    statistic = new HPDesignjetT830(printerDevice);
                    break;
                case "designjet z6 44in":
                    statistic = new HPDesignJetZ644in(printerDevice);
                    break;
                case "deskjet ink advantage 5000":
                    statistic = new HPDeskjetInkAdvantage5000(printerDevice);
                    break;
                case "laserjet 3052":
                    statistic = new HPLaserjet3052(printerDevice);
                    break;
                case "laserjet cm1415fnw":
                    statistic = new HPLaserJetCM1415fnw(printerDevice);
                    break;
                case "laserjet cp1525nw":
                    statistic = new HPLaserJetCP1525nw(printerDevice);
                    break;
                case "laserjet m2727nf mfp":
                    statistic = new HPLaserJet2727(printerDevice);
                    break;
                case "laserjet m406":
                    statistic = new HPLaserJetM406(printerDevice);
                    break;
                case "laserjet m4555":
                    statistic = new HPLaserJetM4555(printerDevice);
                    break;
                case "laserjet mfp m630":
                    statistic = new HPLaserjetMFPM630(printerDevice);
                    break;
                case "laserjet mfp m631":
                    statistic = new HPLaserJetMFPM631(printerDevice);
                    break;
                case "laserjet pro m501n":
                    statistic = new HPLaserJetProM501n(printerDevice);
                    break;
                case "laserjet pro mfp 4103fdw":
                    statistic = new HPLaserJetProMFP4103FDW(printerDevice);
                    break;
                case "laserjet pro mfp m125nw":
                    statistic = new HPLaserJetProMFPM125nw(printerDevice);
                    break;
                case "laserjet pro mfp m127fn":
                    statistic = new HPLaserJetProMFPM127fn(printerDevice);
                    break;
                case "laserjet pro mfp m225dw":
                    statistic = new HPLaserJetProMFPM225DW(printerDevice);
                    break;
                case "laserjet pro mfp m428fdw":
                    statistic = new HPLaserJetProMFPM428fdw(printerDevice);
                    break;
                case "officejet pro 8610":
                    statistic = new HPOfficejetPro8610(printerDevice);
                    break;
                case "officejet pro 8620":
                    statistic = new HPOfficejetPro8620(printerDevice);
                    break;
                case "officejet pro x451dw":
                    statistic = new HPOfficejetProX451dw(printerDevice);
                    break;
                case "officejet pro x476dw":
                    statistic = new HPOfficeJetProx476dw(printerDevice);
                    break;
                case "officejet pro x551dw":
                    statistic = new HPOfficeJetProX551dw(printerDevice);
                    break;
                case "officejet pro x576dw":
                    statistic = new HPOfficejetProX576dw(printerDevice);
                    break;
                case "pagewide color mfp 586":
                    statistic = new HPPagewideColorMFP586(printerDevice);
                    break;
                case "pagewide color mfp e58650":
                    statistic = new HPPageWideColorMFPE58650(printerDevice);
                    break;
                case "pagewide color mfp e77650":
                    statistic = new HPPagewideColorMFPE77650(printerDevice);
                    break;
                case "pagewide color mfp p77940":
                    statistic = new HPPageWideColorMFPP77940(printerDevice);
                    break;
                case "pagewide mfp p57750xc":
                    statistic = new HPPageWideMFPP57750XC(printerDevice);
                    break;
                case "pagewide mfp p77440":
                    statistic = new HPPageWideMFPP77440(printerDevice);
                    break;
                // This guard is reached only when no exact label matched, so "designjet t830"
                // still gets HPDesignjetT830. An unlisted "designjet t1700" contains "designjet"
                // and goes to HPPlotterEngine.
                case var _ when printerDevice.Model.ToLower().Contains("designjet"):
                    statistic = new HPPlotterEngine(printerDevice);
                    break;
                // Every remaining name ends here, for example "laserjet m404", so a new model with
                // no case of its own is read the generic way and not rejected.
                default:
                    statistic = new HPDefaultModel(printerDevice);
                    break;
            }

            // statistic is assigned on every path, including the default, so callers never get the
            // initial null.
            return statistic;
        }

        /// <summary>
        /// The part number at the end of a supply description, its last word when that has at most
        /// eight characters: "Black Cartridge HP CF410A" gives "CF410A"; otherwise an empty text.
        /// </summary>
        protected static string GetPartNumberFromDescription(string description)
        {
            // Trim drops trailing blanks first, so "… CF410A " still ends on "CF410A". An empty
            // description splits into a single empty entry, and the method returns that empty
            // text.
            string lastWord = description.Trim().Split(' ').Last();
            // The eight-character limit keeps codes like "CF410A" (6) or "W2030X" (6) and rejects
            // a trailing word such as "Cartridge" (9), which gives an empty text.
            return lastWord.Length <= 8 ? lastWord : string.Empty;
        }

        /// <summary>
        /// A counter the printer keeps as a big-endian 32-bit float, rounded to a whole number; 0
        /// when it cannot be read.
        /// </summary>
        protected int GetValueFromByteArray(string oid)
        {
            // Stays 0 unless the whole read and conversion succeed, so every failure shows up as a
            // zero counter.
            int result = 0;

            // Everything that can go wrong lands in the empty catch: the SNMP request, a response
            // that is not a byte array, fewer than four bytes for BitConverter, and a float
            // outside the int range. In each case the method returns 0.
            try
            {
                var value = (byte[])SnmpHelper.GetResponseArray(oid, cj);

                // A null response skips the conversion and leaves the result at 0.
                if (value != null)
                {
                    // The printer sends the float most significant byte first, while BitConverter
                    // reads in the machine's order, which is little-endian on common platforms.
                    // For example, 44 7A 00 00 reversed is 00 00 7A 44, which ToSingle reads as
                    // 1000.0. The whole array is reversed and read from index 0, so the method
                    // expects exactly four bytes.
                    Array.Reverse(value, 0, value.Length);
                    // The float is boxed and converted through IConvertible, which rounds to the
                    // nearest integer with ties to even: 1234.6 gives 1235, 12.5 gives 12 and 13.5
                    // gives 14. NaN or values beyond the int range throw, and the catch turns that
                    // into 0.
                    result = Convert.ToInt32(BitConverter.ToSingle(value, 0), CultureInfo.InvariantCulture);
                }
            }
            catch (Exception) { }

            // Callers cannot tell a real zero from a failed read, since both come back as 0.
            return result;
        }

        /// <summary>
        /// Loads the plotter's model name, when the device has none yet, the way the factory does.
        /// </summary>
        protected void LoadModelNamePlotters()
        {
            // cj is passed by reference, so if LoadModelName fills in or replaces the device, the
            // change lands in the field that every later read of this handler uses.
            LoadModelName(ref cj);
        }
    }
}
