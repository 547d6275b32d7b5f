/*
 * Builds a device's counters by discovering them over SNMP instead of using fixed addresses.
 * LoadCountersList records the general counter. It then walks a description column with GET-NEXT,
 * mapping each counter's text label to its table index. GetSharpCounters reads the value at the
 * same index in a sibling column for every label it recognises and adds it into one of sixteen
 * counter buckets. It then fills in missing totals and hands every bucket to Statistic.AddCounter.
 * Labels it does not recognise are skipped, and those buckets stay at zero.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels.Engines
{
    public class SharpDefaultEngine : SharpStatistics
    {
        /// <summary>
        /// Stores the device in the inherited field that every SNMP read and AddCounter call below
        /// receives.
        /// </summary>
        public SharpDefaultEngine(PrinterDevice printerDevice)
        {
            cj = printerDevice;
        }
        public override void LoadCountersList()
        {
            // Contador principal
            Counter c;

            // Added before the walk starts, so it is already recorded even if the walk or a later
            // value read throws.
            c = new Counter(CounterType.General);
            c.Total = SnmpHelper.GetResponseInt32(OidGeneral, cj);
            Statistic.AddCounter(cj, c);

            // Maps each label reported by the device to its index suffix; labels are the keys, so
            // a label appearing twice under the root makes Add throw ArgumentException, which
            // nothing here catches.
            Dictionary<string, string> counterValues = new Dictionary<string, string>();
            // Kept without a leading dot because the Contains and Replace calls below match it
            // anywhere inside the returned OID; oid starts as the same root with a dot.
            var rootOid = "1.3.6.1.4.1.2385.1.1.19.2.1.4";
            var oid = "." + rootOid;

            // The walk depends on GetNextResponse moving oid forward through ref; it ends once the
            // returned OID no longer contains the root or the value is null.
            var value = SnmpHelper.GetNextResponse(ref oid, cj);

            while (oid.Contains(rootOid))
            {
                if (value == null)
                {
                    break;
                }
                var description = value.ToString();
                // Removing the root leaves the row's index. Example:
                // ".1.3.6.1.4.1.2385.1.1.19.2.1.4.1.4.60" becomes "..1.4.60" and the check below
                // drops one dot to give ".1.4.60". The same OID without its leading dot already
                // gives ".1.4.60" and is left alone.
                var counterCode = oid.Replace(rootOid, string.Empty);
                if (counterCode.ToCharArray()[1].Equals('.'))
                {
                    counterCode = counterCode.Remove(0, 1);
                }
                // Key is the label text and value is the suffix, the direction GetSharpCounters
                // reads them in.
                counterValues.Add(description, counterCode);
                value = SnmpHelper.GetNextResponse(ref oid, cj);
            }

            GetSharpCounters(counterValues);
        }

        /// <summary>
        /// Each recognised label triggers one SNMP Get on the sibling prefix ending in .3 instead
        /// of .4, with the same suffix. For example, suffix ".1.4.60" is read at
        /// ".1.3.6.1.4.1.2385.1.1.19.2.1.3.1.4.60". Values are added with +=, so several labels can
        /// feed one field.
        /// </summary>
        private void GetSharpCounters(Dictionary<string, string> counterValues)
        {
            Counter copyCounter = new Counter(CounterType.Copy);
            Counter largeCounter = new Counter(CounterType.Large);
            Counter printCounter = new Counter(CounterType.Print);
            Counter otherCounter = new Counter(CounterType.Other);
            Counter duplexCounter = new Counter(CounterType.Duplex);
            Counter faxSentCounter = new Counter(CounterType.FaxSent);
            Counter postCardCounter = new Counter(CounterType.PostCard);
            Counter scanMailCounter = new Counter(CounterType.ScanToMail);
            Counter faxReceivedCounter = new Counter(CounterType.FaxReceived);
            Counter scanStorageCounter = new Counter(CounterType.ScanToStorage);
            Counter total2ColorsCounter = new Counter(CounterType.Total_Two_Color);
            Counter TotalDocFeederCounter = new Counter(CounterType.Document_Feeder);
            Counter TotalDocFilingCounter = new Counter(CounterType.Document_Filing);
            Counter total3ColorsCounter = new Counter(CounterType.Total_Full_Color);
            Counter single3ColorsCounter = new Counter(CounterType.Total_Single_Color);
            Counter totalMonoCounter = new Counter(CounterType.Total_Black_and_White);

            foreach (var counter in counterValues)
            {
                // Matching is on the lowercased label and must be exact, spacing included; the
                // postcard labels appear both with and without a space before "(postcard)", and
                // any label not listed is ignored.
                switch (counter.Key.ToLower())
                {
                    // Impressões
                    case "prints":
                        // Convert.ToInt32 throws if a response cannot be turned into an Int32, and
                        // nothing here catches it, so no bucket is added when that happens, since
                        // all AddCounter calls come after the loop.
                        printCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    // Black & white labels add to Mono, while full, single, two and three color
                    // labels all add to the same Color field.
                    case "black & white print count":
                        printCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "full color print count":
                    case "single color print count":
                    case "two color print count":
                    case "three color print count":
                        printCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Impressões duplex
                    case "duplex":
                        duplexCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Cópias
                    case "copies":
                        copyCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "black & white copy count":
                        copyCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "full color copy count":
                    case "single color copy count":
                    case "three color copy count":
                    case "two color copy count":
                        copyCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    // The per-colour total labels each have their own bucket and only fill Total,
                    // never Mono or Color.
                    case "black & white total count":
                        totalMonoCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    case "full color total count":
                        total3ColorsCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Total dois contadores
                    case "two color total count":
                        total2ColorsCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    // Total 1 contador
                    case "single color total count":
                        single3ColorsCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Outros contadores
                    case "black & white other count":
                        otherCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "full color other count":
                        otherCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Scan to hdd
                    case "scan to hdd":
                        scanStorageCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "black & white scan to hdd count":
                        scanStorageCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "full color scan to hdd count":
                    case "two color scan to hdd count":
                        scanStorageCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Document filing
                    case "prints (document filing)":
                        TotalDocFilingCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "black & white document filing print count":
                        TotalDocFilingCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "full color document filing print count":
                    case "two color document filing print count":
                    case "single color document filing count":
                        TotalDocFilingCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Document feeder
                    case "document feeder":
                        TotalDocFeederCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Fax
                    case "fax send":
                        faxSentCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    case "fax receive":
                        faxReceivedCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    case "scan to e-mail/ftp":
                        scanMailCounter.Total += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "black & white scanner count":
                        scanMailCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "full color scanner count":
                        scanMailCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // A3
                    case "black & white copy count (a3 or above)":
                    case "black & white document filing print count (a3 or above)":
                    case "black & white other count (a3 or above)":
                    case "black & white print count (a3 or above)":
                    case "black & white total count (a3 or above)":
                        largeCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;
                    case "single color total count (a3 or above)":
                    case "single color copy count (a3 or above)":
                    case "two color copy count (a3 or above)":
                    case "full color copy count (a3 or above)":
                    case "two color total count (a3 or above)":
                    case "full color document filing print count (a3 or above)":
                    case "full color other count (a3 or above)":
                    case "full color print count (a3 or above)":
                    case "full color total count (a3 or above)":
                    case "single color document filing print count (a3 or above)":
                    case "two color document filing print count (a3 or above)":
                        largeCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    // Postcard
                    case "black & white copy count (postcard)":
                    case "black & white print count(postcard)":
                    case "black & white total count(postcard)":
                    case "black & white document filing print count(postcard)":
                        postCardCounter.Mono += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                    case "two color total count(postcard)":
                    case "single color total count(postcard)":
                    case "full color copy count (postcard)":
                    case "full color print count(postcard)":
                    case "full color total count(postcard)":
                    case "full color document filing print count(postcard)":
                    case "single color copy count(postcard)":
                    case "single color document filing print count(postcard)":
                    case "two color copy count(postcard)":
                    case "two color document filing print count(postcard)":
                        postCardCounter.Color += Convert.ToInt32(SnmpHelper.GetResponse($".1.3.6.1.4.1.2385.1.1.19.2.1.3{counter.Value}", cj));
                        break;

                }
            }

            // Setando totais onde vem em branco

            // Caso a sharp possua apenas o contador mono e color, virá zerado o contador TOTAL, 
            // portanto para os relatórios funcionarem corretamente, devemos somar os contadores MONO e COLOR
            if (printCounter.Total == 0)
            {
                // Example: with no "prints" row but 1200 black & white and 300 colour prints,
                // Total is 0 after the loop and becomes 1500; a nonzero reported Total is kept
                // even if it differs from Mono plus Color.
                printCounter.Total = printCounter.Mono + printCounter.Color;
            }
            Statistic.AddCounter(cj, printCounter);

            if (copyCounter.Total == 0)
            {
                copyCounter.Total = copyCounter.Mono + copyCounter.Color;
            }
            Statistic.AddCounter(cj, copyCounter);

            // Duplex, fax, document feeder and the per-colour total buckets are added exactly as
            // read, with no total derivation.
            Statistic.AddCounter(cj, duplexCounter);

            Statistic.AddCounter(cj, total2ColorsCounter);

            Statistic.AddCounter(cj, total3ColorsCounter);

            Statistic.AddCounter(cj, single3ColorsCounter);

            Statistic.AddCounter(cj, totalMonoCounter);

            // Recomputed unconditionally, unlike the buckets above that keep a reported nonzero
            // Total.
            otherCounter.Total = otherCounter.Color + otherCounter.Mono;
            Statistic.AddCounter(cj, otherCounter);

            if (scanStorageCounter.Total == 0)
            {
                scanStorageCounter.Total = scanStorageCounter.Mono + scanStorageCounter.Color;
            }
            Statistic.AddCounter(cj, scanStorageCounter);

            if (TotalDocFilingCounter.Total == 0)
            {
                TotalDocFilingCounter.Total = TotalDocFilingCounter.Mono + TotalDocFilingCounter.Color;
            }
            // The fax counters are added here, ahead of the filing counter, even though the filing
            // total is settled just above.
            Statistic.AddCounter(cj, faxSentCounter);
            Statistic.AddCounter(cj, faxReceivedCounter);

            Statistic.AddCounter(cj, TotalDocFeederCounter);

            Statistic.AddCounter(cj, TotalDocFilingCounter);

            if (scanMailCounter.Total == 0)
            {
                scanMailCounter.Total = scanMailCounter.Mono + scanMailCounter.Color;
            }
            Statistic.AddCounter(cj, scanMailCounter);

            // Neither the large nor the postcard bucket has a total label mapped, so Total is
            // always Mono plus Color.
            largeCounter.Total = largeCounter.Mono + largeCounter.Color;
            Statistic.AddCounter(cj, largeCounter);

            postCardCounter.Total = postCardCounter.Mono + postCardCounter.Color;
            Statistic.AddCounter(cj, postCardCounter);

        }

        /// <summary>
        /// Supplies come unchanged from the base class.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
