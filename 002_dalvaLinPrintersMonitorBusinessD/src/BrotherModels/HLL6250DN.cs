/*
 * Builds every counter for a Brother laser model directly from SNMP without calling the base
 * counter loader. It reads general, print, other and duplex totals, plus six paper-size counters
 * from vendor OIDs. LoadSuppliesList falls back to the base loader on a blank response. Otherwise
 * it decodes the private-MIB byte string, keeps only drum, toner, fuser, laser and paper-feed-kit
 * entries, and adds each one through Statistic.AddSupply. Decoding errors are rethrown to the
 * caller.
 */
using System.Collections.Generic;
using System.Globalization;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels;

public class HLL6250DN : BrotherStatistics
{
    /// <summary>
    ///     Construtor padrão
    /// </summary>
    /// <param name="printerDevice">impressora</param>
    public HLL6250DN(PrinterDevice printerDevice)
    {
        // Every counter and supply added below is attached to this device.
        this.PrinterDevice = printerDevice;
    }

    /// <summary>
    /// Carregar a lista de contadores da impressora
    /// </summary>
    public override void LoadCountersList()
    {
        //Contabilidade geral
        var all = new Counter(CounterType.General);
        // Only Total is set for the General counter; Mono is left as the Counter constructor
        // leaves it.
        all.Total = SnmpHelper.GetResponseInt32(OidGeneral, this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, all);

        //Impressos
        var prints = new Counter(CounterType.Print);
        prints.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", this.PrinterDevice);
        prints.Mono = prints.Total;
        Statistic.AddCounter(this.PrinterDevice, prints);

        //Outros
        var others = new Counter(CounterType.Other);
        others.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", this.PrinterDevice);
        others.Mono = others.Total;
        Statistic.AddCounter(this.PrinterDevice, others);

        //FrenteVerso
        var duplex = new Counter(CounterType.Duplex);
        // Duplex total is the sum of the .3 and .4 vendor counters, for example 90 + 10 = 100, and
        // Mono is set to the same value.
        duplex.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", this.PrinterDevice) +
                       SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", this.PrinterDevice);
        duplex.Mono = duplex.Total;
        Statistic.AddCounter(this.PrinterDevice, duplex);

        //A4/Carta
        var a4 = new Counter(CounterType.A4_Letter);
        // The six paper-size counters use the .52.1 branch with indexes 1 to 6, and only their
        // Total is filled.
        a4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, a4);

        //Oficio
        var oficio = new Counter(CounterType.Legal);
        oficio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, oficio);

        //JB5
        var jb5 = new Counter(CounterType.B5);
        jb5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.3", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, jb5);

        //Envelope
        var envelope = new Counter(CounterType.Envelope);
        envelope.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.4", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, envelope);

        //A5
        var a5 = new Counter(CounterType.A5);
        a5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.5", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, a5);

        //OUTROS
        var others_Papper = new Counter(CounterType.Others);
        // This is CounterType.Others, distinct from the CounterType.Other counter added above from
        // the .52.21 branch.
        others_Papper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.6", this.PrinterDevice);
        Statistic.AddCounter(this.PrinterDevice, others_Papper);
    }

    /// <summary>
    /// Carregar a lista de suprimentos da impressora
    /// </summary>
    public override void LoadSuppliesList()
    {
        var r = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice).ToString();

        // A blank response hands supply loading to the base class and skips all parsing below.
        if (r.Trim() == "")
        {
            base.LoadSuppliesList();
            return;
        }

        try
        {
            string[] bytes = null;

            // Without a " ff" or "-ff" pair the OID is fetched again as raw bytes. Runs of 20
            // bytes after 01-04, 01-03 and 01-02 are then zeroed, longest pattern first.
            if (!r.ToLower().Contains(" ff") && !r.ToLower().Contains("-ff"))
            {
                r = System.BitConverter.ToString(
                    SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", this.PrinterDevice) as byte[]).Trim();
                r = r.Replace("01-04-20-20-20", "01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                r = r.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                r = r.Replace("01-02-20", "01-02-00");
            }

            // If the hyphen split leaves one piece, the text is split on spaces instead.
            bytes = r.Trim().Split('-');

            if (bytes.Length == 1)
                bytes = r.Trim().Split(' ');

            var list = new List<byte>();
            // An empty or non-hex piece makes byte.Parse throw, and the rethrow below passes that
            // to the caller.
            foreach (var s in bytes)
                list.Add(byte.Parse(s, NumberStyles.HexNumber));

            var pmim = new PrivateMibInfoMaintenance(list);
            pmim.DoParser();
            // The parsed list is enumerated directly because nothing is removed from it. "fuser"
            // and "laser" must match the whole lowercased description, while "pf kit" only has to
            // appear in it.
            foreach (var sup in pmim.SuppliesList)
                if (sup.Type == SupplyType.PhotoConductor || sup.Type == SupplyType.Toner ||
                    sup.Description.ToLower().Equals("fuser") || sup.Description.ToLower().Contains("pf kit") ||
                    sup.Description.ToLower().Equals("laser"))
                    Statistic.AddSupply(this.PrinterDevice, sup);
        }
        catch
        {
            // Rethrows unchanged, so parse failures reach the caller with no supplies added.
            throw;
        }
    }
}
