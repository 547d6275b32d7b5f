/*
 * Reads this printer's usage counters over SNMP and passes each one to Statistic.AddCounter for
 * the device set in the constructor. Most counters store one read as both Mono and Total, while
 * the scan counter combines separate color and mono reads. There is no supply override here, so
 * supply loading is whatever RicohStatistics does.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMP9002 device class
    /// </summary>
    public class RicohMP9002 : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMP9002"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMP9002(PrinterDevice printerDevice)
        {
            // All SNMP reads in LoadCountersList go to this device.
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            Counter newCounter = new Counter(CounterType.General);
            // For General, Mono equals Total, both taken from a single read of the inherited
            // OidGeneral.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(OidGeneral, TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Print);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.6", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Copy);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.2", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.FaxReceived);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.4", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.A3);
            // This model records the .9.9 value under CounterType.A3.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.9", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Duplex);
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.10", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.FaxSent);
            // FaxSent reads .9.28, which is the same OID that Scan's Mono reads below, so both
            // hold the same number.
            newCounter.Mono = newCounter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.28", TargetPrinter);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Scan);
            // Color is read before Mono, but the order has no effect because Total is computed
            // only after both are set.
            newCounter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.27", TargetPrinter);
            newCounter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.367.3.2.1.2.19.5.1.9.28", TargetPrinter);
            // Total is Mono plus Color, so 400 and 100 give 500.
            newCounter.Total = newCounter.Mono + newCounter.Color;
            // Scan is the last counter added, and the method returns without touching supplies.
            Statistic.AddCounter(this.TargetPrinter, newCounter);
        }
    }
}
