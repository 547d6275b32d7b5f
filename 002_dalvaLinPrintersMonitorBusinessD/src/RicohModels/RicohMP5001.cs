/*
 * Reads a fixed set of page counters from one printer over SNMP and hands each one to
 * Statistic.AddCounter for that printer. The constructor stores the device in TargetPrinter, and
 * every SNMP read in LoadCountersList then uses it, so it must be set before the counters are
 * loaded. Supplies come entirely from the RicohStatistics base logic.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMp5001 device class
    /// </summary>
    public class RicohMP5001 : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMP5001"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMP5001(PrinterDevice printerDevice)
        {
            // Every SNMP query below is addressed to this device, and nothing else in this class
            // sets it.
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            // The General counter sets only Total; Mono and Color stay as the Counter constructor
            // leaves them.
            Counter newCounter = new Counter(CounterType.General);
            newCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Print);
            // The chained assignment reads the counter once and stores the same value in both Mono
            // and Total.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Copy);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.2", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.FaxReceived);
            // As with General, only Total is filled for received faxes.
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.4", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.A3AndBiggerSizes);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.9", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Duplex);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.10", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Scan);
            newCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.30", TargetPrinter);
            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.29", TargetPrinter);
            // Total is the sum of the two reads, so 1200 mono and 300 color scans give 1500.
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);
        }

        /// <summary>
        /// Loads the supplies list.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // Adds nothing to the inherited supply handling.
            base.LoadSuppliesList();
        }
    }
}
