/*
 * Collects counters and supply data for a printer model from two LEDM XML documents fetched in the
 * constructor, ProductUsageDyn and ConsumableConfigDyn, plus an SNMP general count.
 * LoadCountersList records every counter it reads, zero totals included, across a wider set of
 * media sizes. LoadSuppliesList walks ConsumableConfigDyn for type, colour label, product and
 * serial numbers. It takes remaining percentages from ProductUsageDyn through SuppliesList,
 * pairing entries by supply type and colour name. GetSupply instead builds a supply purely from
 * SNMP reads at a given index and extracts a part number from its description.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPOfficejetProX451dw : HPStatistics
    {
        /// <summary>
        /// ProductUsageDyn document: the source of counters and, through SuppliesList, of ink
        /// percentages.
        /// </summary>
        XmlDocument _xmlDoc;
        /// <summary>
        /// ConsumableConfigDyn document: the source of supply identity data (type, label code,
        /// product and serial numbers) read by LoadSuppliesList.
        /// </summary>
        XmlDocument _xmlDocConsumableConfigDyn;

        /// <summary>
        /// Both documents are fetched here through one helper bound to cj, so the two load methods
        /// work from the same snapshot taken at construction.
        /// </summary>
        public HPOfficejetProX451dw(PrinterDevice printerDevice)
        {
            cj = printerDevice;
            HPXmlHelper hc = new Helpers.HPXmlHelper(cj);
            _xmlDoc = hc.GetProductUsageDyn();
            _xmlDocConsumableConfigDyn = hc.GetConsumableConfigDyn();
        }

        public override void LoadCountersList()
        {
            // Each manager registers a single prefix on the shared name table. Paths with pudyn:
            // must use nm1 and child lookups with dd: must use nm2, or XPath evaluation fails on
            // an undefined prefix.
            var nm1 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm1.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            var nm2 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            Counter counter = new Counter(CounterType.General);
            counter.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(OidGeneral, cj);
            // The general SNMP count is added unconditionally, even when it is zero or less.
            Statistic.AddCounter(cj, counter);

            foreach (XmlNode item in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nm1))
            {
                // All three A4-equivalent figures are read directly as invariant-culture doubles
                // and truncated by the cast. Color comes from ColorImpressions here rather than
                // being derived.
                counter = new Counter(CounterType.Total_A4_Units);
                counter.Total = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", nm2).InnerText, CultureInfo.InvariantCulture);
                counter.Mono = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", nm2).InnerText, CultureInfo.InvariantCulture);
                counter.Color = (int)Convert.ToDouble(item.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", nm2).InnerText, CultureInfo.InvariantCulture);
                Statistic.AddCounter(cj, counter);

                counter = new Counter(CounterType.Total);
                counter.Mono = Convert.ToInt32(item.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                counter.Color = Convert.ToInt32(item.SelectSingleNode("dd:ColorImpressions", nm2).InnerText);
                // For this counter Total is the sum, and no TotalImpressions element is read: Mono
                // 900 plus Color 300 gives 1200.
                counter.Total = counter.Color + counter.Mono;
                Statistic.AddCounter(cj, counter);

                counter = new Counter(CounterType.Duplex);
                // Duplex sheets are recorded without a zero check, like every other counter in
                // this method.
                counter.Total = Convert.ToInt32(item.SelectSingleNode("dd:DuplexSheets", nm2).InnerText);
                Statistic.AddCounter(cj, counter);

                foreach (XmlNode item2 in item.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit/pudyn:UsageByMedia", nm1))
                {
                    // Media names are lowered before matching. Any size not listed, including ones
                    // the device reports but this switch lacks, produces no counter.
                    switch (item2.SelectSingleNode("dd:MediaSizeName", nm2).InnerText.ToLower())
                    {
                        case "na_letter_8.5x11in":
                            counter = new Counter(CounterType.Letter);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            // Per-media colour is derived: Total 500 and Mono 420 give Color 80.
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "na_legal_8.5x14in":
                            counter = new Counter(CounterType.Legal);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "iso_a4_210x297mm":
                            counter = new Counter(CounterType.A4);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "iso_a3_297x420mm":
                            counter = new Counter(CounterType.A3);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "iso_a5_148x210mm":
                            counter = new Counter(CounterType.A5);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "na_executive_7.25x10.5in":
                            counter = new Counter(CounterType.Executive);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "jis_b5_182x257mm":
                            counter = new Counter(CounterType.B5);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "jpn_hagaki_100x148mm":
                            counter = new Counter(CounterType.B5);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "iso_a6_105x148mm":
                            counter = new Counter(CounterType.A6);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "iso_c5_162x229mm":
                            counter = new Counter(CounterType.C5);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "iso_c6_114x162mm":
                            counter = new Counter(CounterType.C6);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                        case "custom":
                            // Entries reported as "custom" get their own Custom counter rather
                            // than being dropped.
                            counter = new Counter(CounterType.Custom);
                            counter.Total = Convert.ToInt32(item2.SelectSingleNode("dd:TotalImpressions", nm2).InnerText);
                            counter.Mono = Convert.ToInt32(item2.SelectSingleNode("dd:MonochromeImpressions", nm2).InnerText);
                            counter.Color = counter.Total - counter.Mono;
                            Statistic.AddCounter(cj, counter);
                            break;
                    }
                }
            }
        }

        public override void LoadSuppliesList()
        {
            // These managers use the ConsumableConfigDyn name table and register ccdyn rather than
            // pudyn; paths into ProductUsageDyn are built separately in SuppliesList.
            var nm1 = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            nm1.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

            var nm2 = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
            nm2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // The ProductUsageDyn-based list is built once, before the loop, and searched for each
            // configured consumable.
            var suppliesList = SuppliesList();

            foreach (XmlNode item in _xmlDocConsumableConfigDyn.SelectNodes("/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", nm1))
            {
                Supply supply = new Supply();
                var type = item.SelectSingleNode("dd:ConsumableTypeEnum", nm2).InnerText;
                // Description holds the raw type text, unlike SuppliesList, which prefixes the
                // marker colour.
                supply.Description = type;

                // Type is set here only for ink, matched case-insensitively; other types keep the
                // starting value unless the printhead branch changes it.
                if (type.ToLower().Contains("ink"))
                {
                    supply.Type = SupplyType.Ink;
                }
                // The label code is lowered first, so "K" and "k" both map to "Black". Any code
                // other than k, c, m or y becomes "NoApply".
                string colorantValue = item.SelectSingleNode("dd:ConsumableLabelCode", nm2).InnerText.ToLower();
                switch (colorantValue)
                {
                    case "k":
                        supply.ColorantValue = "Black";
                        break;

                    case "c":
                        supply.ColorantValue = "Cyan";
                        break;

                    case "m":
                        supply.ColorantValue = "Magenta";
                        break;

                    case "y":
                        supply.ColorantValue = "Yellow";
                        break;

                    default:
                        supply.ColorantValue = "NoApply";
                        break;
                }

                // Printheads get no percentage. StatusRemain is -3 when the life-state text
                // contains "ok" and -2 otherwise. Because their Type is Other and SuppliesList
                // holds only Ink entries, the matching loop never replaces this value. It then
                // passes straight into Level.
                if (type.ToLower().Contains("printhead"))
                {
                    supply.Type = SupplyType.Other;
                    if (item.SelectSingleNode("dd:ConsumableLifeState/dd:ConsumableState", nm2).InnerText.ToLower().Contains("ok"))
                    {
                        supply.StatusRemain = -3;
                    }
                    else
                    {
                        supply.StatusRemain = -2;
                    }
                }
                else
                {
                    // Only non-printhead consumables take product and serial numbers from
                    // ConsumableConfigDyn; printheads keep whatever Supply starts with.
                    supply.PartNumber = item.SelectSingleNode("dd:ProductNumber", nm2).InnerText;
                    supply.SerialNumber = item.SelectSingleNode("dd:SerialNumber", nm2).InnerText;
                }

                supply.MaxCapacity = -2;

                // Usar dados da produsageDyn já que no consumableConfigDyn, não tem essas informações.
                foreach (var xmlSupply in suppliesList)
                {
                    // Matching is by type plus case-insensitive colour. A ProductUsageDyn entry
                    // with MarkerColor "Cyan" and type "ink" has ColorantValue "cyan", which
                    // equals "Cyan" lowered. The first match wins. With no match, StatusRemain
                    // keeps its earlier value.
                    if (supply.Type == xmlSupply.Type && supply.ColorantValue.ToLower() == xmlSupply.ColorantValue.ToLower())
                    {
                        supply.StatusRemain = xmlSupply.StatusRemain;
                        break;
                    }
                }

                // Level is the percentage itself, not a fill amount; any Level that SuppliesList
                // computed is not copied.
                supply.Level = supply.StatusRemain;

                Statistic.AddSupply(cj, supply);
            }
        }

        /// <summary>
        /// Builds ink supplies from ProductUsageDyn without registering them. LoadSuppliesList
        /// reads only their Type, ColorantValue and StatusRemain.
        /// </summary>
        private List<Supply> SuppliesList()
        {
            List<Supply> suppliesList = new List<Supply>();

            var nm1 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm1.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            var nm2 = new XmlNamespaceManager(_xmlDoc.NameTable);
            nm2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");
            XmlNodeList xnl = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:ConsumableSubunit/pudyn:Consumable", nm1);

            double maxCap = 0;
            foreach (XmlNode item in xnl)
            {
                Supply supply = new Supply();

                // The "ink" test is case-sensitive, so consumables whose type text differs in case
                // are left out of the list.
                if (item.SelectSingleNode("dd:ConsumableTypeEnum", nm2).InnerText.Contains("ink"))
                {
                    supply.Description = item.SelectSingleNode("dd:MarkerColor", nm2).InnerText + " " + item.SelectSingleNode("dd:ConsumableTypeEnum", nm2).InnerText;
                    // Lowering, removing "ink" and trimming reduce "Cyan ink" to "cyan", the bare
                    // colour LoadSuppliesList compares against.
                    supply.ColorantValue = supply.Description.ToLower().Replace("ink", "").Trim();
                    supply.MaxCapacity = Convert.ToInt32(item.SelectSingleNode("dd:SupplyFillLevel", nm2).InnerText);
                    supply.StatusRemain = Convert.ToInt32(item.SelectSingleNode("dd:ConsumableRawPercentageLevelRemaining", nm2).InnerText);
                    supply.Type = SupplyType.Ink;
                    supply.Unit = 15;
                    supply.SerialNumber = item.SelectSingleNode("dd:SupplySerialNumber", nm2).InnerText;

                    if (supply.StatusRemain > 0 && supply.MaxCapacity != 0)
                    {
                        // Integer arithmetic happens before the value is stored as a double: fill
                        // level 85 and 33 percent give 2805 / 100 = 28.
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

                    // MaxCapacity is replaced with -2 after the level calculation, matching the
                    // value LoadSuppliesList assigns.
                    supply.MaxCapacity = -2;

                    suppliesList.Add(supply);
                }
            }
            return suppliesList;
        }

        /// <summary>
        /// Builds one supply from SNMP alone: each column OID has index appended, so every read
        /// refers to the same supply row on the device.
        /// </summary>
        Supply GetSupply(int index)
        {
            Supply supply = new Supply();

            supply.ColorantIndex = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.3.1." + index, cj);
            supply.ColorantValue = SnmpHelpers.SnmpHelper.GetResponse(".1.3.6.1.2.1.43.12.1.1.4.1." + index, cj).ToString();
            supply.Description = SnmpHelpers.SnmpHelper.GetResponse(OidDescriptionInitial + index, cj).ToString();
            // The description OID for this index is kept as ClientControlID.
            supply.ClientControlID = OidDescriptionInitial + index;
            supply.Level = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1." + index, cj);
            supply.MaxCapacity = -2; // Este modelo não leva esta informação, ou seja, será necessário calcular com o level em percentual;
            // CalcStatusSupply runs after Level is read from SNMP and MaxCapacity is set to -2;
            // the part, serial, type and unit fields are assigned after it.
            supply.CalcStatusSupply();
            supply.PartNumber = string.Empty; // No LedmCap não traz esta informação
            supply.SerialNumber = string.Empty; // No LedmCap não traz esta informação
            supply.Type = (SupplyType)SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.5.1." + index, cj);
            supply.Unit = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.7.1." + index, cj);


            try
            {
                // The last space-separated word of the description is the candidate part number. A
                // description with no space makes Substring start at -1 and throw, which the catch
                // turns into an empty part number.
                var value = supply.Description;
                int posIni = value.LastIndexOf(" ");
                int range = value.Length - posIni;
                string codRef = value.Substring(posIni, range).Trim();
                // The pattern needs two non-space characters, three digits and one non-space
                // character. IsMatch finds it anywhere in the word, so the length check is what
                // rejects "XAB123C". "AB123C" passes both tests, while "ABCDEF" fails the digit
                // check and gets an empty part number.
                var regex = new Regex(@"\S\S\d\d\d\S");

                if (regex.IsMatch(codRef) && codRef.Length == 6)
                {
                    supply.PartNumber = codRef;
                }
                else
                {
                    supply.PartNumber = string.Empty;
                }
            }
            catch
            {
                supply.PartNumber = string.Empty;

            }

            return supply;
        }

    }
}
