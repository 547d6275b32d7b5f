/*
 * Gathers statistics for one device from two XML documents fetched once in the constructor and
 * from SNMP queries made on each call. LoadCountersList takes page, A4-equivalent, duplex and scan
 * counts from the usage document, plus one general counter over SNMP, and passes each to
 * Statistic.AddCounter. LoadSuppliesList finds supplies by walking description indexes until a
 * query fails or returns an empty description. It then makes several passes over cj.SuppliesList,
 * pairing list position j with SNMP index j+1, and its last pass sets MaxCapacity and Level to -2
 * for every supply. The capability methods set flags on cj without querying the device.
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
    /// Every method works against the device object cj assigned in the constructor, either writing
    /// fields on it or handing it to Statistic and SnmpHelper.
    /// </summary>
    public class HPOfficejetPro8610 : HPStatistics
    {
        /// <summary>
        /// Usage document read by LoadCountersList; it is assigned only in the constructor, so
        /// repeated counter loads on one instance parse the same snapshot.
        /// </summary>
        private XmlDocument _xmlDoc;
        /// <summary>
        /// Configuration document, read only by GetFirmwareVersion and also assigned once.
        /// </summary>
        private XmlDocument _xmlDocProductConfigDyn;

         
        public HPOfficejetPro8610 (PrinterDevice printerDevice)
        {
            // cj must be assigned first because the helper below is built with it.
            cj = printerDevice;
            HPXmlHelper xmlHelper = new HPXmlHelper(cj);
            _xmlDoc = xmlHelper.GetProductUsageDyn();
            _xmlDocProductConfigDyn = xmlHelper.GetProductConfigDyn();
        }

         
        /// <summary>
        /// Returns the Revision text of each Version element under ProductInformation. If several
        /// match, the last one wins; if none match, the result is the empty string. A Version
        /// without a Revision child makes SelectSingleNode return null, and reading InnerText then
        /// throws.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            string firmwareVersion = string.Empty;

            // The absolute path below mixes elements from two namespaces, so both prefixes must be
            // registered; an unregistered prefix makes SelectNodes throw an XPathException.
            XmlNamespaceManager manager = new XmlNamespaceManager(_xmlDocProductConfigDyn.NameTable);
            manager.AddNamespace("prdcfgdyn2", "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2009/03/16");
            manager.AddNamespace("prdcfgdyn", "http://www.hp.com/schemas/imaging/con/ledm/productconfigdyn/2007/11/05");
            manager.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // Second manager for the relative query run on each Version node, which needs only the
            // dd prefix.
            XmlNamespaceManager managerVersion = new XmlNamespaceManager(_xmlDocProductConfigDyn.NameTable);
            managerVersion.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            foreach (XmlNode node in _xmlDocProductConfigDyn.SelectNodes("/prdcfgdyn2:ProductConfigDyn/prdcfgdyn:ProductInformation/dd:Version", manager))
            {
                firmwareVersion = node.SelectSingleNode("dd:Revision", managerVersion).InnerText;
            }

            return firmwareVersion;
        }

         
        /// <summary>
        /// Adds one General counter from SNMP, then Total, A4-equivalent and Duplex counters for
        /// each PrinterSubunit node, then a Scan counter for each ScannerEngineSubunit node.
        /// Nothing is caught. A missing child element gives null from SelectSingleNode, and
        /// non-numeric text fails in Convert, so either one throws and skips the remaining
        /// counters.
        /// </summary>
        public override void LoadCountersList()
        {
            #region General Counter

            // Prefix for the root and subunit path; the child elements inside each subunit are in
            // the dd namespace handled by the next manager.
            XmlNamespaceManager manager = new XmlNamespaceManager(_xmlDoc.NameTable);
            manager.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            XmlNamespaceManager managerCounter = new XmlNamespaceManager(_xmlDoc.NameTable);
            managerCounter.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            Counter counter = new Counter();

            counter = new Counter(CounterType.General);
            // This counter comes from SNMP, not the XML, so it is added even when the document has
            // no subunits.
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, counter);

            #endregion

            #region Total

            foreach (XmlNode node in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", manager))
            {
                Counter totalCounter = new Counter(CounterType.Total);
                // Convert.ToInt32 parses with the current culture; an empty element or text with a
                // thousands separator throws FormatException.
                totalCounter.Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", managerCounter).InnerText);
                totalCounter.Color = Convert.ToInt32(node.SelectSingleNode("dd:ColorImpressions", managerCounter).InnerText);
                // Total is the plain sum, e.g. Mono 1500 and Color 700 give 2200.
                totalCounter.Total = totalCounter.Mono + totalCounter.Color;

                // A subunit with zero impressions adds no Total counter, but its A4 and Duplex
                // counters below are still added.
                if (totalCounter.Total > 0)
                {
                    Statistic.AddCounter(cj, totalCounter);
                }

                // A4 Equivalent Impressions
                counter = new Counter(CounterType.Total_A4_Units);
                // These values may carry a decimal part, so they are parsed as double with the
                // invariant culture (dot separator) and truncated by the cast: "1234.7" becomes
                // 1234, not 1235.
                counter.Total = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", managerCounter).InnerText, CultureInfo.InvariantCulture);
                counter.Mono = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", managerCounter).InnerText, CultureInfo.InvariantCulture);
                counter.Color = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", managerCounter).InnerText, CultureInfo.InvariantCulture);
                // Unlike the Total counter, this one is added even when all three values are zero.
                Statistic.AddCounter(cj, counter);

                // T_DUPLEX
                counter = new Counter(CounterType.Duplex);
                // The duplex counter carries only a Total; Mono and Color keep their Counter
                // defaults.
                counter.Total = Convert.ToInt32(node.SelectSingleNode("dd:DuplexSheets", managerCounter).InnerText);
                Statistic.AddCounter(cj, counter);
            }

            #endregion

            #region Scan

            // Each scanner subunit yields one Scan counter; with no such node, no Scan counter is
            // added.
            foreach (XmlNode node in _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:ScannerEngineSubunit", manager))
            {
                Counter scanCounter = new Counter(CounterType.Scan);
                scanCounter.Total = Convert.ToInt32(node.SelectSingleNode("dd:AdfImages", managerCounter).InnerText);
                // Scan total is ADF plus flatbed images, e.g. 300 + 120 = 420.
                scanCounter.Total = scanCounter.Total + Convert.ToInt32(node.SelectSingleNode("dd:FlatbedImages", managerCounter).InnerText);
                Statistic.AddCounter(cj, scanCounter);
            }

            #endregion
        }


        /// <summary>
        /// Fills cj.SuppliesList in passes whose order matters. Discovery supplies Description. The
        /// colour pass reads Description. The unit conversion needs the capacity, level and unit
        /// read just before it. Status is computed from the converted values. The final pass then
        /// overwrites MaxCapacity and Level with -2 for every supply.
        /// </summary>
        public override void LoadSuppliesList()
        {
            #region INK

            // Indexes start at 1. The loop ends at the first index whose query throws or yields an
            // empty description, so a gap in the device's numbering hides every supply after it.
            int i = 1;
            while (true)
            {
                Supply supply = new Supply();
                try
                {
                    // Any exception from this query ends discovery instead of propagating.
                    object resp = SnmpHelper.GetResponse(OidDescriptionInitial + i.ToString(), cj);
                    if (resp is string)
                    {
                        supply.Description = resp.ToString();
                        // Every '?' and '‡' in the text becomes 'ç' and every 'Æ' becomes 'ã'.
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                    else if (resp is NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString)
                    {
                        if ((resp as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString) != null)
                        {
                            // Octet strings are turned into text by HexToString before the same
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

                // An empty description marks the end of the supply table, and that supply is not
                // added.
                if (supply.Description.Length == 0)
                {
                    break;
                }

                // Supplies are added in index order, and the later passes rely on list position j
                // matching SNMP index j+1.
                Statistic.AddSupply(cj, supply);

                i = i + 1;
            }

            #region Colors
            string oidColorID = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            // ColorantIndex read here decides how the next loop finds the colour. ClientControlID
            // stores a related OID for the same index, without the leading dot.
            for (int j = 0; j < cj.SuppliesList.Count; j++)
            {
                Supply supply = cj.SuppliesList[j];
                supply.ColorantIndex = SnmpHelper.GetResponseInt32(oidColorID + Convert.ToString(j + 1), cj);
                supply.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(j + 1);
            }


            string oidColor = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int j = 0; j < cj.SuppliesList.Count; j++)
            {
                Supply supply = cj.SuppliesList[j];
                // With ColorantIndex 0, the colour comes from keywords in the description, checked
                // in the order black, cyan, magenta, yellow. The first match wins, so "Black and
                // Cyan" gives "black", and no match gives "NoApply".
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
                        // Otherwise the colour name is read over SNMP at ColorantIndex, the word
                        // "ink" is removed and the rest is trimmed: "cyan ink" becomes "cyan". The
                        // removal is case-sensitive, so "Ink" stays. Any exception, including
                        // ToString on a null response, gives "NoApply".
                        supply.ColorantValue = SnmpHelper.GetResponse(oidColor + supply.ColorantIndex.ToString(), cj).ToString().Replace("ink", "").Trim();
                    }
                    catch
                    {
                        supply.ColorantValue = "NoApply";
                    }
                }
            }
            #endregion

            #region Max, Level e Unit
            // Each prefix takes j+1 as its last component, so capacity, level, type and unit for a
            // supply come from the same row.
            string oidMax = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string oidAtual = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string oidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string oidUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            for (int j = 0; j < cj.SuppliesList.Count; j++)
            {
                Supply supply = cj.SuppliesList[j];
                supply.MaxCapacity = SnmpHelper.GetResponseInt32(oidMax + Convert.ToString(j + 1), cj);
                // The integer is cast to SupplyType unchecked, so a code with no named member is
                // stored as is.
                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(oidType + Convert.ToString(j + 1), cj);
                supply.Level = SnmpHelper.GetResponseInt32(oidAtual + Convert.ToString(j + 1), cj);
                supply.Unit = SnmpHelper.GetResponseInt32(oidUnit + Convert.ToString(j + 1), cj);
            }
            #endregion

            #region Converter units from SPECIAL(2.5) and STREET(2612.464) to TIMES_PERCENT

            // For each supply, this loop converts capacity and level by unit code, extracts a part
            // number, applies a fixed capacity for known part numbers and sets the status.
            foreach (Supply supply in cj.SuppliesList)
            {
                #region SPECIAL to TIMES_PERCENT

                if (supply.Unit == 13)
                {
                    try
                    {
                        // Unit 13 values are multiplied by 2.5: MaxCapacity 40 becomes 100, and
                        // Level 41 gives 102.5, which Convert.ToInt32 rounds to even, 102. Raw
                        // values from 858993459 up overflow int. The empty catch then leaves that
                        // field at its raw value.
                        double maxCapacity = Convert.ToDouble(supply.MaxCapacity) * 2.5;
                        supply.MaxCapacity = Convert.ToInt32(maxCapacity);
                    }
                    catch
                    { }

                    try
                    {
                        double level = Convert.ToDouble(supply.Level) * 2.5;
                        supply.Level = Convert.ToInt32(level);
                    }
                    catch
                    {
                    }
                }

                #endregion

                #region STREET to TIMES_PERCENT

                else if (supply.Unit == 18)
                {
                    // Unit 18 values are divided by 2612.464 and rounded to nearest: 261246
                    // becomes 100, and 5000 (about 1.91) becomes 2. Division cannot overflow here.
                    double maxCapacity = Convert.ToDouble(supply.MaxCapacity) / 2612.464;
                    supply.MaxCapacity = Convert.ToInt32(maxCapacity);

                    double level = Convert.ToDouble(supply.Level) / 2612.464;
                    supply.Level = Convert.ToInt32(level);
                }

                #endregion

                #region Unknow to Level Unknow

                else if (supply.Unit == 19)
                {
                    // For unit 19, Level is left raw and MaxCapacity is set to -2; the status step
                    // below copies Level straight into StatusRemain.
                    supply.MaxCapacity = -2;
                }

                #endregion

                // The part number is the text after the last space, trimmed: "Black Cartridge
                // CE255X" has its last space at 15, giving " CE255X" and then "CE255X". With no
                // space, LastIndexOf returns -1, Substring throws, and the catch stores an empty
                // part number.
                try
                {
                    //pegar o part number
                    int startPartNumber = supply.Description.LastIndexOf(" ");
                    int lenPartNumber = supply.Description.Length - startPartNumber;
                    string pn = supply.Description.Substring(startPartNumber, lenPartNumber).Trim();
                    Regex rx = new Regex(@"\S\S\d\d\d\S");
                    // IsMatch finds the pattern anywhere, but requiring length 6 makes the
                    // six-character pattern span the whole string.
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
                    // The match ignores case through ToLower. A listed part number replaces
                    // whatever MaxCapacity the conversion produced, e.g. "CE255X" gives 12000; an
                    // unlisted one keeps the previous value.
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

                // For unit 19, StatusRemain takes the raw Level. Every other unit calls
                // CalcStatusSupply on the fields as they stand here, before the final pass
                // overwrites MaxCapacity and Level.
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

            // Serial numbers are read by position. The loop stops at the first empty result, so
            // supplies after it keep their previous SerialNumber.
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

            // This pass runs after all the others, so every supply leaves this method with
            // MaxCapacity and Level of -2, whatever was read, converted or looked up above. Values
            // derived earlier, such as StatusRemain, are not touched.
            foreach (Supply supply in cj.SuppliesList)
            {
                supply.MaxCapacity = -2;
                supply.Level = -2;
            }

            #endregion
        }


        /// <summary>
        /// This method and the four after it set their cj flag to true unconditionally, without
        /// querying the device.
        /// </summary>
        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        /// <summary>
        /// Builds the serial OID from the supply's 1-based index, e.g. 2 ends in "...1.3.2.0", and
        /// returns the response as text. Any exception, including ToString on a null response,
        /// yields the empty string, which the caller treats as the end of the list.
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
