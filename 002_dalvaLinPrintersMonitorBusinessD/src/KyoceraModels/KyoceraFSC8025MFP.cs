/*
 * Collects usage and paper-size page counters for one multifunction printer model over SNMP and
 * fills in missing supply part numbers. LoadCountersList first registers counters for general,
 * copy, print, fax and three scan types. It then reads the response at index 11 of the paper-size
 * total column to choose between two index layouts for the size counters. LoadSuppliesList runs
 * the inherited loader and then patches the supplies it produced. All reads and all
 * Statistic.AddCounter calls use the PrinterDevice set in the constructor, so the constructor must
 * run before either loader.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels
{
    public class KyoceraFSC8025MFP : KyoceraStatistics
    {
        /// <summary>
        /// Only stores the device that every SNMP read and AddCounter call in this class takes.
        /// </summary>
        public KyoceraFSC8025MFP(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        /// <summary>
        /// Reuses the local variable general for every counter. Each step assigns a new Counter
        /// before filling it, so a counter that was already passed to AddCounter is never changed
        /// afterwards.
        /// </summary>
        public override void LoadCountersList()
        {
            // The general counter carries only Total, read from the inherited OidGeneral.
            var general = new Counter(CounterType.General);
            general.Total = SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);
            Statistic.AddCounter(PrinterDevice, general);

            general = new Counter(CounterType.Copy);
            general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.2.1", PrinterDevice);
            general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.2.1.1.2.2", PrinterDevice);
            // For copy, Total is derived and not read. A Mono of 1200 and a Color of 300 give a
            // Total of 1500.
            general.Total = general.Mono + general.Color;
            Statistic.AddCounter(PrinterDevice, general);

            general = new Counter(CounterType.Print);
            general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1", PrinterDevice);
            general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2", PrinterDevice);
            // Print builds its Total the same way as copy, from its own mono and color reads.
            general.Total = general.Mono + general.Color;
            Statistic.AddCounter(PrinterDevice, general);

            general = new Counter(CounterType.Fax);
            // The chained assignment gives Mono and Total the same single fax value. Color is left
            // as the Counter constructor sets it.
            general.Mono = general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.1.1.1.4", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, general);

            // The three scan counters each fill only Total from one OID. Mono and Color keep
            // whatever the Counter constructor sets.
            general = new Counter(CounterType.ScanToCopy);
            general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.3.1.1.2", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, general);

            general = new Counter(CounterType.ScanToOther);
            general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.4.1.1.1", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, general);

            general = new Counter(CounterType.ScanToFax);
            general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.3.1.3.1.1.4", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, general);

            // Probes index 11 of the paper-size total column. The result decides which size layout
            // the rest of the method reads.
            var type = SnmpHelper.GetResponse(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.11", PrinterDevice);
            // If the response text parses as an int, the device is read as having twelve size
            // slots, from A3 at index 1 through an unknown pair at 11 and 12. Otherwise it is read
            // as having nine slots starting with A4 at index 1. The parsed value itself is not
            // used.
            if (int.TryParse(type.ToString(), out int value))
            {
                // In the twelve-slot layout, index 1 of each column is A3 and index 2 is B4.
                general = new Counter(CounterType.A3);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.B4);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                // Here A4 sits at index 3. In the other layout A4 is at index 1, so the same OID
                // means a different size depending on the probe.
                general = new Counter(CounterType.A4);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.B5);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.A5);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Folio);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                // Ledger, at index 7, exists only in this layout. Legal, Letter and Statement
                // follow at indices 8 to 10.
                general = new Counter(CounterType.Ledger);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Legal);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Letter);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Statement);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.10", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.10", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.10", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                // Indices 11 and 12 fold into one unknown-paper counter. Index 11 is the same
                // total OID that the probe read earlier. Totals of 30 and 5 give 35, and the mono
                // and color columns add up the same way through the two += lines.
                general = new Counter(CounterType.UnknownPaper);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.11", PrinterDevice);
                general.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.12", PrinterDevice);
                general.Mono = general.Total;
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.11", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.11", PrinterDevice);
                general.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.12", PrinterDevice);
                general.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.12", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);
            }
            else
            {
                // Nine-slot layout: A4, B5, A5, Folio, Legal, Letter and Statement take indices 1
                // to 7. A3, B4 and Ledger are not reported.
                general = new Counter(CounterType.A4);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.B5);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.A5);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Folio);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Legal);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Letter);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                general = new Counter(CounterType.Statement);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);

                // Here the unknown pair is indices 8 and 9. Total, Mono and Color each add their
                // two reads, so 12 and 3 give 15.
                general = new Counter(CounterType.UnknownPaper);
                general.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", PrinterDevice);
                general.Total += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", PrinterDevice);
                general.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", PrinterDevice);
                general.Mono += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", PrinterDevice);
                general.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", PrinterDevice);
                general.Color += SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", PrinterDevice);
                Statistic.AddCounter(PrinterDevice, general);
            }
        }

        /// <summary>
        /// Calls the base loader first and then only edits the supplies it left in
        /// PrinterDevice.SuppliesList. Nothing is added or removed.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            foreach (var supply in PrinterDevice.SuppliesList)
            {
                // A case-insensitive "tk" anywhere in the description copies the whole description
                // into PartNumber, but only when PartNumber is null or empty, so part numbers the
                // base loader already set are kept.
                if (supply.Description.ToLower().Contains("tk") && string.IsNullOrEmpty(supply.PartNumber))
                    supply.PartNumber = supply.Description;
            }
        }
    }
}
