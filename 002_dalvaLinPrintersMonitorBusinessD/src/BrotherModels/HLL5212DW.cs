/*
 * Reports a mono, duplex-capable Brother laser model with fixed capability flags, a supply list
 * decoded from a private-MIB byte string, and counters adjusted after the base class loads them.
 * LoadSuppliesList first runs the base implementation. The parsed list then replaces the base
 * result only if decoding succeeds, and any exception leaves the base supplies in place.
 * LoadCountersList keeps the base Print counter and adds Other and Duplex counters read from
 * vendor OIDs.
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

public class HLL5212DW : BrotherStatistics
{
    /// <summary>
    ///     Construtor padrão
    /// </summary>
    /// <param name="printerDevice">impressora</param>
    public HLL5212DW(PrinterDevice printerDevice)
    {
        // Each Get and Load override below works on this device object.
        this.PrinterDevice = printerDevice;
    }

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
        // Runs before any query, so the device already has the base supplies if the private-MIB
        // read fails or cannot be parsed.
        base.LoadSuppliesList();

        var r = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice).ToString();
        // Remove(0, 2) strips the first two characters whenever "0x" occurs anywhere in the
        // response.
        if (r.Contains("0x"))
            r = r.Remove(0, 2);

        if (r.Trim() == "")
        {
            // The base loader runs a second time on a blank response.
            base.LoadSuppliesList();
            return;
        }

        try
        {
            string[] bytes = null;

            // Without a " ff" or "-ff" pair the raw byte array is fetched and turned into
            // hyphenated hex. Runs of 20 bytes after 01-04, 01-03 and 01-02 are zeroed, longest
            // pattern first, so no partial run is left behind.
            if (!r.ToLower().Contains(" ff") && !r.ToLower().Contains("-ff"))
            {
                r = BitConverter.ToString(
                    SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice) as byte[]).Trim();
                r = r.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                r = r.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                r = r.Replace("01-02-20", "01-02-00");
            }

            // Falls back to a space split when the hyphen split gives a single piece, for example
            // "01 04 00".
            bytes = r.Trim().Split('-');

            if (bytes.Length == 1)
                bytes = r.Trim().Split(' ');

            var list = new List<byte>();
            // A piece that is empty or not hex throws, and the silent catch keeps the supplies
            // loaded by the base call.
            foreach (var s in bytes)
                list.Add(byte.Parse(s, NumberStyles.HexNumber));

            var pmim = new PrivateMibInfoMaintenance(list);
            pmim.DoParser();

            foreach (var supply in pmim.SuppliesList.ToList())
            {
                // desc is lowercased once and is not refreshed when Description changes later in
                // the loop.
                var desc = supply.Description.ToLower();
                // Any description containing "unit" except the drum's is dropped, which covers both
                // laser and fuser units; ink-type entries are dropped too.
                if ((desc.Contains("unit") && supply.Type != SupplyType.PhotoConductor) || supply.Type == SupplyType.Ink)
                {
                    pmim.SuppliesList.Remove(supply);
                    continue;
                }

                if (desc.Contains("pf"))
                {
                    supply.Type = SupplyType.PaperFeed;
                    // "1" is tested before "mp", so a description containing both is named KIT 1.
                    if (desc.Contains("1"))
                        supply.Description = "Paper Feeding KIT 1";
                    else if (desc.Contains("mp"))
                        supply.Description = "Paper Feeding KIT MP";
                }
                else if (desc.Contains("laser"))
                    supply.Type = SupplyType.Laser;
                else if (desc.Contains("fuser"))
                    supply.Type = SupplyType.Fuser;

                // Type is tested after the retyping above, so a PaperFeed, Laser or Fuser entry
                // never reaches these branches.
                if (supply.Type == SupplyType.Toner)
                {
                    supply.Description = "Black Toner Cartridge";
                    supply.ColorantValue = "Black";
                }
                else if (supply.Type == SupplyType.PhotoConductor)
                {
                    supply.Type = SupplyType.OPC;
                    supply.Description = "Drum Unit";
                    // Drum capacity comes from the standard Printer MIB max-capacity column rather
                    // than from a constant.
                    supply.MaxCapacity = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.8.1.2", this.PrinterDevice);
                    supply.ColorantValue = "Black";
                }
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
        base.LoadCountersList();

        // Unlike the DN model, only Mono is zeroed on General, so its Color value survives. The
        // base Print counter is kept, because no Print entry is rebuilt here.
        foreach (var counter in this.PrinterDevice.CountersList.ToList())
            if (counter.Type == CounterType.General)
                counter.Mono = 0;
            else if (counter.Type.Equals(CounterType.Copy) ||
                     counter.Type.Equals(CounterType.FaxReceived))
                this.PrinterDevice.CountersList.Remove(counter);

        var otherCount = new Counter(CounterType.Other);
        otherCount.Mono = otherCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, otherCount);

        //Frenteverso
        var duplexCount = new Counter(CounterType.Duplex);
        // For example, 200 on .3 and 40 on .4 gives a duplex total of 240.
        duplexCount.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice);
        duplexCount.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.PrinterDevice);
        duplexCount.Mono = duplexCount.Total;
        Statistic.AddCounter(this.PrinterDevice, duplexCount);
    }
}
