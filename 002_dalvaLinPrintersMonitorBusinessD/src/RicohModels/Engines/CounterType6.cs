/*
 * Reads general, print, copy and received-fax counters over SNMP for a Ricoh device, passing each
 * to Statistic.AddCounter. Print reads both Total and Mono from the .2.19.5.1.9 table. Copy reads
 * its Total from a scalar entry and its Mono from that table. Both derive Color by subtraction,
 * while general and fax carry only a Total.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    public class CounterType6 : RicohStatistics 
    {
        public CounterType6(Commons.Printer.PrinterDevice printerDevice)
        {
            _printerDevice = printerDevice;
        }
        public override void LoadCountersList()
        {
            Counter counterTotalCopy = new Counter(CounterType.General);
            // General carries no mono or colour split here.
            counterTotalCopy.Total = SnmpHelper.GetResponseInt32(OidGeneral, _printerDevice);
            Statistic.AddCounter(_printerDevice, counterTotalCopy);

            Counter counterPrint = new Counter(CounterType.Print);
            counterPrint.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.9", _printerDevice);
            counterPrint.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.10", _printerDevice);
            // Color is what remains after mono: Total 1500 and Mono 1100 give 400.
            counterPrint.Color = counterPrint.Total - counterPrint.Mono;
            Statistic.AddCounter(_printerDevice, counterPrint);

            Counter counterCopyy = new Counter(CounterType.Copy);
            counterCopyy.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.4.0", _printerDevice);
            counterCopyy.Mono = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.5.1.9.3", _printerDevice);
            counterCopyy.Color = counterCopyy.Total - counterCopyy.Mono;
            Statistic.AddCounter(_printerDevice, counterCopyy);

            Counter counterFax = new Counter(CounterType.FaxReceived);
            counterFax.Total = SnmpHelper.GetResponseInt32(Internal.OIDBase + ".2.19.3.0", _printerDevice);
            Statistic.AddCounter(_printerDevice, counterFax);
        }
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }
    }
}
