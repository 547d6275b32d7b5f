/*
 * Collects capability flags, firmware text, usage counters and supply part numbers for one printer
 * model over SNMP, and writes them into the PrinterDevice passed to the constructor. The
 * constructor stores that device in the inherited thisDevice field, and every override here reads
 * from or writes to it. The capability overrides set flags without querying the device.
 * GetFirmwareVersion and LoadCountersList send one SNMP request per OID through SnmpHelper, then
 * either join the replies into a single string or fold them into Counter objects registered with
 * Statistic.AddCounter. LoadCountersList chooses between two paper-size row layouts by probing one
 * OID, and LoadSuppliesList post-processes the supply list the base class fills.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels
{
    /// <summary>
    /// Model-specific overrides of the base statistics class. Every query below uses a fixed OID
    /// literal rather than walking a table, so the row and column positions are built into the
    /// code.
    /// </summary>
    public class KyoceraTaskAlfa5551ci : KyoceraStatistics
    {

        /// <summary>
        /// Only stores the device. No SNMP traffic happens here, so construction succeeds even when
        /// the device is unreachable, and every later override depends on thisDevice being set by
        /// this call.
        /// </summary>
        public KyoceraTaskAlfa5551ci(PrinterDevice printerDevice)
        {
            thisDevice = printerDevice;
        }


        public override string GetFirmwareVersion()
        {
            // The base ends with a dot so that each numeric suffix can be appended directly to
            // form a complete OID.
            var _oid = ".1.3.6.1.4.1.1347.42.5.4.1.5.";
            // The suffixes are not contiguous: 9 and 11 through 14 are skipped. The list order
            // fixes the order of the pieces in the returned string, so reordering it changes the
            // output format.
            var numericSuffixes = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 10, 15, 16, 17 };
            var fwVersion = "";

            foreach (var sufix in numericSuffixes)
            {
                // Each reply is interpolated as text and followed by the '¬' separator, so after
                // the loop the string ends with one extra separator.
                fwVersion += $"{SnmpHelper.GetResponse($"{_oid}{sufix}", thisDevice)}¬";
            }

            // Drops the trailing separator. For three replies "a", "b", "c" the loop builds
            // "a¬b¬c¬" and this returns "a¬b¬c". With the twelve fixed suffixes the result has
            // twelve pieces and eleven separators. Length - 1 is never negative because the list
            // is never empty.
            return fwVersion.Remove(fwVersion.Length - 1, 1);
        }

        /// <summary>
        /// This override and the four that follow set their flag to true unconditionally, without
        /// asking the device. The model is therefore always reported as copier, fax, colour, duplex
        /// and scan capable.
        /// </summary>
        public override void GetIsCopier()
        {
            thisDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            thisDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            thisDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            thisDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            thisDevice.IsScan = true;
        }

        /// <summary>
        /// Adds counters in a fixed sequence: general, copy, print, fax, the three scan counters,
        /// the paper-size counters for whichever layout the probe selects, and finally duplex.
        /// GetSpecificColorLevel runs between the paper sizes and duplex. Each counter is
        /// registered with Statistic.AddCounter as soon as its values are filled.
        /// </summary>
        public override void LoadCountersList()
        {
            #region GENERAL
            var generelCounter = new Counter(CounterType.General);
            // OidGeneral is inherited. Only Total is set, so this counter carries no mono or
            // colour split.
            generelCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, thisDevice);
            Statistic.AddCounter(thisDevice, generelCounter);
            #endregion

            #region COPY
            var copyCounter = new Counter(CounterType.Copy);

            // Copy, print and fax read the same three-column pattern from this table. The last OID
            // component 1 is stored as Mono, and components 2 and 3 are added together into Color.
            copyCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.2.1", thisDevice);
            copyCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.2.3", thisDevice);
            copyCounter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.2.2", thisDevice);
            // Total is derived rather than read from the device. For example, Mono 100 plus Color
            // 20 + 5 gives Color 25 and Total 125.
            copyCounter.Total = copyCounter.Mono + copyCounter.Color;

            Statistic.AddCounter(thisDevice, copyCounter);
            #endregion


            #region PRINT

            // Same layout as copy, using the .1 column of the table instead of .2.
            var printCounter = new Counter(CounterType.Print);
            printCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.1.1", thisDevice);
            printCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.1.3", thisDevice);
            printCounter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.1.2", thisDevice);
            printCounter.Total = printCounter.Mono + printCounter.Color;

            Statistic.AddCounter(thisDevice, printCounter);
            #endregion

            #region FAX
            // Uses the .3 column of the same table and is registered under the FaxReceived counter
            // type.
            var faxCounter = new Counter(CounterType.FaxReceived);
            faxCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.3.1", thisDevice);
            faxCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.3.3", thisDevice);
            faxCounter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.3.2", thisDevice);
            faxCounter.Total = faxCounter.Mono + faxCounter.Color;
            // Mono is overwritten with the combined Total. The stored fax counter therefore has
            // Mono equal to Total, while Color keeps the sum of components 2 and 3. For example,
            // 40 + 3 + 2 gives Total 45, Mono 45 and Color 5.
            faxCounter.Mono = faxCounter.Total;
            Statistic.AddCounter(thisDevice, faxCounter);

            #endregion


            #region SCAN TO (COPY, STORAGE, OTHER)
            var scanToCopyCounter = new Counter(CounterType.ScanToCopy);
            // The three scan counters fill only Total. Scan to copy comes from one table and the
            // other two come from a second table.
            scanToCopyCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.3.1.1.2", thisDevice);
            Statistic.AddCounter(thisDevice, scanToCopyCounter);

            var scanToStorageCounter = new Counter(CounterType.ScanToStorage);
            scanToStorageCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.4.1.1.3", thisDevice);
            Statistic.AddCounter(thisDevice, scanToStorageCounter);

            var scanToOtherCounter = new Counter(CounterType.ScanToOther);
            scanToOtherCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.4.1.1.4", thisDevice);
            // ScanToOther is the sum of the .4 and .1 entries. The .2 entry of that table is not
            // read at all.
            scanToOtherCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.4.1.1.1", thisDevice);
            Statistic.AddCounter(thisDevice, scanToOtherCounter);
            #endregion

            #region A3 Large-size printing
            // Probes row 11 of the paper-size table and keeps only whether the reply parses as an
            // int, discarding the value. If it parses, the device is treated as using the
            // twelve-row layout that starts with A3; otherwise the shorter layout in the else
            // branch is used.
            if (int.TryParse(SnmpHelper.GetResponse(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.11", thisDevice).ToString(), out int _))
            {
                // In this layout column 6 holds the total, column 7 the mono count and column 8
                // the colour count. Row 1 is A3, row 2 is B4 and row 3 is A4, and the remaining
                // sizes follow in the order of the code below.
                var pageA3Counter = new Counter(CounterType.A3);
                pageA3Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", thisDevice);
                pageA3Counter.Mono = pageA3Counter.Total;
                // Mono ends up holding the column-7 reading. The copy from Total on the line above
                // is replaced, and the same sequence repeats for every size in this branch.
                pageA3Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", thisDevice);
                pageA3Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", thisDevice);
                Statistic.AddCounter(thisDevice, pageA3Counter);

                var pageB4Counter = new Counter(CounterType.B4);
                pageB4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", thisDevice);
                pageB4Counter.Mono = pageB4Counter.Total;
                pageB4Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", thisDevice);
                pageB4Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", thisDevice);
                Statistic.AddCounter(thisDevice, pageB4Counter);

                // Here A4 is row 3, whereas the standard layout reads A4 from row 1. Keeping the
                // row numbers matched to the branch is what keeps each size attached to the right
                // counter.
                var pageA4Counter = new Counter(CounterType.A4);
                pageA4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", thisDevice);
                pageA4Counter.Mono = pageA4Counter.Total;
                pageA4Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", thisDevice);
                pageA4Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", thisDevice);
                Statistic.AddCounter(thisDevice, pageA4Counter);

                var pageB5Counter = new Counter(CounterType.B5);
                pageB5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", thisDevice);
                pageB5Counter.Mono = pageB5Counter.Total;
                pageB5Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", thisDevice);
                pageB5Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", thisDevice);
                Statistic.AddCounter(thisDevice, pageB5Counter);

                var pageA5Counter = new Counter(CounterType.A5);
                pageA5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", thisDevice);
                pageA5Counter.Mono = pageA5Counter.Total;
                pageA5Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", thisDevice);
                pageA5Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", thisDevice);
                Statistic.AddCounter(thisDevice, pageA5Counter);

                var pageFolioCounter = new Counter(CounterType.Folio);
                pageFolioCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", thisDevice);
                pageFolioCounter.Mono = pageFolioCounter.Total;
                pageFolioCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", thisDevice);
                pageFolioCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", thisDevice);
                Statistic.AddCounter(thisDevice, pageFolioCounter);

                // Ledger is only reported in this layout. The else branch has no Ledger, A3 or B4
                // counter.
                var pageLedgerCounter = new Counter(CounterType.Ledger);
                pageLedgerCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", thisDevice);
                pageLedgerCounter.Mono = pageLedgerCounter.Total;
                pageLedgerCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", thisDevice);
                pageLedgerCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", thisDevice);
                Statistic.AddCounter(thisDevice, pageLedgerCounter);

                var pageLegalCounter = new Counter(CounterType.Legal);
                pageLegalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", thisDevice);
                pageLegalCounter.Mono = pageLegalCounter.Total;
                pageLegalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", thisDevice);
                pageLegalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", thisDevice);
                Statistic.AddCounter(thisDevice, pageLegalCounter);

                var pageLetterCounter = new Counter(CounterType.Letter);
                pageLetterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", thisDevice);
                pageLetterCounter.Mono = pageLetterCounter.Total;
                pageLetterCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", thisDevice);
                pageLetterCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", thisDevice);
                Statistic.AddCounter(thisDevice, pageLetterCounter);

                var pageStatementCounter = new Counter(CounterType.Statement);
                pageStatementCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.10", thisDevice);
                pageStatementCounter.Mono = pageStatementCounter.Total;
                pageStatementCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.10", thisDevice);
                pageStatementCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.10", thisDevice);
                Statistic.AddCounter(thisDevice, pageStatementCounter);

                var pageUnknownPageCounter = new Counter(CounterType.UnknownPaper);
                // The unknown-paper counter adds together the last two rows, 11 and 12, in each
                // column. For example, a total of 7 in row 11 and 3 in row 12 gives Total 10.
                pageUnknownPageCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.11", thisDevice);
                pageUnknownPageCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.12", thisDevice);
                pageUnknownPageCounter.Mono = pageUnknownPageCounter.Total;
                pageUnknownPageCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.11", thisDevice);
                pageUnknownPageCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.11", thisDevice);
                // Mono and Color are summed across rows 11 and 12 in the same way as Total, after
                // Mono has been reset to the row-11 value on the line above.
                pageUnknownPageCounter.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.12", thisDevice);
                pageUnknownPageCounter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.12", thisDevice);
                Statistic.AddCounter(thisDevice, pageUnknownPageCounter);
            }

            #endregion

            #region A4 Standard-size printing

            else
            {
                // The standard layout has nine rows and starts at A4, so each size sits two rows
                // earlier than in the large-size branch, except Folio, Legal, Letter and
                // Statement, which shift further because Ledger is absent. Here Mono and Color are
                // read directly, without the intermediate copy from Total.
                var pageA4Counter = new Counter(CounterType.A4);
                pageA4Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", thisDevice);
                pageA4Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", thisDevice);
                pageA4Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", thisDevice);
                Statistic.AddCounter(thisDevice, pageA4Counter);

                var pageB5Counter = new Counter(CounterType.B5);
                pageB5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", thisDevice);
                pageB5Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", thisDevice);
                pageB5Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", thisDevice);
                Statistic.AddCounter(thisDevice, pageB5Counter);

                var pageA5Counter = new Counter(CounterType.A5);
                pageA5Counter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", thisDevice);
                pageA5Counter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", thisDevice);
                pageA5Counter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", thisDevice);
                Statistic.AddCounter(thisDevice, pageA5Counter);

                var pageFolioCounter = new Counter(CounterType.Folio);
                pageFolioCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", thisDevice);
                pageFolioCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", thisDevice);
                pageFolioCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", thisDevice);
                Statistic.AddCounter(thisDevice, pageFolioCounter);

                var pageLegalCounter = new Counter(CounterType.Legal);
                pageLegalCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", thisDevice);
                pageLegalCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", thisDevice);
                pageLegalCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", thisDevice);
                Statistic.AddCounter(thisDevice, pageLegalCounter);

                var pageLetterCounter = new Counter(CounterType.Letter);
                pageLetterCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", thisDevice);
                pageLetterCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", thisDevice);
                pageLetterCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", thisDevice);
                Statistic.AddCounter(thisDevice, pageLetterCounter);

                var pageStatementCounter = new Counter(CounterType.Statement);
                pageStatementCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", thisDevice);
                pageStatementCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", thisDevice);
                pageStatementCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", thisDevice);
                Statistic.AddCounter(thisDevice, pageStatementCounter);

                var pageUnknownPageCounter = new Counter(CounterType.UnknownPaper);
                // In this layout the unknown-paper rows are 8 and 9, summed column by column just
                // as rows 11 and 12 are above.
                pageUnknownPageCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", thisDevice);
                pageUnknownPageCounter.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", thisDevice);
                pageUnknownPageCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", thisDevice);
                pageUnknownPageCounter.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", thisDevice);
                pageUnknownPageCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", thisDevice);
                pageUnknownPageCounter.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", thisDevice);
                Statistic.AddCounter(thisDevice, pageUnknownPageCounter);
            }
            #endregion

            // Runs after all paper-size counters have been added and before the duplex counter,
            // which keeps the position of its work in this sequence.
            GetSpecificColorLevel();

            #region DUPLEX
            var pageDuplexCounter = new Counter(CounterType.Duplex);
            // Duplex reports only a total, read from a single OID in its own table.
            pageDuplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.5.1.1.2.1", thisDevice);
            Statistic.AddCounter(thisDevice, pageDuplexCounter);

            #endregion
        }


        /// <summary>
        /// The base implementation runs first and populates thisDevice.SuppliesList. This override
        /// then fills in missing part numbers on the entries already in that list.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            foreach (var supply in thisDevice.SuppliesList)
            {
                // Matches "tk" case-insensitively anywhere in the description, because the text is
                // lower-cased before the check. Entries that already have a part number are left
                // unchanged.
                if (supply.Description.ToLower().Contains("tk") && string.IsNullOrEmpty(supply.PartNumber))
                {
                    // The whole description becomes the part number. For example, a supply
                    // described as "Toner TK Black" with an empty part number ends up with
                    // PartNumber "Toner TK Black". A "Drum Unit" entry is not touched.
                    supply.PartNumber = supply.Description;
                }
            }
        }

    }
}
