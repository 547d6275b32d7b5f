/*
 * HP model-specific statistics for one PrinterDevice held in the inherited pd field; every
 * override reads from the device or writes results back onto it. Capability flags are fixed rather
 * than queried, and firmware text comes from two SNMP values. Supplies start from the base class
 * list, then types, colours and part numbers are adjusted, and three paper-feed rollers are
 * appended. Counters are filled in stages: the default HP model, the duplex engine, per-size
 * totals parsed from the embedded web page, and per-size SNMP counters that fall back to a second
 * OID when a total is missing.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Enums;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.HPWebParser;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    /// <summary>
    /// Reuses the HPStatistics flow and overrides only what differs for this device; pd must be set
    /// before any override runs, which the constructor does.
    /// </summary>
    public class HPColorLaserJetFlowE87760 : HPStatistics
    {
        /// <summary>
        /// Every other member reads or writes this device through pd, so the instance is tied to
        /// one PrinterDevice for its lifetime.
        /// </summary>
        public HPColorLaserJetFlowE87760(PrinterDevice printerDevice)
        {
            this.pd = printerDevice;
        }

        /// <summary>
        /// This and the next four overrides set capability flags to true unconditionally, without
        /// asking the device over SNMP.
        /// </summary>
        public override void GetIsCopier()
        {
            pd.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            pd.IsDuplex = true;
        }

        public override void GetIsColor()
        {
            pd.IsColor = true;
        }

        public override void GetIsFax()
        {
            pd.IsFax = true;
        }

        public override void GetIsScan()
        {
            pd.IsScan = true;
        }

        /// <summary>
        /// Both SNMP values are read as strings and the first two characters are dropped from each
        /// before use.
        /// </summary>
        public override string GetFirmwareVersion()
        {
            try
            {
                // After the leading two characters are removed, dashes are inserted at index 4 and
                // then at index 7; the second index counts the first dash, so "abcdefgh" becomes
                // "abcd-ef-gh".
                string value = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", pd).ToString().Remove(0, 2).Insert(4, "-").Insert(7, "-");
                string datecode = SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", pd).ToString().Remove(0, 2);

                // The two parts are joined with "¬", so callers have to split on that character to
                // get them back.
                return value + "¬" + datecode;
            }
            catch
            {
                // Any exception ends up here, including a response too short for Remove or Insert,
                // so a failed read gives an empty string rather than a partial value.
                return string.Empty;
            }
        }

        /// <summary>
        /// The base class fills pd.SuppliesList first; this override only adjusts those entries and
        /// then appends three rollers, so it depends on the base call coming first.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            // Each supply passes through three steps in order: type remapping, colour detection,
            // then part-number extraction. Colour detection depends on the already-remapped type.
            foreach (Supply supply in pd.SuppliesList)
            {
                // The branches form an else-if chain, so each supply is remapped at most once; a
                // TransferUnit becomes Belt here, but an Other that turns into TransferUnit
                // further down is not then turned into Belt.
                if (supply.Type == SupplyType.TonerCartidge)
                {
                    supply.Type = SupplyType.Toner;
                }
                else if (supply.Type == SupplyType.TransferUnit)
                {
                    supply.Type = SupplyType.Belt;
                }
                else if (supply.Type == SupplyType.Other)
                {
                    // Matching is a substring test on the lowercased description against roller
                    // words in several languages; an Other supply that matches none of them is
                    // treated as a paper-feed part.
                    if (supply.Description.ToLower().Contains("rolete") ||
                        supply.Description.ToLower().Contains("roller") ||
                        supply.Description.ToLower().Contains("rodillo") ||
                        supply.Description.ToLower().Contains("rouleaux") ||
                        supply.Description.ToLower().Contains("rollen") ||
                        supply.Description.ToLower().Contains("overdrachtrol") ||
                        supply.Description.ToLower().Contains("wałek") ||
                        supply.Description.ToLower().Contains("corró") ||
                        supply.Description.ToLower().Contains("rullo") ||
                        supply.Description.ToLower().Contains("rouleau") ||
                        supply.Description.ToLower().Contains("sorcóir") ||
                        supply.Description.ToLower().Contains("transferrol"))
                    {
                        supply.Type = SupplyType.TransferUnit;
                    }
                    else
                    {
                        supply.Type = SupplyType.PaperFeed;
                    }
                }
                else if (supply.Type == SupplyType.Fuser)
                {
                    // Fuser entries become ImageFuserKit, and the part-number step below skips
                    // that type.
                    supply.Type = SupplyType.ImageFuserKit;
                }

                // Only OPC, Toner and Developer get a colour, and this includes former
                // TonerCartidge entries because they were already turned into Toner above.
                if (supply.Type == SupplyType.OPC || supply.Type == SupplyType.Toner || supply.Type == SupplyType.Developer)
                {
                    // The tests run black, cyan, magenta, yellow, and the first match wins. For
                    // example, "Black Cartridge" of type TonerCartidge becomes Toner with
                    // ColorantValue "Black". A description matching no colour leaves ColorantValue
                    // as it was.
                    if (supply.Description.ToLower().Contains("black") ||
                        supply.Description.ToLower().Contains("negro") ||
                        supply.Description.ToLower().Contains("noir") ||
                        supply.Description.ToLower().Contains("zwart") ||
                        supply.Description.ToLower().Contains("czarny") ||
                        supply.Description.ToLower().Contains("negre") ||
                        supply.Description.ToLower().Contains("nero") ||
                        supply.Description.ToLower().Contains("dubh") ||
                        supply.Description.ToLower().Contains("preto"))
                    {
                        supply.ColorantValue = "Black";
                    }
                    else if (supply.Description.ToLower().Contains("cyan") ||
                             supply.Description.ToLower().Contains("cian") ||
                             supply.Description.ToLower().Contains("cyaan") ||
                             supply.Description.ToLower().Contains("cyjan"))
                    {
                        supply.ColorantValue = "Cyan";
                    }
                    else if (supply.Description.ToLower().Contains("magenta"))
                    {
                        supply.ColorantValue = "Magenta";
                    }
                    else if (supply.Description.ToLower().Contains("yellow") ||
                             supply.Description.ToLower().Contains("amarillo") ||
                             supply.Description.ToLower().Contains("jaune") ||
                             supply.Description.ToLower().Contains("geel") ||
                             supply.Description.ToLower().Contains("żółty") ||
                             supply.Description.ToLower().Contains("groc") ||
                             supply.Description.ToLower().Contains("giallo") ||
                             supply.Description.ToLower().Contains("bui") ||
                             supply.Description.ToLower().Contains("amarelo"))
                    {
                        supply.ColorantValue = "Yellow";
                    }
                }

                // A part number is taken from the description unless the supply is an
                // ImageFuserKit, the description contains "none", or it is an OPC whose colour is
                // cyan, magenta or yellow. Black OPC units still get one.
                if (supply.Type != SupplyType.ImageFuserKit && !supply.Description.ToLower().Contains("none") &&
                    !(supply.Type == SupplyType.OPC && (supply.ColorantValue.ToLower() == "cyan" || supply.ColorantValue.ToLower() == "magenta" || supply.ColorantValue.ToLower() == "yellow")))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
            }

            #region "Aggregates"

            // Each tray roller is read from one supplies-table row, at indices 23, 24 and 25. For
            // each row the description and level OIDs differ only in the column number, and the
            // level is copied into both Level and StatusRemain.
            Supply tray1RollerSupply = new Supply(SupplyType.PaperFeed);
            tray1RollerSupply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.23",pd).ToString();
            // Of the three rollers, only tray 1 has its part number extracted from the
            // description.
            tray1RollerSupply.PartNumber = GetPartNumberFromDescription(tray1RollerSupply.Description);
            tray1RollerSupply.Level = tray1RollerSupply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.23",pd);
            // MaxCapacity is set to -2 and ColorantValue to "NoApply" for every roller, because
            // these supplies carry no colour.
            tray1RollerSupply.MaxCapacity = -2;
            tray1RollerSupply.ColorantValue = "NoApply";

            // The rollers are appended after the loop above, so they skip its remapping, colour
            // and part-number rules.
            AddSupply(pd, tray1RollerSupply);

            Supply tray2RollerSupply = new Supply(SupplyType.PaperFeed);
            tray2RollerSupply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.24",pd).ToString();
            tray2RollerSupply.Level = tray2RollerSupply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.24",pd);
            tray2RollerSupply.MaxCapacity = -2;
            tray2RollerSupply.ColorantValue = "NoApply";

            AddSupply(pd, tray2RollerSupply);

            Supply tray3RollerSupply = new Supply(SupplyType.PaperFeed);
            tray3RollerSupply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.25",pd).ToString();
            tray3RollerSupply.Level = tray3RollerSupply.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.25",pd);
            tray3RollerSupply.MaxCapacity = -2;
            tray3RollerSupply.ColorantValue = "NoApply";

            AddSupply(pd, tray3RollerSupply);

            #endregion
        }

        /// <summary>
        /// The counter stages run in a fixed order: the default HP model, the duplex engine, the
        /// web page counters for A4 and A3, then the SNMP per-size counters. Each stage adds its
        /// own counters to pd.
        /// </summary>
        public override void LoadCountersList()
        {
            // Throwaway HPDefaultModel and HPDuplexEngine instances share the same pd, so their
            // counters land on this device.
            new HPDefaultModel(pd).LoadCountersList();

            new HPDuplexEngine(pd).LoadCountersList();

            #region "Web Counters"

            HPCountersWebHelper helper = new HPCountersWebHelper(pd);
            // The language index chooses which web-page key names to use; the keys include the
            // printer's localized section names.
            int lanIndex = helper.LanguageIndex();

            // All eight values start at zero, so if the language index is neither 1 nor 2, the A4
            // and A3 counters are still added, with every field set to zero.
            int a3MonoCount = 0;
            int a3ColorCount = 0;
            int a3FaxMonoCount = 0;
            int a3FaxColorCount = 0;
            int a4MonoCount = 0;
            int a4ColorCount = 0;
            int a4FaxMonoCount = 0;
            int a4FaxColorCount = 0;

            switch (lanIndex)
            {
                // For index 1 the keys use the "Imprimir" and "Copiar" section names; the *Fax*
                // variables are filled from the "Copiar" keys.
                case 1:
                    a3MonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Imprimir." + HPWebCounterType.A3 + ".Monochrome");
                    a3ColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Imprimir." + HPWebCounterType.A3 + ".Color");
                    a3FaxMonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copiar." + HPWebCounterType.A3 + ".Monochrome");
                    a3FaxColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copiar." + HPWebCounterType.A3 + ".Color");

                    a4MonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Imprimir." + HPWebCounterType.A4 + ".Monochrome");
                    a4ColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Imprimir." + HPWebCounterType.A4 + ".Color");
                    a4FaxMonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copiar." + HPWebCounterType.A4 + ".Monochrome");
                    a4FaxColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copiar." + HPWebCounterType.A4 + ".Color");
                    break;
                // For index 2 the same lookups use the "Print" and "Copy" section names; only the
                // section word differs from case 1.
                case 2:
                    a3MonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Print." + HPWebCounterType.A3 + ".Monochrome");
                    a3ColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Print." + HPWebCounterType.A3 + ".Color");
                    a3FaxMonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copy." + HPWebCounterType.A3 + ".Monochrome");
                    a3FaxColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copy." + HPWebCounterType.A3 + ".Color");

                    a4MonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Print." + HPWebCounterType.A4 + ".Monochrome");
                    a4ColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Print." + HPWebCounterType.A4 + ".Color");
                    a4FaxMonoCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copy." + HPWebCounterType.A4 + ".Monochrome");
                    a4FaxColorCount = helper.GetCounterValue("UsagePage.ImpressionsByMediaSizeTable.Copy." + HPWebCounterType.A4 + ".Color");
                    break;
            }

            Counter a4Counter = new Counter(CounterType.A4);
            // Print and copy figures are summed per colour and Total is derived from them. For
            // example, print mono 100 plus copy mono 20 gives Mono 120, print colour 50 plus copy
            // colour 5 gives Color 55, and Total is 175.
            a4Counter.Mono = a4MonoCount + a4FaxMonoCount;
            a4Counter.Color = a4ColorCount + a4FaxColorCount;
            a4Counter.Total = a4Counter.Mono + a4Counter.Color;

            AddCounter(pd, a4Counter);

            Counter a3Counter = new Counter(CounterType.A3);
            a3Counter.Mono = a3MonoCount + a3FaxMonoCount;
            a3Counter.Color = a3ColorCount + a3FaxColorCount;
            a3Counter.Total = a3Counter.Mono + a3Counter.Color;

            AddCounter(pd, a3Counter);

            #endregion

            #region "SNMP Counters"

            // Within each size, the mono, colour and total OIDs differ only in the digit after 38
            // (1, 2 and 13). The next-to-last number selects the paper size: 2 for Letter, 3 for
            // Legal, 10 for Oficio, 25 for A5 and 101 for Custom.
            Counter letterCounter = new Counter(CounterType.Letter);
            letterCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0",pd);
            letterCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0",pd);
            letterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.2.0",pd);

            // A total of zero or below counts as missing, so the total is read from the alternate
            // OID branch instead.
            if (letterCounter.Total <= 0)
            {
                // Attempt with another OID
                letterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2.0",pd);
                // The mono and colour values are zeroed in that case because the fallback supplies
                // only a total, and the split would not match it.
                letterCounter.Color = letterCounter.Mono = 0;
            }

            AddCounter(pd, letterCounter);

            Counter legalCounter = new Counter(CounterType.Legal);
            legalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0",pd);
            legalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0",pd);
            legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.3.0",pd);
            if (legalCounter.Total <= 0)
            {
                // Attempt with another OID
                legalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3.0",pd);
                legalCounter.Color = legalCounter.Mono = 0;
            }

            AddCounter(pd, legalCounter);

            // Oficio, A5 and Custom follow the same three-read pattern and fallback as Letter,
            // only with different size indices.
            Counter oficioCounter = new Counter(CounterType.Oficio);
            oficioCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0",pd);
            oficioCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0",pd);
            oficioCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.10.0",pd);
            if (oficioCounter.Total <= 0)
            {
                // Attempt with another OID
                oficioCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10.0",pd);
                oficioCounter.Color = oficioCounter.Mono = 0;
            }

            AddCounter(pd, oficioCounter);

            Counter a5Counter = new Counter(CounterType.A5);
            a5Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0",pd);
            a5Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0",pd);
            a5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.25.0",pd);
            if (a5Counter.Total <= 0)
            {
                // Attempt with another OID
                a5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25.0",pd);
                a5Counter.Color = a5Counter.Mono = 0;
            }

            AddCounter(pd, a5Counter);

            Counter customCounter = new Counter(CounterType.Custom);
            customCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0",pd);
            customCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0",pd);
            customCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.101.0",pd);
            if (customCounter.Total <= 0)
            {
                // Attempt with another OID
                customCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0",pd);
                customCounter.Color = customCounter.Mono = 0;
            }

            AddCounter(pd, customCounter);

            // The landscape sizes (258, 281, 282) have no total OID, so Total is mono plus colour.
            // For example, mono 0 and colour 0 give 0, which triggers the fallback.
            Counter letterLandScapeCounter = new Counter(CounterType.LetterLandScape);
            letterLandScapeCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.258.0",pd);
            letterLandScapeCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.258.0",pd);
            letterLandScapeCounter.Total = letterLandScapeCounter.Mono + letterLandScapeCounter.Color;
            // Unlike the portrait sizes, this fallback replaces only Total and leaves Mono and
            // Color as read, so a fallback total can sit beside non-positive mono and colour
            // values.
            if (letterLandScapeCounter.Total <= 0)
            {
                // Attempt with another OID
                letterLandScapeCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.258.0",pd);
            }

            AddCounter(pd, letterLandScapeCounter);

            // A5 landscape uses the same sum-then-fallback logic as Letter landscape, with size
            // index 281.
            Counter a5LandScapeCounter = new Counter(CounterType.A5LandScape);
            a5LandScapeCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.281.0",pd);
            a5LandScapeCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.281.0",pd);
            a5LandScapeCounter.Total = a5LandScapeCounter.Mono + a5LandScapeCounter.Color;
            if (a5LandScapeCounter.Total <= 0)
            {
                // Attempt with another OID
                a5LandScapeCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.281.0",pd);
            }

            AddCounter(pd, a5LandScapeCounter);

            // A4 landscape is the last counter added, using size index 282 in both the direct and
            // the fallback OIDs.
            Counter a4LandScapeCounter = new Counter(CounterType.A4LandScape);
            a4LandScapeCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.282.0",pd);
            a4LandScapeCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.282.0",pd);
            a4LandScapeCounter.Total = a4LandScapeCounter.Mono + a4LandScapeCounter.Color;
            if (a4LandScapeCounter.Total <= 0)
            {
                // Attempt with another OID
                a4LandScapeCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.282.0",pd);
            }

            AddCounter(pd, a4LandScapeCounter);

            #endregion
        }
    }
}
