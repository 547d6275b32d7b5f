/*
 * Reads general, print, copy and received-fax counters over SNMP for a Ricoh device and passes
 * each to Statistic.AddCounter. Print and copy each take a Total from a scalar entry and a Mono
 * from the .2.19.5.1.9 table, then derive Color as Total minus Mono. General and fax carry only a
 * Total.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType5 : RicohStatistics
    {
        public CounterType5(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        public override void LoadCountersList()
        {
            Counter counterTotalCopy = new Counter(CounterType.General);
            counterTotalCopy.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, counterTotalCopy);

            Counter counterPrint = new Counter(CounterType.Print);
            counterPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.2.0", _printerDevice);
            counterPrint.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.2", _printerDevice);
            // Example: Total 2000 with Mono 1700 gives Color 300.
            counterPrint.Color = counterPrint.Total - counterPrint.Mono;
            Statistic.AddCounter(_printerDevice, counterPrint);

            Counter counterCopyy = new Counter(CounterType.Copy);
            counterCopyy.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.4.0", _printerDevice);
            counterCopyy.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.4", _printerDevice);
            counterCopyy.Color = counterCopyy.Total - counterCopyy.Mono;
            Statistic.AddCounter(_printerDevice, counterCopyy);

            Counter counterFax = new Counter(CounterType.FaxReceived);
            // Received faxes have no colour split, so only Total is read.
            counterFax.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.3.0", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterFax);
        }
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
