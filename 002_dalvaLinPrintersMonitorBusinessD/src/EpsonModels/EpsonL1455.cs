/*
 * Describes a colour model with copy, fax, scan and duplex, and delegates firmware and serial
 * reads to EpsonDefaultEngine. Counters start from the default engine, lose every Other and Scan
 * entry, and gain four scan counters read from consecutive vendor rows. Supplies start as five
 * placeholders with fixed descriptions. Later passes fill them from the standard Printer MIB and
 * vendor tables: colorant, capacity, unit, type, level and part number. Each pass treats list
 * position i as table row i+1, so the order of the list decides which row each entry reads.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.EpsonModels
{
    public class EpsonL1455 : EpsonStatistics
    {
        public EpsonL1455(Commons.Printer.PrinterDevice printerDevice) => cj = printerDevice;

        public override void GetIsCopier() => cj.IsCopier = true;

        public override void GetIsFax() => cj.IsFax = true;

        public override void GetIsColor() => cj.IsColor = true;

        public override void GetIsDuplex() => cj.IsDuplex = true;

        public override void GetIsScan() => cj.IsScan = true;

        public override string GetFirmwareVersion()
        {
            return new Engines.EpsonDefaultEngine(cj).GetFirmwareVersion();
        }

        public override string GetSerialNumber()
        {
            return new Engines.EpsonDefaultEngine(cj).GetSerialNumber();
        }

        public override void LoadCountersList()
        {
            new Engines.EpsonDefaultEngine(cj).LoadCountersList();

            // Removal goes through a copy of the list, so the foreach does not enumerate the
            // collection it changes. Every Other and every Scan counter is dropped, not only the
            // first.
            List<Counter> counters = new List<Counter>(cj.CountersList);
            foreach (Counter counter in counters)
            {
                if (counter.Type == CounterType.Other)
                {
                    cj.CountersList.Remove(counter);
                }
                if (counter.Type == CounterType.Scan)
                {
                    cj.CountersList.Remove(counter);
                }
            }

            // The four counters read vendor rows .1.1 to .1.4 in turn. Each Mono is Total minus
            // Color, so Total 500 and Color 120 give Mono 380.
            Counter scanToOtherCounter = new Counter(CounterType.ScanToOther)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.4.1.1", cj),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.7.1.1", cj)
            };
            scanToOtherCounter.Mono = scanToOtherCounter.Total - scanToOtherCounter.Color;
            Statistic.AddCounter(cj, scanToOtherCounter);

            Counter scanToUnknownCounter = new Counter(CounterType.ScanToUnknonw)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.4.1.2", cj),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.7.1.2", cj)
            };
            scanToUnknownCounter.Mono = scanToUnknownCounter.Total - scanToUnknownCounter.Color;
            Statistic.AddCounter(cj, scanToUnknownCounter);

            Counter scanToFlatbedCounter = new Counter(CounterType.ScanToFlatbed)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.4.1.3", cj),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.7.1.3", cj)
            };
            scanToFlatbedCounter.Mono = scanToFlatbedCounter.Total - scanToFlatbedCounter.Color;
            Statistic.AddCounter(cj, scanToFlatbedCounter);

            Counter scanToAdfCounter = new Counter(CounterType.ScanToAdf)
            {
                Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.4.1.4", cj),
                Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1248.1.4.2.6.1.1.7.1.4", cj)
            };
            scanToAdfCounter.Mono = scanToAdfCounter.Total - scanToAdfCounter.Color;
            Statistic.AddCounter(cj, scanToAdfCounter);
        }

        public override void LoadSuppliesList()
        {

            // A null list is replaced with an empty one before the placeholders are added.
            if (cj.SuppliesList == null)
                cj.SuppliesList = new List<Supply>();

            // Adds five placeholders in the order black, cyan, magenta, yellow, maintenance. This
            // loop sets only the description; the passes below fill in the rest.
            for (int i = 0; i < 5; i++)
            {
                var supply = new Supply();

                if (i == 0)
                {
                    supply.Description = "Black Ink Cartridge";
                }
                if (i == 1)
                {
                    supply.Description = "Cyan Ink Cartridge";
                }
                if (i == 2)
                {
                    supply.Description = "Magenta Ink Cartridge";
                }
                if (i == 3)
                {
                    supply.Description = "Yellow Ink Cartridge";
                }
                if (i == 4)
                {
                    supply.Description = "Maintenance Cartridge";
                }
                Statistic.AddSupply(cj, supply);
            }

            string Snmp_ColorantIndex = ".1.3.6.1.2.1.43.11.1.1.3.1.";
            // Reads each entry's colorant index from row i+1 of the standard table. That row's
            // description OID, without its leading dot, is recorded as ClientControlID.
            for (int i = 0; i < cj.SuppliesList.Count; i++)
            {
                Supply supply2 = cj.SuppliesList[i];
                supply2.ColorantIndex = SnmpHelper.GetResponseInt32(Snmp_ColorantIndex + Convert.ToString(i + 1), cj);
                supply2.ClientControlID = "1.3.6.1.2.1.43.11.1.1.6.1." + Convert.ToString(i + 1);
            }
            string snmp_00 = ".1.3.6.1.2.1.43.12.1.1.4.1.";

            for (int i = 0; i < cj.SuppliesList.Count; i++)
            {
                Supply item = cj.SuppliesList[i];
                // A colorant index of 0 points at no colorant row. The colour is then guessed from
                // English, Spanish or Portuguese words in the description, falling back to
                // NoApply.
                if (item.ColorantIndex == 0)
                {
                    if (((item.Description.ToLower().IndexOf("black") > -1) || item.Description.ToLower().Contains("negro")) || item.Description.ToLower().Contains("preto"))
                    {
                        item.ColorantValue = "black";
                    }
                    else if ((item.Description.ToLower().IndexOf("cyan") > -1) || item.Description.ToLower().Contains("ciano"))
                    {
                        item.ColorantValue = "cyan";
                    }
                    else if (item.Description.ToLower().IndexOf("magenta") > -1)
                    {
                        item.ColorantValue = "magenta";
                    }
                    else if (((item.Description.ToLower().IndexOf("yellow") > -1) || item.Description.ToLower().Contains("amarillo")) || item.Description.ToLower().Contains("amarelo"))
                    {
                        item.ColorantValue = "yellow";
                    }
                    else
                    {
                        item.ColorantValue = "NoApply";
                    }
                    continue;
                }
                // A non-zero index reads the colorant value string from that row of the colorant
                // table, so the result is whatever text the device reports.
                item.ColorantValue = SnmpHelper.GetResponse(snmp_00 + item.ColorantIndex.ToString(), cj).ToString();
            }

            string Snmp_MaxLevel = ".1.3.6.1.2.1.43.11.1.1.8.1.";
            string Snmp_Type = ".1.3.6.1.2.1.43.11.1.1.5.1.";
            string Snmp_unit = ".1.3.6.1.2.1.43.11.1.1.7.1.";

            string Snmp_Level = ".1.3.6.1.4.1.1248.1.2.2.28.1.1.2.1.";
            string Snmp_PartNumber = ".1.3.6.1.4.1.1248.1.2.2.28.1.1.5.1.";
            int i_4 = 0;
            // Row i_4+1 of each table feeds the entry at position i_4.
            while (i_4 < cj.SuppliesList.Count)
            {
                Supply supply3 = cj.SuppliesList[i_4];
                supply3.MaxCapacity = SnmpHelper.GetResponseInt32(Snmp_MaxLevel + Convert.ToString(i_4 + 1), cj);
                supply3.PartNumber = SnmpHelper.GetResponse(Snmp_PartNumber + Convert.ToString(i_4 + 1), cj).ToString();
                supply3.Unit = SnmpHelper.GetResponseInt32(Snmp_unit + Convert.ToString(i_4 + 1), cj);
                if (supply3.Unit == 19)
                    supply3.MaxCapacity = -2;
                supply3.Type = (SupplyType)SnmpHelper.GetResponseInt32(Snmp_Type + Convert.ToString(i_4 + 1), cj);
                // A description containing maintenance cartridge replaces the type read from the
                // device with WateInk.
                if (supply3.Description.ToLower().Contains("maintenance cartridge"))
                {
                    supply3.Type = SupplyType.WateInk;
                }
                // Level and StatusRemain both come from the vendor level row. MaxCapacity is then
                // set to -2 for every entry, whatever the max capacity and unit reads gave.
                supply3.Level = SnmpHelper.GetResponseInt32(Snmp_Level + Convert.ToString(i_4 + 1), cj);
                supply3.StatusRemain = supply3.Level;
                supply3.MaxCapacity = -2;
                i_4++;
            }

            foreach (var item in cj.SuppliesList)
            {
                // Part numbers are cleaned according to the description. Entries mentioning
                // initial get none. Maintenance cartridges lose that phrase from the upper-cased
                // part number. Ink cartridges lose their colour name and the phrase and are
                // trimmed. Anything else is cleared.
                if (!item.Description.ToLower().Contains("initial"))
                {
                    if (item.Description.ToLower().Contains("maintenance cartridge"))
                    {
                        item.PartNumber = item.PartNumber.ToUpper().Replace("MAINTENANCE CARTRIDGE", "");
                    }
                    else if (item.Description.ToLower().Contains("ink cartridge"))
                    {
                        // Example: with ColorantValue black and a read part number of "Black Ink
                        // Cartridge 123", upper-casing and removing BLACK leaves " INK CARTRIDGE
                        // 123", and the next line reduces it to "123".
                        item.PartNumber = item.PartNumber.ToUpper().Replace(item.ColorantValue.ToUpper(), ""); ;
                        item.PartNumber = item.PartNumber.ToUpper().Replace("INK CARTRIDGE", "").Trim();
                    }
                    else
                    {
                        item.PartNumber = string.Empty;
                    }
                }
                else
                {
                    item.PartNumber = string.Empty;
                }

            }
        }
    }
}
