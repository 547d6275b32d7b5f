/*
 * Reports capabilities, supplies and page counters for one printer model over SNMP, writing every
 * result onto the PrinterDevice held in cj. The five capability flags are set to true without
 * asking the device. Supplies start from the base class list and from an HL5340D loader run on the
 * same device, and are then filtered and renamed so that ink entries share one naming form.
 * Counters come from fixed vendor OIDs for general, copy, print, fax and scan totals. A paper-size
 * table is then probed row by row, and each row is booked by its paper code.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using NDDigital.Core.Net.Protocols.SNMP;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCJ4310DW : BrotherStatistics
    {
        /// <summary>
        /// Only stores the device. Every later SNMP read and every AddCounter or AddSupply call
        /// goes through cj, so one object serves just this one device.
        /// </summary>
        public MFCJ4310DW (PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }

        /// <summary>
        /// The capability is fixed for this model and written straight onto the device with no SNMP
        /// query. The four overrides below do the same for fax, colour, duplex and scan.
        /// </summary>
        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsFax()
        {
            cj.IsFax = true;
        }

        public override void GetIsColor()
        {
            cj.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        /// <summary>
        /// Builds the supply list in place on cj.SuppliesList. Order matters here: the base load
        /// and the HL5340D load must run first, because the later passes only filter, re-add and
        /// rename what those loads left.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            // The second loader is built on the same device, so its LoadSuppliesList works against
            // this same cj and not a separate device.
            var t = new HL5340D(cj);
            t.LoadSuppliesList();
            // Takes a snapshot of the list. The loops below remove entries from cj.SuppliesList,
            // and enumerating the live list while changing it would throw. The snapshot also keeps
            // every entry as it was before any removal.
            List<Supply> tmpList = new List<Supply> (cj.SuppliesList);
            foreach (var c in tmpList)
            {
                // The match ignores case, so "Toner/Ink Cyan" and "TONER/INK" are both dropped.
                // Entries renamed by the last loop on an earlier run carry that prefix and are
                // dropped too.
                if (c.Description.ToLower().Contains("toner/ink")) {
                    cj.SuppliesList.Remove(c);
                }    
            }
            // Waste-ink entries are taken from the snapshot. They are therefore passed to
            // Statistic.AddSupply even if the removal above took them out of the live list.
            foreach (var c in tmpList)
            {
                if (c.Type == SupplyType.WateInk)
                {
                    Statistic.AddSupply(cj, c);
                }
            }
            // Every entry still in the list that is not waste ink is relabelled as ink. For
            // example, a ColorantValue of X gives the description "Toner/Ink X" with type Ink.
            foreach (var c in cj.SuppliesList)
            {
                if (c.Type != SupplyType.WateInk) {
                    c.Description = "Toner/Ink " + c.ColorantValue;
                    c.Type = SupplyType.Ink;
                }
            }
        }

        /// <summary>
        /// Each block reads its values with GetResponseInt32 and hands a new Counter to
        /// Statistic.AddCounter. What happens when a value is missing, or when a counter type is
        /// added twice, is decided inside those helpers.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter cProtocol = new Counter(CounterType.General);
            // The general total uses the OidGeneral value from the base class instead of a literal
            // OID.
            cProtocol.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, cProtocol);

            // Copy, print and fax share one vendor column. Copy uses rows .4 total, .5 colour and
            // .6 mono. Print uses .1 total, .2 colour and .3 mono. Fax reads only .7 total and .9
            // mono, so its Color is never set here.
            Counter c = new Counter(CounterType.Copy);
            c.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", cj);
            c.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", cj);
            c.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", cj);
            Statistic.AddCounter(cj, c);

            Counter prints = new Counter(CounterType.Print);
            prints.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", cj);
            prints.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", cj);
            prints.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", cj);
            Statistic.AddCounter(cj, prints);

            Counter fax = new Counter(CounterType.FaxReceived);
            fax.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", cj);
            fax.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.9", cj);
            Statistic.AddCounter(cj, fax);

            Counter scan = new Counter(CounterType.Scan);
            // Scan is a single total built from three rows of a separate column. For example, rows
            // answering 10, 5 and 0 give a Total of 15.
            scan.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", cj);
            scan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", cj);
            scan.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", cj);
            Statistic.AddCounter(cj, scan);

            // Rows 1 to 4 of column .3 hold the A3 and other-size pairs only where column .2 has no
            // paper codes. Where it has them, those rows are paper sizes that the loop below books.
            bool paperTableHasCodes = !string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2.1", cj)?.ToString());

            // The A3 and other-size counters below are always read from the device, but they are
            // added only when the paper table has no codes. Each Total is the sum of the mono and
            // colour rows read; for example, 3 and 4 give 7.
            Counter A3 = new Counter(CounterType.A3);
            A3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.1", cj);
            A3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.2", cj);
            A3.Total = A3.Mono + A3.Color;
            if (!paperTableHasCodes) Statistic.AddCounter(cj, A3);

            Counter A3ouB4 = new Counter(CounterType.Other_Paper);
            A3ouB4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.3", cj);
            A3ouB4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.4", cj);
            A3ouB4.Total = A3ouB4.Mono + A3ouB4.Color;
            if (!paperTableHasCodes) Statistic.AddCounter(cj, A3ouB4);

            // papersize ends as the index of the first row that answers empty or not at all, so
            // the table holds papersize - 1 rows. For example, if rows 1 to 3 are filled and row 4
            // is empty, papersize stops at 4.
            int papersize = 0;
            

            int papercode = 0;
            // Probe the paper-code column from index 1 upward until the device has no such row or
            // answers with an empty string, which marks the end of the table.
            do
            {
                papersize++;
            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + papersize.ToString(), cj)?.ToString()));

            // Walks rows 1 to papersize - 1. If row 1 was already empty, papersize is 1 and no
            // paper counter is added.
            for (int index = 1; index < papersize; index++)
            {
                // A row whose code does not parse as an integer is skipped, and a code not listed
                // in the switch adds nothing. For a matched code, the page count is read from the
                // same index in column .3.
                if(int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + index.ToString(), cj).ToString(), out papercode))
                switch (papercode)
                {
                    case 999:
                        Counter unkPaper = new Counter(CounterType.UnknownPaper);
                        unkPaper.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        // On a device not flagged as colour, the whole count is booked as mono. On
                        // a colour device, Mono is left as the new Counter has it, because this
                        // table gives only one count per size.
                        if (!cj.IsColor)
                            unkPaper.Mono = unkPaper.Total;
                        Statistic.AddCounter(cj, unkPaper);
                        break;
                    // Codes 26, 893 and 894 all book as A4, each as its own Counter passed to
                    // AddCounter. Other codes group the same way: 25 and 910 as A5, 45, 100 and
                    // 899 as B5, 2 and 892 as Letter, 3 and 909 as Legal, and 1 and 895 as
                    // Executive.
                    case 26:
                        Counter a4 = new Counter(CounterType.A4);
                        a4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            a4.Mono = a4.Total;
                        Statistic.AddCounter(cj, a4);
                        break;
                    case 893:
                        Counter a4_Long = new Counter(CounterType.A4);
                        a4_Long.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            a4_Long.Mono = a4_Long.Total;
                        Statistic.AddCounter(cj, a4_Long);
                        break;
                    case 894:
                        Counter a4_Short = new Counter(CounterType.A4);
                        a4_Short.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            a4_Short.Mono = a4_Short.Total;
                        Statistic.AddCounter(cj, a4_Short);
                        break;
                    case 898:
                        Counter a4_Letter = new Counter(CounterType.A4_Letter);
                        a4_Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            a4_Letter.Mono = a4_Letter.Total;
                        Statistic.AddCounter(cj, a4_Letter);
                        break;
                    case 25:
                        Counter A5 = new Counter(CounterType.A5);
                        A5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            A5.Mono = A5.Total;
                        Statistic.AddCounter(cj, A5);
                        break;
                    case 910:
                        Counter A5_Long = new Counter(CounterType.A5);
                        A5_Long.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            A5_Long.Mono = A5_Long.Total;
                        Statistic.AddCounter(cj, A5_Long);
                        break;
                    case 46:
                        Counter B4 = new Counter(CounterType.B4);
                        B4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            B4.Mono = B4.Total;
                        Statistic.AddCounter(cj, B4);
                        break;
                    case 45:
                        Counter B5 = new Counter(CounterType.B5);
                        B5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            B5.Mono = B5.Total;
                        Statistic.AddCounter(cj, B5);
                        break;
                    case 100:
                        Counter B5_JIS = new Counter(CounterType.B5);
                        B5_JIS.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            B5_JIS.Mono = B5_JIS.Total;
                        Statistic.AddCounter(cj, B5_JIS);
                        break;
                    case 899:
                        Counter B5_Long = new Counter(CounterType.B5);
                        B5_Long.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            B5_Long.Mono = B5_Long.Total;
                        Statistic.AddCounter(cj, B5_Long);
                        break;
                    // Ledger here, and A3AndBiggerSizes below, add to the new counter's starting
                    // Total. The other cases assign Total directly.
                    case 890:
                        Counter Ledger = new Counter(CounterType.Ledger);
                        Ledger.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Ledger.Mono = Ledger.Total;
                        Statistic.AddCounter(cj, Ledger);
                        break;
                    case 891:
                        Counter A3s = new Counter(CounterType.A3AndBiggerSizes);
                        A3s.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            A3s.Mono = A3s.Total;
                        Statistic.AddCounter(cj, A3s);
                        break;
                    case 2:
                        Counter Letter = new Counter(CounterType.Letter);
                        Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Letter.Mono = Letter.Total;
                        Statistic.AddCounter(cj, Letter);
                        break;
                    case 892:
                        Counter Letter_Short = new Counter(CounterType.Letter);
                        Letter_Short.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Letter_Short.Mono = Letter_Short.Total;
                        Statistic.AddCounter(cj, Letter_Short);
                        break;
                    case 3:
                        Counter Legal = new Counter(CounterType.Legal);
                        Legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Legal.Mono = Legal.Total;
                        Statistic.AddCounter(cj, Legal);
                        break;
                    case 909:
                        Counter Legal_Long = new Counter(CounterType.Legal);
                        Legal_Long.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Legal_Long.Mono = Legal_Long.Total;
                        Statistic.AddCounter(cj, Legal_Long);
                        break;
                    case 1:
                        Counter Executive = new Counter(CounterType.Executive);
                        Executive.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Executive.Mono = Executive.Total;
                        Statistic.AddCounter(cj, Executive);
                        break;
                    case 895:
                        Counter Executive_Long = new Counter(CounterType.Executive);
                        Executive_Long.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Executive_Long.Mono = Executive_Long.Total;
                        Statistic.AddCounter(cj, Executive_Long);
                        break;
                    case 903:
                        Counter Folio = new Counter(CounterType.Folio);
                        Folio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + index.ToString(), cj);
                        if (!cj.IsColor)
                            Folio.Mono = Folio.Total;
                        Statistic.AddCounter(cj, Folio);
                        break;
                }
            }
        }
    }
}
