/*
 * Queries one printer over SNMP for its usage counters and registers each one with
 * Statistic.AddCounter under that printer. Every read in LoadCountersList targets the device the
 * constructor stores in TargetPrinter, so that assignment has to happen first. Counters are built
 * one block at a time, each as a fresh Counter instance, so reassigning the newCounter variable
 * leaves the counters already registered untouched. Supply loading is left to RicohStatistics.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMp5002 device class
    /// </summary>
    public sealed class RicohMP5002 : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMP5002"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMP5002(PrinterDevice printerDevice)
        {
            // This is the only place in the class that sets the device all counter reads query.
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter newCounter = new Counter(CounterType.General);
            // Mono and Total are filled from one read of OidGeneral, so Mono always equals Total
            // for General here.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Print);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Copy);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.2", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.FaxReceived);
            // Received faxes get only Total; Mono is not assigned.
            newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.4", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.A3AndBiggerSizes);
            // A3AndBiggerSizes, and Duplex below, each reuse one read for both Mono and Total.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.9", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Duplex);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.10", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Scan);
            // Scan mono comes from .9.28 and scan color from .9.27; Total is their sum, so 800 and
            // 200 give 1000.
            newCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.28", TargetPrinter);
            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.27", TargetPrinter);
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);
        }

        /// <summary>
        /// Loads the supplies list.
        /// </summary>
        public override void LoadSuppliesList()
        {
            // Keeps the RicohStatistics supply behaviour unchanged.
            base.LoadSuppliesList();
        }
    }
}
