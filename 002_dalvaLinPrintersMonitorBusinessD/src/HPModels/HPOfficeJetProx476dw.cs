/*
 * Reads usage counters and ink supply data for one printer model from two sources: a
 * ProductUsageDyn XML document fetched once in the constructor, and SNMP queries made through the
 * device stored in cj. LoadCountersList reads the general SNMP count, per-subunit impression
 * totals, A4-equivalent totals, duplex sheets, per-media-size usage and scan images. It turns each
 * into a Counter passed to Statistic.AddCounter. LoadSuppliesList builds a Supply for each ink
 * consumable in the same document. It then fills part numbers by pairing cj.SuppliesList entries,
 * in order, with SNMP description indexes. Both load methods read _xmlDoc, so the constructor must
 * have fetched it first.
 */
using System;
using System.Globalization;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPOfficeJetProx476dw : HPStatistics
    {
        /// <summary>
        /// ProductUsageDyn document shared by both load methods; it is fetched once per instance,
        /// so seeing newer device values needs a new instance.
        /// </summary>
        XmlDocument _xmlDoc;

        /// <summary>
        /// cj is assigned before the helper is built because the helper is given cj; the XML read
        /// happens here, at construction, not when the load methods run.
        /// </summary>
        public HPOfficeJetProx476dw(PrinterDevice printerDevice)
        {
            cj = printerDevice;
            HPXmlHelper hc = new Helpers.HPXmlHelper(cj);
            _xmlDoc = hc.GetProductUsageDyn();
        }

        public override void LoadCountersList()
        {
            // Both managers share the document's name table but each registers only one prefix.
            // Element paths using pudyn: must go through nm1 and child lookups using dd: through
            // nm2, or XPath evaluation fails on an undefined prefix.
            var nm1 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm1.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            var nm2 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            Counter counter = new Counter(CounterType.General);
            // The general count comes from SNMP rather than the XML and is only recorded when it
            // is above zero.
            counter.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(OidGeneral, cj);

            if (counter.Total > 0)
            {
                Statistic.AddCounter(cj, counter);
            }

            // One pass per PrinterSubunit. A missing child element below makes SelectSingleNode
            // return null, so InnerText throws and the whole method stops.
            foreach (XmlNode item in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nm1))
            {

                counter = new Counter(CounterType.Total);
                counter.Total = Convert.ToInt32(item.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                counter.Mono = Convert.ToInt32(item.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                // Colour is derived rather than read: TotalImpressions 1200 and
                // MonochromeImpressions 900 give Color 300.
                counter.Color = counter.Total - counter.Mono;

                if (counter.Total > 0)
                {
                    Statistic.AddCounter(cj, counter);
                }

                counter = new Counter(CounterType.Total_A4_Units);
                // A4-equivalent values are parsed as doubles with the invariant culture, so a
                // decimal point is read the same on any locale. The cast then truncates, so
                // "1234.7" becomes 1234.
                counter.Total = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", nm2).InnerText, CultureInfo.InvariantCulture);
                counter.Mono = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", nm2).InnerText, CultureInfo.InvariantCulture);
                counter.Color = counter.Total - counter.Mono;

                if (counter.Total > 0)
                {
                    Statistic.AddCounter(cj, counter);
                }

                // Unlike the other counters here, duplex is added even when its total is zero.
                counter = new Counter(CounterType.Duplex);
                counter.Total = Convert.ToInt32(item.SelectSingleNode("dd:DuplexSheets", nm2).InnerText);
                Statistic.AddCounter(cj, counter);

                foreach (XmlNode item2 in item.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit/pudyn:UsageByMedia", nm1))
                {

                    // Media names are lowered before matching, so case differences in the device
                    // output still hit a case. Sizes not listed fall through and produce no
                    // counter.
                    switch (item2.SelectSingleNode("dd:MediaSizeName", nm2).InnerText.ToLower())
                    {
                        case "na_letter_8.5x11in":
                            counter = new Counter(CounterType.Letter);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;

                            if (counter.Total > 0)
                            {
                                Statistic.AddCounter(cj, counter);
                            }
                            break;
                        case "na_legal_8.5x14in":
                            counter = new Counter(CounterType.Legal);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;

                            if (counter.Total > 0)
                            {
                                Statistic.AddCounter(cj, counter);
                            }
                            break;
                        case "iso_a4_210x297mm":
                            counter = new Counter(CounterType.A4);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;

                            if (counter.Total > 0)
                            {
                                Statistic.AddCounter(cj, counter);
                            }
                            break;
                        case "iso_a3_297x420mm":
                            counter = new Counter(CounterType.A3);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;

                            if (counter.Total > 0)
                            {
                                Statistic.AddCounter(cj, counter);
                            }
                            break;
                        case "iso_a5_148x210mm":
                            counter = new Counter(CounterType.A5);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;

                            if (counter.Total > 0)
                            {
                                Statistic.AddCounter(cj, counter);
                            }
                            break;

                        case "na_executive_7.25x10.5in":
                            counter = new Counter(CounterType.Executive);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;

                            if (counter.Total > 0)
                            {
                                Statistic.AddCounter(cj, counter);
                            }
                            break;
                        // Demais tamanhos não contemplados no model.
                    }

                }
            }

            // Verifica os dados da digitalização.
            foreach (XmlNode item in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:ScannerEngineSubunit", nm1))
            {
                // Scan usage comes from each ScannerEngineSubunit and is recorded only when
                // ScanImages is above zero.
                Counter counterScan = new Counter(CounterType.Scan);
                
                counterScan.Total = Convert.ToInt32(item.SelectSingleNode("dd:ScanImages", nm2).InnerText);

                if (counterScan.Total > 0)
                {
                    Statistic.AddCounter(cj, counterScan);
                }
            }
        }

        public override void LoadSuppliesList()
        {

            var nm1 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm1.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            var nm2 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");
            XmlNodeList xnl = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:ConsumableSubunit/pudyn:Consumable",nm1);

            double maxCap = 0;
            foreach (XmlNode item in xnl)
            {
                Supply supply = new Supply();

                // Only consumables whose type text contains lowercase "ink" are kept, and the
                // match is case-sensitive; all other consumables produce no supply.
                if (item.SelectSingleNode("dd:ConsumableTypeEnum", nm2).InnerText.Contains("ink"))
                {
                    supply.Description = item.SelectSingleNode("dd:MarkerColor", nm2).InnerText + " " + item.SelectSingleNode("dd:ConsumableTypeEnum", nm2).InnerText;
                    // ColorantValue is the lowered description: MarkerColor "Cyan" and type "ink"
                    // give "cyan ink".
                    supply.ColorantValue = supply.Description.ToLower();
                    supply.MaxCapacity = Convert.ToInt32(item.SelectSingleNode("dd:SupplyFillLevel", nm2).InnerText);
                    supply.StatusRemain = Convert.ToInt32(item.SelectSingleNode("dd:ConsumableRawPercentageLevelRemaining", nm2).InnerText);
                    supply.Type = SupplyType.Ink;
                    supply.Unit = 15;
                    supply.SerialNumber = item.SelectSingleNode("dd:SupplySerialNumber", nm2).InnerText;

                    // Level is set only when both the percentage and the fill level are usable;
                    // with a zero or negative percentage, or a zero fill level, Level keeps
                    // whatever Supply starts with.
                    if (supply.StatusRemain > 0 && supply.MaxCapacity != 0)
                    {
                        // The product is computed in integer arithmetic before it is stored as a
                        // double: fill level 85 and 33 percent give 2805 / 100 = 28.
                        maxCap = (supply.MaxCapacity * supply.StatusRemain) / 100;

                        if (maxCap.GetType().IsValueType == true)
                        {
                            supply.Level = (int)maxCap;
                        }
                        else
                        {
                            supply.Level = supply.StatusRemain;
                        }
                    }

                    // MaxCapacity is replaced with -2 once it has served the level calculation, so
                    // the raw fill level is not kept on the supply.
                    supply.MaxCapacity = -2;

                    Statistic.AddSupply(cj, supply);
                }
            }

            // Part numbers are assigned by position: the n-th entry of cj.SuppliesList gets the
            // SNMP description at index n, counting from 1. The list order must therefore line up
            // with the device's supply indexes.
            int id = 0;
            foreach (var item in cj.SuppliesList)
            {
                id++;
                string codRefIni = (string)SnmpHelpers.SnmpHelper.GetResponse(OidDescriptionInitial + id, cj);

                try
                {
                    var value = codRefIni;
                    // The part number is the last space-separated word. "Cyan Cartridge AB123C"
                    // yields "AB123C", which is kept because it has six characters. A description
                    // with no space makes Substring start at -1 and throw, and a null response
                    // throws on LastIndexOf. Both cases land in the catch and leave an empty part
                    // number.
                    int posIni = value.LastIndexOf(" ");
                    int range = value.Length - posIni;
                    string codRef = value.Substring(posIni, range).Trim();

                    if (codRef.Length == 6)
                    {
                        item.PartNumber = codRef;
                    }
                    else
                    {
                        item.PartNumber = string.Empty;
                    }
                }
                catch
                {
                    item.PartNumber = string.Empty;

                }
            }
        }
    }
}
