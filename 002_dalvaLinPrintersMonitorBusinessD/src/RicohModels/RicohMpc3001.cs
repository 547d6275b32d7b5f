/*
 * Fills this printer's counter list from numbered counters served by a RicohDefaultHelper bound to
 * the target device, rather than from raw OIDs. Each block builds a new Counter, sets its fields
 * from helper reads or from sums and differences of them, and registers it with
 * Statistic.AddCounter. After all counters are added, a final pass rewrites the counters of
 * printers whose IsColor flag is false, so that flag must already be set when LoadCountersList
 * runs.
 */
namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    using dalvaLin.PrintersMonitor.Business.Commons.Counters;
    using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
    using dalvaLin.PrintersMonitor.Business.Commons.Printer;
    using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines;
    using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

    /// <summary>
    /// RicohMpc3001 device class
    /// </summary>
    public class RicohMPC3001 : RicohStatistics
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RicohMPC3001"/> class.
        /// </summary>
        /// <param name="printerDevice">The printer device.</param>
        public RicohMPC3001(PrinterDevice printerDevice)
        {
            // The helper created in LoadCountersList is bound to this device.
            this.TargetPrinter = printerDevice;
        }

        /// <summary>
        /// Loads the counters list.
        /// </summary>
        public override void LoadCountersList()
        {
            // One helper instance serves every GetCounter call in this method.
            RicohDefaultHelper helper = new RicohDefaultHelper(TargetPrinter);
            Counter newCounter = new Counter(CounterType.General);
            // General takes Total, Mono and Color each from its own helper counter, so Total is
            // not recomputed from the parts.
            newCounter.Total = helper.GetCounter(10);
            newCounter.Mono = helper.GetCounter(609);
            newCounter.Color = helper.GetCounter(608);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Print);
            newCounter.Total = helper.GetCounter(400);
            newCounter.Mono = helper.GetCounter(607);
            newCounter.Color = helper.GetCounter(606);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Copy);
            newCounter.Mono = helper.GetCounter(605);
            newCounter.Color = helper.GetCounter(604);
            // Copy Total is Mono plus Color, so 600 and 150 give 750.
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.FaxReceived);
            newCounter.Mono = helper.GetCounter(300);
            newCounter.Color = helper.GetCounter(361);
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.FaxSent);
            // FaxSent stores a single read in both Total and Mono.
            newCounter.Total = newCounter.Mono = helper.GetCounter(872);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.SendTx);
            newCounter.Mono = helper.GetCounter(871);
            newCounter.Color = helper.GetCounter(870);
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Scan);
            newCounter.Mono = helper.GetCounter(874);
            newCounter.Color = helper.GetCounter(873);
            newCounter.Total = newCounter.Mono + newCounter.Color;
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.A3);
            newCounter.Total = helper.GetCounter(700);
            newCounter.Color = helper.GetCounter(610);
            // A3 Mono is Total minus Color. If that result is negative, both parts are reset to 0
            // and Total is kept, so Total 50 with Color 80 ends as Mono 0, Color 0, Total 50.
            newCounter.Mono = newCounter.Total - newCounter.Color;
            if (newCounter.Mono < 0)
            {
                newCounter.Mono = 0;
                newCounter.Color = 0;
            }

            Statistic.AddCounter(this.TargetPrinter, newCounter);

            newCounter = new Counter(CounterType.Duplex);
            newCounter.Total = helper.GetCounter(701);
            Statistic.AddCounter(this.TargetPrinter, newCounter);

            // For a printer not flagged as color, every counter in CountersList except Scan and
            // SendTx gets Mono set to its Total, and Color is left as read.
            if (!this.TargetPrinter.IsColor)
            {
                foreach (Counter newAuxCounter in this.TargetPrinter.CountersList)
                {
                    if (newAuxCounter.Type != CounterType.Scan && newAuxCounter.Type != CounterType.SendTx)
                    {
                        newAuxCounter.Mono = newAuxCounter.Total;
                    }
                }
            }
        }
    }
}
