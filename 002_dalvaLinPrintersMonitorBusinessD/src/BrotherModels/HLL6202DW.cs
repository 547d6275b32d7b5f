/*
 * Collects counters and supplies for a Brother laser model that leaves its capability flags to the
 * base class. LoadCountersList edits the base counter list: it drops some entries, relabels
 * unknown paper and zeroes General's mono. It then adds Print, Other and Duplex counters from
 * vendor OIDs. LoadSuppliesList decodes the private-MIB byte string into the device's supply list
 * and then removes unit and toner/ink entries. Parse failures propagate to the caller instead of
 * being ignored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;

public class HLL6202DW : BrotherStatistics
{
    /// <summary>
    ///     Construtor padrão
    /// </summary>
    /// <param name="printerDevice">impressora</param>
    public HLL6202DW(PrinterDevice printerDevice)
    {
        // The counter and supply loaders both read and replace lists on this device object.
        this.PrinterDevice = printerDevice;
    }

    /// <summary>
    /// Carregar a lista de contadores da impressora
    /// </summary>
    public override void LoadCountersList()
    {
        base.LoadCountersList();

        // A copy is iterated so entries can be removed from the live list during the loop.
        foreach (var counter in new List<Counter>(this.PrinterDevice.CountersList))
        {
            if (counter.Type == CounterType.Print ||
                counter.Type == CounterType.Copy ||
                counter.Type == CounterType.FaxReceived)
                this.PrinterDevice.CountersList.Remove(counter);

            // A removed counter is still checked here, but changing it has no effect on the device
            // once it is out of the list.
            if (counter.Type == CounterType.UnknownPaper) counter.Type = CounterType.Others;

            if (counter.Type == CounterType.General) counter.Mono = 0;
        }

        //Impressos
        var printCount = new Counter(CounterType.Print);
        // Total and Mono come from two separate reads of the same OID, so each costs its own SNMP
        // request.
        printCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.PrinterDevice);
        printCount.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, printCount);

        //Outros contadores
        var otherCount = new Counter(CounterType.Other);
        otherCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
        otherCount.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, otherCount);

        //Frenteverso
        var duplexCount = new Counter(CounterType.Duplex);
        duplexCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice);
        duplexCount.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.PrinterDevice);
        // Duplex total is the .3 plus .4 counters; mono equals the total.
        duplexCount.Mono = duplexCount.Total;
        Statistic.AddCounter(this.PrinterDevice, duplexCount);
    }

    /// <summary>
    /// Carregar a lista de suprimentos da impressora
    /// </summary>
    public override void LoadSuppliesList()
    {
        // Unlike the 5212 models, no "0x" prefix is stripped here.
        var r = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice).ToString();

        if (r.Trim() == string.Empty)
        {
            base.LoadSuppliesList();
            return;
        }

        try
        {
            string[] bytes = null;

            // Without a " ff" or "-ff" pair the same OID is re-read as raw bytes. Runs of 20 bytes
            // after 01-04, 01-03 and 01-02 then become 00, longest pattern first.
            if (!r.ToLower().Contains(" ff") && !r.ToLower().Contains("-ff"))
            {
                r = BitConverter.ToString(
                    SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice) as byte[]).Trim();
                r = r.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                r = r.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                r = r.Replace("01-02-20", "01-02-00");
            }

            // Falls back to splitting on spaces when no hyphen is present.
            bytes = r.Trim().Split('-');

            if (bytes.Length == 1)
                bytes = r.Trim().Split(' ');

            var list = new List<byte>();
            // An empty or non-hex piece throws, and the exception leaves the method before the
            // supply list is assigned.
            foreach (var s in bytes)
                list.Add(byte.Parse(s, NumberStyles.HexNumber));

            var pmim = new PrivateMibInfoMaintenance(list);
            pmim.DoParser();

            // The parsed list replaces the device's list whole, and the filter below then works on
            // that same list.
            this.PrinterDevice.SuppliesList = pmim.SuppliesList;
        }
        catch
        {
            // The exception is rethrown unchanged, so the caller sees the parse failure and the
            // filter never runs.
            throw;
        }

        // Matching uses "toner/ink" without a colour, so every toner/ink entry is removed,
        // alongside laser and fuser units.
        foreach (var supply in new List<Supply>(this.PrinterDevice.SuppliesList))
            if (supply.Description.ToLower().Contains("toner/ink") || supply.Description.ToLower().Contains("laser unit") ||
                supply.Description.ToLower().Contains("fuser unit"))
                this.PrinterDevice.SuppliesList.Remove(supply);
    }
}
