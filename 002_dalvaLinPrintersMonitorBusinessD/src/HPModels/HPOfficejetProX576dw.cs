/*
 * Collects page counters and consumable data for one printer into the shared printerDevice via
 * Statistic. The constructor fetches a product-usage XML document once. LoadCountersList combines
 * an SNMP general counter, per-subunit mono/color, A4-equivalent and duplex counts from that XML,
 * and an SNMP scan counter, skipping zero totals for some of them. LoadSuppliesList finds supplies
 * by walking SNMP description indices and adds colorant, capacity, type, level and unit to each.
 * It then derives a part number, computes status, and reads serial numbers until the first empty
 * one.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPOfficejetProX576dw : HPStatistics
    {
        /// <summary>
        /// Fetched once at construction and reused by LoadCountersList; nothing here refreshes it
        /// between calls.
        /// </summary>
        private XmlDocument _xmlDoc;

        /// <summary>
        /// this.printerDevice is assigned before the helper is built, because the helper receives
        /// the field, not the parameter.
        /// </summary>
        public HPOfficejetProX576dw(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
            HPXmlHelper hpXMLHelper = new(this.printerDevice);
            this._xmlDoc = hpXMLHelper.GetProductUsageDyn();
        }

        /// <summary>
        /// The stages run in a fixed order: discovery fills SuppliesList, and later passes address
        /// supply i with SNMP index i + 1. Status is computed after the part-number table, and
        /// serial numbers are read last.
        /// </summary>
        public override void LoadSuppliesList()
        {
            int idx = 1;

            // Discovery walks description indices from 1 and stops at the first read that throws
            // or gives an empty description. Supplies found before that point are already added.
            while (true)
            {
                Supply sttSupply = new();
                try
                {
                    object texto = SnmpHelper.GetResponse(OidDescriptionInitial + idx.ToString(), this.printerDevice);

                    // For both string and octet-string responses, "?" and "‡" become "ç" and "Æ"
                    // becomes "ã". Other response types leave Description as the new Supply set
                    // it.
                    if (texto is string)
                    {
                        sttSupply.Description = texto.ToString();
                        sttSupply.Description = sttSupply.Description.Replace("?", "ç");
                        sttSupply.Description = sttSupply.Description.Replace("‡", "ç");
                        sttSupply.Description = sttSupply.Description.Replace("Æ", "ã");
                    }
                    else if (texto is OctetString)
                    {
                        if ((texto as OctetString) != null)
                        {
                            sttSupply.Description = this.HexToString(texto);
                        }

                        sttSupply.Description = sttSupply.Description.Replace("?", "ç");
                        sttSupply.Description = sttSupply.Description.Replace("‡", "ç");
                        sttSupply.Description = sttSupply.Description.Replace("Æ", "ã");
                    }
                }
                catch
                {
                    break;
                }

                // This length check sits outside the try, so it only applies to descriptions read
                // without an exception.
                if (sttSupply.Description.Length == 0)
                    break;

                Statistic.AddSupply(this.printerDevice, sttSupply);
                idx++;
            }

            string strOidColorant = ".1.3.6.1.2.1.43.11.1.1.3.1.";

            // The colorant index read here decides below whether a colorant name is fetched.
            // ClientControlID only records an OID string for supply i + 1 and triggers no read.
            for (int i = 0; i < this.printerDevice.SuppliesList.Count; i++)
            {
                Supply backup_printerSupply = this.printerDevice.SuppliesList[i];

                backup_printerSupply.ColorantIndex = SnmpHelper.GetResponseInt32(strOidColorant + Convert.ToString(i + 1), this.printerDevice);
                backup_printerSupply.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i + 1);
            }

            string strOidColorantVal = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int idx__1 = 0; idx__1 < this.printerDevice.SuppliesList.Count; idx__1++)
            {
                Supply printerSupply = this.printerDevice.SuppliesList[idx__1];

                // With colorant index 0, no SNMP read is made and the color is guessed from
                // description keywords. The first hit in the order black, cyan, magenta, yellow
                // wins; otherwise the result is NoApply.
                if (printerSupply.ColorantIndex == 0)
                {
                    if (printerSupply.Description.ToLower().IndexOf("black") > -1 || printerSupply.Description.ToLower().Contains("negro") || printerSupply.Description.ToLower().Contains("preto"))
                        printerSupply.ColorantValue = "black";
                    else if (printerSupply.Description.ToLower().IndexOf("cyan") > -1 || printerSupply.Description.ToLower().Contains("ciano"))
                        printerSupply.ColorantValue = "cyan";
                    else if (printerSupply.Description.ToLower().IndexOf("magenta") > -1)
                        printerSupply.ColorantValue = "magenta";
                    else if (printerSupply.Description.ToLower().IndexOf("yellow") > -1 || printerSupply.Description.ToLower().Contains("amarillo") || printerSupply.Description.ToLower().Contains("amarelo"))
                        printerSupply.ColorantValue = "yellow";
                    else
                        printerSupply.ColorantValue = "NoApply";
                }
                else
                {
                    // The colorant name has "ink" removed instead of being trimmed; the removal is
                    // case-sensitive, so "Ink" stays. It then goes through the same keyword
                    // mapping. If the read or ToString throws, the empty catch leaves
                    // ColorantValue as it was before this step.
                    try
                    {
                        printerSupply.ColorantValue = SnmpHelper.GetResponse((strOidColorantVal + printerSupply.ColorantIndex.ToString()), this.printerDevice).ToString().Replace("ink", "");

                        if (printerSupply.ColorantValue.ToLower().IndexOf("black") > -1 || printerSupply.ColorantValue.ToLower().Contains("negro") || printerSupply.ColorantValue.ToLower().Contains("preto"))
                            printerSupply.ColorantValue = "black";
                        else if (printerSupply.ColorantValue.ToLower().IndexOf("cyan") > -1 || printerSupply.ColorantValue.ToLower().Contains("ciano"))
                            printerSupply.ColorantValue = "cyan";
                        else if (printerSupply.ColorantValue.ToLower().IndexOf("magenta") > -1)
                            printerSupply.ColorantValue = "magenta";
                        else if (printerSupply.ColorantValue.ToLower().IndexOf("yellow") > -1 || printerSupply.ColorantValue.ToLower().Contains("amarillo") || printerSupply.ColorantValue.ToLower().Contains("amarelo"))
                            printerSupply.ColorantValue = "yellow";
                        else
                            printerSupply.ColorantValue = "NoApply";
                    }
                    catch { }
                }
            }

            string strOidMaxCapac = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string strOidLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string strOidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string strOidUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            // Raw capacity, type, level and unit are read here and used without any unit-based
            // rescaling.
            for (int idx__2 = 0; idx__2 < this.printerDevice.SuppliesList.Count; idx__2++)
            {
                Supply printerSupply = this.printerDevice.SuppliesList[idx__2];
                printerSupply.MaxCapacity = SnmpHelper.GetResponseInt32(strOidMaxCapac + Convert.ToString(idx__2 + 1), this.printerDevice);
                printerSupply.Type = (SupplyType)SnmpHelper.GetResponseInt32(strOidType + Convert.ToString(idx__2 + 1), this.printerDevice);
                printerSupply.Level = SnmpHelper.GetResponseInt32(strOidLevel + Convert.ToString(idx__2 + 1), this.printerDevice);
                printerSupply.Unit = SnmpHelper.GetResponseInt32(strOidUnit + Convert.ToString(idx__2 + 1), this.printerDevice);
            }

            foreach (Supply printerSupply in this.printerDevice.SuppliesList)
            {
                try
                {
                    // The last space-separated word becomes the candidate part number. A
                    // description with no space makes Substring(-1, ...) throw, which leaves
                    // PartNumber empty.
                    int idxA = printerSupply.Description.LastIndexOf(" ");
                    int tam = printerSupply.Description.Length - idxA;
                    string PartNumber = printerSupply.Description.Substring(idxA, tam).Trim();

                    // Only the length is checked, so any six-character final word is accepted.
                    // "Black Ink ABCDEF" gives "ABCDEF", which matches no table entry and leaves
                    // MaxCapacity unchanged.
                    if (PartNumber.Length == 6)
                        printerSupply.PartNumber = PartNumber;
                    else
                        printerSupply.PartNumber = string.Empty;
                }
                catch
                {
                    printerSupply.PartNumber = string.Empty;
                }

                if (printerSupply.PartNumber.Length > 0)
                {
                    // The lookup is case-insensitive through ToLower. A listed part number
                    // replaces the SNMP MaxCapacity before status is computed, so "CE255X" yields
                    // 12000.
                    switch (printerSupply.PartNumber.ToLower())
                    {
                        case "c4127x":
                            printerSupply.MaxCapacity = 10000;
                            break;
                        case "q1338a":
                            printerSupply.MaxCapacity = 12000;
                            break;
                        case "c8061x":
                            printerSupply.MaxCapacity = 10000;
                            break;
                        case "c8061a":
                            printerSupply.MaxCapacity = 6000;
                            break;
                        case "c7115a":
                            printerSupply.MaxCapacity = 2500;
                            break;
                        case "q2612a":
                            printerSupply.MaxCapacity = 2000;
                            break;
                        case "c4092a":
                            printerSupply.MaxCapacity = 2500;
                            break;
                        case "q2624a":
                            printerSupply.MaxCapacity = 2500;
                            break;
                        case "q5949a":
                            printerSupply.MaxCapacity = 2500;
                            break;
                        case "c7115x":
                            printerSupply.MaxCapacity = 3500;
                            break;
                        case "q2613a":
                            printerSupply.MaxCapacity = 2500;
                            break;
                        case "q2613x":
                            printerSupply.MaxCapacity = 4000;
                            break;
                        case "q5949x":
                            printerSupply.MaxCapacity = 6000;
                            break;
                        case "q7553a":
                            printerSupply.MaxCapacity = 3000;
                            break;
                        case "q7553x":
                            printerSupply.MaxCapacity = 7000;
                            break;
                        case "c4096a":
                            printerSupply.MaxCapacity = 5000;
                            break;
                        case "q2610a":
                            printerSupply.MaxCapacity = 6000;
                            break;
                        case "q6511a":
                            printerSupply.MaxCapacity = 6000;
                            break;
                        case "q6511x":
                            printerSupply.MaxCapacity = 12000;
                            break;
                        case "q7551a":
                            printerSupply.MaxCapacity = 6500;
                            break;
                        case "q7551x":
                            printerSupply.MaxCapacity = 13000;
                            break;
                        case "c3906a":
                            printerSupply.MaxCapacity = 2500;
                            break;
                        case "ce255a":
                            printerSupply.MaxCapacity = 6000;
                            break;
                        case "ce255x":
                            printerSupply.MaxCapacity = 12000;
                            break;
                        case "cc530a":
                            printerSupply.MaxCapacity = 3500;
                            break;
                        case "cc531a":
                            printerSupply.MaxCapacity = 2800;
                            break;
                        case "cc532a":
                            printerSupply.MaxCapacity = 2800;
                            break;
                        case "cc533a":
                            printerSupply.MaxCapacity = 2800;
                            break;
                        case "ce505a":
                            printerSupply.MaxCapacity = 2300;
                            break;
                        case "ce505x":
                            printerSupply.MaxCapacity = 6500;
                            break;
                    }
                }

                // Unit code 19 copies Level directly into StatusRemain. Other units use
                // CalcStatusSupply, which runs after any part-number override.
                if (printerSupply.Unit == 19)
                {
                    printerSupply.StatusRemain = printerSupply.Level;

                }
                else
                {
                    printerSupply.CalcStatusSupply();
                }

                // MaxCapacity is set to -2 for each supply right after its status is computed, so
                // the stored supply never keeps the SNMP or table capacity.
                printerSupply.MaxCapacity = -2;
            }

            // Serial numbers are read in list order, and reading stops at the first empty result.
            // Supplies after that one get no SerialNumber assignment from this method.
            for (int i = 0; i < this.printerDevice.SuppliesList.Count; i++)
            {
                this.printerDevice.SuppliesList[i].SerialNumber = GetSerialNumberFromSupply(i + 1);

                if (this.printerDevice.SuppliesList[i].SerialNumber.Length == 0)
                    break;
            }
        }

        private string GetSerialNumberFromSupply(int supplyID)
        {
            try
            {
                // The response text loses its first two characters: "XY1234" yields "1234". Any
                // exception, including a null response or text under two characters, returns an
                // empty string, which ends the loop above.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3." + supplyID.ToString() + ".0", this.printerDevice).ToString().Substring(2);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Counters are added in this order: general, then total, A4-equivalent and duplex for each
        /// subunit, then scan. Reading the XML relies on the _xmlDoc loaded in the constructor.
        /// </summary>
        public override void LoadCountersList()
        {
            // nsmgr defines the pudyn prefix for selecting subunits, and nsmgr2 defines dd for
            // child elements read relative to each subunit. Both share the document's name table.
            XmlNamespaceManager nsmgr = new(this._xmlDoc.NameTable);
            nsmgr.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");
            XmlNamespaceManager nsmgr2 = new(this._xmlDoc.NameTable);
            nsmgr2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            Counter cont = new(CounterType.General)
            {
                Total = SnmpHelper.GetResponseInt32(OidGeneral, this.printerDevice)
            };

            // The general, total and A4-equivalent counters are added only when their Total is
            // above zero. Duplex and scan are added even when zero.
            if (cont.Total > 0) Statistic.AddCounter(this.printerDevice, cont);

            XmlNodeList nodeList = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nsmgr);
            foreach (XmlNode node in nodeList)
            {
                // Mono and color must be integer text for Convert.ToInt32. Total is their sum, so
                // 800 mono and 200 color give 1000.
                cont = new(CounterType.Total)
                {
                    Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", nsmgr2).InnerText),
                    Color = Convert.ToInt32(node.SelectSingleNode("dd:ColorImpressions", nsmgr2).InnerText)
                };
                cont.Total = cont.Mono + cont.Color;

                if (cont.Total > 0) Statistic.AddCounter(this.printerDevice, cont);

                // A4-equivalent values are parsed with the invariant culture, so a dot is always
                // the decimal separator. The int cast then truncates them: "1234.75" becomes 1234.
                cont = new(CounterType.Total_A4_Units)
                {
                    Total = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", nsmgr2).InnerText, System.Globalization.CultureInfo.InvariantCulture),
                    Mono = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", nsmgr2).InnerText, System.Globalization.CultureInfo.InvariantCulture),
                    Color = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", nsmgr2).InnerText, System.Globalization.CultureInfo.InvariantCulture),
                };

                if (cont.Total > 0) Statistic.AddCounter(this.printerDevice, cont);

                cont = new(CounterType.Duplex)
                {
                    Total = Convert.ToInt32(node.SelectSingleNode("dd:DuplexSheets", nsmgr2).InnerText),
                };
                Statistic.AddCounter(this.printerDevice, cont);
            }

            // The scan total comes from a single SNMP read after the subunit loop, not from the
            // XML. It is added once, whether or not any subunit exists.
            cont = new(CounterType.Scan)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.2.2.1.21.0", this.printerDevice)
            };
            Statistic.AddCounter(this.printerDevice, cont);
        }
    }
}
