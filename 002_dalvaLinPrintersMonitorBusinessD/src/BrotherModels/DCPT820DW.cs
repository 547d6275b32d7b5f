/*
 * Reports the device as copier, fax, color, duplex and scan capable without asking it, and builds
 * its supply and counter lists from SNMP queries. Supplies come from a private OID whose byte
 * response is turned into hex text, patched, parsed by PrivateMibInfoMaintenance and relabelled as
 * ink cartridges. A waste ink entry from the standard Printer MIB is then appended. Counters start
 * from the base class result, then Print and Copy are swapped for private-table values and a
 * summed Duplex counter is added.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Each capability override sets its flag to true every time, so the result does not depend on
    /// anything the device returns.
    /// </summary>
    public class DCPT820DW : BrotherStatistics
    {
        /// <summary>
        /// Constructor - Set the printer device
        /// </summary>
        /// <param name="printerDevice"></param>
        public DCPT820DW(PrinterDevice printerDevice)
        {
            // Every SNMP query and result list in this class goes through this device, so it must
            // be set before any Load method runs.
            this.PrinterDevice = printerDevice;
        }
        /// <summary>
        /// Define If Is Copier
        /// </summary>
        public override void GetIsCopier()
        {
            this.PrinterDevice.IsCopier = true;
        }
        /// <summary>
        /// Define If Is Fax
        /// </summary>
        public override void GetIsFax()
        {
            this.PrinterDevice.IsFax = true;
        }
        /// <summary>
        /// Define If Is Color
        /// </summary>
        public override void GetIsColor()
        {
            this.PrinterDevice.IsColor = true;
        }
        /// <summary>
        /// Define If Is Duplex
        /// </summary>
        public override void GetIsDuplex()
        {
            this.PrinterDevice.IsDuplex = true;
        }

        /// <summary>
        /// Like the other capability overrides, this sets the flag unconditionally with no SNMP
        /// query.
        /// </summary>
        public override void GetIsScan()
        {
            this.PrinterDevice.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
            // The string form is read first, only to decide between the base fallback and the byte
            // parse below.
            string resultSupplies = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice).ToString();

            // An empty or blank answer hands the work to the base class and returns early, so no
            // waste ink supply is added in that case.
            if (resultSupplies.Trim() == "")
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] lstBytes = null;
                // If the text has no " ff" or "-ff", the same OID is read again as raw bytes.
                // BitConverter.ToString renders bytes 0x01, 0x04, 0x20 as "01-04-20".
                if(!resultSupplies.ToLower().Contains(" ff") && !resultSupplies.ToLower().Contains("-ff"))
                {
                    resultSupplies = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", PrinterDevice) as byte[]).Trim();
                    // The longest patterns are replaced first. If "01-04-20" were done first,
                    // "01-04-20-20-20" would become "01-04-00-20-20", and the longer pattern would
                    // no longer match. In this order it becomes "01-04-00-00-00".
                    resultSupplies = resultSupplies.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    resultSupplies = resultSupplies.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    resultSupplies = resultSupplies.Replace("01-02-20", "01-02-00");
                }

                // A single piece after the dash split means the text had no dashes, so it is split
                // on spaces instead.
                lstBytes = resultSupplies.Trim().Split('-');
                if (lstBytes.Length == 1)
                {
                    lstBytes = resultSupplies.Trim().Split(' ');
                }

                List<byte> bytes = new List<byte>();

                foreach (var itemByte in lstBytes)
                {
                    // Each piece is parsed as hex. A piece that is not hex throws, and the
                    // exception leaves this method.
                    bytes.Add((byte)byte.Parse(itemByte, System.Globalization.NumberStyles.HexNumber));
                }

                var privateMibInfoMaintenance = new PrivateMibInfoMaintenance(bytes);
                privateMibInfoMaintenance.DoParser();
                // The loop walks a copy because it removes items from the parser's list.
                var itemRemoveCausaWarning = new List<Supply>(privateMibInfoMaintenance.SuppliesList);

                foreach (var item in itemRemoveCausaWarning)
                {
                    // A removed "toner/ink" item still passes through the Toner check below, but
                    // it is no longer in the list that gets stored.
                    if (item.Description.ToLower().Contains("toner/ink"))
                    {
                        privateMibInfoMaintenance.SuppliesList.Remove(item);
                    }

                    // Only the first matching color in the order black, cyan, yellow, magenta
                    // sticks. For example, "cyan/magenta" becomes "Cyan Ink Cartridge", and the
                    // later magenta check then fails on the new text.
                    if (item.Type == SupplyType.Toner)
                    {
                        item.Type = SupplyType.InkCartridge;
                        if (item.Description.ToLower().Contains("black"))
                        {
                            item.Description = "Black Ink Cartridge";
                        }
                        if (item.Description.ToLower().Contains("cyan"))
                        {
                            item.Description = "Cyan Ink Cartridge";
                        }
                        if (item.Description.ToLower().Contains("yellow"))
                        {
                            item.Description = "Yellow Ink Cartridge";
                        }
                        if (item.Description.ToLower().Contains("magenta"))
                        {
                            item.Description = "Magenta Ink Cartridge";
                        }
                    }
                }
                this.PrinterDevice.SuppliesList = privateMibInfoMaintenance.SuppliesList;
            }
            catch
            {
                throw;
            }

            // Row 1.5 of the Printer MIB supplies table gives the description (column 6) and
            // remaining level (column 9). Level is set equal to that remaining value.
            var sWasteInk = new Supply(SupplyType.WateInk);
            sWasteInk.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.5", PrinterDevice).ToString();
            sWasteInk.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.5", PrinterDevice);
            sWasteInk.Level = sWasteInk.StatusRemain;
            sWasteInk.ColorantValue = "NoApply";
            sWasteInk.MaxCapacity = -2;
            Statistic.AddSupply(this.PrinterDevice, sWasteInk);
        }

        public override void LoadCountersList()
        {
            // The base counters are loaded first, then adjusted through a copy so that Remove does
            // not break the enumeration.
            base.LoadCountersList();
            foreach (var item in new List<Counter>(this.PrinterDevice.CountersList))
            {
                // General is kept with its color and mono split zeroed. FaxReceived, Print and
                // Copy are dropped, and Print and Copy are rebuilt below.
                if (item.Type == CounterType.General)
                {
                    item.Color = 0;
                    item.Mono = 0;
                }
                if (item.Type == CounterType.FaxReceived)
                {
                    this.PrinterDevice.CountersList.Remove(item);
                }
                if (item.Type == CounterType.Print)
                {
                    this.PrinterDevice.CountersList.Remove(item);
                }
                if (item.Type == CounterType.Copy)
                {
                    this.PrinterDevice.CountersList.Remove(item);
                }
            }

            Counter CounterPrint = new Counter(CounterType.Print);
            // In this table, index 1 is the total, 3 is mono and 2 is color. The Copy indexes 4, 6
            // and 5 follow the same pattern.
            CounterPrint.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", PrinterDevice);
            CounterPrint.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", PrinterDevice);
            CounterPrint.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, CounterPrint);

            Counter CounterCopy = new Counter(CounterType.Copy);
            CounterCopy.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", PrinterDevice);
            CounterCopy.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", PrinterDevice);
            CounterCopy.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, CounterCopy);

            Counter CounterDuplex = new Counter(CounterType.Duplex);
            // Each duplex field adds two table entries. For example, 100 at index 7 and 20 at
            // index 10 give a total of 120.
            CounterDuplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", PrinterDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.10", PrinterDevice);
            CounterDuplex.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", PrinterDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.12", PrinterDevice);
            CounterDuplex.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", PrinterDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.11", PrinterDevice);
            Statistic.AddCounter(this.PrinterDevice, CounterDuplex);
        }
    }
}
