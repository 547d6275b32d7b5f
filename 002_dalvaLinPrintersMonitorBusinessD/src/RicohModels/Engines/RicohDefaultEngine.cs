/*
 * Reads every Ricoh counter by its numeric ID through one RicohDefaultHelper created per
 * LoadCountersList call, from the device the constructor stored. Each counter is filled and passed
 * to Statistic.AddCounter before the next is built, so the variable can be reused. Where the
 * device gives no total, Total is Mono plus Color.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    /// <summary>
    /// Default Ricoh counter engine: general, print, copy, fax, send, scan, A3 and duplex, read by
    /// counter ID through RicohDefaultHelper (the IDs the MP C3001 reads).
    /// </summary>
    public class RicohDefaultEngine : RicohStatistics
    {
        public RicohDefaultEngine(PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        /// <summary>
        /// No call to base.LoadCountersList here, so the General counter comes only from IDs 10,
        /// 609 and 608.
        /// </summary>
        public override void LoadCountersList()
        {
            RicohDefaultHelper helper = new RicohDefaultHelper(_printerDevice);

            Counter counter = new Counter(CounterType.General);
            counter.Total = helper.GetCounter(10);
            counter.Mono = helper.GetCounter(609);
            counter.Color = helper.GetCounter(608);
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.Print);
            counter.Total = helper.GetCounter(400);
            counter.Mono = helper.GetCounter(607);
            counter.Color = helper.GetCounter(606);
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.Copy);
            counter.Mono = helper.GetCounter(605);
            counter.Color = helper.GetCounter(604);
            // Copy has no total ID; for example mono 1200 and colour 300 give a Total of 1500.
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.FaxReceived);
            counter.Mono = helper.GetCounter(300);
            counter.Color = helper.GetCounter(361);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.FaxSent);
            // Sent fax has one reading, stored as both Total and Mono; Color is not set.
            counter.Total = counter.Mono = helper.GetCounter(872);
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.SendTx);
            counter.Mono = helper.GetCounter(871);
            counter.Color = helper.GetCounter(870);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.Scan);
            counter.Mono = helper.GetCounter(874);
            counter.Color = helper.GetCounter(873);
            counter.Total = counter.Mono + counter.Color;
            Statistic.AddCounter(_printerDevice, counter);

            // A3 Mono is Total less Colour; a colour reading above the total zeroes both splits.
            counter = new Counter(CounterType.A3);
            counter.Total = helper.GetCounter(700);
            counter.Color = helper.GetCounter(610);
            counter.Mono = counter.Total - counter.Color;
            // For example Total 500 and Color 620 give Mono -120, so Mono and Color become 0 while
            // Total stays 500.
            if (counter.Mono < 0)
            {
                counter.Mono = 0;
                counter.Color = 0;
            }
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.Duplex);
            // Duplex is read as a Total only, with no mono or colour split.
            counter.Total = helper.GetCounter(701);
            Statistic.AddCounter(_printerDevice, counter);
        }
    }
}
