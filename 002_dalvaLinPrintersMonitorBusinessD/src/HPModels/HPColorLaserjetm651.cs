/*
 * Gathers statistics for a color model, reading counters from SNMP and the device's web usage
 * page, and builds its supply list entirely from SNMP tables without calling the base supply
 * loader. LoadCountersList layers counters: FutureSmart defaults first, then an A4 counter from
 * the web page and three A3 counters from SNMP, and finally it replaces the first Duplex counter
 * with those from HPDuplexEngine. LoadSuppliesList works in fixed passes over
 * PrinterDevice.SuppliesList: discover descriptions, read colorant data, read capacity, level,
 * type and unit, rescale by unit and part number, set status, fetch serial numbers, then remap
 * types.
 */
#region Using Directives

using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.HPWebParser;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserjetm651 : HPStatistics
    {
        #region Constructor

        public HPColorLaserjetm651(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        #endregion

        #region Overrides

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
            PrinterDevice.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            PrinterDevice.IsScan = false;
        }

        public override string GetFirmwareVersion()
        {
            // Drops the first two characters of the SNMP reply. There is no catch here, so a
            // failed read or a reply shorter than two characters throws to the caller.
            return SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", PrinterDevice).ToString().Remove(0, 2);
        }

        /// <summary>
        /// Order matters: the defaults are loaded first so that the Duplex counter they may add can
        /// be found and removed at the end, before HPDuplexEngine supplies its own.
        /// </summary>
        public override void LoadCountersList()
        {
            new HPFutureSmartDefault(PrinterDevice).LoadCountersList();
            Counter a4Counter = new Counter(CounterType.A4);
            HPCountersWebHelper hpCounterWebHelper = new HPCountersWebHelper(PrinterDevice);
            // The web page's counter keys are localized. The language index picks the word used in
            // the key path, and an index outside 1 to 5 matches no case, so all three A4 values
            // stay 0.
            int languageIndex = hpCounterWebHelper.LanguageIndex();
            int totalCount = 0;
            int bwCount = 0;
            int colorCount = 0;

            switch(languageIndex)
            {
                case 1:
                    // Keys are built as UsagePage.ImpressionsByMediaSizeTable.<localized word>.<A4
                    // enum name>.<Total|Monochrome|Color>. Only the localized word differs between
                    // cases.
                    totalCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimir.{Enums.HPWebCounterType.A4.ToString()}.Total");
                    bwCount    = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimir.{Enums.HPWebCounterType.A4.ToString()}.Monochrome");
                    colorCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimir.{Enums.HPWebCounterType.A4.ToString()}.Color");
                    break;

                case 2:
                    totalCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Print.{Enums.HPWebCounterType.A4.ToString()}.Total");
                    bwCount    = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Print.{Enums.HPWebCounterType.A4.ToString()}.Monochrome");
                    colorCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Print.{Enums.HPWebCounterType.A4.ToString()}.Color");
                    break;

                case 3:
                    totalCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Drucken.{Enums.HPWebCounterType.A4.ToString()}.Total");
                    bwCount    = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Drucken.{Enums.HPWebCounterType.A4.ToString()}.Monochrome");
                    colorCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Drucken.{Enums.HPWebCounterType.A4.ToString()}.Color");
                    break;

                case 4:
                    totalCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimer.{Enums.HPWebCounterType.A4.ToString()}.Total");
                    bwCount    = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimer.{Enums.HPWebCounterType.A4.ToString()}.Monochrome");
                    colorCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Imprimer.{Enums.HPWebCounterType.A4.ToString()}.Color");
                    break;

                case 5:
                    totalCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Stampa.{Enums.HPWebCounterType.A4.ToString()}.Total");
                    bwCount    = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Stampa.{Enums.HPWebCounterType.A4.ToString()}.Monochrome");
                    colorCount = hpCounterWebHelper.GetCounterValue($"UsagePage.ImpressionsByMediaSizeTable.Stampa.{Enums.HPWebCounterType.A4.ToString()}.Color");
                    break;
            }

            // The A4 counter is added even when the language index matched no case, in which case
            // it carries zeros.
            a4Counter.Total += totalCount;
            a4Counter.Mono += bwCount;
            a4Counter.Color += colorCount;

            Statistic.AddCounter(PrinterDevice, a4Counter);                

            // Each A3 counter reads mono and color from separate SNMP OIDs and sums them for
            // Total, e.g. 40 mono and 15 color give 55. Any SNMP failure behaviour comes from
            // GetResponseInt32.
            Counter CounterA3SIMPLEX = new Counter(CounterType.A3Simplex);
            CounterA3SIMPLEX.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.1.1.27.0", this.PrinterDevice);
            CounterA3SIMPLEX.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.3.1.1.27.0", this.PrinterDevice);
            CounterA3SIMPLEX.Total = CounterA3SIMPLEX.Mono + CounterA3SIMPLEX.Color;
            Statistic.AddCounter(PrinterDevice, CounterA3SIMPLEX);

            Counter CounterA3DUPLEX = new Counter(CounterType.A3Duplex);
            CounterA3DUPLEX.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.1.3.27.0", this.PrinterDevice);
            CounterA3DUPLEX.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.3.1.3.27.0", this.PrinterDevice);
            CounterA3DUPLEX.Total = CounterA3DUPLEX.Mono + CounterA3DUPLEX.Color;
            Statistic.AddCounter(PrinterDevice, CounterA3DUPLEX);

            Counter CounterA3DIMPLEX = new Counter(CounterType.A3Dimplex);
            CounterA3DIMPLEX.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.1.10.27.0", this.PrinterDevice);
            CounterA3DIMPLEX.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.3.1.6.27.0", this.PrinterDevice);
            CounterA3DIMPLEX.Total = CounterA3DIMPLEX.Mono + CounterA3DIMPLEX.Color;
            Statistic.AddCounter(PrinterDevice, CounterA3DIMPLEX);

            // Iterates over a ToList copy so that removing from CountersList does not break the
            // enumeration. The break removes only the first Duplex counter found, so any later
            // ones remain.
            foreach (Counter counter in this.PrinterDevice.CountersList.ToList())
            {
                if (counter.Type.Equals(CounterType.Duplex))
                {
                    this.PrinterDevice.CountersList.Remove(counter);
                    break;
                }
            }
            // Runs after the removal so that the Duplex counter in the list comes from this engine
            // rather than from the FutureSmart defaults.
            new HPDuplexEngine(this.PrinterDevice).LoadCountersList();
        }

        public override void LoadSuppliesList()
        {
            // SNMP supply indices start at 1. The loop probes index after index until a read
            // throws or returns an empty description, and each hit is appended via
            // Statistic.AddSupply.
            int supplyIndex = 1;

            while (true)
            {
                Supply supply = new Supply();

                try
                {
                    // The reply may arrive as a string or as an OctetString. The OctetString form
                    // is converted with HexToString before the same character replacements are
                    // applied.
                    object valueObject = SnmpHelper.GetResponse(OidDescriptionInitial + supplyIndex.ToString(), PrinterDevice);
                    if (valueObject is string)
                    {
                        supply.Description = valueObject.ToString();
                        // Replaces "?" and "‡" with "ç" and "Æ" with "ã" in the description text.
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                    else if (valueObject is NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString)
                    {
                        if (valueObject as NDDigital.Core.Net.Protocols.SNMP.SnmpV3.OctetString != null)
                        {
                            supply.Description = HexToString(valueObject);
                        }
                        supply.Description = supply.Description.Replace("?", "ç").Replace("‡", "ç").Replace("Æ", "ã");
                    }
                }
                catch
                {
                    break;
                }
                // An empty description ends discovery, so a device whose first index has an empty
                // description yields no supplies from this loop.
                if ((supply == null) || (supply.Description.Length == 0)) { break; }
                Statistic.AddSupply(PrinterDevice, supply);
                supplyIndex++;
            }

            string OIDDescriptionInitial = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            // This pass and the later ones address each supply by list position x as SNMP index
            // x+1, so they depend on list order matching the order of discovery above.
            for (int x = 0; x < PrinterDevice.SuppliesList.Count; x++)
            {
                Supply local = PrinterDevice.SuppliesList[x];
                // Reads the value under .43.11.1.1.3.1.<x+1> into ColorantIndex. A value of 0
                // sends the next pass to keyword matching on the description.
                local.ColorantIndex = SnmpHelper.GetResponseInt32(OIDDescriptionInitial + Convert.ToString(x + 1), PrinterDevice);
                // ClientControlID stores an OID text, built without a leading dot, pointing at the
                // same supply index.
                local.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(x + 1);
            }

            string OIDColorantValueInitial = ".1.3.6.1.2.1.43.12.1.1.4.1.";
            for (int x = 0; x < PrinterDevice.SuppliesList.Count; x++)
            {
                Supply supply = PrinterDevice.SuppliesList[x];

                // Keywords are checked in a fixed order (black, cyan, magenta, yellow), so a
                // description containing more than one colour word gets the first match. The
                // checks accept English, Spanish and Portuguese words; anything else becomes
                // "NoApply".
                if (supply.ColorantIndex == 0)
                {
                    if (supply.Description.ToLower().IndexOf("black") > -1 || supply.Description.ToLower().Contains("negro") || supply.Description.ToLower().Contains("preto"))
                        supply.ColorantValue = "black";
                    else if (supply.Description.ToLower().IndexOf("cyan") > -1 || supply.Description.ToLower().Contains("ciano"))
                        supply.ColorantValue = "cyan";
                    else if (supply.Description.ToLower().IndexOf("magenta") > -1)
                        supply.ColorantValue = "magenta";
                    else if (supply.Description.ToLower().IndexOf("yellow") > -1 || supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("amarelo"))
                        supply.ColorantValue = "yellow";
                    else
                        supply.ColorantValue = "NoApply";
                }
                else
                {
                    try
                    {
                        // With a non-zero index, the colorant name is read from the .43.12 table
                        // at that index and then normalized with the same keyword order. A failed
                        // read is swallowed, leaving ColorantValue unchanged.
                        supply.ColorantValue = SnmpHelper.GetResponse(OIDColorantValueInitial + supply.ColorantIndex.ToString(), PrinterDevice).ToString().Trim();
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
                    catch (Exception)
                    {
                    }
                }
            }


            string OIDMaxCapacityInitial = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string OIDLevelInitial = ".1.3.6.1.2.1.43.11.1.1.9.1.";
            string OIDTypeInitial = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string OIDUnityInitial = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            // Capacity, type, level and unit are read per index. The type is an int cast to
            // SupplyType, so a number with no matching enum member is kept as that raw value.
            for (int x = 0; x < PrinterDevice.SuppliesList.Count; x++)
            {
                Supply local = PrinterDevice.SuppliesList[x];
                local.MaxCapacity = SnmpHelper.GetResponseInt32(OIDMaxCapacityInitial + Convert.ToString(x + 1), PrinterDevice);
                local.Type = (SupplyType)SnmpHelper.GetResponseInt32(OIDTypeInitial + Convert.ToString(x + 1), PrinterDevice);
                local.Level = SnmpHelper.GetResponseInt32(OIDLevelInitial + Convert.ToString(x + 1), PrinterDevice);
                local.Unit = SnmpHelper.GetResponseInt32(OIDUnityInitial + Convert.ToString(x + 1), PrinterDevice);
            }

            foreach (Supply supply in PrinterDevice.SuppliesList)
            {
                // Rescales by unit before any part-number override. For ML, both values are
                // multiplied by 2.5 and rounded by Convert.ToInt32 to the nearest value with ties
                // to even, e.g. 40 becomes 100 and 41 (102.5) becomes 102. An overflow sets -2.
                if (supply.Unit == (int)Enums.GeneralUnits.ML)
                {
                    try
                    {
                        double temp = Convert.ToDouble(supply.MaxCapacity) * 2.5;
                        supply.MaxCapacity = Convert.ToInt32(temp);
                    }
                    catch
                    {
                        supply.MaxCapacity = -2;
                    }

                    try
                    {
                        double temp = Convert.ToDouble(supply.Level) * 2.5;
                        supply.Level = Convert.ToInt32(temp);
                    }
                    catch
                    {
                        supply.Level = -2;
                    }
                }
                else if (supply.Unit == (int)Enums.GeneralUnits.Percent && supply.MaxCapacity > 0)
                {
                    // For percent units with a positive capacity, black multiplies MaxCapacity by
                    // 4 and cyan, yellow or magenta by 7. Level is then rescaled as a percentage
                    // of the new maximum with integer division, e.g. black at max 100 and level 50
                    // gives max 400 and level 200. Descriptions with no colour word stay unscaled.
                    if (supply.Description.ToLower().IndexOf("black") > -1)
                    {
                        supply.MaxCapacity *= 4;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("cyan") > -1)
                    {
                        supply.MaxCapacity *= 7;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("yellow") > -1)
                    {
                        supply.MaxCapacity *= 7;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                    else if (supply.Description.ToLower().IndexOf("magenta") > -1)
                    {
                        supply.MaxCapacity *= 7;
                        supply.Level = (supply.Level * supply.MaxCapacity) / 100;
                    }
                }
                else if (supply.Unit == (int)Enums.GeneralUnits.ImpressionesRestantes)
                {
                    // Both values are divided by 2612.464 and rounded, e.g. 26124.64 becomes 10.
                    double valueTemp = Convert.ToDouble(supply.MaxCapacity) / 2612.464;
                    supply.MaxCapacity = Convert.ToInt32(valueTemp);
                    valueTemp = Convert.ToDouble(supply.Level) / 2612.464;
                    supply.Level = Convert.ToInt32(valueTemp);
                }
                else if (supply.Unit == (int)Enums.GeneralUnits.ImpressionesEquivalentesRestantes)
                {
                    // For this unit the maximum is marked -2. Level is kept and later copied
                    // straight into StatusRemain instead of going through CalcStatusSupply.
                    supply.MaxCapacity = -2;
                }

                /// calculo de maximo por part number
                try
                {
                    // The last word of the description becomes the part number when it has at most
                    // 8 characters. No space makes Substring throw, and that path, like a longer
                    // word, clears PartNumber.
                    int pos = supply.Description.LastIndexOf(" ");
                    int tam = supply.Description.Length - pos;
                    string txt = supply.Description.Substring(pos, tam).Trim();

                    if (txt.Length <= 8)
                        supply.PartNumber = txt.Trim();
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
                    // Matching is case-insensitive through ToLower. A listed part number replaces
                    // MaxCapacity set by the unit rescaling above, while an unlisted one keeps the
                    // rescaled value.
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

                // Runs last in this loop so the status uses the final MaxCapacity and Level after
                // both the unit and part-number adjustments.
                if (supply.Unit == (int)Enums.GeneralUnits.ImpressionesEquivalentesRestantes)
                {
                    supply.StatusRemain = supply.Level;
                }
                else
                {
                    supply.CalcStatusSupply();
                }
            }

            // Serial numbers are fetched per index x+1. A failed read gives an empty string rather
            // than stopping the pass.
            for (int x = 0; x < PrinterDevice.SuppliesList.Count; x++)
            {
                PrinterDevice.SuppliesList[x].SerialNumber = GetSerialNumberFromSupply(x + 1);
            }

            // Remaps the raw SNMP-derived types to the types used elsewhere. This must follow the
            // type read above, which would otherwise overwrite these values.
            foreach (Supply supply in PrinterDevice.SuppliesList)
            {
                if (supply.Type == SupplyType.OPC)
                {
                    supply.Type = SupplyType.PhotoConductor;
                }
                if (supply.Type == SupplyType.TransferUnit)
                {
                    supply.Type = SupplyType.ImageTransferKit;
                }
                if (supply.Type == SupplyType.Fuser)
                {
                    supply.Type = SupplyType.ImageFuserKit;
                }
                if (supply.Type == SupplyType.CleanerUnit)
                {
                    supply.Type = SupplyType.WasteToner;
                }
            }
        }

        /// <summary>
        /// Builds the OID by inserting supplyID before the trailing .0 and drops the first two
        /// characters of the reply. Any failure, including a reply shorter than two characters,
        /// returns an empty string.
        /// </summary>
        private string GetSerialNumberFromSupply(int supplyID)
        {
            try
            {
                return (SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.10.1.1.3." + supplyID.ToString() + ".0", PrinterDevice)).ToString().Substring(2);
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
