/*
 * Collects statistics for one HP multifunction model over SNMP. The capability flags are fixed,
 * and the counters come from shared HP counter engines. LoadSuppliesList first walks the supply
 * description rows until a query fails or a description is empty, adding each supply to the
 * device. It then makes several passes over PrinterDevice.SuppliesList, reading colorant,
 * capacity, type, level and unit for row i+1 at each list position i. Those passes rely on the
 * list holding the discovered supplies in row order from position 0, and every value they read or
 * derive is written back onto the shared PrinterDevice.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using NDDigital.Core.Net.Protocols.SNMP.SnmpV3;
using System;
using System.Xml;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPPageWideMFPP57750XC : HPStatistics
    {
        /// <summary>
        /// The product usage document is fetched once in the constructor through HPXmlHelper for
        /// the same device.
        /// </summary>
        private XmlDocument _xmlDoc;

        public HPPageWideMFPP57750XC(PrinterDevice printerDevice)
        {
            // PrinterDevice must be assigned before the helper is built, because the helper is
            // given that device.
            PrinterDevice = printerDevice;
            HPXmlHelper xmlHelper = new HPXmlHelper(PrinterDevice);
            // The document is requested during construction, so creating this object does that
            // work up front.
            _xmlDoc = xmlHelper.GetProductUsageDyn();
        }

        /// <summary>
        /// The capability flags are set to true for this model rather than read from the device.
        /// </summary>
        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {

            // Any exception from the query or from ToString gives an empty firmware string instead
            // of reaching the caller.
            try
            {
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", PrinterDevice).ToString();
            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// The engines run one after another against the same device, each adding its own counters,
        /// so the counters are added in this order.
        /// </summary>
        public override void LoadCountersList()
        {
            // Possibly all models.
            new HPFutureSmartDefault(PrinterDevice).LoadCountersList();

            // Definitive color or not
            new HPFourthAccentCountersRule(PrinterDevice).LoadCountersList();

            new HPScan(PrinterDevice).LoadCountersList();

        }

        public override void LoadSuppliesList()
        {
            // Supply rows are numbered from 1, so discovery starts with OidDescriptionInitial
            // followed by "1".
            int index = 1;
            while (true)
            {
                Supply supply = new Supply();
                // An exception on any row ends discovery, so rows after a failing one are never
                // read.
                try
                {
                    var result = SnmpHelper.GetResponse(OidDescriptionInitial + index.ToString(), PrinterDevice);
                    // A string reply is used as it is, while an OctetString reply is decoded with
                    // HexToString; both then get the same character substitutions.
                    if (result is string)
                    {
                        supply.Description = result.ToString();
                        // Substitutes the listed characters in the description; for example, every
                        // "?" becomes "ç".
                        supply.Description = supply.Description.Replace("?", "ç")
                            .Replace("‡", "ç")
                            .Replace("Æ", "ã");
                    }
                    else if (result is OctetString)
                    {
                        if ((result as OctetString) != null)
                        {
                            supply.Description = HexToString(result);
                        }
                        supply.Description = supply.Description.Replace("?", "ç")
                            .Replace("‡", "ç")
                            .Replace("Æ", "ã");
                        
                    }
                }
                catch
                {
                    break;
                }
                // An empty description also marks the end of the supply rows.
                if (supply.Description.Length == 0)
                {
                    break;
                }

                // AddSupply stores the supply on the device, and the loops below read it back by
                // its list position.
                Statistic.AddSupply(PrinterDevice, supply);
                index++;
            }

            // Position i in the list is treated as supply row i+1, so the third supply queries
            // OidColorantIndex followed by "3".
            string OidColorantIndex = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            for (int i = 0; i < PrinterDevice.SuppliesList.Count; i++)
            {

                Supply supply = PrinterDevice.SuppliesList[i];

                supply.ColorantIndex = SnmpHelper.GetResponseInt32(OidColorantIndex + Convert.ToString(i + 1), PrinterDevice);
                // Stores an OID string built from the row number as the client control ID; for the
                // first supply this is "1.3.6.1.2.1.43.11.1.1.6.1.1".
                supply.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i + 1);

            }

            string OidColorant = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int i = 0; i < PrinterDevice.SuppliesList.Count; i++)
            {

                Supply supply = PrinterDevice.SuppliesList[i];

                // A colorant index of 0 gives no colorant row to query, so the colour is guessed
                // from keywords in the description instead.
                if (supply.ColorantIndex == 0)
                {
                    // Keywords are tested in the order black, cyan, magenta, yellow, using
                    // English, Spanish and Portuguese words. A description containing "negro"
                    // becomes "black", and a description with none of the words becomes "NoApply".
                    if (supply.Description.ToLower().IndexOf("black") > -1 ||
                        supply.Description.ToLower().Contains("negro") ||
                        supply.Description.ToLower().Contains("preto"))
                    {
                        supply.ColorantValue = "black";
                    }
                    else if (supply.Description.ToLower().IndexOf("cyan") > -1 ||
                        supply.Description.ToLower().Contains("ciano"))
                    {
                        supply.ColorantValue = "cyan";
                    }
                    else if (supply.Description.ToLower().IndexOf("magenta") > -1)
                    {
                        supply.ColorantValue = "magenta";
                    }
                    else if (supply.Description.ToLower().IndexOf("yellow") > -1 ||
                        supply.Description.ToLower().Contains("amarillo") ||
                        supply.Description.ToLower().Contains("amarelo"))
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
                    // If the query or conversion fails, the exception is swallowed and
                    // ColorantValue keeps whatever value it had before.
                    try
                    {
                        // The colorant name is read from the colorant table using the stored
                        // index, trimmed, and then mapped to the same four colour values.
                        supply.ColorantValue = SnmpHelper.GetResponse(OidColorant + supply.ColorantIndex.ToString(), PrinterDevice)
                            .ToString().Trim();
                        if (supply.ColorantValue.ToLower().IndexOf("black") > -1 ||
                            supply.ColorantValue.ToLower().Contains("negro") ||
                            supply.ColorantValue.ToLower().Contains("preto"))
                        {
                            supply.ColorantValue = "black";
                            // continue skips the "NoApply" assignment below once a colour has
                            // matched.
                            continue;
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("cyan") > -1 ||
                            supply.ColorantValue.ToLower().Contains("ciano"))
                        {
                            supply.ColorantValue = "cyan";
                            continue;
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("magenta") > -1)
                        {
                            supply.ColorantValue = "magenta";
                            continue;
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("yellow") > -1 ||
                            supply.ColorantValue.ToLower().Contains("amarillo") ||
                            supply.ColorantValue.ToLower().Contains("amarelo"))
                        {
                            supply.ColorantValue = "yellow";
                            continue;
                        }
                        // This is reached only when the queried name matched none of the colour
                        // keywords.
                        supply.ColorantValue = "NoApply";

                    }
                    catch
                    {
                    }
                }

            }

            // Capacity, type, level and unit are read for row i+1 of each supply.
            string OidMaxCapacity = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string OidLevel = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string OidType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string OidUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";
            for (int i = 0; i < PrinterDevice.SuppliesList.Count; i++)
            {

                Supply supply = PrinterDevice.SuppliesList[i];

                supply.MaxCapacity = SnmpHelper.GetResponseInt32(OidMaxCapacity + Convert.ToString(i + 1), PrinterDevice);
                // The integer reply is cast straight to SupplyType, without any range check.
                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(OidType + Convert.ToString(i + 1), PrinterDevice);
                supply.Level = SnmpHelper.GetResponseInt32(OidLevel + Convert.ToString(i + 1), PrinterDevice);

                supply.Unit = SnmpHelper.GetResponseInt32(OidUnit + Convert.ToString(i + 1), PrinterDevice);

            }

            foreach (Supply supply in PrinterDevice.SuppliesList)
            {
                // The unit code rescales the values. Unit 13 multiplies by 2.5, so a level of 400
                // becomes 1000. Unit 18 divides by 2612.464, so 261246 becomes 100 after rounding.
                // Unit 19 sets the capacity to -2. Any other unit leaves the values unchanged.
                if (supply.Unit == 13)
                {
                    try
                    {
                        Double d_temp = Convert.ToDouble(supply.MaxCapacity) * 2.5;
                        // Convert.ToInt32 rounds the double to the nearest integer; if it
                        // overflows, the exception is caught and the previous value stays.
                        supply.MaxCapacity = Convert.ToInt32(d_temp);
                    }
                    catch
                    {
                    }

                    try
                    {
                        Double d_temp = Convert.ToDouble(supply.Level) * 2.5;
                        supply.Level = Convert.ToInt32(d_temp);
                    }
                    catch
                    {
                    }
                }
                else if (supply.Unit == 18)
                {
                    Double d_temp = Convert.ToDouble(supply.MaxCapacity) / 2612.464;
                    supply.MaxCapacity = Convert.ToInt32(d_temp);

                    d_temp = Convert.ToDouble(supply.Level) / 2612.464;
                    supply.Level = Convert.ToInt32(d_temp);
                }
                else if (supply.Unit == 19)
                {
                    // Only MaxCapacity changes for this unit, and its level is used directly as
                    // the status further down.
                    supply.MaxCapacity = -2;
                }

                try
                {
                    // The part number is the last space-separated word. For "Black Cartridge HP
                    // CE255X", Substring gives " CE255X", which trims to "CE255X" and is kept
                    // because it has six characters. A shorter word gives an empty part number. A
                    // description with no space makes Substring throw on position -1, and the
                    // catch then sets the part number to empty.
                    int pos = supply.Description.LastIndexOf(" ");
                    int length = supply.Description.Length - pos;
                    string partNumber = supply.Description.Substring(pos, length).Trim();
                    if (partNumber.Length >= 6)
                    {
                        supply.PartNumber = partNumber;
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

                if (supply.PartNumber.Length > 0)
                {
                    // Lowercasing makes the match case-insensitive. A known part number replaces
                    // MaxCapacity with the fixed value of its case, and an unknown one keeps the
                    // value that came from SNMP and the unit scaling.
                    switch (supply.PartNumber.ToLower())
                    {
                        // 10.000
                        case "c4127x":
                            {
                                supply.MaxCapacity = 10000;
                                break;
                            }

                        // 12.000
                        case "q1338a":
                            {
                                supply.MaxCapacity = 12000;

                                break;
                            }

                        // 10.000
                        case "c8061x":
                            {
                                supply.MaxCapacity = 10000;

                                break;
                            }

                        // 6.000
                        case "c8061a":
                            {
                                supply.MaxCapacity = 6000;

                                break;
                            }

                        // 2.500
                        case "c7115a":
                            {
                                supply.MaxCapacity = 2500;

                                break;
                            }

                        // 2.000
                        case "q2612a":
                            {
                                supply.MaxCapacity = 2000;

                                break;
                            }
                        // 2.500
                        case "c4092a":
                            {
                                supply.MaxCapacity = 2500;

                                break;
                            }

                        // 2.500
                        case "q2624a":
                            {
                                supply.MaxCapacity = 2500;

                                break;
                            }

                        // 2.500
                        case "q5949a":
                            {
                                supply.MaxCapacity = 2500;

                                break;
                            }

                        // 3.500
                        case "c7115x":
                            {
                                supply.MaxCapacity = 3500;

                                break;
                            }

                        // 2.500
                        case "q2613a":
                            {
                                supply.MaxCapacity = 2500;

                                break;
                            }
                        // 4.000
                        case "q2613x":
                            {
                                supply.MaxCapacity = 4000;

                                break;
                            }

                        // 6.000
                        case "q5949x":
                            {
                                supply.MaxCapacity = 6000;

                                break;
                            }

                        // 3.000
                        case "q7553a":
                            {
                                supply.MaxCapacity = 3000;

                                break;
                            }

                        // 7.000
                        case "q7553x":
                            {
                                supply.MaxCapacity = 7000;

                                break;
                            }

                        // 5.000
                        case "c4096a":
                            {
                                supply.MaxCapacity = 5000;

                                break;
                            }

                        // 6.000
                        case "q2610a":
                            {
                                supply.MaxCapacity = 6000;

                                break;
                            }
                        case "q6511a":
                            {
                                supply.MaxCapacity = 6000;

                                break;
                            }

                        // 12.000
                        case "q6511x":
                            {
                                supply.MaxCapacity = 12000;

                                break;
                            }

                        // 6.500
                        case "q7551a":
                            {
                                supply.MaxCapacity = 6500;

                                break;
                            }

                        // 13.000
                        case "q7551x":
                            {
                                supply.MaxCapacity = 13000;

                                break;
                            }

                        // 2.500
                        case "c3906a":
                            {
                                supply.MaxCapacity = 2500;

                                break;
                            }

                        // 6.000
                        case "ce255a":
                            {
                                supply.MaxCapacity = 6000;

                                break;
                            }

                        // 12.000
                        case "ce255x":
                            {
                                supply.MaxCapacity = 12000;

                                break;
                            }

                        // 3.500
                        case "cc530a":
                            {
                                supply.MaxCapacity = 3500;

                                break;
                            }

                        // 2.800
                        case "cc531a":
                            {
                                supply.MaxCapacity = 2800;

                                break;
                            }

                        // 2.800
                        case "cc532a":
                            {
                                supply.MaxCapacity = 2800;

                                break;
                            }

                        // 2.800
                        case "cc533a":
                            {
                                supply.MaxCapacity = 2800;
                                break;
                            }

                        // 2.300
                        case "ce505a":
                            {
                                supply.MaxCapacity = 2300;
                                break;
                            }

                        // 6.500
                        case "ce505x":
                            {
                                supply.MaxCapacity = 6500;
                                break;
                            }

                    }
                }

                // For unit 19, the level is copied directly as the remaining status. Every other
                // unit lets CalcStatusSupply derive the status from the supply's values.
                if (supply.Unit == 19)
                {
                    supply.StatusRemain = supply.Level;
                }
                else
                {
                    supply.CalcStatusSupply();
                }
            }

            // This pass runs after the status pass, so each status was computed with the capacity
            // chosen above, while the stored MaxCapacity of every supply ends as -2.
            for (int i = 0; i < PrinterDevice.SuppliesList.Count; i++)
            {
                // The serial number is looked up with the 1-based row number that matches list
                // position i.
                PrinterDevice.SuppliesList[i].SerialNumber = GetSerialNumberFromSupply(i + 1);
                PrinterDevice.SuppliesList[i].MaxCapacity = -2;
            }

        }

        private string GetSerialNumberFromSupply(int supplyID)
        {
            try
            {
                // Reads an HP private OID keyed by the supply row number and drops the first two
                // characters of the reply. A failed query, or a reply shorter than two characters,
                // returns an empty string.
                return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3." + supplyID.ToString() + ".0", PrinterDevice)
                    .ToString().Substring(2);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
