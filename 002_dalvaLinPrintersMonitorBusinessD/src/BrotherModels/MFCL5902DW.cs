/*
 * Collects usage counters and maintenance supplies over SNMP for a device reported as mono, and
 * stores them on the PrinterDevice given to the constructor. The capability overrides set fixed
 * flags. LoadCountersList reads job-type totals, then walks a paper-size table row by row and
 * turns each recognised size code into its own counter through Statistic.AddCounter.
 * LoadSuppliesList reads a maintenance blob and turns it into a byte list.
 * PrivateMibInfoMaintenance parses that list into supplies, which are filtered before the device
 * gets them. The paper-size counters fill Mono only while IsColor is false, so GetIsColor has to
 * run before LoadCountersList.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Counter = dalvaLin.PrintersMonitor.Business.Commons.Counters.Counter;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels
{
    public class MFCL5902DW : BrotherStatistics
    {
        /// <summary>
        /// Keeps the device on the base-class field that every SNMP query and AddCounter call in
        /// this class reads.
        /// </summary>
        public MFCL5902DW(PrinterDevice printerDevice)
        {
            base.printerDevice = printerDevice;
        }

        /// <summary>
        /// Reports mono, matching every job-type counter below, which copies Total into Mono. With
        /// this flag, the paper-size counters also get Mono filled.
        /// </summary>
        public override void GetIsColor()
        {
            printerDevice.IsColor = false;
        }

        /// <summary>
        /// Capability flags are constants for this model; none of them is queried from the device.
        /// </summary>
        public override void GetIsDuplex() => printerDevice.IsDuplex = true;

        public override void GetIsFax() => printerDevice.IsFax = true;

        public override void GetIsCopier() => printerDevice.IsCopier = true;

        public override void GetIsScan() => printerDevice.IsScan = true;

        public override void LoadCountersList()
        {
            // OidGeneral comes from the base class. General and Scan are the only job counters
            // here that get no Mono value.
            var generalCounter = new Counter(CounterType.General);
            generalCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice);
            Statistic.AddCounter(printerDevice, generalCounter);

            var scanCounter = new Counter(CounterType.Scan);
            // The scan total sums three sibling entries ending .1, .2 and .3; for example, 100 +
            // 20 + 5 gives 125.
            scanCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.1", printerDevice) +
                SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.2", printerDevice) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.54.2.2.1.3.3", printerDevice);
            Statistic.AddCounter(printerDevice, scanCounter);

            var printCounter = new Counter(CounterType.Print);
            // Print, Copy, Fax and Other each read one entry of the .52.21.1.3 table, indices 1 to
            // 4, and copy Total into Mono because the device is reported as mono.
            printCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.1", printerDevice);
            printCounter.Mono = printCounter.Total;
            Statistic.AddCounter(printerDevice, printCounter);

            var copyCounter = new Counter(CounterType.Copy);
            copyCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.2", printerDevice);
            copyCounter.Mono = copyCounter.Total;
            Statistic.AddCounter(printerDevice, copyCounter);

            var faxCounter = new Counter(CounterType.Fax);
            faxCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.3", printerDevice);
            faxCounter.Mono = faxCounter.Total;
            Statistic.AddCounter(printerDevice, faxCounter);

            var others = new Counter(CounterType.Other);
            others.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.4", printerDevice);
            others.Mono = others.Total;
            Statistic.AddCounter(printerDevice, others);

            var duplexCounter = new Counter(CounterType.Duplex);
            // Duplex sums indices 5 to 8 of the same table, the entries right after the four
            // job-type entries read above.
            duplexCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.5", printerDevice) +
                SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.6", printerDevice) +
                SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.7", printerDevice) +
                SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.21.1.3.8", printerDevice);
            duplexCounter.Mono = duplexCounter.Total;
            Statistic.AddCounter(printerDevice, duplexCounter);

            // counterPaperSizeOID ends up as the first index whose size-code entry is missing or
            // empty; paperSize receives each parsed code.
            var counterPaperSizeOID = 0;
            var paperSize = 0;
            // The probe starts at index 1 because the increment runs before the first query.
            // Example: if indices 1, 2 and 3 answer and index 4 returns null or empty text, the
            // loop stops with counterPaperSizeOID = 4. The ?. operator makes a null response count
            // as missing.
            do
            {
                counterPaperSizeOID++;
            } while (!String.IsNullOrEmpty(SnmpHelper.GetResponse($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2.{counterPaperSizeOID}", printerDevice)?.ToString()));

            // Visits indices 1 to counterPaperSizeOID - 1 and re-reads each size code the probe
            // found; an empty table, where the probe stopped at 1, runs no iterations. The count
            // column .52.1.1.3 is read with the same index, so each code stays paired with the
            // count from its own row.
            for (int loop = 1; loop < counterPaperSizeOID; loop++)
            {
                // A code that does not parse as an integer skips the row, and a code that matches
                // no case below adds nothing.
                if (Int32.TryParse(SnmpHelper.GetResponse($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.2.{loop}", printerDevice).ToString(), out paperSize))
                {
                    // Several codes share one counter type; for example, 26, 893 and 894 all
                    // become A4. Each matching row makes its own AddCounter call, so two A4 rows
                    // hand two separate A4 counters to Statistic.
                    switch (paperSize)
                    {
                        case 999:
                            var unknownPaperCounter = new Counter(CounterType.UnknownPaper);
                            unknownPaperCounter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            // IsColor is set to false by GetIsColor, so Mono is filled whenever
                            // that runs first.
                            if (!printerDevice.IsColor)
                                unknownPaperCounter.Mono = unknownPaperCounter.Total;
                            Statistic.AddCounter(printerDevice, unknownPaperCounter);
                            break;
                        case 26:
                        case 893:
                        case 894:
                            var A4Counter = new Counter(CounterType.A4);
                            A4Counter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                A4Counter.Mono = A4Counter.Total;
                            Statistic.AddCounter(printerDevice, A4Counter);
                            break;
                        case 898:
                            var A4_agkCounter = new Counter(CounterType.A4_Letter);
                            A4_agkCounter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                A4_agkCounter.Mono = A4_agkCounter.Total;
                            Statistic.AddCounter(printerDevice, A4_agkCounter);
                            break;
                        case 27:
                            var A3Counter = new Counter(CounterType.A3);
                            A3Counter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                A3Counter.Mono = A3Counter.Total;
                            Statistic.AddCounter(printerDevice, A3Counter);
                            break;
                        case 25:
                        case 910:
                            var A5Counter = new Counter(CounterType.A5);
                            A5Counter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                A5Counter.Mono = A5Counter.Total;
                            Statistic.AddCounter(printerDevice, A5Counter);
                            break;
                        case 46:
                            var B4Counter = new Counter(CounterType.B4);
                            B4Counter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                B4Counter.Mono = B4Counter.Total;
                            Statistic.AddCounter(printerDevice, B4Counter);
                            break;
                        case 45:
                        case 100:
                        case 899:
                            var B5Counter = new Counter(CounterType.B5);
                            B5Counter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                B5Counter.Mono = B5Counter.Total;
                            Statistic.AddCounter(printerDevice, B5Counter);
                            break;
                        case 890:
                            var ledgerCounter = new Counter(CounterType.Ledger);
                            ledgerCounter.Total += SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                ledgerCounter.Mono = ledgerCounter.Total;
                            Statistic.AddCounter(printerDevice, ledgerCounter);
                            break;
                        case 891:
                            var A3_agkCounter = new Counter(CounterType.A3AndBiggerSizes);
                            A3_agkCounter.Total += SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                A3_agkCounter.Mono = A3_agkCounter.Total;
                            Statistic.AddCounter(printerDevice, A3_agkCounter);
                            break;
                        case 2:
                        case 892:
                            var letterCounter = new Counter(CounterType.Letter);
                            letterCounter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                letterCounter.Mono = letterCounter.Total;
                            Statistic.AddCounter(printerDevice, letterCounter);
                            break;
                        case 3:
                        case 909:
                            var legalCounter = new Counter(CounterType.Legal);
                            legalCounter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                legalCounter.Mono = legalCounter.Total;
                            Statistic.AddCounter(printerDevice, legalCounter);
                            break;
                        case 1:
                        case 895:
                            var executiveCounter = new Counter(CounterType.Executive);
                            executiveCounter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                executiveCounter.Mono = executiveCounter.Total;
                            Statistic.AddCounter(printerDevice, executiveCounter);
                            break;

                        case 903:
                            var folioCounter = new Counter(CounterType.Folio);
                            folioCounter.Total = SnmpHelper.GetResponseInt32($".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.52.1.1.3.{loop}", printerDevice);
                            if (!printerDevice.IsColor)
                                folioCounter.Mono = folioCounter.Total;
                            Statistic.AddCounter(printerDevice, folioCounter);
                            break;
                    }
                }
                else
                    continue;
            }
        }

        /// <summary>
        /// Reads the maintenance OID as text first; the base-class supply loading runs only when
        /// that text is blank.
        /// </summary>
        public override void LoadSuppliesList()
        {
            string brInfoMaintenance = SnmpHelper.GetResponse(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", printerDevice).ToString();

            // Trim makes a response of only whitespace count as empty too.
            if (brInfoMaintenance.Trim() == String.Empty)
            {
                base.LoadSuppliesList();
                return;
            }

            try
            {
                string[] brInfoMaintenanceArray = null;

                // When the text has no " ff" or "-ff" pair, the raw bytes are read again and
                // formatted by BitConverter.ToString as upper-case hex pairs joined by '-', so
                // bytes 01 04 20 become "01-04-20". Otherwise the text form is parsed as received.
                if(!brInfoMaintenance.ToLower().Contains(" ff") && !brInfoMaintenance.ToLower().Contains("-ff"))
                {
                    brInfoMaintenance = BitConverter.ToString(SnmpHelper.GetResponseArray(".1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0", printerDevice) as byte[]).Trim();
                    // Each Replace chain runs the longest pattern first. If "01-04-20" ran first,
                    // it would turn "01-04-20-20-20" into "01-04-00-20-20", which the longer
                    // patterns no longer match, and two 20 bytes would stay. In this order all
                    // three become 00.
                    brInfoMaintenance = brInfoMaintenance.Replace("01-04-20-20-20","01-04-00-00-00").Replace("01-04-20-20", "01-04-00-00").Replace("01-04-20", "01-04-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-03-20-20", "01-03-00-00").Replace("01-03-20", "01-03-00");
                    brInfoMaintenance = brInfoMaintenance.Replace("01-02-20", "01-02-00");
                }

                // BitConverter output is separated by dashes. A single piece means the text used
                // spaces instead, so it is split again on ' '.
                brInfoMaintenanceArray = brInfoMaintenance.Trim().Split('-');

                if (brInfoMaintenanceArray.Length == 1)
                    brInfoMaintenanceArray = brInfoMaintenance.Trim().Split(' ');

                List<Byte> brInfoMaintenanceList = new List<Byte>();
                // Each piece must be a one-byte hex value such as "1A". An empty piece from
                // doubled separators or a longer token makes Byte.Parse throw, and the catch below
                // passes that on.
                foreach (String str in brInfoMaintenanceArray)
                    brInfoMaintenanceList.Add(Byte.Parse(str, System.Globalization.NumberStyles.HexNumber));

                // DoParser has to run before SuppliesList is read; the parser's own list is the
                // one that is filtered and kept in the end.
                PrivateMibInfoMaintenance privateMibInfoMaintenance = new PrivateMibInfoMaintenance(brInfoMaintenanceList);
                privateMibInfoMaintenance.DoParser();
                // The device gets a copy, so the loops below can iterate it while entries are
                // removed from the parser's list.
                printerDevice.SuppliesList = new List<Supply>(privateMibInfoMaintenance.SuppliesList);

                // Only the first supply whose description contains "fuser unit" is removed; the
                // break stops after one match.
                foreach (var supply in printerDevice.SuppliesList)
                    if (supply.Description.ToLower().IndexOf("fuser unit") > -1)
                    {
                        privateMibInfoMaintenance.SuppliesList.Remove(supply);
                        break;
                    }

                // Likewise, only the first "laser unit" entry is removed.
                foreach (var supply in printerDevice.SuppliesList)
                    if (supply.Description.ToLower().IndexOf("laser unit") > -1)
                    {
                        privateMibInfoMaintenance.SuppliesList.Remove(supply);
                        break;
                    }

                // Every supply whose description contains "ink" anywhere is removed, because this
                // loop has no break.
                foreach (var supply in printerDevice.SuppliesList.ToList())
                    if (supply.Description.ToLower().IndexOf("ink") > -1)
                        privateMibInfoMaintenance.SuppliesList.Remove(supply);

                // The device now points at the filtered parser list, in place of the copy used for
                // iteration.
                printerDevice.SuppliesList = privateMibInfoMaintenance.SuppliesList;

                // PhotoConductor entries get Black as their colorant, matching the mono flag.
                foreach (Supply s in printerDevice.SuppliesList)
                {
                    if (s.Type == SupplyType.PhotoConductor)
                        s.ColorantValue = "Black";
                }
            }
            catch
            {
                // Rethrows unchanged, so parse errors reach the caller with their original type
                // and stack trace.
                throw;
            }
        }



    }
}
