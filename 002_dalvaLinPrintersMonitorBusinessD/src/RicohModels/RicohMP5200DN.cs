/*
 * Collects a short list of usage counters over SNMP for one printer: the general count, prints,
 * large-size pages and duplex pages, each stored with Mono equal to Total. No copy, fax or scan
 * counters are read. The constructor must store the device first, because every read uses
 * TargetPrinter.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMp5200DN device Class
    /// </summary>
    public class RicohMP5200DN : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMP5200DN"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMP5200DN(PrinterDevice printerDevice)
        {
            // TargetPrinter is the device that every GetResponseInt32 call below queries.
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter newCounter = new Counter(CounterType.General);
            // Each block creates a new Counter, fills Mono and Total from a single SNMP read, then
            // registers it.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Print);
            // Print here reads .9.2, and the OIDs in this method are passed without a leading dot.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32("1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.2", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.A3AndBiggerSizes);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32("1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.5", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Duplex);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32("1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);
        }

        /// <summary>
        /// Loads the supplies list.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // Only the inherited supply logic runs.
            base.LoadSuppliesList();
        }
    }
}
