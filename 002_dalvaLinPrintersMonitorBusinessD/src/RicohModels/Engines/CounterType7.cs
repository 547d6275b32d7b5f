/*
 * Reads general, print and duplex counters over SNMP for a Ricoh device and passes each to
 * Statistic.AddCounter. General and print each read Total and Mono and derive Color by
 * subtraction, while duplex carries only a Total.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType7 : RicohStatistics
    {
        public CounterType7(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        public override void LoadCountersList()
        {
            Counter counterTotalCopy = new Counter(CounterType.General);
            counterTotalCopy.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            counterTotalCopy.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.2", _printerDevice);
            // Example: a general Total of 10000 and Mono of 7600 give Color 2400.
            counterTotalCopy.Color = counterTotalCopy.Total - counterTotalCopy.Mono;
            Statistic.AddCounter(_printerDevice, counterTotalCopy);

            Counter counterPrint = new Counter(CounterType.Print);
            counterPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.5", _printerDevice);
            counterPrint.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.6", _printerDevice);
            counterPrint.Color = counterPrint.Total - counterPrint.Mono;
            Statistic.AddCounter(_printerDevice, counterPrint);

            Counter counterDuplexPrint = new Counter(CounterType.Duplex);
            // Duplex reads only a Total, from table entry .2.19.5.1.9.15.
            counterDuplexPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.15", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterDuplexPrint);
        }
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
