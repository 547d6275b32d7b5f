/*
 * Reads page counters for one printer model over SNMP and fills in missing supply part numbers.
 * The constructor binds the PrinterDevice that every query and every Statistic.AddCounter call
 * below uses. LoadCountersList builds one Counter per usage type or paper size, fills it from SNMP
 * integer reads, and registers it. LoadSuppliesList lets the inherited loader run first and then
 * adjusts the supplies it left on the device. Paper-size counters come from three parallel OID
 * columns, ending .6, .7 and .8 before the index, for total, mono and color, and the last index
 * picks the size.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.KyoceraModels
{
    public class KyoceraFSC5400DN : KyoceraStatistics
    {
        /// <summary>
        /// Only stores the device. Every SNMP read and every AddCounter call in this class takes
        /// PrinterDevice, so it must be set before either loader runs.
        /// </summary>
        public KyoceraFSC5400DN(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        /// <summary>
        /// Calls the base loader first, so the loop below sees only the supplies that
        /// base.LoadSuppliesList leaves in PrinterDevice.SuppliesList, and then patches them in
        /// place.
        /// </summary>
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
            foreach (var supply in PrinterDevice.SuppliesList)
            {
                // The match ignores case because the description is lowercased first, and an
                // existing part number is never overwritten. A supply described as "Tk 99 Cyan"
                // with an empty PartNumber gets PartNumber "Tk 99 Cyan", the full original text
                // and not only the matched part.
                if (supply.Description.ToLower().Contains("tk") && string.IsNullOrEmpty(supply.PartNumber))
                    supply.PartNumber = supply.Description;
            }
        }

        /// <summary>
        /// Reads each counter with its own SNMP request and adds it at once, so the counters reach
        /// Statistic in the order written here: general, print, then the paper sizes, ending with
        /// unknown.
        /// </summary>
        public override void LoadCountersList()
        {
            var general = new Commons.Counters.Counter(Commons.Counters.CounterType.General);
            general.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(OidGeneral, PrinterDevice);
            Statistic.AddCounter(PrinterDevice, general);

            var print = new Commons.Counters.Counter(Commons.Counters.CounterType.Print);
            // The print Total is read from its own OID and not summed from Mono and Color, so the
            // three values may not add up.
            print.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.43.10.1.1.12.1.1", PrinterDevice);
            print.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.1", PrinterDevice);
            print.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.2.1.1.3.1.2", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, print);

            var a4 = new Commons.Counters.Counter(Commons.Counters.CounterType.A4);
            a4.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.1", PrinterDevice);
            a4.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.1", PrinterDevice);
            a4.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.1", PrinterDevice);
            // A mono device whose A4 mono and color columns both read 0 would otherwise show all
            // its A4 pages under neither. With Total 5000, Mono 0 and Color 0 on a device whose
            // IsColor is false, Mono becomes 5000. Only the A4 counter gets this fallback.
            if (!PrinterDevice.IsColor && a4.Mono == 0 && a4.Color == 0)
                a4.Mono = a4.Total;
            Statistic.AddCounter(PrinterDevice, a4);

            // B5 through Statement use indices 2 to 7 of the same three columns that A4 reads at
            // index 1.
            var b5 = new Commons.Counters.Counter(Commons.Counters.CounterType.B5);
            b5.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.2", PrinterDevice);
            b5.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.2", PrinterDevice);
            b5.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.2", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, b5);

            var a5 = new Commons.Counters.Counter(Commons.Counters.CounterType.A5);
            a5.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.3", PrinterDevice);
            a5.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.3", PrinterDevice);
            a5.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.3", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, a5);

            var folio = new Commons.Counters.Counter(Commons.Counters.CounterType.Folio);
            folio.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.4", PrinterDevice);
            folio.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.4", PrinterDevice);
            folio.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.4", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, folio);

            var legal = new Commons.Counters.Counter(Commons.Counters.CounterType.Legal);
            legal.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.5", PrinterDevice);
            legal.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.5", PrinterDevice);
            legal.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.5", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, legal);

            var letter = new Commons.Counters.Counter(Commons.Counters.CounterType.Letter);
            letter.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.6", PrinterDevice);
            letter.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.6", PrinterDevice);
            letter.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.6", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, letter);

            var statement = new Commons.Counters.Counter(Commons.Counters.CounterType.Statement);
            statement.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.7", PrinterDevice);
            statement.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.7", PrinterDevice);
            statement.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.7", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, statement);

            // Indices 8 and 9 of each column fold into one counter. With totals of 40 at index 8
            // and 2 at index 9, Total is 42, and Mono and Color add up the same way.
            var unknown = new Commons.Counters.Counter(Commons.Counters.CounterType.UnknownPaper);
            unknown.Total = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.8", PrinterDevice);
            unknown.Total += SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.6.1.9", PrinterDevice);
            unknown.Mono = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.8", PrinterDevice);
            unknown.Mono += SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.7.1.9", PrinterDevice);
            unknown.Color = SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.8", PrinterDevice);
            unknown.Color += SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1347.42.2.1.1.1.8.1.9", PrinterDevice);
            Statistic.AddCounter(PrinterDevice, unknown);
        }
    }
}
