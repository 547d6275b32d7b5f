/*
 * Fills a PrinterDevice for this colour plotter model: its capability flags are fixed, and its
 * firmware version comes from a field of the SNMP system description. Supplies are built from the
 * consumables XML document, and counters start from HPDefaultModel's counter load before being
 * reworked. The constructor fetches the XML documents once, so LoadSuppliesList and
 * LoadCountersList both read that snapshot rather than querying the device again. Results are
 * handed to Statistic.AddSupply and Statistic.AddCounter; for counters it also edits
 * PrinterDevice.CountersList directly.
 */
using System;
using System.Globalization;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    using System.Xml;

    public class HPDesignJetT2600 : HPStatistics
    {

        private XmlDocument _xmlDocProductConfigDyn;
        private XmlDocument _xmlDocConsumableConfigDyn;
        private XmlDocument _xmlDoc;

        /// <summary>
        /// All XML documents are requested here, at construction, so a device that is unreachable
        /// at this point affects every later load on this instance.
        /// </summary>
        public HPDesignJetT2600(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
            var xmlHelper = new HPXmlHelper(PrinterDevice);
            _xmlDoc = xmlHelper.GetProductUsageDyn();
            _xmlDocProductConfigDyn = xmlHelper.GetProductConfigDyn();
            _xmlDocConsumableConfigDyn = xmlHelper.GetConsumableConfigDyn();
        }

        /// <summary>
        /// The capability getters below set fixed values for this model instead of querying the
        /// device: not a copier, duplex or fax, but colour and scan.
        /// </summary>
        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = false;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = false;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = true;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = false;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {
            // Reads the standard sysDescr value, splits it on commas, takes the fifth field and
            // drops its first seven characters; a description with fewer than five fields, or a
            // fifth field shorter than seven characters, throws out of this method.
            return SnmpHelper.GetResponse(".1.3.6.1.2.1.1.1.0", PrinterDevice).ToString().Split(',')[4].Remove(0, 7);
        }

        /// <summary>
        /// Builds one ink supply per recognised ConsumableInfo entry; it reads only the XML, not
        /// SNMP.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // The two managers share the document's NameTable, but each defines one prefix, so
            // every query below must use the manager whose prefix it contains.
            var nsMgrConsumableConfigDyn = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            nsMgrConsumableConfigDyn.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

            var nsMgrConsumableConfigDynDd = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            nsMgrConsumableConfigDynDd.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            foreach (
                XmlNode node in
                _xmlDocConsumableConfigDyn.SelectNodes("/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", nsMgrConsumableConfigDyn))
            {
                var supply = new Supply();
                // This read sits outside the try, so an entry with no ConsumableFamilyName makes
                // SelectSingleNode return null and the NullReferenceException leaves the method.
                var consumableFamilyName = node.SelectSingleNode("dd:ConsumableFamilyName", nsMgrConsumableConfigDynDd).InnerText;
                
                // The label code is read only as a presence test: if the node is missing,
                // InnerText on null throws and the entry is skipped.
                try
                {
                    var nodeSubType = node.SelectSingleNode("dd:ConsumableLabelCode", nsMgrConsumableConfigDynDd).InnerText;
                }
                catch
                {
                    continue;
                }

                // Only the six family names below are mapped; for any other family, continue skips
                // the whole foreach iteration, so nothing is added for it.
                switch (consumableFamilyName)
                {

                    case "photo-black":
                        supply.Description = "Photo Black Ink";
                        supply.ColorantValue = "PhotoBlack";
                        break;

                    case "gray":
                        supply.Description = "Gray Ink";
                        supply.ColorantValue = "Gray";
                        break;

                    case "matte-black":
                        supply.Description = "Matte Black Ink";
                        supply.ColorantValue = "MatteBlack";
                        break;

                    case "cyan":
                        supply.Description = "Cyan Ink";
                        supply.ColorantValue = "Cyan";
                        break;

                    case "magenta":
                        supply.Description = "Magenta Ink";
                        supply.ColorantValue = "Magenta";
                        break;

                    case "yellow":
                        supply.Description = "Yellow Ink";
                        supply.ColorantValue = "Yellow";
                        break;

                    default:
                        continue;
                }

                supply.Type = SupplyType.Ink;
                // Sets the same -2 marker that the T1530 model assigns to percent-unit supplies;
                // the fill state is carried by StatusRemain below.
                supply.MaxCapacity = -2;
                supply.SerialNumber = node.SelectSingleNode("dd:SerialNumber", nsMgrConsumableConfigDynDd).InnerText;
                supply.PartNumber = node.SelectSingleNode("dd:ProductNumber", nsMgrConsumableConfigDynDd).InnerText;
                // Convert.ToInt32 on a string accepts only whole numbers, so a value such as
                // "42.5" throws a FormatException out of the method.
                supply.StatusRemain =
                    Convert.ToInt32(node.SelectSingleNode("dd:ConsumablePercentageLevelRemaining", nsMgrConsumableConfigDynDd).InnerText);

                Statistic.AddSupply(PrinterDevice, supply);
            }
        }

        /// <summary>
        /// Starts from the default model's counter load on the same device, then removes some
        /// counter types, adds square-metre figures, and appends totals read from the product-usage
        /// XML.
        /// </summary>
        public override void LoadCountersList()
        {
            var hpDefaultModel = new HPDefaultModel(PrinterDevice);
            hpDefaultModel.LoadCountersList();

            // Each A4-unit value is divided by 16 to give the square-metre counter, e.g. a total
            // of 1000 gives 62.5, which rounds to 62.
            int totalUnitsToDivide = 16;

            // ToList enumerates a copy, so removing items from CountersList inside the loop does
            // not invalidate the enumeration.
            foreach (var counter in PrinterDevice.CountersList.ToList())
            {
                if (counter.Type == CounterType.ScanToCopy)
                {
                    PrinterDevice.CountersList.Remove(counter);
                }

                // The existing Total counter is dropped here because a new Total is added below
                // from TotalImpressions.
                if (counter.Type == CounterType.Total)
                {
                    PrinterDevice.CountersList.Remove(counter);
                }

                if (counter.Type == CounterType.Total_A4_Units)
                {
                    var newCounter = new Counter(CounterType.Total_Square_Meters);

                    // Math.Round on a decimal uses round-half-to-even: 1000/16 = 62.5 gives 62,
                    // while 1016/16 = 63.5 gives 64; Mono and Color follow the same rule.
                    decimal totalUnitsBetweenDevided = decimal.Divide(counter.Total, totalUnitsToDivide);
                    newCounter.Total = (int)(Math.Round(totalUnitsBetweenDevided));



                    decimal monoUnitsBetweenDevided = decimal.Divide(counter.Mono, totalUnitsToDivide);
                    newCounter.Mono = (int)(Math.Round(monoUnitsBetweenDevided));

                    decimal colorUnitsBetweenDevided = decimal.Divide(counter.Color, totalUnitsToDivide);
                    newCounter.Color = (int)(Math.Round(colorUnitsBetweenDevided));

                    Statistic.AddCounter(PrinterDevice, newCounter);
                }
            }

            var nsMgr = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsMgr.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            var nsMgrdd = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsMgrdd.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // Adds one Total counter and one General counter per PrinterSubunit node, so several
            // subunits produce several pairs.
            foreach (
                XmlNode node in
                _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nsMgr))
            {
                try
                {
                    var counter = new Counter(CounterType.Total);
                    // The value is parsed with the invariant culture so that "." is the decimal
                    // point, and then truncated by the int cast, e.g. "1234.7" gives 1234.
                    counter.Total =
                        (int)Convert.ToDouble(
                            node.SelectSingleNode("dd:TotalImpressions", nsMgrdd).InnerText,
                            CultureInfo.InvariantCulture);
                    // If TotalImpressions is missing or unparsable, the exception is swallowed
                    // before either counter for that subunit is added.
                    Statistic.AddCounter(PrinterDevice, counter);

                    var counter1 = new Counter(CounterType.General);
                    counter1.Total = counter.Total;
                    Statistic.AddCounter(PrinterDevice, counter1);
                }
                catch
                {
                }
            }
        }

    }
}
