/*
 * Collects counters and supplies for one device from a usage XML document fetched once in the
 * constructor and from SNMP queries made on each call. LoadCountersList adds General and Scan
 * counters read directly over SNMP, then Total, A4-equivalent and Duplex counters for each
 * PrinterSubunit node. LoadSuppliesList finds supplies by walking description indexes until a
 * query fails or returns an empty description. It then fills colour, capacity, level, unit, part
 * number, status and serial number in passes over cj.SuppliesList, pairing position j with SNMP
 * index j+1. Colour names read over SNMP are mapped to the same four names used for description
 * matching, and the last pass sets MaxCapacity and Level to -2 for every supply.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    /// <summary>
    /// Both load methods write results against the device object cj assigned in the constructor,
    /// directly or through Statistic.
    /// </summary>
    public class HPOfficejetPro8620 : HPStatistics
    {
        /// <summary>
        /// Assigned only in the constructor, so every LoadCountersList call on one instance parses
        /// the same snapshot.
        /// </summary>
        private XmlDocument _xmlDoc;

        public HPOfficejetPro8620(PrinterDevice printerDevice)
        {
            // cj is set before the helper is built because the helper receives it.
            cj = printerDevice;
            HPXmlHelper xmlHelper = new HPXmlHelper(cj);
            _xmlDoc = xmlHelper.GetProductUsageDyn();
        }

         
        public override void LoadCountersList()
        {
            #region General Counter

            // Prefix for the root and subunit path; subunit children are queried with the dd
            // manager below.
            XmlNamespaceManager manager = new XmlNamespaceManager(_xmlDoc.NameTable);
            manager.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            XmlNamespaceManager managerCounter = new XmlNamespaceManager(_xmlDoc.NameTable);
            managerCounter.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            Counter counter = new Counter();

            counter = new Counter(CounterType.General);
            // Read over SNMP, so it is added regardless of what the XML contains.
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, counter);

            #endregion


            #region Scan Counter

            counter = new Counter(CounterType.Scan);
            // The scan count is one SNMP value, not the scanner nodes of the XML, so exactly one
            // Scan counter is added per call.
            counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.21.0", cj);
            Statistic.AddCounter(cj, counter);
            #endregion

            #region Total/Duplex

            // No exception handling in this loop: a missing element makes InnerText throw on null,
            // and text that does not parse throws in Convert, so the remaining counters are
            // skipped.
            foreach (XmlNode node in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", manager))
            {
                Counter totalCounter = new Counter(CounterType.Total);
                totalCounter.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", managerCounter).InnerText);
                totalCounter.Color = Convert.ToInt32(node.SelectSingleNode("dd:ColorImpressions", managerCounter).InnerText);
                // Sum of the two counts, e.g. 900 mono and 350 colour give 1250.
                totalCounter.Total = totalCounter.Mono + totalCounter.Color;

                // A subunit with zero impressions adds no Total counter.
                if (totalCounter.Total > 0)
                {
                    Statistic.AddCounter(cj, totalCounter);
                }

                // A4 Equivalent Impressions
                totalCounter = new Counter(CounterType.Total_A4_Units);
                // Decimal text is parsed with the invariant culture and truncated by the cast:
                // "987.9" gives 987.
                totalCounter.Total = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", managerCounter).InnerText, CultureInfo.InvariantCulture);
                totalCounter.Mono = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", managerCounter).InnerText, CultureInfo.InvariantCulture);
                totalCounter.Color = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", managerCounter).InnerText, CultureInfo.InvariantCulture);
                // Only Total is tested, so an A4 counter whose Total is 0 is dropped even if Mono
                // or Color is nonzero.
                if (totalCounter.Total > 0)
                {
                    Statistic.AddCounter(cj, totalCounter);
                }

                // T_DUPLEX
                counter = new Counter(CounterType.Duplex);
                // The duplex counter is added even when zero, and only its Total is set.
                counter.Total = Convert.ToInt32(node.SelectSingleNode("dd:DuplexSheets", managerCounter).InnerText);
                Statistic.AddCounter(cj, counter);
            }

            #endregion
        }


        /// <summary>
        /// The passes depend on order. Discovery fills Description. The colour pass reads it.
        /// Conversion uses the capacity, level and unit read just before. Status uses the converted
        /// values. The serial pass follows, and the final pass then sets MaxCapacity and Level to
        /// -2 for every supply, overwriting the earlier results in those fields.
        /// </summary>
        public override void LoadSuppliesList()
        {
            #region INK

            // Starts at index 1 and stops at the first query that throws or gives an empty
            // description, so supplies after a gap in the device's numbering are never added.
            int i = 1;
            while (true)
            {
                Supply supply = new Supply();
                try
                {
                    object resp = SnmpHelper.GetResponse(OidDescriptionInitial + i.ToString(), cj);
                    if (resp is string)
                    {
                        supply.Description = resp.ToString();
                        // Every '?' and '‡' becomes 'ç' and every 'Æ' becomes 'ã' across the whole
                        // string.
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                    else if (resp is NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString)
                    {
                        if ((resp as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString) != null)
                        {
                            // Octet strings go through HexToString first, then get the same
                            // substitutions.
                            supply.Description = HexToString(resp as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString);
                        }

                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                }
                catch
                {
                    break;
                }

                if (supply.Description.Length == 0)
                {
                    break;
                }

                // Added in index order; the later passes assume position j corresponds to SNMP
                // index j+1.
                Statistic.AddSupply(cj, supply);

                i = i + 1;
            }

            #region Colors
            string oidColorID = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            for (int j = 0; j < cj.SuppliesList.Count; j++)
            {
                Supply supply = cj.SuppliesList[j];
                // ColorantIndex selects how the colour is found below; ClientControlID keeps a
                // related OID for the same index without the leading dot.
                supply.ColorantIndex = SnmpHelper.GetResponseInt32(oidColorID + Convert.ToString(j + 1), cj);
                supply.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(j + 1);
            }

            string oidColor = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int j = 0; j < cj.SuppliesList.Count; j++)
            {
                Supply supply = cj.SuppliesList[j];
                // Index 0 means the colour is guessed from description keywords in the order
                // black, cyan, magenta, yellow, with the first hit winning. A description matching
                // none gets "NoApply".
                if (supply.ColorantIndex == 0)
                {
                    if (supply.Description.ToLower().IndexOf("black") > -1 || supply.Description.ToLower().Contains("negro") || supply.Description.ToLower().Contains("preto"))
                    {
                        supply.ColorantValue = "black";
                    }
                    else if (supply.Description.ToLower().IndexOf("cyan") > -1 || supply.Description.ToLower().Contains("ciano"))
                    {
                        supply.ColorantValue = "cyan";
                    }
                    else if (supply.Description.ToLower().IndexOf("magenta") > -1)
                    {
                        supply.ColorantValue = "magenta";
                    }
                    else if (supply.Description.ToLower().IndexOf("yellow") > -1 || supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("amarelo"))
                    {
                        supply.ColorantValue = "yellow";
                    }
                    else
                    {
                        supply.ColorantValue = "NoApply";
                    }
                }
                else
                {
                    try
                    {
                        // The name read at ColorantIndex is mapped with the same keyword order as
                        // descriptions: "Cyan Ink" becomes "cyan", and a name matching nothing
                        // becomes "NoApply". Any exception, such as ToString on a null response,
                        // also gives "NoApply".
                        supply.ColorantValue = SnmpHelper.GetResponse(oidColor + supply.ColorantIndex.ToString(), cj).ToString();

                        if (supply.ColorantValue.ToLower().IndexOf("black") > -1 || supply.ColorantValue.ToLower().Contains("negro") || supply.ColorantValue.ToLower().Contains("preto"))
                            supply.ColorantValue = "black";
                        else if (supply.ColorantValue.ToLower().IndexOf("cyan") > -1 || supply.ColorantValue.ToLower().Contains("ciano"))
                            supply.ColorantValue = "cyan";
                        else if (supply.ColorantValue.ToLower().IndexOf("magenta") > -1)
                            supply.ColorantValue = "magenta";
                        else if (supply.ColorantValue.ToLower().IndexOf("yellow") > -1 || supply.ColorantValue.ToLower().Contains("amarillo") || supply.ColorantValue.ToLower().Contains("amarelo"))
                            supply.ColorantValue = "yellow";
                        else
                            supply.ColorantValue = "NoApply";
                    }
                    catch
                    {
                        supply.ColorantValue = "NoApply";
                    }
                }
            }
            #endregion

            #region Max, Level e Unit
            // Each prefix ends with the 1-based supply index, so the four values for one supply
            // come from the same row.
            string oidMax = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string oidAtual = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string oidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string oidUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            for (int j = 0; j < cj.SuppliesList.Count; j++)
            {
                Supply supply = cj.SuppliesList[j];
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(oidMax + Convert.ToString(j + 1), cj);
                // Cast without a range check; an unnamed code is stored as is.
                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(oidType + Convert.ToString(j + 1), cj);
                supply.Level = SnmpHelper.GetResponseInt32(oidAtual + Convert.ToString(j + 1), cj);
                supply.Unit = SnmpHelper.GetResponseInt32(oidUnit + Convert.ToString(j + 1), cj);
            }
            #endregion

            #region Converter units from SPECIAL(2.5) and STREET(2612.464) to TIMES_PERCENT

            // For each supply, this loop converts capacity and level by unit code, extracts a part
            // number, applies a fixed capacity for listed part numbers and sets the status.
            foreach (Supply supply in cj.SuppliesList)
            {
                #region SPECIAL to TIMES_PERCENT

                if (supply.Unit == 13)
                {
                    try
                    {
                        // Unit 13 values are multiplied by 2.5 and rounded to even: 40 gives 100
                        // and 41 gives 102.5, stored as 102. A raw value of 858993459 or more
                        // overflows int, and the catch then stores -2.
                        double maxCapacity = Convert.ToDouble(supply.MaxCapacity) * 2.5;
                        supply.MaxCapacity = Convert.ToInt32(maxCapacity);
                    }
                    catch
                    {
                        supply.MaxCapacity = -2;
                    }

                    try
                    {
                        double level = Convert.ToDouble(supply.Level) * 2.5;
                        supply.Level = Convert.ToInt32(level);
                    }
                    catch
                    {
                        supply.Level = -2;
                    }
                }

                #endregion

                #region STREET to TIMES_PERCENT

                else if (supply.Unit == 18)
                {
                    // Unit 18 values are divided by 2612.464 and rounded: 261246 gives 100, and
                    // 5000 gives 2. The result always fits in int, so no try block is needed.
                    double maxCapacity = Convert.ToDouble(supply.MaxCapacity) / 2612.464;
                    supply.MaxCapacity = Convert.ToInt32(maxCapacity);

                    double level = Convert.ToDouble(supply.Level) / 2612.464;
                    supply.Level = Convert.ToInt32(level);
                }

                #endregion

                #region Unknow to Level Unknow

                else if (supply.Unit == 19)
                {
                    // Unit 19 keeps the raw Level and sets MaxCapacity to -2; below, StatusRemain
                    // is copied from that Level.
                    supply.MaxCapacity = -2;
                }

                #endregion

                // Takes the text after the last space, e.g. "Cartridge CC530A" gives "CC530A", and
                // accepts it only if it is six characters matching two non-space characters, three
                // digits and one non-space character. With no space, Substring receives -1 and
                // throws, and the catch stores an empty part number.
                try
                {
                    //pegar o part number
                    int startPartNumber = supply.Description.LastIndexOf(" ");
                    int lenPartNumber = supply.Description.Length - startPartNumber;
                    string pn = supply.Description.Substring(startPartNumber, lenPartNumber).Trim();
                    Regex rx = new Regex(@"\S\S\d\d\d\S");
                    if (rx.IsMatch(pn) && pn.Length == 6)
                    {
                        supply.PartNumber = pn;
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

                // procurando maxcapacity
                if (supply.PartNumber.Length > 0)
                {
                    // Matched in lower case. A listed part number overrides the converted
                    // MaxCapacity, e.g. "CC530A" gives 3500; an unlisted one leaves it as is.
                    switch (supply.PartNumber.ToLower())
                    {
                        case "c4127x":
                            supply.MaxCapacity = 10000;
                            break;
                        case "q1338a":
                            supply.MaxCapacity = 12000;
                            break;
                        case "c8061x":
                            supply.MaxCapacity = 10000;
                            break;
                        case "c8061a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "c7115a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q2612a":
                            supply.MaxCapacity = 2000;
                            break;
                        case "c4092a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q2624a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q5949a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "c7115x":
                            supply.MaxCapacity = 3500;
                            break;
                        case "q2613a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "q2613x":
                            supply.MaxCapacity = 4000;
                            break;
                        case "q5949x":
                            supply.MaxCapacity = 6000;
                            break;
                        case "q7553a":
                            supply.MaxCapacity = 3000;
                            break;
                        case "q7553x":
                            supply.MaxCapacity = 7000;
                            break;
                        case "c4096a":
                            supply.MaxCapacity = 5000;
                            break;
                        case "q2610a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "q6511a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "q6511x":
                            supply.MaxCapacity = 12000;
                            break;
                        case "q7551a":
                            supply.MaxCapacity = 6500;
                            break;
                        case "q7551x":
                            supply.MaxCapacity = 13000;
                            break;
                        case "c3906a":
                            supply.MaxCapacity = 2500;
                            break;
                        case "ce255a":
                            supply.MaxCapacity = 6000;
                            break;
                        case "ce255x":
                            supply.MaxCapacity = 12000;
                            break;
                        case "cc530a":
                            supply.MaxCapacity = 3500;
                            break;
                        case "cc531a":
                            supply.MaxCapacity = 2800;
                            break;
                        case "cc532a":
                            supply.MaxCapacity = 2800;
                            break;
                        case "cc533a":
                            supply.MaxCapacity = 2800;
                            break;
                        case "ce505a":
                            supply.MaxCapacity = 2300;
                            break;
                        case "ce505x":
                            supply.MaxCapacity = 6500;
                            break;
                    }
                }

                // Unit 19 copies the raw Level into StatusRemain. Other units call
                // CalcStatusSupply with the values as they stand now, before the final pass sets
                // them to -2.
                if (supply.Unit == 19)
                {
                    supply.StatusRemain = supply.Level;
                }
                else
                {
                    supply.CalcStatusSupply();
                }
            }
            #endregion
            #region SerialNumber

            // The first empty serial ends the loop, leaving later supplies' SerialNumber
            // unchanged.
            for (int j = 0; j < cj.SuppliesList.Count; j++)
            {
                cj.SuppliesList[j].SerialNumber = GetSerialNumberFromSupply(j + 1);
                if (cj.SuppliesList[j].SerialNumber.Length == 0)
                {
                    break;
                }
            }
            #endregion
            #endregion

            #region MAX e LEVEL = -2

            // Last pass: every supply ends with MaxCapacity and Level of -2, replacing the
            // converted and looked-up values; StatusRemain and other fields set earlier are left
            // alone.
            foreach (Supply supply in cj.SuppliesList)
            {
                supply.MaxCapacity = -2;
                supply.Level = -2;
            }

            #endregion
        }


        /// <summary>
        /// The OID is built from the 1-based index plus ".0", e.g. 3 ends in "...1.3.3.0". Any
        /// exception, including a null response, returns the empty string, which stops the caller's
        /// loop.
        /// </summary>
        private string GetSerialNumberFromSupply(int supplyID)
        {
            try
            {
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3." + supplyID.ToString() + ".0", cj).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
