/*
 * Reports a mono, duplex-capable Brother laser model: capability flags are fixed constants,
 * supplies are decoded from a private-MIB byte string, and counters start from the base class's
 * list, which is then pruned and extended with vendor OIDs. LoadSuppliesList uses the base
 * implementation only when the first SNMP read is blank. Otherwise it parses the bytes with
 * PrivateMibInfoMaintenance, filters and renames the entries, and replaces the device's supply
 * list. LoadCountersList needs base.LoadCountersList to have filled PrinterDevice.CountersList
 * before it edits that list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;

public class HLL5212DN : BrotherStatistics
{
    /// <summary>
    ///     Construtor padrão
    /// </summary>
    /// <param name="printerDevice">impressora</param>
    public HLL5212DN(PrinterDevice printerDevice)
    {
        // Every override below reads and writes this device object.
        this.PrinterDevice = printerDevice;
    }

    /// <summary>
    /// None of these capability setters queries the printer.
    /// </summary>
    public override void GetIsCopier()
    {
        this.PrinterDevice.IsCopier = false;
    }

    public override void GetIsDuplex()
    {
        this.PrinterDevice.IsDuplex = true;
    }

    public override void GetIsColor()
    {
        this.PrinterDevice.IsColor = false;
    }

    public override void GetIsFax()
    {
        this.PrinterDevice.IsFax = false;
    }

    public override void GetIsScan()
    {
        this.PrinterDevice.IsScan = false;
    }

    /// <summary>
    /// Carregar a lista de suprimentos da impressora
    /// </summary>
    public override void LoadSuppliesList()
    {
        // Remove(0, 2) drops the first two characters whenever "0x" appears anywhere in the text,
        // not only at its start.
        var r = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice).ToString();
        if (r.Contains("0x"))
            r = r.Remove(0, 2);

        if (r.Trim() == string.Empty)
        {
            base.LoadSuppliesList();
            return;
        }

        try
        {
            string[] bytes = null;

            // Without a " ff" or "-ff" pair the OID is read again as raw bytes and rendered as
            // hyphenated hex. The replacements turn runs of 20 bytes after 01-04, 01-03 and 01-02
            // into 00 bytes. The longest pattern goes first, because a shorter one would rewrite
            // only the first byte of a longer run.
            if (!r.ToLower().Contains(" ff") && !r.ToLower().Contains("-ff"))
            {
                r = BitConverter.ToString(
                    SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice) as byte[]).Trim();
                r = r.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                r = r.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                r = r.Replace("01-02-20", "01-02-00");
            }

            // If the hyphen split yields one piece, the text is split on spaces instead, so "01 04
            // 00" gives three parts.
            bytes = r.Trim().Split('-');

            if (bytes.Length == 1)
                bytes = r.Trim().Split(' ');

            var list = new List<byte>();
            // An empty or non-hex piece throws, and the catch below swallows it, so the device's
            // supply list stays as it was.
            foreach (var s in bytes)
                list.Add(byte.Parse(s, NumberStyles.HexNumber));

            var pmim = new PrivateMibInfoMaintenance(list);
            pmim.DoParser();

            // Iterating a snapshot lets entries be removed from the parsed list inside the loop.
            foreach (var supply in pmim.SuppliesList.ToList())
            {
                if (supply.Description.ToLower().Contains("laser unit") || supply.Description.ToLower().Contains("fuser unit") ||
                    supply.Description.ToLower().Contains("toner/ink black"))
                {
                    pmim.SuppliesList.Remove(supply);
                    continue;
                }

                if (supply.Description.ToLower().Contains("laser"))
                {
                    supply.Type = SupplyType.Laser;
                }
                else if (supply.Description.ToLower().Contains("pf kit mp") || supply.Description.ToLower().Contains("pf kit 1"))
                {
                    supply.Type = SupplyType.PaperFeed;
                    // Replace is case-sensitive, so only an upper-case "PF" is stripped: "PF Kit
                    // 1" becomes "Paper Feeding Kit 1".
                    supply.Description = "Paper Feeding" + supply.Description.Replace("PF", string.Empty);
                }
                else if (supply.Description.ToLower().Contains("drum"))
                {
                    supply.Type = SupplyType.OPC;
                    supply.Description = "Drum Unit";
                    supply.ColorantValue = "Black";
                    supply.MaxCapacity = 75000;
                }

                // Drum entries were retyped to OPC above, so only entries the parser typed as
                // Toner get this name.
                if (supply.Type == SupplyType.Toner)
                    supply.Description = "Black Toner Cartridge";
            }

            this.PrinterDevice.SuppliesList = pmim.SuppliesList;
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Carregar a lista de contadores da impressora
    /// </summary>
    public override void LoadCountersList()
    {
        // The General counter keeps its total but has Mono and Color zeroed. Copy, FaxReceived and
        // Print are dropped, and Print is then rebuilt from the vendor OID below.
        base.LoadCountersList();

        foreach (var counter in this.PrinterDevice.CountersList.ToList())
            switch (counter.Type)
            {
                case CounterType.General:
                    counter.Mono = counter.Color = 0;
                    break;
                case CounterType.Copy:
                case CounterType.FaxReceived:
                case CounterType.Print:
                    this.PrinterDevice.CountersList.Remove(counter);
                    break;
            }

        var printCount = new Counter(CounterType.Print);
        printCount.Mono = printCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, printCount);

        var otherCount = new Counter(CounterType.Other);
        otherCount.Mono = otherCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, otherCount);

        var duplexCount = new Counter(CounterType.Duplex);
        duplexCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice);
        // Duplex is the sum of two vendor counters, for example 120 + 30 = 150, and Mono mirrors
        // that total.
        duplexCount.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.PrinterDevice);
        duplexCount.Mono = duplexCount.Total;
        Statistic.AddCounter(this.PrinterDevice, duplexCount);
    }
}
