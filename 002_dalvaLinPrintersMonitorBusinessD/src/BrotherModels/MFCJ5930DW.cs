/*
 * Loads supplies and counters for another model, writing onto the PrinterDevice in cj. Supplies
 * come from one vendor OID holding a byte blob, which is turned into a byte list and parsed by
 * PrivateMibInfoMaintenance. The base loader is used only when that OID answers blank. Counters
 * start from the base class list, and its print, copy, fax and duplex entries are then swapped for
 * values read from one vendor counter column.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using NDDigital.Core.Net.Protocols.SNMP;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCJ5930DW : BrotherStatistics
    {
        public MFCJ5930DW(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        public override void LoadSuppliesList()
        {
            // The OID is read as text first. Blank text sends the method to base.LoadSuppliesList
            // and returns, so none of the parsing below runs.
            string tmpHexColor = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj).ToString();
            
            if (tmpHexColor.Trim() == string.Empty)
            {
                base.LoadSuppliesList();
                return;
            }
                
            try
            {
                string[] data = null;


                // When the text has no "ff" after a space or dash, the same OID is re-read as raw
                // bytes. BitConverter.ToString formats them as upper-case pairs joined by dashes.
                // The replacements then turn 0x20 bytes that follow the listed prefixes into 0x00,
                // so "01-04-20" becomes "01-04-00".
                if (!tmpHexColor.ToLower().Contains(" ff") &&
                    !tmpHexColor.ToLower().Contains("-ff"))
                {
                    tmpHexColor = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", cj) as Byte[]).Trim();
                    
                    tmpHexColor = tmpHexColor.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    tmpHexColor = tmpHexColor.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    tmpHexColor = tmpHexColor.Replace("01-02-20", "01-02-00");
                }

                // The text is split on dashes, and if that yields one piece it is split on spaces
                // instead. Any piece that is not a hex byte makes byte.Parse throw, and the catch
                // below rethrows that exception to the caller.
                data = tmpHexColor.Trim().Split('-');

                if (data.Length == 1)
                    data = tmpHexColor.Trim().Split(' ');

                List<byte> bytesInHexadecimal = new List<byte>();
                foreach (var d in data)
                {
                    bytesInHexadecimal.Add(byte.Parse(d, System.Globalization.NumberStyles.HexNumber));
                }

                PrivateMibInfoMaintenance mibRegistry = new PrivateMibInfoMaintenance(bytesInHexadecimal);
                mibRegistry.DoParser();

                // The parsed list becomes the device list. The copy made next lets Ink entries be
                // removed while iterating. Toner entries are retyped as InkCartridge, and "Toner"
                // in their description becomes "Ink".
                cj.SuppliesList = mibRegistry.SuppliesList;

                var supplies = new List<Supply>(mibRegistry.SuppliesList);
                foreach (var s in supplies)
                {
                    if (s.Type == SupplyType.Ink)
                        cj.SuppliesList.Remove(s);

                    if (s.Type == SupplyType.Toner)
                    {
                        // é o toner que internamente devemos criar
                        s.Type = SupplyType.InkCartridge;
                        s.Description = s.Description.Replace("Toner", "Ink");
                    }
                }
            }
            catch
            {

                throw;
            }

            // Waste ink comes from entry 1.5 of the standard Printer MIB supplies table. Column 6
            // gives the description, column 8 the maximum capacity, and column 9 the current
            // level, which also fills StatusRemain.
            Supply wasteSupply = new Supply(SupplyType.WasteInk);
            wasteSupply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.5", cj).ToString();
            wasteSupply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.5", cj);
            wasteSupply.StatusRemain = wasteSupply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.5", cj);

            Statistic.AddSupply(cj, wasteSupply);
        }

        public override void LoadCountersList()
        {
            // The base counters load first. General counters keep their total but have mono and
            // colour zeroed. Print, copy, fax-received and duplex counters are removed so the
            // vendor readings below replace them.
            base.LoadCountersList();
            Counter prints = null, copies = null, fax = null, A3 = null;
            var list = new List<Counter>(cj.CountersList);
            foreach (var c in list)
            {
                if (c.Type == CounterType.General)
                    c.Mono = c.Color = 0;

                if (c.Type == CounterType.Print || c.Type == CounterType.Copy || c.Type == CounterType.FaxReceived || c.Type == CounterType.Duplex)
                    cj.CountersList.Remove(c);
            }

            prints = new Counter(CounterType.Print);
            // All readings below use rows of one vendor column: .1 to .3 are print total, colour
            // and mono, .4 to .6 are copy, and .7 to .9 are fax.
            prints.Total = SnmpHelper.GetResponseInt32("1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            prints.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            prints.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            Statistic.AddCounter(cj, prints);

            copies = new Counter(CounterType.Copy);
            copies.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            copies.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            copies.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            Statistic.AddCounter(cj, copies);

            fax = new Counter(CounterType.FaxReceived);
            fax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            fax.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", cj);
            fax.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
            Statistic.AddCounter(cj, fax);

            A3 = new Counter(CounterType.Duplex);
            // The duplex total is the sum of rows .11 and .14 of the same column. For example, 20
            // and 5 give 25.
            A3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.11", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.14", cj);
            Statistic.AddCounter(cj, A3);
        }
    }
}
