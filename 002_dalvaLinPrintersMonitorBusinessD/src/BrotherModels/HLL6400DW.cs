/*
 * Collects page counters and supply levels for one printer over SNMP and writes them to the
 * PrinterDevice given to the constructor. The capability overrides set IsCopier, IsFax, IsColor
 * and IsScan to false and IsDuplex to true as constants, without reading them from the device.
 * LoadCountersList reads fixed vendor OIDs for general, scan, print, other and duplex totals. It
 * then walks the indexed paper-size table and adds one counter for each recognised code.
 * LoadSuppliesList runs HL5340D's supply loading against the same device, then filters and retypes
 * the list that loading leaves on the device.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    /// <summary>
    /// Model-specific BrotherStatistics that fixes the capability flags and overrides counter and
    /// supply loading.
    /// </summary>
    public class HLL6400DW : BrotherStatistics
    {
        /// <summary>
        /// Stores the device in the inherited _printerDevice field; every override below reads or
        /// writes it.
        /// </summary>
        public HLL6400DW(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        /// <summary>
        /// These capability answers are constants, so nothing the device reports can change them.
        /// </summary>
        public override void GetIsCopier()
        {
            _printerDevice.IsCopier = false;
        }
        public override void GetIsFax()
        {
            _printerDevice.IsFax = false;
        }
        /// <summary>
        /// With IsColor false, the !IsColor checks in LoadCountersList copy Total into Mono,
        /// provided this override has run before counters are loaded.
        /// </summary>
        public override void GetIsColor()
        {
            _printerDevice.IsColor = false;
        }
        public override void GetIsDuplex()
        {
            _printerDevice.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            _printerDevice.IsScan = false;
        }
        public override void LoadCountersList()
        {
            var printCounter = new Counter(CounterType.General);
            // The general total comes from the inherited OidGeneral, with no Mono or Color split.
            printCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, printCounter);

            //apenas scaner
            var scanCounter = new Counter(CounterType.Scan);
            // The scan total is the sum of three table entries ending .1, .2 and .3; for example,
            // 7 + 3 + 0 gives 10.
            scanCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", _printerDevice);
            scanCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", _printerDevice);
            scanCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", _printerDevice);
            Statistic.AddCounter(_printerDevice, scanCounter);

            var printCounter1 = new Counter(CounterType.Print);
            // The print total is read from entry .1 of the ...52.21 table; a reading of zero or
            // below falls back to entry .1 of the ...52.31 table.
            printCounter1.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", _printerDevice);
            if (printCounter1.Total <= 0)
            {
                printCounter1.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.31.1.3.1", _printerDevice);
            }
            // On a monochrome device Mono starts out equal to Total.
            if (!_printerDevice.IsColor)
                printCounter1.Mono = printCounter1.Total;

            // Color is read from entry .5. When Color is positive, Mono becomes Total minus Color:
            // Total 1000 and Color 200 give Mono 800. When Color is zero or below, Mono keeps
            // whatever the IsColor check set.
            printCounter1.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", _printerDevice);
            if (printCounter1.Color > 0)
            {
                printCounter1.Mono = printCounter1.Total - printCounter1.Color;
            }
            Statistic.AddCounter(_printerDevice, printCounter1);

            var otherCounter = new Counter(CounterType.Other);
            // The Other counter reads entry .2 of the same table and is counted as entirely
            // monochrome.
            otherCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", _printerDevice);
            otherCounter.Mono = otherCounter.Total;
            Statistic.AddCounter(_printerDevice, otherCounter);

            var duplexCounter = new Counter(CounterType.Duplex);
            // The duplex total adds entries .3 and .4, for example 40 + 12 = 52, and Mono mirrors
            // the sum.
            duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", _printerDevice);
            duplexCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", _printerDevice);
            duplexCounter.Mono = duplexCounter.Total;
            Statistic.AddCounter(_printerDevice, duplexCounter);

            // Finds the row count of the paper-size table. count is incremented before each probe,
            // and the loop stops at the first index whose response is null or empty. With rows 1
            // and 2 present and row 3 missing, count ends at 3 and the loop below visits rows 1
            // and 2; if row 1 is missing, no paper counters are added.
            var count = 0;
            var countSize = 0;
            do
            {
                count++;
            } while (!string.IsNullOrEmpty(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + count, _printerDevice)?.ToString()));

            // Paper loop begin
            for (int i = 1; i < count; i++)
            {
                // Rows whose code does not parse as an integer are skipped; for the other rows,
                // index i also addresses the count in the ...52.1.1.3 column.
                if (!int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2." + i, _printerDevice).ToString(), out countSize)) continue;

                // Each recognised code selects one CounterType and adds one counter for that row;
                // unlisted codes add nothing. Codes sharing a type, such as 2 and 892 for Letter,
                // can produce more than one counter of the same type. Mono copies Total only on a
                // monochrome device.
                switch (countSize)
                {
                    case 999:
                        {
                            var oCounter = new Counter(CounterType.UnknownPaper);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 26:
                    case 893:
                    case 894:
                        {
                            var oCounter = new Counter(CounterType.A4);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 898:
                        {
                            var oCounter = new Counter(CounterType.A4_Letter);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 27:
                        {
                            var oCounter = new Counter(CounterType.A3);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 25:
                    case 910:
                        {
                            var oCounter = new Counter(CounterType.A5);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 46:
                        {
                            var oCounter = new Counter(CounterType.B4);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 45:
                    case 100:
                    case 899:
                        {
                            var oCounter = new Counter(CounterType.B5);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 890:
                        {
                            var oCounter = new Counter(CounterType.Ledger);
                            oCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 891:
                        {
                            var oCounter = new Counter(CounterType.A3AndBiggerSizes);
                            oCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 2:
                    case 892:
                        {
                            var oCounter = new Counter(CounterType.Letter);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 3:
                    case 909:
                        {
                            var oCounter = new Counter(CounterType.Legal);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 1:
                    case 895:
                        {
                            var oCounter = new Counter(CounterType.Executive);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                    case 903:
                        {
                            var oCounter = new Counter(CounterType.Folio);
                            oCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3." + i, _printerDevice);
                            if (!_printerDevice.IsColor)
                                oCounter.Mono = oCounter.Total;
                            Statistic.AddCounter(_printerDevice, oCounter);
                        }
                        continue;
                }
            }
            // Paper loop end

        }
        /// <summary>
        /// Supply loading is delegated to an HL5340D built on the same device; the list that call
        /// leaves on _printerDevice is then edited in place.
        /// </summary>
        public override void LoadSuppliesList()
                {
                    HL5340D oHL5340D = new HL5340D(_printerDevice);
                    oHL5340D.LoadSuppliesList();

                    // ToList takes a snapshot, so removing items from _printerDevice.SuppliesList
                    // inside the loop does not disturb the enumeration.
                    foreach (var sup in _printerDevice.SuppliesList.ToList())
                    {
                        // Removes every supply of Ink type and every supply whose description
                        // contains "laser unit" or "fuser unit", ignoring case. Unlike the
                        // HLL6300DW filtering, this is not limited to the first match.
                        if (sup.Type == Commons.Supplies.SupplyType.Ink ||
                            sup.Description.ToLower().Contains("laser unit") ||
                            sup.Description.ToLower().Contains("fuser unit"))
                        {
                            _printerDevice.SuppliesList.Remove(sup);
                        }

                        // Supplies whose description mentions "pf kit" are retyped as PaperFeed
                        // and stay in the list.
                        if (sup.Description.ToLower().Contains("pf kit"))
                        {
                            sup.Type = Commons.Supplies.SupplyType.PaperFeed;
                        }

                        // Any description containing "laser" gets the Laser type. This check runs
                        // after the pf kit check, so a description containing both words ends up
                        // as Laser. Items already removed as "laser unit" are retyped too, but
                        // they are no longer in the device list.
                        if (sup.Description.ToLower().Contains("laser"))
                        {
                            sup.Type = Commons.Supplies.SupplyType.Laser;
                        }
                    }
                }
    }
}
