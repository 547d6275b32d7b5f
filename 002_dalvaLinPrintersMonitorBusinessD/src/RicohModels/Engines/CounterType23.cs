/*
 * Reads general, print, A3 and duplex counters over SNMP for one Ricoh device and hands each to
 * Statistic.AddCounter as soon as it is filled. For general and print, the mono count is read and
 * colour is derived as Total minus Mono. A3 works the other way round: colour is read and mono is
 * derived.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType23 : RicohStatistics
    {
        public CounterType23(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        public override void LoadCountersList()
        {
            var counter = new Counter(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.3", _printerDevice);
            // Example: a total of 5000 with a mono read of 3200 gives Color 1800.
            counter.Color = counter.Total - counter.Mono;
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.Print);
            counter.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.2", _printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.12", _printerDevice);
            counter.Color = counter.Total - counter.Mono;
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.A3);
            counter.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.28", _printerDevice);
            counter.Color = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.15", _printerDevice);
            counter.Mono = counter.Total - counter.Color;
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.Duplex);
            // Duplex gets only a Total, with no mono or colour split.
            counter.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.29", _printerDevice);
            Statistic.AddCounter(_printerDevice, counter);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
