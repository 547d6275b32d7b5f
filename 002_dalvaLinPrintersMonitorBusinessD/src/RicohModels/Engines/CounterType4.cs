/*
 * Reads a general total, a print counter split into mono and colour, and a duplex total over SNMP
 * for a Ricoh device. Each is passed to Statistic.AddCounter as it is built.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType4 : RicohStatistics
    {
        public CounterType4(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        public override void LoadCountersList()
        {
            Counter counterTotalCopy = new Counter(CounterType.General);
            // General gets only a Total, with no mono or colour split.
            counterTotalCopy.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, counterTotalCopy);

            Counter counterPrint = new Counter(CounterType.Print);
            counterPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.2", _printerDevice);
            counterPrint.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.3", _printerDevice);
            // Colour is derived, not read: Total 900 and Mono 650 give Color 250.
            counterPrint.Color = counterPrint.Total - counterPrint.Mono;
            Statistic.AddCounter(_printerDevice, counterPrint);

            Counter counterDuplexPrint = new Counter(CounterType.Duplex);
            counterDuplexPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.5", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterDuplexPrint);
        }
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
