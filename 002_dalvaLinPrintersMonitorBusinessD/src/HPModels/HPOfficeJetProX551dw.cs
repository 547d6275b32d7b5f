/*
 * Collects page counters and consumable data for one printer and stores them through Statistic on
 * the shared printerDevice. The constructor fetches a product-usage XML document once.
 * LoadCountersList reads one SNMP general counter, then reads A4-equivalent, mono/color and duplex
 * counts for each printer subunit element in that XML. LoadSuppliesList finds supplies over SNMP
 * by walking description indices and adds colorant, capacity, level, type and unit to each. It
 * then rescales some units, derives a part number, computes status and finally reads serial
 * numbers. Both load methods depend on printerDevice having been set by the constructor.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using System.Text.RegularExpressions;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPOfficeJetProX551dw : HPStatistics
    {
        /// <summary>
        /// The usage document is fetched once in the constructor and reused by every
        /// LoadCountersList call, so counters reflect the document as it was at construction.
        /// </summary>
        private XmlDocument _xmlDoc;

        /// <summary>
        /// The device must be assigned first, because the helper below is built from
        /// this.printerDevice, not from the parameter.
        /// </summary>
        public HPOfficeJetProX551dw(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
            HPXmlHelper hpXMLHelper = new(this.printerDevice);
            this._xmlDoc = hpXMLHelper.GetProductUsageDyn();
        }


        public override void LoadCountersList()
        {
            // Two managers share the document's name table. nsmgr resolves the pudyn prefix for
            // selecting subunit elements, and nsmgr2 resolves the dd prefix for counter children
            // read relative to each subunit.
            XmlNamespaceManager nsmgr = new(this._xmlDoc.NameTable);
            nsmgr.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");
            XmlNamespaceManager nsmgr2 = new(this._xmlDoc.NameTable);
            nsmgr2.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            // The general counter comes from SNMP, not from the XML, and is added unconditionally,
            // even when the read returns zero.
            Counter cont = new(CounterType.General)
            {
                Total = SnmpHelper.GetResponseInt32(OidGeneral, this.printerDevice)
            };
            Statistic.AddCounter(this.printerDevice, cont);

            // Each matching subunit contributes its own set of three counters. When the document
            // has no such element, only the general counter is added.
            XmlNodeList nodeList = _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit", nsmgr);
            foreach (XmlNode node in nodeList)
            {
                // A4-equivalent values are parsed as doubles with the invariant culture, so a dot
                // is the decimal separator whatever the host locale. The int cast then truncates
                // them: "1234.75" becomes 1234. A missing element makes SelectSingleNode return
                // null, and the InnerText access throws.
                cont = new(CounterType.Total_A4_Units)
                {
                    Total = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:TotalImpressions", nsmgr2).InnerText, System.Globalization.CultureInfo.InvariantCulture),
                    Mono = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:MonochromeImpressions", nsmgr2).InnerText, System.Globalization.CultureInfo.InvariantCulture),
                    Color = (int)Convert.ToDouble(node.SelectSingleNode("dd:A4EquivalentImpressions/dd:ColorImpressions", nsmgr2).InnerText, System.Globalization.CultureInfo.InvariantCulture),
                };
                Statistic.AddCounter(this.printerDevice, cont);

                // Raw impression counts go through Convert.ToInt32, which requires integer text; a
                // value like "12.0" throws FormatException instead of being truncated.
                cont = new(CounterType.Total)
                {
                    Mono = Convert.ToInt32(node.SelectSingleNode("dd:MonochromeImpressions", nsmgr2).InnerText),
                    Color = Convert.ToInt32(node.SelectSingleNode("dd:ColorImpressions", nsmgr2).InnerText)
                };
                // Total is computed here rather than read from the document: 800 mono plus 200
                // color gives 1000.
                cont.Total = cont.Color + cont.Mono;
                Statistic.AddCounter(this.printerDevice, cont);

                cont = new(CounterType.Duplex)
                {
                    Total = Convert.ToInt32(node.SelectSingleNode("dd:DuplexSheets", nsmgr2).InnerText),
                };
                Statistic.AddCounter(this.printerDevice, cont);
            }
        }

        /// <summary>
        /// Builds the supply list in stages that must run in this order. Discovery fills
        /// SuppliesList, and the colorant and capacity passes read from it by position. The unit
        /// and part-number pass rewrites capacity and level before status is computed, and serial
        /// numbers come last.
        /// </summary>
        public override void LoadSuppliesList()
        {
            int idx = 1;

            // Walks SNMP description indices from 1 upward. The loop ends when a read throws or
            // gives an empty description, so no supply count is needed in advance.
            while (true)
            {
                Supply sttSupply = new();
                try
                {
                    object texto = SnmpHelper.GetResponse(OidDescriptionInitial + idx.ToString(), this.printerDevice);

                    // Plain strings and octet strings are both normalized. Any other response type
                    // leaves Description as the new Supply set it.
                    if (texto is string)
                    {
                        sttSupply.Description = texto.ToString();
                        // The replacements run in sequence: "?" and "‡" both become "ç", and "Æ"
                        // becomes "ã". A genuine question mark in a description is replaced as
                        // well.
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

                // An empty description ends discovery without adding that supply. This check sits
                // outside the try, so it only runs when the read did not throw.
                if (sttSupply.Description.Length == 0)
                    break;

                Statistic.AddSupply(this.printerDevice, sttSupply);
                idx++;
            }

            string strOidColorant = ".1.3.6.1.2.1.43.11.1.1.3.1.";

            // From here on, supply i in SuppliesList is addressed with SNMP index i + 1. These
            // passes assume list position i corresponds to discovery index i + 1.
            for (int i = 0; i < this.printerDevice.SuppliesList.Count; i++)
            {
                Supply backup_printerSupply = this.printerDevice.SuppliesList[i];

                backup_printerSupply.ColorantIndex = SnmpHelper.GetResponseInt32(strOidColorant + Convert.ToString(i + 1), this.printerDevice);
                // ClientControlID only stores an OID string, without a leading dot, for supply i +
                // 1; no read happens here.
                backup_printerSupply.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i + 1);
            }

            string strOidColorantVal = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int idx__1 = 0; idx__1 < this.printerDevice.SuppliesList.Count; idx__1++)
            {
                Supply printerSupply = this.printerDevice.SuppliesList[idx__1];

                // With colorant index 0, no colorant OID is queried, and the color is guessed from
                // keywords in the description instead.
                if (printerSupply.ColorantIndex == 0)
                {
                    // Keywords are checked in the order black, cyan, magenta, yellow, with the
                    // listed Spanish and Portuguese words as alternatives. The first hit wins, so
                    // "cyan black pack" maps to black. Anything unmatched becomes "NoApply".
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
                    try
                    {
                        // The colorant name read at the supply's colorant index is trimmed, then
                        // reduced by the same keyword rules to black, cyan, magenta, yellow or
                        // NoApply.
                        printerSupply.ColorantValue = SnmpHelper.GetResponse((strOidColorantVal + printerSupply.ColorantIndex.ToString()), this.printerDevice).ToString().Trim();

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
                    catch
                    {
                        // Any failure in the read or conversion, such as a null response reaching
                        // ToString, falls back to NoApply instead of aborting the whole supply
                        // load.
                        printerSupply.ColorantValue = "NoApply";
                    }
                }
            }

            string strOidMaxCapac = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string strOidLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string strOidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string strOidUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            // Capacity, type, level and unit are read per supply with the same i + 1 index. The
            // raw values are rescaled below according to the unit code.
            for (int idx__2 = 0; idx__2 < this.printerDevice.SuppliesList.Count; idx__2++)
            {
                Supply printerSupply = this.printerDevice.SuppliesList[idx__2];
                printerSupply.MaxCapacity = SnmpHelper.GetResponseInt32(strOidMaxCapac + Convert.ToString(idx__2 + 1), this.printerDevice);
                // The SNMP integer is cast straight to SupplyType, so a code with no matching enum
                // member still yields a value, just not a named one.
                printerSupply.Type = (SupplyType)SnmpHelper.GetResponseInt32(strOidType + Convert.ToString(idx__2 + 1), this.printerDevice);
                printerSupply.Level = SnmpHelper.GetResponseInt32(strOidLevel + Convert.ToString(idx__2 + 1), this.printerDevice);
                printerSupply.Unit = SnmpHelper.GetResponseInt32(strOidUnit + Convert.ToString(idx__2 + 1), this.printerDevice);
            }

            foreach (Supply printerSupply in this.printerDevice.SuppliesList)
            {
                // Values with unit code 13 are multiplied by 2.5 and rounded, so a level of 40
                // becomes 100. Each conversion has its own try, and an OverflowException sets only
                // that field to -2.
                if (printerSupply.Unit == 13)
                {
                    try
                    {
                        double MaxCapacity = Convert.ToDouble(printerSupply.MaxCapacity) * 2.5;

                        printerSupply.MaxCapacity = Convert.ToInt32(MaxCapacity);
                    }
                    catch
                    {
                        printerSupply.MaxCapacity = -2;
                    }

                    try
                    {
                        double Level = Convert.ToDouble(printerSupply.Level) * 2.5;

                        printerSupply.Level = Convert.ToInt32(Level);
                    }
                    catch
                    {
                        printerSupply.Level = -2;
                    }
                }
                else if (printerSupply.Unit == 18)
                {
                    // Values with unit code 18 are divided by 2612.464 and rounded: a capacity of
                    // 5224928 becomes 2000. The level goes through the same division.
                    double MaxCapacity = Convert.ToDouble(printerSupply.MaxCapacity) / 2612.464;
                    printerSupply.MaxCapacity = Convert.ToInt32(MaxCapacity);
                    MaxCapacity = Convert.ToDouble(printerSupply.Level) / 2612.464;
                    printerSupply.Level = Convert.ToInt32(MaxCapacity);
                }
                else if (printerSupply.Unit == 19)
                {
                    // For unit code 19, only MaxCapacity is marked -2. Level keeps its raw value
                    // and is later copied directly into StatusRemain.
                    printerSupply.MaxCapacity = -2;
                }

                try
                {
                    // The part number is the last space-separated word of the description. With no
                    // space, LastIndexOf returns -1 and Substring(-1, ...) throws, so the catch
                    // leaves PartNumber empty.
                    int idxA = printerSupply.Description.LastIndexOf(" ");
                    int tam = printerSupply.Description.Length - idxA;
                    string PartNumber = printerSupply.Description.Substring(idxA, tam).Trim();

                    // The regex is unanchored, but together with the exact length check it must
                    // cover the whole token: two non-space characters, three digits, one non-space
                    // character. For "Black Cartridge CE255X", the token "CE255X" passes.
                    Regex oReg = new("\\S\\S\\d\\d\\d\\S");
                    if (oReg.IsMatch(PartNumber) && PartNumber.Length == 6)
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
                    // overrides the capacity from SNMP and rescaling, while an unlisted one leaves
                    // it unchanged. For example, "CE255X" sets 12000.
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

                // For unit code 19, status is the raw level itself. Every other unit uses
                // CalcStatusSupply, which runs after the rescaling and part-number overrides
                // above.
                if (printerSupply.Unit == 19)
                {
                    printerSupply.StatusRemain = printerSupply.Level;

                }
                else
                {
                    printerSupply.CalcStatusSupply();
                }
            }

            // Serial numbers are fetched for every supply. A failed read yields an empty string
            // instead of stopping the loop.
            for (int i = 0; i < this.printerDevice.SuppliesList.Count; i++)
            {
                this.printerDevice.SuppliesList[i].SerialNumber = GetSerialNumberFromSupply(i + 1);

                // After status has been computed, every supply's MaxCapacity is overwritten with
                // -2. The capacity from SNMP, rescaling or the part-number table therefore no
                // longer stays on the stored supply.
                this.printerDevice.SuppliesList[i].MaxCapacity = -2;
            }
        }

        private string GetSerialNumberFromSupply(int supplyID)
        {
            try
            {
                // The response is converted to text and its first two characters are dropped:
                // "XY1234" becomes "1234". A null response, text shorter than two characters or a
                // failed SNMP read all land in the catch and return an empty string.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3." + supplyID.ToString() + ".0", this.printerDevice).ToString().Substring(2);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
