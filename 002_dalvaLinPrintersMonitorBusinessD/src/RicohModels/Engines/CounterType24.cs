/*
 * Reads general, duplex and A3 counters over SNMP for one Ricoh device and hands each to
 * Statistic.AddCounter in that order. Supplies come entirely from the base class.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType24 : RicohStatistics
    {
        public CounterType24(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }

        public override void LoadCountersList()
        {
            var counter = new Counter(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.3", _printerDevice);
            // Colour is derived, not read: Total 8000 with Mono 6500 gives Color 1500.
            counter.Color = counter.Total - counter.Mono;
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.Duplex);
            counter.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.29", _printerDevice);
            Statistic.AddCounter(_printerDevice, counter);

            counter = new Counter(CounterType.A3);
            counter.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.28", _printerDevice);
            counter.Color = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.15", _printerDevice);
            // A3 reverses the split: colour is read and mono derived, so Total 300 with Color 120
            // gives Mono 180.
            counter.Mono = counter.Total - counter.Color;
            Statistic.AddCounter(_printerDevice, counter);
        }

        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
