/*
 * Reads general, print, copy, duplex, A3 and scan counters over SNMP for a device handled as
 * monochrome. Each counter uses a single read assigned to both Total and Mono. Color is never set,
 * so it keeps whatever value a new Counter starts with. Supplies come from the base class.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType3 : RicohStatistics
    {
        public CounterType3(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        public override void LoadCountersList()
        {
            Counter counterTotalCopy = new Counter(CounterType.General);
            // Chained assignment runs right to left: the read goes into Total, then the same value
            // into Mono. A reading of 12000 gives Total 12000 and Mono 12000 from one SNMP
            // request.
            counterTotalCopy.Mono = counterTotalCopy.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, counterTotalCopy);

            Counter counterPrint = new Counter(CounterType.Print);
            counterPrint.Mono = counterPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.2.0", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterPrint);

            Counter counterCopyy = new Counter(CounterType.Copy);
            counterCopyy.Mono = counterCopyy.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.4.0", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterCopyy);

            Counter counterDuplex = new Counter(CounterType.Duplex);
            // Duplex, A3 and scan follow the same single-read pattern, each from its own table
            // entry.
            counterDuplex.Mono = counterDuplex.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.8", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterDuplex);

            Counter counterPrintA3 = new Counter(CounterType.A3);
            counterPrintA3.Mono = counterPrintA3.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.7", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterPrintA3);

            Counter counterScan = new Counter(CounterType.Scan);
            counterScan.Mono = counterScan.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.12", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterScan);
        }
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
