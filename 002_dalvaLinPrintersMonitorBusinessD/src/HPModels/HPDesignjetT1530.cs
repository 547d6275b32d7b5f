/*
 * Fills a PrinterDevice for this colour plotter model. Counters come from the product-usage XML:
 * the area used for media key 1000 is converted from square inches into centimetre, metre, A4 and
 * foot counters. Supplies are found by walking the Printer MIB supplies table over SNMP, one row
 * per index, until a row fails or has an empty description. Each supply's colorant, capacity,
 * level, part number and status are then derived in separate passes that rely on list position i
 * matching SNMP row i+1. Finally, the consumables XML overwrites serial number, status and level
 * for supplies whose part number matches.
 */
using System;
using System.Globalization;
using System.Xml;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Helpers;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{


    public class HPDesignjetT1530 : HPStatistics
    {
        /// <summary>
        /// Both documents are fetched once by the constructor; LoadCountersList reads _xmlDoc and
        /// the last step of LoadSuppliesList reads _xmlDocConsumableConfigDyn.
        /// </summary>
        private XmlDocument _xmlDocConsumableConfigDyn;
        private XmlDocument _xmlDoc;


        public HPDesignjetT1530(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
            var xmlHelper = new HPXmlHelper(PrinterDevice);
            _xmlDoc = xmlHelper.GetProductUsageDyn();
            _xmlDocConsumableConfigDyn = xmlHelper.GetConsumableConfigDyn();
        }


        /// <summary>
        /// The capability getters below set fixed values for this model: colour only, with no
        /// copier, fax, duplex or scan.
        /// </summary>
        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = false;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = false;
        }

        public override void GetIsColor()
        {
            PrinterDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = false;
        }

        public override void GetIsScan()
        {
            PrinterDevice.IsScan = false;
        }


        /// <summary>
        /// Only UsageByMediaKey nodes under PrinterSubunit are examined, and only those with media
        /// key "1000" whose area unit is square inches produce counters; every other node is
        /// silently ignored.
        /// </summary>
        public override void LoadCountersList()
        {
            var nsMgr = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsMgr.AddNamespace("pudyn", "http://www.hp.com/schemas/imaging/con/ledm/productusagedyn/2007/12/11");

            var nsMgrdd = new XmlNamespaceManager(_xmlDoc.NameTable);
            nsMgrdd.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

            foreach (
                XmlNode node in
                _xmlDoc.SelectNodes("/pudyn:ProductUsageDyn/pudyn:PrinterSubunit/pudyn:UsageByMediaKey", nsMgr))
            {
                // A node without a MediaKey child makes SelectSingleNode return null, and the
                // NullReferenceException leaves the method because there is no try here.
                if (node.SelectSingleNode("dd:MediaKey", nsMgrdd).InnerText.Equals("1000"))
                {
                    var totalAreaUsed = node.SelectSingleNode("pudyn:TotalAreaUsed", nsMgr);
                    // The unit test is case-insensitive; any unit other than square inches yields
                    // no counters at all for that node.
                    if (totalAreaUsed.SelectSingleNode("dd:Unit", nsMgrdd).InnerText.ToLower().Equals("squareinches"))
                    {
                        double totalAreaUsedSquareInches = Convert.ToDouble(totalAreaUsed.SelectSingleNode("dd:ValueFloat", nsMgrdd).InnerText, CultureInfo.InvariantCulture);

                        // 1 in² is exactly 0.00064516 m², and 0.00694444 is 1/144 ft²; e.g. 1550
                        // in² gives 0.999998 m² and 10.7639 ft².
                        double SquareMeters = totalAreaUsedSquareInches * 0.00064516;
                        double SquareFeet = totalAreaUsedSquareInches * 0.00694444;

                        double SquareCentimeters = SquareMeters * 10000;

                        Counter counter = new Counter(CounterType.General);
                        // The General counter and the square-centimetre counter both carry the cm²
                        // figure; Convert.ToInt32 rounds half to even, so 9999.98 cm² is stored as
                        // 10000.
                        counter.Total = Convert.ToInt32(Convert.ToDouble(SquareCentimeters));

                        Statistic.AddCounter(PrinterDevice, counter);

                        Counter counterSquareCentimeters = new Counter(CounterType.Total_Square_Centimeters);
                        counterSquareCentimeters.Total = Convert.ToInt32(Convert.ToDouble(SquareCentimeters));

                        Statistic.AddCounter(PrinterDevice, counterSquareCentimeters);


                        Counter counterSquareMeters = new Counter(CounterType.Total_Square_Meters);
                        // Converting whole square metres loses most of the precision: 0.999998 m²
                        // becomes 1, and anything below 0.5 m² becomes 0.
                        counterSquareMeters.Total = Convert.ToInt32(Convert.ToDouble(SquareMeters));

                        Statistic.AddCounter(PrinterDevice, counterSquareMeters);

                        // 0.06237 m² is the area of one A4 sheet (0.210 × 0.297 m), so 0.999998 m²
                        // gives 16.03, which is stored as 16.
                        var A4Units = SquareMeters / 0.06237;

                        Counter counterA4 = new Counter(CounterType.Total_A4_Units);
                        counterA4.Total = Convert.ToInt32(Convert.ToDouble(A4Units));

                        Statistic.AddCounter(PrinterDevice, counterA4);

                        // Square feet rounds the same way: 10.7639 ft² becomes 11.
                        Counter counterSquareFeet = new Counter(CounterType.Total_Square_Feet);
                        counterSquareFeet.Total = Convert.ToInt32(Convert.ToDouble(SquareFeet));

                        Statistic.AddCounter(PrinterDevice, counterSquareFeet);
                    }
                }
            }
        }

        public override string GetFirmwareVersion()
        {
            // The response is lowercased before parsing, so the returned version is always
            // lowercase.
            var index1 = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.1.1.7.0", PrinterDevice).ToString().ToLower();
            // The version is the text between "fw:" and the next ";", e.g. "mdl:x;fw:ab12;cvs"
            // gives "ab12". If "fw:" is absent, IndexOf returns -1, so the search starts at
            // position 2.
            var iFw = index1.IndexOf("fw:") + 3;
            var iCvs = index1.IndexOf(";", iFw);

            // If no ";" follows, iCvs is -1, the length is negative, and Substring throws out of
            // this method.
            var version = index1.Substring(iFw, (iCvs - iFw));
            return version;
        }

        /// <summary>
        /// Proceeds in passes over PrinterDevice.SuppliesList: description walk, colorant index,
        /// colorant name, raw SNMP values, then unit conversion, part number and status, and
        /// finally the XML overlay. Each pass uses the values set by the passes before it.
        /// </summary>
        public override void LoadSuppliesList()
        {
            var supplyIndex = 1;

            // Walks SNMP rows 1, 2, 3 … appending one supply per row; the first failed request or
            // empty description ends the walk.
            while (true)
            {
                var supply = new Supply();

                try
                {
                    var temp = SnmpHelper.GetResponse(OidDescriptionInitial + supplyIndex, PrinterDevice);
                    if (temp is string)
                    {
                        supply.Description = temp.ToString();
                        // Replaces every "?" and "‡" with "ç" and every "Æ" with "ã", so a genuine
                        // question mark in a description also becomes "ç".
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                    else if (temp is NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString)
                    {
                        if (temp as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString != null)
                        {
                            supply.Description = HexToString(temp);
                        }
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                }
                catch
                {
                    break;
                }

                // An empty description marks the end of the table, so that row is not added.
                if (supply.Description.Length == 0)
                {
                    break;
                }

                Statistic.AddSupply(PrinterDevice, supply);
                supplyIndex++;
            }


            var oidColorantIndex = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            // This pass and the ones below address SNMP row i+1 for list item i, which lines up
            // only while the list holds exactly the walked supplies, in order.
            for (var i = 0; i < PrinterDevice.SuppliesList.Count; i++)
            {
                var supply = PrinterDevice.SuppliesList[i];
                supply.ColorantIndex = SnmpHelper.GetResponseInt32(oidColorantIndex + Convert.ToString(i + 1), PrinterDevice);
                // ClientControlID records the supplies-table OID of this row, built without a
                // leading dot, unlike the OIDs queried here.
                supply.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i + 1);
            }

            var oidColorantValue = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            // Turns each supply's colorant into a fixed name: from the description when there is
            // no colorant index, otherwise from the colorant table entry at that index.
            for (var i = 0; i < PrinterDevice.SuppliesList.Count; i++)
            {
                var supply = PrinterDevice.SuppliesList[i];
                if (supply.ColorantIndex == 0)
                {
                    // The order of the checks matters: "matteblack" and "photoblack" also contain
                    // "black", so they are tested first. Spanish and Portuguese colour words map
                    // to the same names, and anything unmatched becomes "NoApply".
                    if (supply.Description.ToLower().IndexOf("matteblack") > -1)
                    {
                        supply.ColorantValue = "MatteBlack";
                    }
                    else if (supply.Description.ToLower().IndexOf("photoblack") > -1)
                    {
                        supply.ColorantValue = "PhotoBlack";
                    }
                    else if (supply.Description.ToLower().IndexOf("gray") > -1)
                    {
                        supply.ColorantValue = "Gray";
                    }
                    else if (supply.Description.ToLower().IndexOf("black") > -1 || supply.Description.ToLower().Contains("negro")
                        || supply.Description.ToLower().Contains("preto"))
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
                    else if (supply.Description.ToLower().IndexOf("yellow") > -1 || supply.Description.ToLower().Contains("amarillo")
                        || supply.Description.ToLower().Contains("amarelo"))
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
                    // Applies the same keyword mapping to the colorant table text; a failed SNMP
                    // request also yields "NoApply" instead of stopping the pass.
                    try
                    {
                        supply.ColorantValue = SnmpHelper.GetResponse(oidColorantValue + supply.ColorantIndex, PrinterDevice).ToString().Trim();
                        if (supply.ColorantValue.ToLower().IndexOf("matteblack") > -1)
                        {
                            supply.ColorantValue = "MatteBlack";
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("photoblack") > -1)
                        {
                            supply.ColorantValue = "PhotoBlack";
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("gray") > -1)
                        {
                            supply.ColorantValue = "Gray";
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("black") > -1 || supply.ColorantValue.ToLower().Contains("negro")
                            || supply.ColorantValue.ToLower().Contains("preto"))
                        {
                            supply.ColorantValue = "black";
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("cyan") > -1 || supply.ColorantValue.ToLower().Contains("ciano"))
                        {
                            supply.ColorantValue = "cyan";
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("magenta") > -1)
                        {
                            supply.ColorantValue = "magenta";
                        }
                        else if (supply.ColorantValue.ToLower().IndexOf("yellow") > -1 || supply.ColorantValue.ToLower().Contains("amarillo")
                            || supply.ColorantValue.ToLower().Contains("amarelo"))
                        {
                            supply.ColorantValue = "yellow";
                        }
                        else
                        {
                            supply.ColorantValue = "NoApply";
                        }
                    }
                    catch
                    {
                        supply.ColorantValue = "NoApply";
                    }
                }
            }

            var oidMaxCapacity = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            var oidLevelSupply = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            var oidSupplyType = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            var oidSupplyUnit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            // Reads the raw maximum capacity, type, level and unit of each row; these are the
            // inputs that the conversion pass below rewrites.
            for (var i = 0; i < PrinterDevice.SuppliesList.Count; i++)
            {
                var supply = PrinterDevice.SuppliesList[i];

                supply.MaxCapacity = SnmpHelper.GetResponseInt32(oidMaxCapacity + Convert.ToString(i + 1), PrinterDevice);
                supply.Type = (SupplyType)SnmpHelper.GetResponseInt32(oidSupplyType + Convert.ToString(i + 1), PrinterDevice);
                supply.Level = SnmpHelper.GetResponseInt32(oidLevelSupply + Convert.ToString(i + 1), PrinterDevice);
                supply.Unit = SnmpHelper.GetResponseInt32(oidSupplyUnit + Convert.ToString(i + 1), PrinterDevice);
            }

            foreach (var supply in PrinterDevice.SuppliesList)
            {
                // Square-centimetre supplies have both values scaled by 2.5. Convert.ToInt32
                // rounds half to even, so a level of 3 gives 7.5, stored as 8, and 1 gives 2.5,
                // stored as 2. An overflow sets the value to -2.
                if (supply.Unit == (int)SupplyUnit.SquareCentimeters)
                {
                    try
                    {
                        var toCalcMaxCapacity = Convert.ToDouble(supply.MaxCapacity) * 2.5;
                        supply.MaxCapacity = Convert.ToInt32(toCalcMaxCapacity);
                    }
                    catch
                    {
                        supply.MaxCapacity = -2;
                    }

                    try
                    {
                        var toCalcLevel = Convert.ToDouble(supply.Level) * 2.5;
                        supply.Level = Convert.ToInt32(toCalcLevel);
                    }
                    catch
                    {
                        supply.Level = -2;
                    }
                }
                else if (supply.Unit == (int)(SupplyUnit.SquareInches) && supply.MaxCapacity > 0)
                {
                    // Applies only to square-inch supplies with a positive capacity. Black
                    // descriptions, including matte and photo black, scale capacity by 4; cyan,
                    // yellow and magenta scale by 7; Level becomes Level × new capacity / 100 in
                    // integer arithmetic, e.g. capacity 100 and level 50 give 400 and 200. Other
                    // descriptions keep their raw values.
                    if (supply.Description.ToLower().IndexOf("black") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 4;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("cyan") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 7;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("yellow") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 7;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("magenta") > -1)
                    {
                        supply.MaxCapacity = supply.MaxCapacity * 7;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                }
                else if (supply.Unit == (int)SupplyUnit.Liters)
                {
                    // Litre supplies have capacity and level divided by 2612.464, then rounded,
                    // e.g. 26125 gives 10.
                    double toCalcMaxCapacity = Convert.ToDouble(supply.MaxCapacity) / 2612.464;
                    supply.MaxCapacity = Convert.ToInt32(toCalcMaxCapacity);

                    toCalcMaxCapacity = Convert.ToDouble(supply.Level) / 2612.464;
                    supply.Level = Convert.ToInt32(toCalcMaxCapacity);
                }
                else if (supply.Unit == (int)SupplyUnit.Percent)
                {
                    // For percent supplies, Level already holds the percentage that becomes
                    // StatusRemain below, so no capacity is kept.
                    supply.MaxCapacity = -2;
                }

                try
                {
                    // Takes the text after the last "(" and drops the final character, e.g. "Black
                    // Ink (C4127X)" gives "C4127X". With no "(", the index becomes 0 and the whole
                    // description minus its last character is used.
                    var index = supply.Description.LastIndexOf("(") + 1;
                    var lengthForCutFromI = supply.Description.Length - index;
                    var partNumber =
                        supply.Description.Substring(index, lengthForCutFromI - 1).Trim();
                    // Candidates longer than nine characters clear the part number. A short one
                    // containing "none" leaves PartNumber as it already was, and any exception
                    // also clears it.
                    if (partNumber.Length <= 9)
                    {
                        if (!partNumber.ToLower().Contains("none"))
                        {
                            supply.PartNumber = partNumber;
                        }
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
                    // Known part numbers, matched in lowercase, replace the converted capacity
                    // with a fixed figure; unknown ones keep it. The figure matters only for the
                    // status calculation just below.
                    switch (supply.PartNumber.ToLower())
                    {
                        case "c4127x":
                            {
                                supply.MaxCapacity = 10000;
                                break;
                            }
                        case "q1338a":
                            {
                                supply.MaxCapacity = 12000;
                                break;
                            }
                        case "c8061x":
                            {
                                supply.MaxCapacity = 10000;
                                break;
                            }
                        case "c8061a":
                            {
                                supply.MaxCapacity = 6000;
                                break;
                            }
                        case "c7115a":
                            {
                                supply.MaxCapacity = 2500;
                                break;
                            }
                        case "q2612a":
                            {
                                supply.MaxCapacity = 2000;
                                break;
                            }
                        case "c4092a":
                            {
                                supply.MaxCapacity = 2500;
                                break;
                            }
                        case "q2624a":
                            {
                                supply.MaxCapacity = 2500;
                                break;
                            }
                        case "q5949a":
                            {
                                supply.MaxCapacity = 2500;
                                break;
                            }
                        case "c7115x":
                            {
                                supply.MaxCapacity = 3500;
                                break;
                            }
                        case "q2613a":
                            {
                                supply.MaxCapacity = 2500;
                                break;
                            }
                        case "q2613x":
                            {
                                supply.MaxCapacity = 4000;
                                break;
                            }
                        case "q5949x":
                            {
                                supply.MaxCapacity = 6000;
                                break;
                            }
                        case "q7553a":
                            {
                                supply.MaxCapacity = 3000;
                                break;
                            }
                        case "q7553x":
                            {
                                supply.MaxCapacity = 7000;
                                break;
                            }
                        case "c4096a":
                            {
                                supply.MaxCapacity = 5000;
                                break;
                            }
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
                        case "q6511x":
                            {
                                supply.MaxCapacity = 12000;
                                break;
                            }
                        case "q7551a":
                            {
                                supply.MaxCapacity = 6500;
                                break;
                            }
                        case "q7551x":
                            {
                                supply.MaxCapacity = 13000;
                                break;
                            }
                        case "c3906a":
                            {
                                supply.MaxCapacity = 2500;
                                break;
                            }
                        case "ce255a":
                            {
                                supply.MaxCapacity = 6000;
                                break;
                            }
                        case "ce255x":
                            {
                                supply.MaxCapacity = 12000;
                                break;
                            }
                        case "cc530a":
                            {
                                supply.MaxCapacity = 3500;
                                break;
                            }
                        case "cc531a":
                            {
                                supply.MaxCapacity = 2800;
                                break;
                            }
                        case "cc532a":
                            {
                                supply.MaxCapacity = 2800;
                                break;
                            }
                        case "cc533a":
                            {
                                supply.MaxCapacity = 2800;
                                break;
                            }
                        case "ce505a":
                            {
                                supply.MaxCapacity = 2300;
                                break;
                            }
                        case "ce505x":
                            {
                                supply.MaxCapacity = 6500;
                                break;
                            }
                    }
                }

                // Percent supplies take the level directly as remaining status. Others use
                // CalcStatusSupply, which runs after the capacity and level adjustments above and
                // so sees the converted values.
                if (supply.Unit == (int)SupplyUnit.Percent)
                {
                    supply.StatusRemain = supply.Level;
                }
                else
                {
                    supply.CalcStatusSupply();
                }
            }

            // Once the status is computed, every capacity is reset to the -2 marker.
            foreach (var supply in PrinterDevice.SuppliesList)
            {
                supply.MaxCapacity = -2;
            }

            // Overlays data from the consumables XML onto the SNMP supplies by matching part
            // numbers. Any exception ends the overlay quietly, and updates already made are kept.
            try
            {
                var nsMgr = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
                nsMgr.AddNamespace("ccdyn", "http://www.hp.com/schemas/imaging/con/ledm/consumableconfigdyn/2007/11/19");

                var nsMgrdd = new XmlNamespaceManager(_xmlDocConsumableConfigDyn.NameTable);
                nsMgrdd.AddNamespace("dd", "http://www.hp.com/schemas/imaging/con/dictionaries/1.0/");

                foreach (
                    XmlNode node in _xmlDocConsumableConfigDyn.SelectNodes("/ccdyn:ConsumableConfigDyn/ccdyn:ConsumableInfo", nsMgr))
                {
                    var supply = new Supply();
                    var consumableFamilyName = node.SelectSingleNode("dd:ConsumableTypeEnum", nsMgrdd).InnerText;
                    supply.Description = consumableFamilyName;

                    // Entries whose type text contains "print" keep the default serial, part
                    // number and status, so they are compared using those defaults.
                    if (!consumableFamilyName.ToLower().Contains("print"))
                    {
                        supply.SerialNumber = node.SelectSingleNode("dd:SerialNumber", nsMgrdd).InnerText;
                        supply.PartNumber = node.SelectSingleNode("dd:ProductNumber", nsMgrdd).InnerText;
                        supply.StatusRemain =
                            Convert.ToInt32(node.SelectSingleNode("dd:ConsumablePercentageLevelRemaining", nsMgrdd).InnerText);
                    }

                    foreach (var supplyItem in PrinterDevice.SuppliesList)
                    {
                        // Every SNMP supply with the same part number takes the XML serial and
                        // percentage, and Level is set to that percentage as well, replacing the
                        // converted level.
                        if (supplyItem.PartNumber == supply.PartNumber)
                        {
                            supplyItem.SerialNumber = supply.SerialNumber;
                            supplyItem.StatusRemain = supply.StatusRemain;
                            supplyItem.Level = supply.StatusRemain;
                        }
                    }
                }
            }
            catch
            {
            }
        }

    }
}
