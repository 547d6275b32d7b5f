/*
 * Reads eight counters over SNMP for one Ricoh device and hands each to Statistic.AddCounter in
 * turn. General, print and copy read Total and Mono and derive Color. A3 reads Color and derives
 * Mono. Scan reads both halves and sums them into Total. Fax received, fax sent and duplex carry
 * only a Total. Supplies are left to the base class.
 */
using System.Net.Http;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType25 : RicohStatistics
    {
        public CounterType25(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        public override void LoadCountersList()
        {
            var counter = new Counter(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            counter.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.14", _printerDevice);
            counter.Color = counter.Total - counter.Mono;
            Statistic.AddCounter(_printerDevice, counter);

            // counterTotalCopy holds a Print counter. Its Color is Total minus Mono, so 4000 and
            // 2500 give 1500.
            Counter counterTotalCopy = new Counter(CounterType.Print);
            counterTotalCopy.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.8", _printerDevice);
            counterTotalCopy.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.9", _printerDevice);
            counterTotalCopy.Color = counterTotalCopy.Total - counterTotalCopy.Mono;
            Statistic.AddCounter(_printerDevice, counterTotalCopy);

            Counter counterCopyy = new Counter(CounterType.Copy);
            // The copy Total comes from a scalar entry and its Mono from a table entry, and Color
            // is their difference.
            counterCopyy.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.4.0", _printerDevice);
            counterCopyy.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.3", _printerDevice);
            counterCopyy.Color = counterCopyy.Total - counterCopyy.Mono;
            Statistic.AddCounter(_printerDevice, counterCopyy);


            Counter counterFax = new Counter(CounterType.FaxReceived);
            counterFax.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.3.0", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterFax);

            var counterPrintA3 = new Counter(CounterType.A3);
            counterPrintA3.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.46", _printerDevice);
            counterPrintA3.Color = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.23", _printerDevice);
            counterPrintA3.Mono = counterPrintA3.Total - counterPrintA3.Color;
            Statistic.AddCounter(_printerDevice, counterPrintA3);

            var counterDuplexPrint = new Counter(CounterType.Duplex);
            counterDuplexPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.47", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterDuplexPrint);

            var counterScan = new Counter(CounterType.Scan);
            counterScan.Color = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.74", _printerDevice);
            counterScan.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.75", _printerDevice);
            // Scan is the only counter here whose Total is derived: Color 40 and Mono 260 give
            // Total 300.
            counterScan.Total = counterScan.Color + counterScan.Mono;
            Statistic.AddCounter(_printerDevice, counterScan);

            var counterFaxSent = new Counter(CounterType.FaxSent);
            // Fax sent has only a Total, read from the same table as most other counters.
            counterFaxSent.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.73", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterFaxSent);
        }
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
